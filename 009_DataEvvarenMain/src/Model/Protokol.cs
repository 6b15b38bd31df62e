/*
 * An entity for one protocol record that holds stored columns and navigation links, plus read-only
 * properties that work out payment state from its ProtokolTransakcijePlacanja collection. Sums of
 * paid, reserved and in-payment transactions feed the unpaid-amount, paid-check and status-text
 * properties. Most of these pick between the original amount fields and the EUR-named fields,
 * comparing the year of DatumNastanka, of the latest paid transaction, or of today against
 * 2022/2023. Nothing is cached, so every read re-enumerates the collections. Navigations such as
 * Valuta, Valuta1 and ProtokolStatusStavke must be loaded before reading properties that
 * dereference them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMain;

public class Protokol
{
    /// <summary>
    /// True when at least one active transaction has a reservation date, is not in payment, has no
    /// payment date, is neither paid nor failed, and has no SEPA generation date. The ordering has
    /// no effect because only the presence of a match is tested.
    /// </summary>
    public bool RezerviranExp => ProtokolTransakcijePlacanja
             .Where(x => x.Aktivan.Equals(true) && x.DatumRezervacije is not null && x.UPlacanju.Equals(false) && x.DatumPlacanja is null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumGeneriranjaSepaDatoteke == null)
             .OrderByDescending(x => x.DatumRezervacije)
             .FirstOrDefault() is not null ? true : false;

    /// <summary>
    /// Records dated 2023 or later report the EUR field, earlier ones the original field:
    /// DatumNastanka 2022-12-31 gives Iznos, while 2023-01-01 gives IznosEUR.
    /// </summary>
    public decimal? IznosExp => DatumNastanka.Year > 2022 ? IznosEUR : Iznos;

    /// <summary>
    /// Unlike the other year-switched getters, a missing EUR rate on a 2023+ record becomes 0,
    /// while a missing older rate stays null.
    /// </summary>
    public decimal? TecajVrijednostExp => DatumNastanka.Year > 2022 ? TecajVrijednostEUR ?? 0 : TecajVrijednost;

    public decimal? IznosPDVExp => DatumNastanka.Year > 2022 ? IznosPDVEUR : IznosPDV;

    /// <summary>
    /// Reads Oznaka from Valuta1 for 2023+ records and from Valuta otherwise, so the matching
    /// navigation must be loaded or this throws.
    /// </summary>
    public string ValutaExp => DatumNastanka.Year > 2022 ? Valuta1.Oznaka : Valuta.Oznaka;

    public string ProtokolStatusExp
    {
        get
        {
            try
            {
                string status = "";
                // The entry with the highest Id is taken as the current document status.
                var docStatusExp = ProtokolDokumentStatus
                    .OrderByDescending(x => x.Id)
                    .FirstOrDefault();

                // With no status entries the result is an empty string; the
                // ProtokolStatusStavke.Naziv fallback further down is not reached.
                if (docStatusExp == null)
                    return "";

                // The approved name is used only when the entry is confirmed and StatusOdbijen is
                // explicitly false; a null rejection flag contributes nothing here.
                if (docStatusExp.StatusPotvrdjen)
                    if (docStatusExp.StatusOdbijen.HasValue)
                        if (!docStatusExp.StatusOdbijen.Value)
                            status = docStatusExp.ProtokolStatusStavke.NazivOdobren;

                // Runs after the approved check and overwrites it, so a true rejection flag wins
                // whatever StatusPotvrdjen says.
                if (docStatusExp.StatusOdbijen.HasValue)
                    if (docStatusExp.StatusOdbijen.Value)
                        status = docStatusExp.ProtokolStatusStavke.NazivOdbijen;

                // Only an empty string triggers each fallback, so a null StatusNaziv is returned
                // as null instead of falling through to the record's own status item.
                if (status == "")
                    status = docStatusExp.StatusNaziv;

                if (status == "")
                    return ProtokolStatusStavke.Naziv;

                return status;
            }
            catch(Exception ex)
            {
                // Any exception, such as an unloaded navigation, is written to the console, and
                // the property yields an empty string instead of throwing.
                Console.WriteLine("Greška:" + ex.Message);
                return "";
            }
        }
    }

    public bool MojRacunPovijest { get; set; }

    /// <summary>
    /// Overdue only when not paid and DatumDospijece is before today. A null due date makes the
    /// lifted comparison false, so such a record is never overdue.
    /// </summary>
    public bool RacunDospioExp => RacunPlacenExp ? false : !RacunPlacenExp && DatumDospijece < DateTime.Today ? true : false;

    /// <summary>
    /// Input records get the prefix "U" and others "I", followed by number, dash and year: Ulazni,
    /// 15 and 2024 give "U15-2024".
    /// </summary>
    public string ProtokolBrojExp => Ulazni ? "U" + ProtokolBroj.ToString() + "-" + Godina.ToString() : "I" + ProtokolBroj.ToString() + "-" + Godina.ToString();

    public decimal NeplacenIznos
    {
        get
        {
            // Always works in the original-currency sums, whatever the date. Example: Iznos 1000,
            // paid 300, reserved 200, in payment 100 leaves 400; paid 1200 gives a negative value
            // that is clamped to 0.
            decimal neplacenIznos = Iznos - UkupnoPlacenoExp - RezerviraniIznosExp - UPlacanjuIznosExp;

            if (neplacenIznos > 0)
                return neplacenIznos;

            return 0;
        }
    }

    public decimal NeplacenIznosEUR
    {
        get
        {
            // A null IznosEUR counts as 0; the result is clamped at 0 like the non-EUR version.
            decimal neplacenIznos = (IznosEUR ?? 0) - UkupnoPlacenoEURExp - RezerviraniIznosEURExp - UPlacanjuIznosEURExp;

            if (neplacenIznos > 0)
                return neplacenIznos;

            return 0;
        }
    }

    /// <summary>
    /// Latest DatumPlacanja among paid transactions, with no Aktivan filter. This is null when
    /// there are no paid transactions, which sends the Racun* checks down their pre-2023 path.
    /// </summary>
    public DateTime? DatumZadnjePlacanjeExp => ProtokolTransakcijePlacanja
        .Where(x => x.Placen.Equals(true))
        .Max(x => x.DatumPlacanja);

    public bool PostojiNeplacenIznosExp
    {
        get
        {
            try
            {
                // Returns false when the currency is not a booking currency. An exception here,
                // for example an unloaded Valuta, is swallowed and the checks continue.
                if (!Valuta.ValutaKnjizenja)
                    return false;
            }
            catch
            {
            }

            // A record paid by instalments never has an unpaid amount.
            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return false;

            // Pre-2023 records are measured in Iznos and the original-currency sums; 2023+ records
            // use IznosEUR and the EUR sums.
            if (DatumNastanka.Year < 2023)
            {
                if (Iznos <= 0)
                    return false;

                if (Iznos - UkupnoPlacenoExp - RezerviraniIznosExp - UPlacanjuIznosExp > 0)
                    return true;

                return false;
            }

            // A null IznosEUR fails this lifted comparison and passes through. The subtraction
            // below then gives null, and null > 0 is false, so the result is false.
            if (IznosEUR <= 0)
                return false;

            if ((IznosEUR - UkupnoPlacenoEURExp - RezerviraniIznosEURExp - UPlacanjuIznosEURExp) > 0)
                return true;

            return false;
        }
    }

    /// <summary>
    /// EUR-only variant with no currency or year check; a null IznosEUR yields false through the
    /// lifted comparison.
    /// </summary>
    public bool PostojiNeplacenIznosEURExp
    {
        get
        {
            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return false;

            if ((IznosEUR - UkupnoPlacenoEURExp - RezerviraniIznosEURExp - UPlacanjuIznosEURExp) > 0)
                return true;

            return false;
        }
    }

    /// <summary>
    /// Switches on today's year, not the record's date, so from 2023 on every record reads its EUR
    /// sum.
    /// </summary>
    public decimal RezerviraniIznosExpression => DateTime.Today.Year > 2022 ? RezerviraniIznosEURExp : RezerviraniIznosExp;

    /// <summary>
    /// Reserved sum covers active, unpaid, non-failed transactions with a reservation date and no
    /// SEPA generation date. Unlike RezerviranExp it does not require UPlacanju false or a null
    /// DatumPlacanja. The ordering does not change the sum.
    /// </summary>
    public decimal RezerviraniIznosExp => ProtokolTransakcijePlacanja
            .Where(x => x.DatumRezervacije is not null && x.Aktivan.Equals(true) && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumGeneriranjaSepaDatoteke == null)
            .OrderByDescending(x => x.DatumRezervacije)
            .Sum(x => x.Iznos);

    /// <summary>
    /// Same filter as RezerviraniIznosExp, summing IznosEUR with null counted as 0.
    /// </summary>
    public decimal RezerviraniIznosEURExp => ProtokolTransakcijePlacanja
            .Where(x => x.DatumRezervacije is not null && x.Aktivan.Equals(true) && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumGeneriranjaSepaDatoteke == null)
            .OrderByDescending(x => x.DatumRezervacije)
            .Sum(x => x.IznosEUR ?? 0);

    /// <summary>
    /// Chosen by today's year, like RezerviraniIznosExpression.
    /// </summary>
    public decimal UPlacanjuIznosExpression => DateTime.Today.Year > 2022 ? UPlacanjuIznosEURExp : UPlacanjuIznosExp;

    /// <summary>
    /// In-payment sum covers transactions flagged UPlacanju that are active, have a payment date
    /// and a SEPA file timestamp, and are neither paid nor failed.
    /// </summary>
    public decimal UPlacanjuIznosExp => ProtokolTransakcijePlacanja
            .Where(x => x.UPlacanju.Equals(true) && x.Aktivan.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
            .OrderByDescending(x => x.DatumPlacanja)
            .Sum(x => x.Iznos);

    public decimal UPlacanjuIznosEURExp => ProtokolTransakcijePlacanja
            .Where(x => x.UPlacanju.Equals(true) && x.Aktivan.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
            .OrderByDescending(x => x.DatumPlacanja)
            .Sum(x => x.IznosEUR ?? 0);

    /// <summary>
    /// Unlike the in-payment sums, this does not test the UPlacanju flag, but it does require
    /// DatumPlacen to be null.
    /// </summary>
    public bool UPlacanjuExp => ProtokolTransakcijePlacanja
            .Where(x => x.Aktivan.Equals(true) && x.Placen.Equals(false) && x.DatumPlacanja is not null && x.DatumPlacen is null && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
            .OrderByDescending(x => x.DatumPlacanja)
            .FirstOrDefault() is not null ? true : false;

    /// <summary>
    /// Checks run in a fixed order and the first match wins: instalment/card paid, FIN, paid,
    /// reserved, sent to payment, overpaid, partially paid, unpaid. The year of DatumNastanka and
    /// isDeviza choose which amount and paid total are compared.
    /// </summary>
    public string StatusExp
    {
        get
        {
            // A non-zero foreign amount switches the overpaid and partial checks to IznosDevizni
            // and UkupnoPlacenoDevExp.
            bool isDeviza = IznosDevizni != 0;

            // A null BrojObroka makes null <= 1 false, so it reports "PLAĆEN OBROČNO".
            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    if (BrojObroka <= 1)
                        return "PLAĆEN KARTIČNO";
                    else
                        return "PLAĆEN OBROČNO";

            // Only an explicit true matches; null and false fall through.
            if (FromFin == true)
                return "FIN RAČUN";

            if (this.DatumNastanka.Year > 2022)
            {
                // RacunPlacenExp picks its own fields by the latest payment's year, not by
                // DatumNastanka.
                if (RacunPlacenExp)
                    return "PLAĆEN";

                if (!isDeviza)
                {
                    // This reservation test leaves out the SEPA generation date condition that
                    // RezerviranExp applies.
                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.DatumRezervacije is not null && x.UPlacanju.Equals(false) && x.DatumPlacanja is null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false))
                        .OrderByDescending(x => x.DatumRezervacije)
                        .FirstOrDefault() is not null)
                        return "REZERVIRAN";

                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.UPlacanju.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
                        .OrderByDescending(x => x.DatumPlacanja)
                        .FirstOrDefault() is not null)
                        return "POSLAN NA PLAĆANJE";

                    // Compares magnitudes, so negative amounts work too: IznosEUR -100 with -150
                    // paid gives "PREPLAĆEN".
                    if (Math.Abs(IznosEUR ?? 0) < Math.Abs(UkupnoPlacenoEURExp) && Math.Abs(UkupnoPlacenoEURExp) != 0)
                        return "PREPLAĆEN";

                    // Any non-zero paid total that differs from the amount counts as partial. With
                    // a null IznosEUR, any non-zero paid total matches.
                    if (IznosEUR != UkupnoPlacenoEURExp && UkupnoPlacenoEURExp != 0)
                        return "DJELOMIČNO PLAĆEN";

                    return "NEPLAĆEN";
                }
                else
                {
                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.DatumRezervacije is not null && x.UPlacanju.Equals(false) && x.DatumPlacanja is null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false))
                        .OrderByDescending(x => x.DatumRezervacije)
                        .FirstOrDefault() is not null)
                        return "REZERVIRAN";

                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.UPlacanju.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
                        .OrderByDescending(x => x.DatumPlacanja)
                        .FirstOrDefault() is not null)
                        return "POSLAN NA PLAĆANJE";

                    // Foreign-currency records use the same comparisons on IznosDevizni whatever
                    // the year.
                    if (Math.Abs(IznosDevizni) < Math.Abs(UkupnoPlacenoDevExp) && Math.Abs(UkupnoPlacenoDevExp) != 0)
                        return "PREPLAĆEN";

                    if (IznosDevizni != UkupnoPlacenoDevExp && UkupnoPlacenoDevExp != 0)
                        return "DJELOMIČNO PLAĆEN";

                    return "NEPLAĆEN";
                }
            }
            else
            {
                // Pre-2023 branch; the domestic part compares Iznos with UkupnoPlacenoExp instead
                // of the EUR fields.
                if (RacunPlacenExp)
                    return "PLAĆEN";

                if (!isDeviza)
                {
                    if (ProtokolTransakcijePlacanja
                    .Where(x => x.Aktivan.Equals(true) && x.DatumRezervacije is not null && x.UPlacanju.Equals(false) && x.DatumPlacanja is null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false))
                    .OrderByDescending(x => x.DatumRezervacije)
                    .FirstOrDefault() is not null)
                        return "REZERVIRAN";

                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.UPlacanju.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
                        .OrderByDescending(x => x.DatumPlacanja)
                        .FirstOrDefault() is not null)
                        return "POSLAN NA PLAĆANJE";

                    // Same magnitude test as the EUR branch, on the original-currency fields.
                    if (Math.Abs(Iznos) < Math.Abs(UkupnoPlacenoExp) && Math.Abs(UkupnoPlacenoExp) != 0)
                        return "PREPLAĆEN";

                    if (Iznos != UkupnoPlacenoExp && UkupnoPlacenoExp != 0)
                        return "DJELOMIČNO PLAĆEN";

                    return "NEPLAĆEN";
                }
                else
                {
                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.DatumRezervacije is not null && x.UPlacanju.Equals(false) && x.DatumPlacanja is null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false))
                        .OrderByDescending(x => x.DatumRezervacije)
                        .FirstOrDefault() is not null)
                        return "REZERVIRAN";

                    if (ProtokolTransakcijePlacanja
                        .Where(x => x.Aktivan.Equals(true) && x.UPlacanju.Equals(true) && x.DatumPlacanja is not null && x.Placen.Equals(false) && x.Neuspjeh.Equals(false) && x.DatumVrijemeSepaDatoteke is not null)
                        .OrderByDescending(x => x.DatumPlacanja)
                        .FirstOrDefault() is not null)
                        return "POSLAN NA PLAĆANJE";

                    if (Math.Abs(IznosDevizni) < Math.Abs(UkupnoPlacenoDevExp) && Math.Abs(UkupnoPlacenoDevExp) != 0)
                        return "PREPLAĆEN";

                    if (IznosDevizni != UkupnoPlacenoDevExp && UkupnoPlacenoDevExp != 0)
                        return "DJELOMIČNO PLAĆEN";

                    return "NEPLAĆEN";
                }
            }
        }
    }

    /// <summary>
    /// Tests the net sum, so active transactions of +100 and -100 read as having no payments.
    /// </summary>
    public bool SadrziPlacanjaExp => ProtokolTransakcijePlacanja
        .Where(x => x.Aktivan.Equals(true))
        .Sum(x => x.Iznos) != 0;

    /// <summary>
    /// Chosen by today's year, like the other *Expression properties.
    /// </summary>
    public decimal UkupnoPlacenoExpression => DateTime.Today.Year > 2022 ? UkupnoPlacenoEURExp : UkupnoPlacenoExp;

    /// <summary>
    /// Paid sum covers active transactions marked paid and not failed; amounts in other states are
    /// excluded.
    /// </summary>
    public decimal UkupnoPlacenoExp => ProtokolTransakcijePlacanja
            .Where(x => x.Aktivan.Equals(true) && x.Placen.Equals(true) && x.Neuspjeh.Equals(false))
            .Sum(x => x.Iznos);

    public decimal UkupnoPlacenoEURExp => ProtokolTransakcijePlacanja
            .Where(x => x.Aktivan.Equals(true) && x.Placen.Equals(true) && x.Neuspjeh.Equals(false))
            .Sum(x => x.IznosEUR ?? 0);

    public decimal UkupnoPlacenoDevExp
    {
        get
        {
            try
            {
                // If any matching transaction has a null IznosDevizni, .Value throws and the catch
                // makes the whole total 0, not the sum of the rest.
                return ProtokolTransakcijePlacanja
                .Where(x => x.Aktivan.Equals(true) && x.Placen.Equals(true) && x.Neuspjeh.Equals(false))
                .Sum(x => x.IznosDevizni.Value);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    public bool RacunPlacenExp
    {
        get
        {
            // When the latest payment is in 2023 or later, a domestic record is measured in EUR.
            // With no paid transactions the date is null, and the original Iznos is used.
            if (DatumZadnjePlacanjeExp.HasValue)
                if (DatumZadnjePlacanjeExp.Value.Year >= 2023)
                {
                    if (PlacenObrocno.HasValue)
                        if (PlacenObrocno.Value)
                            return true;

                    // A foreign amount takes precedence over the domestic fields on both paths.
                    if (IznosDevizni != 0)
                        return (IznosDevizni - UkupnoPlacenoDevExp) == 0 ? true : false;
                    else
                        return (IznosEUR ?? 0) - UkupnoPlacenoEURExp == 0 ? true : false;
                }

            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) == 0 ? true : false;

            // Exact equality: Iznos 100 with 100 paid is paid, but 99.99 is not, and overpayment
            // is not.
            return (Iznos - UkupnoPlacenoExp) == 0 ? true : false;
        }
    }

    /// <summary>
    /// Same path selection as RacunPlacenExp, but &lt;= 0 also accepts overpayment: 100 owed with
    /// 120 paid gives true.
    /// </summary>
    public bool RacunPlacenIliPreplacenExp
    {
        get
        {
            if (DatumZadnjePlacanjeExp.HasValue)
                if (DatumZadnjePlacanjeExp.Value.Year >= 2023)
                {
                    if (PlacenObrocno.HasValue)
                        if (PlacenObrocno.Value)
                            return true;

                    if (IznosDevizni != 0)
                        return (IznosDevizni - UkupnoPlacenoDevExp) <= 0 ? true : false;
                    else
                        return (IznosEUR ?? 0) - UkupnoPlacenoEURExp <= 0 ? true : false;
                }

            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) <= 0 ? true : false;

            return (Iznos - UkupnoPlacenoExp) <= 0 ? true : false;
        }
    }

    /// <summary>
    /// Uses &gt;= 0, so it holds when the paid total has not passed the amount. For negative
    /// amounts: -100 with -120 paid gives 20, which is true.
    /// </summary>
    public bool RacunNegativanPlacenIliPreplacenExp
    {
        get
        {
            if (DatumZadnjePlacanjeExp.HasValue)
                if (DatumZadnjePlacanjeExp.Value.Year >= 2023)
                {
                    if (PlacenObrocno.HasValue)
                        if (PlacenObrocno.Value)
                            return true;

                    if (IznosDevizni != 0)
                        return (IznosDevizni - UkupnoPlacenoDevExp) >= 0 ? true : false;
                    else
                        return (IznosEUR ?? 0) - UkupnoPlacenoEURExp >= 0 ? true : false;
                }

            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) >= 0 ? true : false;

            return (Iznos - UkupnoPlacenoExp) >= 0 ? true : false;
        }
    }

    /// <summary>
    /// Differs from RacunPlacenIliPreplacenExp only in the final fallback, which uses IznosEUR; a
    /// null IznosEUR makes that comparison false.
    /// </summary>
    public bool RacunPlacenIliPreplacenEURExp
    {
        get
        {
            if (DatumZadnjePlacanjeExp.HasValue)
                if (DatumZadnjePlacanjeExp.Value.Year >= 2023)
                {
                    if (PlacenObrocno.HasValue)
                        if (PlacenObrocno.Value)
                            return true;

                    if (IznosDevizni != 0)
                        return (IznosDevizni - UkupnoPlacenoDevExp) <= 0 ? true : false;
                    else
                        return (IznosEUR ?? 0) - UkupnoPlacenoEURExp <= 0 ? true : false;
                }

            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) <= 0 ? true : false;

            return (IznosEUR - UkupnoPlacenoEURExp) <= 0 ? true : false;
        }
    }

    /// <summary>
    /// Mirror of RacunNegativanPlacenIliPreplacenExp whose final fallback uses IznosEUR; null gives
    /// false.
    /// </summary>
    public bool RacunNegativanPlacenIliPreplacenEURExp
    {
        get
        {
            if (DatumZadnjePlacanjeExp.HasValue)
                if (DatumZadnjePlacanjeExp.Value.Year >= 2023)
                {
                    if (PlacenObrocno.HasValue)
                        if (PlacenObrocno.Value)
                            return true;

                    if (IznosDevizni != 0)
                        return (IznosDevizni - UkupnoPlacenoDevExp) >= 0 ? true : false;
                    else
                        return (IznosEUR ?? 0) - UkupnoPlacenoEURExp >= 0 ? true : false;
                }

            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) >= 0 ? true : false;

            return (IznosEUR - UkupnoPlacenoEURExp) >= 0 ? true : false;
        }
    }

    /// <summary>
    /// No date branching: domestic records are always measured in EUR.
    /// </summary>
    public bool RacunPlacenEURExp
    {
        get
        {
            if (PlacenObrocno.HasValue)
                if (PlacenObrocno.Value)
                    return true;

            if (IznosDevizni != 0)
                return (IznosDevizni - UkupnoPlacenoDevExp) == 0 ? true : false;
            else
                return ((IznosEUR ?? 0) - UkupnoPlacenoEURExp) == 0 ? true : false;
        }
    }

    public bool ObrocnoPlacanjeExp
    {
        get
        {
            // A null ObrocnoPlacanje counts as false.
            if (ObrocnoPlacanje.HasValue)
                if (ObrocnoPlacanje.Value)
                    return true;

            return false;
        }
    }

    /// <summary>
    /// Calls StaticQueries on every read using KorisnikUvodjenje_Id; the value is not stored on the
    /// entity.
    /// </summary>
    public string KorisnikExp => StaticQueries.GetKorisnikById(KorisnikUvodjenje_Id);

    public bool OznacenExp { get; set; }

    /// <summary>
    /// Empty collections let the LINQ properties run on a new instance; single navigations stay
    /// null until assigned.
    /// </summary>
    public Protokol()
    {
        this.ProtokolDokumentStatus = new HashSet<ProtokolDokumentStatus>();
        this.ProtokolKontiranje = new HashSet<ProtokolKontiranje>();
        this.ProtokolTransakcijePlacanja = new HashSet<ProtokolTransakcijePlacanja>();
        this.ProtokolVeze = new HashSet<ProtokolVeze>();
        this.KnjigaIra = new HashSet<KnjigaIra>();
        this.KnjigaUra = new HashSet<KnjigaUra>();
    }

    public int Id { get; set; }
    public DateTime DatumUvodjenje { get; set; }
    public string KorisnikUvodjenje_Id { get; set; }
    public short Godina { get; set; }
    public byte Mjesec { get; set; }
    public byte Aplikacija_Id { get; set; }
    public bool Ulazni { get; set; }
    public int ProtokolBroj { get; set; }
    public short? Dokument_Id { get; set; }
    public int Partner_Id { get; set; }
    public string DokumentBroj { get; set; }
    public DateTime DatumNastanka { get; set; }
    public DateTime? DatumDospijece { get; set; }
    public short Valuta_Id { get; set; }
    /// <summary>
    /// Original-currency amount, used for records dated before 2023 and for pre-2023-payment
    /// checks.
    /// </summary>
    public decimal Iznos { get; set; }
    /// <summary>
    /// A non-zero value switches the status and paid checks to the foreign-currency comparison.
    /// </summary>
    public decimal IznosDevizni { get; set; }
    public short? DokumentStatus_Id { get; set; }
    public string KorisnikZaduzen_Id { get; set; }
    public string DjelatnikZaduzen_Id { get; set; }
    public short? OrganizacijskaJedinica_Id { get; set; }
    public short? MjestoTroska_Id { get; set; }
    public bool? PrebacenURAIRA { get; set; }
    public DateTime? BrisanjeDatum { get; set; }
    public string BrisanjeKorisnik { get; set; }
    public string Napomena { get; set; }
    public bool Aktivan { get; set; }
    public string DokumentBase64 { get; set; }
    public int? ArhivskaGodina_Id { get; set; }
    public string PozivNaBrojPrimateljaModel { get; set; }
    public string PozivNaBrojPlatiteljaModel { get; set; }
    public string PozivNaBrojPrimatelja { get; set; }
    public string PozivNaBrojPlatitelja { get; set; }
    public decimal? TecajVrijednost { get; set; }
    public decimal? IznosRoba { get; set; }
    public decimal? IznosUsluga { get; set; }
    public decimal? IznosRobaDev { get; set; }
    public decimal? IznosUsluigaDev { get; set; }
    public int? VrstaPlacanja_Id { get; set; }
    public int? eRacun_Id { get; set; }
    public bool? JeEracun { get; set; }
    public bool? ObrocnoPlacanje { get; set; }
    public int? BrojObroka { get; set; }
    public string Iban { get; set; }
    public bool? FromFin { get; set; }
    public bool? JeRoba { get; set; }
    public int? ObrocnoPlacanjeKarticaVrsta_Id { get; set; }
    /// <summary>
    /// When true, every paid check returns true and both unpaid checks return false.
    /// </summary>
    public bool? PlacenObrocno { get; set; }
    public int? ProtokolVrstaTroska_Id { get; set; }
    public decimal? IznosPDV { get; set; }
    public int? ProtokolStatusKorisnikZaduzenId { get; set; }
    public int? ProtokolStatusStavkaId { get; set; }
    public int? PrebacenoKnjigaUraId { get; set; }
    public int? PRebacenoKnjigaIraId { get; set; }
    public short? KontniPlanId { get; set; }
    public bool? RazradjenPorez { get; set; }
    public int? ReverseChargeIraID { get; set; }
    public bool? ReverseCharge { get; set; }
    public decimal? NeoporezivIznos { get; set; }
    public DateTime? DatumPdv { get; set; }
    public int? ProjektId { get; set; }
    /// <summary>
    /// EUR amount; a null value counts as 0 in the sums and unpaid amounts, but fails the lifted
    /// comparisons.
    /// </summary>
    public decimal? IznosEUR { get; set; }
    public decimal? NeoporezivIznosEUR { get; set; }
    public bool? RacunPlacenVirtual { get; set; }
    public short? ValutaEURId { get; set; }
    public decimal? IznosRobaEUR { get; set; }
    public decimal? IznosUslugaEUR { get; set; }
    public decimal? IznosPDVEUR { get; set; }
    public decimal? TecajVrijednostEUR { get; set; }
    public int? VrstaRacuna { get; set; }
    public DateTime? DatumIzdavanja { get; set; }

    public virtual Djelatnik Djelatnik { get; set; }
    public virtual Dokument Dokument { get; set; }
    public virtual KorisniciHijerarhija KorisniciHijerarhija { get; set; }
    public virtual MjestoTroska MjestoTroska { get; set; }
    public virtual ObrocnaPlacanjaKartice ObrocnaPlacanjaKartice { get; set; }
    public virtual OrganizacijskaJedinica OrganizacijskaJedinica { get; set; }
    public virtual Partner Partner { get; set; }
    public virtual Status Status { get; set; }
    public virtual ProtokolStatusStavke ProtokolStatusStavke { get; set; }
    /// <summary>
    /// Read for records dated before 2023, and by PostojiNeplacenIznosExp for its booking-currency
    /// check.
    /// </summary>
    public virtual Valuta Valuta { get; set; }
    public virtual ProtokolVrsteTroska ProtokolVrsteTroska { get; set; }
    /// <summary>
    /// The entry with the highest Id drives ProtokolStatusExp.
    /// </summary>
    public virtual ICollection<ProtokolDokumentStatus> ProtokolDokumentStatus { get; set; }
    public virtual ICollection<ProtokolKontiranje> ProtokolKontiranje { get; set; }
    /// <summary>
    /// Source of every paid, reserved and in-payment sum and flag above; filters use Aktivan,
    /// Placen, Neuspjeh, UPlacanju and the date fields.
    /// </summary>
    public virtual ICollection<ProtokolTransakcijePlacanja> ProtokolTransakcijePlacanja { get; set; }
    public virtual ICollection<ProtokolVeze> ProtokolVeze { get; set; }
    public virtual ICollection<KnjigaIra> KnjigaIra { get; set; }
    public virtual FinProjekti FinProjekti { get; set; }
    /// <summary>
    /// Currency read by ValutaExp for records dated 2023 or later.
    /// </summary>
    public virtual Valuta Valuta1 { get; set; }
    public virtual ICollection<KnjigaUra> KnjigaUra { get; set; }
}
