/*
 * Supplies a fixed in-memory list of three VrstaPlacanjaExt entries with Ids 1 to 3 and Sifra
 * codes "01" to "03", all marked Aktivan. PoreznaOznaka is never set, so it stays null. A new list
 * and new objects are built on each call, so one caller's changes do not reach another.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace QuavaRo
{
    public class VrstaPlacanjaExt
    {
        public int Id {get; set;}
        public string Sifra {get; set;}
        public string Naziv {get; set;}
        public string PoreznaOznaka {get; set;}
        public bool Aktivan { get; set; }
    }

    public static class VrstePlacanjaSource
    {
        public static List<VrstaPlacanjaExt> GetVrstePlacanja()
        {
            List<VrstaPlacanjaExt> returnList = new List<VrstaPlacanjaExt>();
            VrstaPlacanjaExt gotovina = new VrstaPlacanjaExt();
            gotovina.Id = 1;
            gotovina.Naziv = "Gotovina";
            gotovina.Sifra = "01";
            gotovina.Aktivan = true;
            returnList.Add(gotovina);

            VrstaPlacanjaExt ziroRacun = new VrstaPlacanjaExt();
            ziroRacun.Id = 2;
            ziroRacun.Naziv = "Na žiro račun";
            ziroRacun.Sifra = "02";
            ziroRacun.Aktivan = true;
            returnList.Add(ziroRacun);

            VrstaPlacanjaExt uNaravi = new VrstaPlacanjaExt();
            uNaravi.Id = 3;
            uNaravi.Naziv = "U naravi";
            uNaravi.Sifra = "03";
            uNaravi.Aktivan = true;
            returnList.Add(uNaravi);

            return returnList;
        }
    }
}
