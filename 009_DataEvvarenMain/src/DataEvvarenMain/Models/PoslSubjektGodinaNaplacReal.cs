/*
 * Holds a Godina with a required OdMjeseca and an optional DoMjeseca. A null DoMjeseca leaves the
 * range open.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class PoslSubjektGodinaNaplacReal
    {
        public int ID { get; set; }
        public int Godina { get; set; }
        public int OdMjeseca { get; set; }
        public Nullable<int> DoMjeseca { get; set; }
    }
}
