using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;
using DataServicePutniNalozi;

namespace GarveVex
{
    /// <summary>
    /// Punjenje osnovnih šifrarnika putnih naloga pri pokretanju kad su prazni: države i dnevnice iz kataloga (kao čarobnjak,
    /// NXFirstRunWizard), ostalo iz popisa u PutniNaloziPrivremeneTablice i ListePoreznihOznaka.
    /// </summary>
    public static class UcitavanjaClass
    {
        public static void CheckForDrzave()
        {
            if (DataServiceMaticni.DSDrzava.GetAllDrzava(false).Any())
                return;
            foreach (Drzava d in NXFirstRunWizard.RestExe.GetDrzave() ?? new List<Drzava>())
                DataServiceMaticni.DSDrzava.AddDrzava(d);
        }

        public static void CheckForDnevnice()
        {
            if (DSPutniNaloziDnevnice.GetAllPutniNaloziDnevnice(false).Any())
                return;
            using (NXFirstRunWizard.KatalogUvoz katalogUvoz = new NXFirstRunWizard.KatalogUvoz())
                katalogUvoz.UveziDnevnice();
        }

        public static void CheckForPutniNaloziVrstaPutnogTroska()
        {
            // Ne puni ništa: vrste putnih troškova ne daje ni katalog ni popis u programu, unose se u šifrarniku (PutniNaloziVrstaPutnogTroskaUC).
        }

        public static void CheckForKategorijeVozila()
        {
            if (DSPutniNaloziKategorijaVozila.GetAllPutniNaloziKategorijaVozila(false).Any())
                return;
            foreach (var k in PutniNaloziPrivremeneTablice.ListaKategorijaVozila())
                DSPutniNaloziKategorijaVozila.AddPutniNaloziKategorijaVozila(new PutniNaloziKategorijaVozila { Naziv = k.Naziv, RacunanjeKilometraze = k.Id == 1, Aktivan = true });
        }

        public static void CheckForPutniNaloziStatusi()
        {
            if (DSPutniNaloziStatus.GetAllPutniNaloziStatus(false).Any())
                return;
            foreach (var s in PutniNaloziPrivremeneTablice.ListaPutniNaloziStatus())
                DSPutniNaloziStatus.AddPutniNaloziStatus(new PutniNaloziStatus { Naziv = s.Naziv, Aktivan = true });
        }

        public static void CheckForPutniNaloziVlasnistvoVozila()
        {
            if (DSPutniNaloziVlasnistvoVozila.GetAllPutniNaloziVlasnistvoVozila(false).Any())
                return;
            foreach (var v in PutniNaloziPrivremeneTablice.ListaVlasnistvaVozila())
                DSPutniNaloziVlasnistvoVozila.AddPutniNaloziVlasnistvoVozila(new PutniNaloziVlasnistvoVozila { Naziv = v.Naziv, Privatno = v.Id == 1, Aktivan = true });
        }

        public static void CheckForPutniNaloziNaciniPlacanja()
        {
            if (DSPutniNaloziNaciniPlacanja.GetAllPutniNaloziNaciniPlacanja(false).Any())
                return;
            foreach (var o in ListePoreznihOznaka.GetPorezneOznake())
                DSPutniNaloziNaciniPlacanja.AddPutniNaloziNaciniPlacanja(new PutniNaloziNaciniPlacanja { Naziv = o.Naziv, PoreznaOznaka = o.Sifra, Aktivan = true });
        }
    }

    /// <summary>Zadano mjesto troška i valuta tvrtke, postavljeni pri pokretanju (MainWindow).</summary>
    public static class DefaultStaticValues
    {
        public static int DefaultMjestoTroskaID { get; set; }
        public static int DefaultValutaID { get; set; }
    }
}
