/*
 * Links one KnjizenjePravilo (short id) to one KategorijaPoreza (int id). It also carries an
 * optional PozicijaPdv id, an active flag and a nullable ReverseCharge flag.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class KnjizenjePravilo_KatRazrPoreza
    {
        public int Id { get; set; }
        public short PraviloKnjizenjaId { get; set; }
        public int KategorijaPorezaId { get; set; }
        /// <summary>
        /// Null means that no PozicijaPdv is linked.
        /// </summary>
        public Nullable<int> PozicijaPdvId { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<bool> ReverseCharge { get; set; }
    
        public virtual KategorijaPoreza KategorijaPoreza { get; set; }
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual PozicijaPdv PozicijaPdv { get; set; }
    }
}
