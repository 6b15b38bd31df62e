/*
 * Plain data holder with an integer Id, Godina and Operater text, a note, a Zatvaranje flag and a
 * DatumVrijeme timestamp, and no behavior.
 */
using System;

namespace DataEvvarenMain
{
    public class ArhivskeGodine
    {
        public int Id { get; set; }
        public string Godina { get; set; }
        public string Operater { get; set; }
        public string Napomena { get; set; }
        public bool Zatvaranje { get; set; }
        public DateTime DatumVrijeme { get; set; }
    }
}
