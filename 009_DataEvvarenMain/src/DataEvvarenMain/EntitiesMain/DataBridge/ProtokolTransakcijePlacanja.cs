/*
 * Models one payment transaction of a protocol, with its amounts, currencies, status flags and
 * dates for reservation, payment and failure, and SEPA file details. The Exp properties pick the
 * amount and currency code by the current year and turn the flags into a status label. Each
 * currency property opens its own EvvarenDataContext on every read and falls back to an empty
 * string when the lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain
{
    public class ProtokolTransakcijePlacanja
    {
        private bool _plati;
        public virtual ICollection<ProtokolVeze> ProtokolVeze { get; set; }
        public virtual Protokol Protokol { get; set; }
        public virtual Valuta Valuta { get; set; }

        /// <summary>
        /// Chooses the amount by today's year, not by the payment's own dates, so the same row
        /// shows IznosEUR once the year passes the threshold and Iznos before it, and may be null
        /// after the switch even though Iznos is not nullable.
        /// </summary>
        public decimal? IznosExp
        {
            get
            {
                if (DateTime.Today.Year > 2022 /* euro */)
                {
                    return IznosEUR;
                }
                else
                {
                    return Iznos;
                }
            }
        }
        /// <summary>
        /// Follows the same year switch as IznosExp, so the currency code returned matches the
        /// amount that IznosExp shows.
        /// </summary>
        public string ValutaExp
        {
            get
            {
                if (DateTime.Today.Year > 2022 /* euro */)
                {
                    try
                    {
                        using (var context = new EvvarenDataContext(true))
                        {
                            // Reading .Value on a null ValutaEURId, or calling .Oznaka when
                            // FirstOrDefault finds no row, throws, and the catch below turns
                            // either case into an empty string.
                            var valuta = context.Valuta.Where(x => x.Id == ValutaEURId.Value).FirstOrDefault().Oznaka;
                            return valuta;
                        }
                    }
                    catch (Exception)
                    {

                        return "";
                    }
                }
                else
                {
                    try
                    {
                        using (var context = new EvvarenDataContext(true))
                        {
                            var valuta = context.Valuta.Where(x => x.Id == Valuta_Id.Value).FirstOrDefault().Oznaka;
                            return valuta;
                        }
                    }
                    catch (Exception)
                    {
                        return "";
                    }
                }
            }
        }
        /// <summary>
        /// Returns the code of the currency in ValutaEURId regardless of the year, with the same
        /// empty-string fallback.
        /// </summary>
        public string ValutaEUR
        {
            get
            {
                try
                {
                    using (var context = new EvvarenDataContext(true))
                    {
                        var valuta = context.Valuta.Where(x => x.Id == ValutaEURId.Value).FirstOrDefault().Oznaka;
                        return valuta;
                    }
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Returns the code of the currency in Valuta_Id regardless of the year, so it pairs with
        /// Iznos as ValutaEUR pairs with IznosEUR.
        /// </summary>
        public string ValutaKunska
        {
            get
            {
                try
                {
                    using (var context = new EvvarenDataContext(true))
                    {
                        var valuta = context.Valuta.Where(x => x.Id == Valuta_Id.Value).FirstOrDefault().Oznaka;
                        return valuta;
                    }
                }
                catch(Exception)
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// Only stores and returns the value in _plati; no other member reads it.
        /// </summary>
        public bool PlatiExp
        {
            get
            {
                return _plati;
            }
            set
            {
                _plati = value;
            }
        }
        public string PaymentTypeExp { get; set; }
        /// <summary>
        /// Checks the flags in a fixed order, so the first true flag wins: a row with both Placen
        /// and UPlacanju set shows "PLAĆEN", and a row with no flags set shows "REZERVIRAN".
        /// </summary>
        public string StatusExp
        {
            get
            {
                try
                {
                    if (Neuspjeh)
                        return "ODBIJEN";
                    if (Placen)
                        return "PLAĆEN";
                    if (UPlacanju)
                        return "POSLAN NA PLAĆANJE";

                    return "REZERVIRAN";
                }
                catch
                {
                    return "-";
                }
            }
        }

        /// <summary>
        /// Starts ProtokolVeze as an empty set, so a new object can take links before any are
        /// loaded.
        /// </summary>
        public ProtokolTransakcijePlacanja()
        {
            this.ProtokolVeze = new HashSet<ProtokolVeze>();
        }

        public int Id { get; set; }
        public int Protokol_Id { get; set; }
        public decimal Iznos { get; set; }
        public bool UPlacanju { get; set; }
        public bool Neuspjeh { get; set; }
        public bool Placen { get; set; }
        public DateTime? DatumPlacanja { get; set; }
        public DateTime? DatumPlacen { get; set; }
        public DateTime? DatumNeuspjeh { get; set; }
        public string ProveoPlacanjeKorisnik_Id { get; set; }
        public string ProveoPlacanjeKorisnik { get; set; }
        public string Napomena { get; set; }
        public bool Aktivan { get; set; }
        public string RezerviraoKorisnik_Id { get; set; }
        public string Rezervirao { get; set; }
        public DateTime? DatumRezervacije { get; set; }
        /// <summary>
        /// Currency of Iznos; read by ValutaExp before the year switch and always by ValutaKunska.
        /// </summary>
        public short? Valuta_Id { get; set; }
        public decimal? IznosDevizni { get; set; }
        public decimal? TecajVrijednost { get; set; }
        public bool PrethodnoPlacenoUnosKorisnika { get; set; }
        public string SepaDatotekaNaziv { get; set; }
        public string GrupaUnutarSepaDatoteke { get; set; }
        public DateTime? DatumVrijemeSepaDatoteke { get; set; }
        public DateTime? DatumGeneriranjaSepaDatoteke { get; set; }
        /// <summary>
        /// Amount and currency id read by IznosExp and ValutaExp after the year switch.
        /// </summary>
        public decimal? IznosEUR { get; set; }
        public short? ValutaEURId { get; set; }
    }
}
