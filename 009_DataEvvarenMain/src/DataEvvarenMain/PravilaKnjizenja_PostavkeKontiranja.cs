/*
 * Holds one settings row that links a KnjizenjePravilo to optional KontniPlan, PozicijaPdv,
 * KategorijaPoreza and MjestoTroska rows through nullable ids. It also renders its Duguje flag as
 * text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class PravilaKnjizenja_PostavkeKontiranja
    {
        public int Id { get; set; }
        /// <summary>
        /// PraviloKnjizenjaId is a required short, unlike the nullable ids that follow it.
        /// </summary>
        public short PraviloKnjizenjaId { get; set; }
        public Nullable<int> PozicijaPDVId { get; set; }
        public Nullable<int> KategorijaPorezaId { get; set; }
        /// <summary>
        /// This nullable short matches the short Id of KontniPlan, and PozicijaPDVId is likewise an
        /// int like PozicijaPdv.Id.
        /// </summary>
        public Nullable<short> KontniPlanId { get; set; }
        public bool Duguje { get; set; }
        public Nullable<bool> StavkaRazradePoreza { get; set; }
        public Nullable<short> MjestoTroskaId { get; set; }
        public bool Aktivan { get; set; }
        public string VarijablaSifra { get; set; }
        public Nullable<int> KnjizenjePraviloVarijabla_Id { get; set; }
        public Nullable<int> VirtualLocal_Id { get; set; }
        public string Opis { get; set; }
        public Nullable<bool> ReverseCharge { get; set; }
    
        public virtual KategorijaPoreza KategorijaPoreza { get; set; }
        public virtual KnjizenjePravilo KnjizenjePravilo { get; set; }
        public virtual KnjizenjePraviloVarijabla KnjizenjePraviloVarijabla { get; set; }
        public virtual KontniPlan KontniPlan { get; set; }
        public virtual MjestoTroska MjestoTroska { get; set; }
        public virtual PozicijaPdv PozicijaPdv { get; set; }
        /// <summary>
        /// Returns "Duguje" only when Duguje is true, and false gives "Potražuje", so the text
        /// always has one of these two values.
        /// </summary>
        public string DugujePotrazuje
        {
            get
            {
                if(Duguje == true)
                {
                    return "Duguje";
                }
                else
                {
                    return "Potražuje";
                }
            }
        }
    }
}
