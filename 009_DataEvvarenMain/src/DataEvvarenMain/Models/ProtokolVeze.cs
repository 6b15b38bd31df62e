/*
 * Record joining the optional ProtokolTransakcijaId, IzvodId, StavkaIzvodaId, ProtokolId and
 * SaldaKontiVezeId. It holds closed and storno amounts, the Operater, a DatumPovezan and flags,
 * plus references to three related objects.
 */
namespace DataEvvarenMain
{
    using System;
    
    public partial class ProtokolVeze
    {
        public int Id { get; set; }
        public Nullable<int> ProtokolTransakcijaId { get; set; }
        public Nullable<int> IzvodId { get; set; }
        public Nullable<int> StavkaIzvodaId { get; set; }
        public Nullable<int> ProtokolId { get; set; }
        /// <summary>
        /// The four Kn and Dev decimals are non-nullable and default to 0, while the EUR pair below
        /// is nullable. So a new object has ZatvoreniIznosKn at 0 but ZatvoreniIznosEUR at null.
        /// </summary>
        public decimal ZatvoreniIznosKn { get; set; }
        public decimal ZatvoreniIznosDev { get; set; }
        public decimal ZatvoreniIznosKnStorno { get; set; }
        public decimal ZatvoreniIznosDevStorno { get; set; }
        public string Operater { get; set; }
        public Nullable<System.DateTime> DatumPovezan { get; set; }
        public Nullable<int> SaldaKontiVezeId { get; set; }
        /// <summary>
        /// Storno is a nullable flag stored apart from the storno amounts, and the class does not
        /// check that they agree.
        /// </summary>
        public Nullable<bool> Storno { get; set; }
        public bool Aktivan { get; set; }
        public Nullable<decimal> ZatvoreniIznosEUR { get; set; }
        public Nullable<decimal> ZatvoreniIznosEURStorno { get; set; }
    
        public virtual ProtokolTransakcijePlacanja ProtokolTransakcijePlacanja { get; set; }
        public virtual SaldakontiVeze SaldakontiVeze { get; set; }
        public virtual Protokol Protokol { get; set; }
    }
}
