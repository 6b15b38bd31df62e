using System;
using System.Data.Entity;
using System.Linq;
using DataEvvarenMain;

namespace DataServiceMaticni
{
    /// <summary>
    /// Klasa za dohvat tečajeva;
    /// Sadrži metodu za dohvat tečaja za određenu valutu i datum
    /// </summary>
    public static class DSTecajnaLista
    {
        /// <summary>
        /// Dohvat tečaja preko <see cref="valutaID"/> i <see cref="datum"/>
        /// </summary>
        /// <param name="valutaID">ID valute iz table <see cref="Valuta"/></param>
        /// <param name="datum">Zeljeni datum tečaja. <see cref="null"/> vrijednost znaci da je defaultan datum uzet kao <see cref="DateTime.Today"/> datum</param>
        /// <returns>Zadani tečaj banke za valutu na taj dan; <see cref="null"/> za valutu knjiženja</returns>
        public static double? GetTecajByValutaID(int valutaID, DateTime? datum, string BankaSifra = "HNB")
        {
            return new TecListaService().GetTecajByValutaID(valutaID, datum, BankaSifra);


        }

        internal class TecListaService
        {
            public TecListaService()
            {
                db= new EvvarenDataContext(true);
            }

            private EvvarenDataContext db;
            public double? GetTecajByValutaID(int valutaID, DateTime? datum, string BankaSifra = "HNB")
            {
                try
                {
                    bool kupovniTecaj = false;
                    bool srednjiTecaj = false;

                    if (!datum.HasValue)
                        datum = DateTime.Today;
                    else
                        datum = datum.Value.Date;

                    if (DSValute.GetById(valutaID).ValutaKnjizenja && datum.Value.Year > 2022)
                        return null;

                    TecajnaListaMaster tecLista = db.TecajnaListaMaster.Where(x => x.Aktivan && x.Datum == datum.Value && x.TecajnaListaZaglavljeBanka.Sifra == BankaSifra).Include(x => x.TecajnaListaZaglavljeBanka).FirstOrDefault();

                    if (tecLista == null)
                        return 0;

                    kupovniTecaj = tecLista.TecajnaListaZaglavljeBanka.KupovniTecajDefault;
                    srednjiTecaj = tecLista.TecajnaListaZaglavljeBanka.SrednjiTecajDefault;
                    bool prodajniTecaj = tecLista.TecajnaListaZaglavljeBanka.ProdajniTecajDefault;

                    TecajnaLista listaT = db.TecajnaLista.Where(x => x.Aktivan && x.TecajnaListaMaster_ID == tecLista.Id && x.Valuta_Id == valutaID).FirstOrDefault();
                    if (listaT == null)
                        return 0;

                    if (srednjiTecaj)
                        return (double)listaT.SrednjiTecaj;
                    else if (kupovniTecaj)
                        return (double)listaT.KupovniTecaj;
                    else
                        return (double)listaT.ProdajniTecaj;

                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
        }
    }
}
