/*
 * One calculation basis with a code and description. It points by nullable ids at UgovorId,
 * OznakaInvalidnostiId, UvecaniStazId, ZdravstvenoOsiguranjeId, VrtstaOsobnogPrimanjaId and
 * NacinIsplateId, and at JOPPD recipient and receipt ids. It also holds a JOPPD working-time code
 * and a nullable ClanOmf flag.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class HROsnoveObracuna
    {
        public int Id { get; set; }
        public string Sifra { get; set; }
        public Nullable<int> UgovorId { get; set; }
        public Nullable<int> OznakaInvalidnostiId { get; set; }
        public Nullable<int> UvecaniStazId { get; set; }
        public Nullable<int> ZdravstvenoOsiguranjeId { get; set; }
        public Nullable<int> VrtstaOsobnogPrimanjaId { get; set; }
        public Nullable<int> NacinIsplateId { get; set; }
        public string Opis { get; set; }
        public Nullable<bool> ClanOmf { get; set; }
        public Nullable<int> JOPPDStjecateljId { get; set; }
        public Nullable<int> JOPPDPrimitakId { get; set; }
        public string JOPPDRadnoVrijemeSifra { get; set; }
        public bool Aktivan { get; set; }
    }
}
