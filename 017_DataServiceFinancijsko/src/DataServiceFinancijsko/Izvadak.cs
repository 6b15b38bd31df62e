/*
 * Parses and validates a fixed-width statement file that comes in one of two layouts:
 * 1000-character lines whose last three characters give the record type (900, 903, 905, 907, 909,
 * 999), or 250-character lines whose last character does (0, 3, 5, 7, 9). The constructor reads
 * the first line to pick the layout, then rereads the file line by line, hands each line to the
 * matching nested record class and tracks which group is open. Each group is a GrupaSlogova made
 * of one 903 header, one or more 905 items and a 907 trailer whose totals must match the items.
 * After the loop, the counts in the closing 909 record are compared with the groups and lines
 * actually read. Every failure is raised as an ArgumentException, so an instance that exists has
 * passed all of these checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using static DataServiceFinancijsko.Izvadak;
using static HelpManager.HelpBusinessMethods;
using static HelpManager.HelpBusinessMethods.Iban;

namespace DataServiceFinancijsko
{
    /// <summary>
    /// Filled entirely by its constructor, which has no other way in, so one instance corresponds
    /// to one file read from start to its terminating record.
    /// </summary>
    public sealed class Izvadak
    {
        #region Fields

        /// <summary>
        /// Label record; it stays null until the label line is met, and the loop uses this to
        /// detect a missing or repeated label.
        /// </summary>
        private readonly Slog900 _labela;
        /// <summary>
        /// Only groups that reached their 907 trailer and passed IsValid are added here, in file
        /// order.
        /// </summary>
        private readonly List<GrupaSlogova> _grupeSlog;
        /// <summary>
        /// Closing record; once it is set, the loop rejects any further group header or a second
        /// closing record.
        /// </summary>
        private readonly Slog909 _zakljSlog;

        #endregion

        #region Static members

        /// <summary>
        /// NumberStyles.None accepts digits only, with no sign, spaces, separators or decimal
        /// point, so "007" gives 7 while " 7", "+7" or an empty string fail. Every integer field in
        /// the records goes through this.
        /// </summary>
        private static bool TryParseInt32(string value, out Int32 result)
            => Int32.TryParse(value,
                              NumberStyles.None,
                              NumberFormatInfo.InvariantInfo,
                              out result);

        /// <summary>
        /// Reads an amount stored as digits with an implied two-place decimal and a separate sign
        /// field. Example: value "000000000012345" splits into "0000000000123" and "45", giving 123
        /// + 0.45 = 123.45, and sign "-" turns it into -123.45; any other sign text leaves it
        /// positive.
        /// </summary>
        private static bool TryParseDouble(string sign, string value, out Double result)
        {
            // At least three characters are needed so that one digit is left for the whole part
            // after the last two are taken as hundredths; shorter input returns false with a
            // result of 0.
            if (value.Length >= 3)
            {
                Int32 a, b;
                if (TryParseInt32(value.Substring(0, value.Length - 2), out a))
                {
                    if (TryParseInt32(value.Substring(value.Length - 2, 2), out b))
                    {
                        // b is at most 99, so b/100 stays below 1; rounding to two places removes
                        // binary noise from the division, so that exact comparisons in
                        // GrupaSlogova.IsValid can line up.
                        result = Math.Round((a + ((double)b / 100)), 2);
                        if (sign == "-")
                            result = -result;
                        return true;
                    }
                }
            }
            result = 0;
            return false;
        }

        /// <summary>
        /// Exact yyyyMMdd parse used by the 1000-character layout; any extra or missing character
        /// makes it fail, and DateTimeStyles.AssumeLocal marks the result as local time.
        /// </summary>
        private static bool TryParseDateTimeYYYYMMDD(string value, out DateTime result)
            => DateTime.TryParseExact(value, "yyyyMMdd", DateTimeFormatInfo.InvariantInfo,
                                      DateTimeStyles.AssumeLocal, out result);

        /// <summary>
        /// Exact ddMMyyyy parse, used only by the 250-character layout, whose dates are stored with
        /// the day first.
        /// </summary>
        private static bool TryParseDateTimeDDMMYYYY(string value, out DateTime result)
            => DateTime.TryParseExact(value, "ddMMyyyy", DateTimeFormatInfo.InvariantInfo,
                                      DateTimeStyles.AssumeLocal, out result);

        #endregion

        #region Properties

        /// <summary>
        /// Labela izvatka; sadrži generalne podatke o banci, datumu obrade i slično.
        /// </summary>
        public Slog900 Labela
        {
            get { return _labela; }
        }

        /// <summary>
        /// Lista grupa slogova unutar datoteke; svaka grupa započinje slogom 903, a završava slogom 907.
        /// </summary>
        public List<GrupaSlogova> GrupeSlogova
        {
            get { return _grupeSlog; }
        }

        /// <summary>
        /// Zaključni slog izvatka; sadrži ukupan broj grupa slogova i ukupan broj slogova unutar datoteke izvatka.
        /// </summary>
        public Slog909 ZakljucniSlog
        {
            get { return _zakljSlog; }
        }

        /// <summary>
        /// Broj stavki unutar svih grupa slogova datoteke (tj. broj slogova tipa 905 unutar datoteke).
        /// </summary>
        public int BrojStavki
        {
            // Sums BrojStavki over every closed group. A constructed instance always has at least
            // one group, because the closing records are rejected when no group has been closed.
            get
            {
                int n = 0;
                foreach (GrupaSlogova grupa in this._grupeSlog)
                {
                    n += grupa.BrojStavki;
                }
                return n;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Throws FileNotFoundException when the path does not exist and ArgumentException for any
        /// layout, order, field or count error. The file is opened twice: once to work out the
        /// layout from the first line, and once to parse every record.
        /// </summary>
        public Izvadak(string fileName)
        {
            this._labela = null;
            this._grupeSlog = new List<GrupaSlogova>(3);
            this._zakljSlog = null;

            if (!File.Exists(fileName))
                throw new FileNotFoundException(fileName);

            // Both passes decode with code page 1250, so the line lengths measured in the first
            // pass agree with those checked in the second.
            Encoding iso = Encoding.GetEncoding(1250);
            bool isNewFormat;
            // First pass: only the first line is read, to decide between the two layouts before
            // any record is parsed.
            using (StreamReader sr = new StreamReader(fileName, iso))
            {
                // provjera prvog sloga
                string value = sr.ReadLine();
                sr.Close();

                // A null first line means the file is empty.
                if (value == null)
                    throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka.");

                // The first line alone fixes the layout; a later line of the other length is
                // rejected by the per-line length check in the parsing loop.
                if (value.Length == 1000)
                {
                    if (!value.EndsWith("900"))
                        throw new ArgumentException("Prvi slog datoteke izvatka u novom formatu mora biti tipa 900.");

                    isNewFormat = true;
                }
                else if (value.Length == 250)
                {
                    // In the short layout the record type is the single last character, so the
                    // first line must end in "0".
                    if (!value.EndsWith("0"))
                        throw new ArgumentException("Prvi slog datoteke izvatka u starom formatu mora biti tipa 0.");

                    isNewFormat = false;
                }
                else
                    throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (dužina sloga).");
            }

            // Both branches run the same state machine. They differ in record length, in where the
            // type is read, and in two details: the long layout stops at 999, while the short one
            // stops at its closing record and copies each header's bank code into the label.
            if (isNewFormat)
            {
                using (StreamReader sr = new StreamReader(fileName, iso))
                {
                    // Set when the terminating record is seen; it both ends the loop and shows
                    // afterwards that the file was properly terminated.
                    bool isInSkip = false;
                    // The group currently open between a 903 and its 907, or null when none is
                    // open.
                    GrupaSlogova grupa = null;
                    string value;

                    while ((value = sr.ReadLine()) != null)
                    {
                        if (value.Length != 1000)
                            throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (dužina sloga).");

                        // The type sits in the last three characters, offsets 997 to 999, of each
                        // 1000-character line.
                        string vrstaSloga = value.Substring(997, 3);
                        switch (vrstaSloga)
                        {
                            case "900":
                                // A second label anywhere is rejected, and every other record type
                                // requires the label to exist, so the label must be the first
                                // record.
                                if (this._labela != null)
                                    throw new ArgumentException("Slog 900 se može pojavljivati samo jednom i to na početku datoteke izvatka.");

                                this._labela = new Slog900(value);
                                break;

                            case "903":
                                if (this._labela == null)
                                    throw new ArgumentException("Slog 903 se mora pojavljivati nakon sloga 900 i prije sloga 909 (ERR-903-1).");

                                if (this._zakljSlog != null)
                                    throw new ArgumentException("Slog 903 se mora pojavljivati nakon sloga 900 i prije sloga 909 (ERR-903-2).");

                                // Groups may not nest: a new header while one is still open means
                                // the previous group's 907 was missing.
                                if (grupa != null)
                                    throw new ArgumentException("Slog 903 se mora pojavljivati nakon sloga 900 ili nakon sloga 907 (ERR-903-3).");

                                Slog903 s903 = new Slog903(value);
                                // Group numbers must rise by exactly one from group to group, e.g.
                                // 1, 2, 3, while the first group's number is accepted as is. The
                                // previous group is always closed here, since only closed groups
                                // are in the list.
                                if (this._grupeSlog.Count != 0)
                                {
                                    GrupaSlogova pg = this._grupeSlog[this._grupeSlog.Count - 1];
                                    if (s903.IZ903BRGRU != (pg.VodeciSlog.IZ903BRGRU + 1))
                                        throw new ArgumentException("Datoteka izvatka nije ispravna. Sljedeća grupa slogova nema sljedeći redni broj grupe paketa (ERR-903-4).");
                                }
                                grupa = new GrupaSlogova(s903);
                                break;

                            case "905":
                                if (grupa == null)
                                    throw new ArgumentException("Slog 905 se mora pojavljivati unutar grupe slogova omeđene slogovima 903 i 907 (ERR-905-1).");

                                grupa.Add(new Slog905(value));
                                break;

                            case "907":
                                if (grupa == null)
                                    throw new ArgumentException("Slog 907 se mora pojavljivati na kraju grupe slogova omeđene slogovima 903 i 907 (ERR-907-1).");

                                // A trailer that comes straight after its header with no 905 items
                                // is rejected before the trailer is even parsed.
                                if (grupa.BrojStavki == 0)
                                    throw new ArgumentException("Slog 907 se mora pojavljivati na kraju grupe slogova omeđene slogovima 903 i 907 (ERR-907-2).");

                                // The trailer is attached before IsValid runs, because IsValid
                                // compares the header, the items and the trailer with each other.
                                grupa.ZakljucniSlog = new Slog907(value);
                                if (!grupa.IsValid())
                                    throw new ArgumentException("Datoteka izvatka nije ispravna. Grupa slogova nije ispravna (ERR-907-3).");

                                // Only now does the group join the list; clearing grupa lets the
                                // next header start a new group.
                                this._grupeSlog.Add(grupa);
                                grupa = null;
                                break;

                            case "909":
                                if (this._labela == null)
                                    throw new ArgumentException("Slog 909 se može pojavljivati samo jednom i to na kraju datoteke izvatka, prije sloga 999 (ERR-909-1).");

                                if (this._zakljSlog != null)
                                    throw new ArgumentException("Slog 909 se može pojavljivati samo jednom i to na kraju datoteke izvatka, prije sloga 999 (ERR-909-2).");

                                // The closing record needs at least one closed group and no open
                                // one, so a file with a label and a closing record but no groups
                                // fails here.
                                if (this._grupeSlog.Count == 0)
                                    throw new ArgumentException("Slog 909 se može pojavljivati samo jednom i to na kraju datoteke izvatka, prije sloga 999 (ERR-909-3).");

                                if (grupa != null)
                                    throw new ArgumentException("Slog 909 se može pojavljivati samo jednom i to na kraju datoteke izvatka, prije sloga 999 (ERR-909-4).");

                                this._zakljSlog = new Slog909(value);
                                break;

                            // 999 must follow the label, the closing 909 and at least one group.
                            // Its content is not parsed or stored.
                            case "999":
                                if (this._labela == null)
                                    throw new ArgumentException("Slog 999 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-999-1).");

                                if (this._zakljSlog == null)
                                    throw new ArgumentException("Slog 999 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-999-2).");

                                if (this._grupeSlog.Count == 0)
                                    throw new ArgumentException("Slog 999 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-999-3).");

                                isInSkip = true;
                                break;

                            default:
                                throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (nepoznati tip sloga " + vrstaSloga + ").");
                        }

                        // Leaving the loop here means any lines after the terminating record are
                        // neither read nor length-checked.
                        if (isInSkip)
                            break;
                    }
                    // Reached when the file ended inside a group, that is, a 903 without its 907.
                    if (grupa != null)
                        throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (grupa slogova ne završava sa slogom 907).");

                    // Reached when the lines ran out before a terminating record.
                    if (!isInSkip)
                        throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (ne završava sa slogom 999).");

                    // provjera broja grupa slogova
                    if (!(this.ZakljucniSlog.IZ909UKGRU == this.GrupeSlogova.Count))
                        throw new ArgumentException(String.Format("Datoteka izvatka nije ispravna. Broj grupa slogova ({0}) ne odgovara očekivanom broju ({1}).",
                                                    this.GrupeSlogova.Count, this.ZakljucniSlog.IZ909UKGRU));

                    // provjera ukupnog broja slogova
                    int n = 2;
                    // Builds the line count the closing record must report: 2 for records outside
                    // the groups, plus each group's header, items and trailer. Example: groups
                    // with 3 and 2 items give 2 + (1+3+1) + (1+2+1) = 11. Groups in the list
                    // always have a header and a trailer, so both null checks add 1.
                    foreach (GrupaSlogova gs in this.GrupeSlogova)
                    {
                        if (gs.VodeciSlog != null)
                            n += 1;
                        n += gs.BrojStavki;
                        if (gs.ZakljucniSlog != null)
                            n += 1;
                    }
                    if (!(this.ZakljucniSlog.IZ909UKSLG == n))
                        throw new ArgumentException(String.Format("Datoteka izvatka nije ispravna. Ukupan broj slogova ({0}) ne odgovara očekivanom broju ({1}).",
                                                    n, this.ZakljucniSlog.IZ909UKSLG));
                }
            }
            else
            {
                using (StreamReader sr = new StreamReader(fileName, iso))
                {
                    bool isInSkip = false;
                    GrupaSlogova grupa = null;
                    string value;

                    while ((value = sr.ReadLine()) != null)
                    {
                        if (value.Length != 250)
                            throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (dužina sloga).");

                        // In the short layout the type is the single character at offset 249.
                        string vrstaSloga = value.Substring(249, 1);
                        switch (vrstaSloga)
                        {
                            case "0":
                                if (this._labela != null)
                                    throw new ArgumentException("Slog 0 se može pojavljivati samo jednom i to na početku datoteke izvatka.");

                                // The short label line is parsed by the same Slog900 class, which
                                // picks its branch from the line length.
                                this._labela = new Slog900(value);
                                break;

                            case "3":
                                if (this._labela == null)
                                    throw new ArgumentException("Slog 3 se mora pojavljivati nakon sloga 0 i prije sloga 9 (ERR-3-1).");

                                if (this._zakljSlog != null)
                                    throw new ArgumentException("Slog 3 se mora pojavljivati nakon sloga 0 i prije sloga 9 (ERR-3-2).");

                                if (grupa != null)
                                    throw new ArgumentException("Slog 3 se mora pojavljivati nakon sloga 0 ili nakon sloga 7 (ERR-3-3).");

                                Slog903 s903 = new Slog903(value);
                                if (this._grupeSlog.Count != 0)
                                {
                                    GrupaSlogova pg = this._grupeSlog[this._grupeSlog.Count - 1];
                                    if (s903.IZ903BRGRU != (pg.VodeciSlog.IZ903BRGRU + 1))
                                        throw new ArgumentException("Datoteka izvatka nije ispravna. Sljedeća grupa slogova nema sljedeći redni broj grupe paketa (ERR-3-4).");
                                }
                                grupa = new GrupaSlogova(s903);
                                // The short label carries no bank code, so each header's code is
                                // copied into it; with several groups, the last header's code
                                // remains.
                                this._labela.SetVBDIBanke(s903.IZ903VBDI);
                                break;

                            case "5":
                                if (grupa == null)
                                    throw new ArgumentException("Slog 5 se mora pojavljivati unutar grupe slogova omeđene slogovima 3 i 7 (ERR-5-1).");

                                grupa.Add(new Slog905(value));
                                break;

                            case "7":
                                if (grupa == null)
                                    throw new ArgumentException("Slog 7 se mora pojavljivati na kraju grupe slogova omeđene slogovima 3 i 7 (ERR-7-1).");

                                if (grupa.BrojStavki == 0)
                                    throw new ArgumentException("Slog 7 se mora pojavljivati na kraju grupe slogova omeđene slogovima 3 i 7 (ERR-7-2).");

                                grupa.ZakljucniSlog = new Slog907(value);
                                if (!grupa.IsValid())
                                    throw new ArgumentException("Datoteka izvatka nije ispravna. Grupa slogova nije ispravna (ERR-7-3).");

                                this._grupeSlog.Add(grupa);
                                grupa = null;
                                break;

                            case "9":
                                if (this._labela == null)
                                    throw new ArgumentException("Slog 9 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-9-1).");

                                if (this._zakljSlog != null)
                                    throw new ArgumentException("Slog 9 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-9-2).");

                                if (this._grupeSlog.Count == 0)
                                    throw new ArgumentException("Slog 9 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-9-3).");

                                if (grupa != null)
                                    throw new ArgumentException("Slog 9 se može pojavljivati samo jednom i to na kraju datoteke izvatka (ERR-9-4).");

                                this._zakljSlog = new Slog909(value);
                                // Here the closing record itself ends the reading, because this
                                // layout has no record after it; anything that follows is ignored.
                                isInSkip = true;
                                break;

                            default:
                                throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (nepoznati tip sloga " + vrstaSloga + ").");
                        }

                        if (isInSkip)
                            break;
                    }
                    if (grupa != null)
                        throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (grupa slogova ne završava sa slogom 7).");

                    if (!isInSkip)
                        throw new ArgumentException("Datoteka nije ispravna ili nije datoteka izvatka (ne završava sa slogom 9).");

                    // provjera broja grupa slogova
                    if (!(this.ZakljucniSlog.IZ909UKGRU == this.GrupeSlogova.Count))
                        throw new ArgumentException(String.Format("Datoteka izvatka nije ispravna. Broj grupa slogova ({0}) ne odgovara očekivanom broju ({1}).",
                                                    this.GrupeSlogova.Count, this.ZakljucniSlog.IZ909UKGRU));

                    // provjera ukupnog broja slogova
                    int n = 2;
                    foreach (GrupaSlogova gs in this.GrupeSlogova)
                    {
                        if (gs.VodeciSlog != null)
                            n += 1;
                        n += gs.BrojStavki;
                        if (gs.ZakljucniSlog != null)
                            n += 1;
                    }
                    if (!(this.ZakljucniSlog.IZ909UKSLG == n))
                        throw new ArgumentException(String.Format("Datoteka izvatka nije ispravna. Ukupan broj slogova ({0}) ne odgovara očekivanom broju ({1}).",
                                                    n, this.ZakljucniSlog.IZ909UKSLG));
                }
            }
        }

        #endregion

        #region Nested final class Slog900

        /// <summary>
        /// Label record for either layout. The constructor picks the branch from the length: 250
        /// means the short layout, and otherwise the line must be 1000 characters.
        /// </summary>
        public sealed class Slog900
        {
            /// <summary>
            /// VBDI banke je ovdje opcionalan, u kojem slučaju se oblikuje kad se naiđe na slog 903.
            /// </summary>
            public string IZ900VBDIPOS { get; private set; }

            public string IZ900NAZBAN { get; private set; }
            public string IZ900OIBBNK { get; private set; }
            public DateTime IZ900DATUM { get; private set; }

            public Slog900(string slog)
            {
                if (slog.Length != 250)
                {
                    if (slog.Length != 1000)
                        throw new ArgumentException("Slog izvatka mora biti dužine 1000 znakova.");

                    if (!slog.EndsWith("900"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (900).");

                    // The first seven characters are stored as the bank code without any check.
                    string value = slog.Substring(0, 7);
                    string check = String.Empty;
                    this.IZ900VBDIPOS = value;

                    // The name is trimmed at both ends, while most other text fields in these
                    // records are trimmed only at the end.
                    this.IZ900NAZBAN = slog.Substring(7, 50).Trim();

                    // The OIB is taken untrimmed from offsets 57 to 67 and must pass CheckOIB;
                    // offsets 68 to 71 are not read before the date at 72.
                    this.IZ900OIBBNK = slog.Substring(57, 11);
                    if (!CheckOIB(this.IZ900OIBBNK))
                        throw new ArgumentException("OIB banke je obavezan element! Tekst '" + this.IZ900OIBBNK + "' ne predstavlja ispravan OIB.");

                    value = slog.Substring(72, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ900DATUM = dt;
                }
                else
                {
                    // The short layout has no bank name, code or OIB, so it stores the fixed text
                    // "Banka" and empty strings; the code is filled in later through SetVBDIBanke.
                    if (!slog.EndsWith("0"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (0).");

                    this.IZ900VBDIPOS = String.Empty;
                    this.IZ900NAZBAN = "Banka";
                    this.IZ900OIBBNK = String.Empty;

                    // The date comes from offsets 191 to 198 with the day first; the short 903,
                    // 907 and 909 records read their date from the same offsets.
                    string value = slog.Substring(191, 8);
                    if (!TryParseDateTimeDDMMYYYY(value, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ900DATUM = dt;
                }
            }

            /// <summary>
            /// Metoda za postavljanje VBDI banke za datoteku u starom formatu.
            /// Ovaj je VBDI opcionalan za slog 900, za stari format datoteke se oblikuje kad se naiđe na slog 3.
            /// </summary>
            /// <param name="vbdi"></param>
            public void SetVBDIBanke(string vbdi)
            {
                // Called by Izvadak for each short-layout header; each call overwrites the
                // previous value, so the last one remains.
                this.IZ900VBDIPOS = vbdi;
            }
        }

        #endregion

        #region Nested final class Slog903

        /// <summary>
        /// Group header. The long layout stores the account as read and checked with
        /// Iban.KontrolaIbanBroja, and the short one stores the result of TryConvertZiroToHRIban,
        /// so GrupaSlogova.IsValid can compare it with the trailer's account.
        /// </summary>
        public sealed class Slog903
        {
            public string IZ903VBDI { get; private set; }
            public string IZ903RACUN { get; private set; }
            public string IZ903VLRN { get; private set; }
            public string IZ903NAZKLI { get; private set; }
            public string IZ903SJEDKLI { get; private set; }
            public string IZ903OIBKLI { get; private set; }
            public int IZ903RBIZV { get; private set; }
            public int IZ903PODBR { get; private set; }
            public DateTime IZ903DATUM { get; private set; }
            public int IZ903BRGRU { get; private set; }

            public Slog903(string slog)
            {
                if (slog.Length != 250)
                {
                    if (slog.Length != 1000)
                        throw new ArgumentException("Slog izvatka mora biti dužine 1000 znakova.");

                    if (!slog.EndsWith("903"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (903).");

                    string value = slog.Substring(0, 7);
                    string check = String.Empty;
                    this.IZ903VBDI = value;

                    // Offsets 7 to 17 are not read; the account is the 21 characters from offset
                    // 18, with trailing spaces removed before the check.
                    value = slog.Substring(18, 21).TrimEnd();
                    if (!Iban.KontrolaIbanBroja(value, ref check))
                        throw new ArgumentException("Transakcijski račun klijenta je obavezan element! Tekst '" + value + "' nije ispravan HR IBAN broj.");
                    this.IZ903RACUN = value;

                    this.IZ903VLRN = slog.Substring(39, 3);
                    this.IZ903NAZKLI = slog.Substring(42, 70).TrimEnd();
                    this.IZ903SJEDKLI = slog.Substring(112, 35).TrimEnd();

                    // The OIB is optional here: a blank field is stored as an empty string and
                    // skips CheckOIB, but a non-blank one must pass it.
                    this.IZ903OIBKLI = slog.Substring(155, 11).Trim();
                    if (this.IZ903OIBKLI.Length > 0 &&
                        !CheckOIB(this.IZ903OIBKLI))
                        throw new ArgumentException("OIB klijenta (" + this.IZ903OIBKLI + ") nije ispravan.");

                    value = slog.Substring(166, 3);
                    if (!TryParseInt32(value, out int ii))
                        throw new ArgumentException("Redni broj izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ903RBIZV = ii;

                    value = slog.Substring(169, 3);
                    if (!TryParseInt32(value, out ii))
                        throw new ArgumentException("Podbroj izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ903PODBR = ii;

                    value = slog.Substring(172, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ903DATUM = dt;

                    // This number drives the consecutive-group check in the Izvadak constructor.
                    value = slog.Substring(180, 4);
                    if (!TryParseInt32(value, out ii))
                        throw new ArgumentException("Redni broj grupe paketa je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ903BRGRU = ii;
                }
                else
                {
                    if (!slog.EndsWith("3"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (3).");

                    // Offset 121 must hold 'N'; any other marker is rejected with the message
                    // about the account construction.
                    if (slog[121] != 'N')
                        throw new ArgumentException("U slogu izvatka tipa 3, podržana je samo nova konstrukcija računa.");

                    string wVBDI = slog.Substring(114, 7);
                    string wRacun = String.Empty;
                    this.IZ903VBDI = wVBDI;

                    // Builds "code-number" from the bank code at offsets 114 to 120 and the first
                    // 18 characters, then converts it. wVBDI is reused to receive the converted
                    // account.
                    string value = wVBDI + "-" + slog.Substring(0, 18).TrimEnd();
                    if (!TryConvertZiroToHRIban(value, out wVBDI))
                        throw new ArgumentException("Žiro račun klijenta je obavezan element! Tekst '" + value + "' nije ispravan broj računa.");
                    this.IZ903RACUN = wVBDI;

                    // The short layout has no currency, address, OIB or sub-number, so fixed
                    // values are stored: "HRK", empty strings, and 1 for IZ903PODBR.
                    this.IZ903VLRN = "HRK";
                    this.IZ903NAZKLI = slog.Substring(18, 35).TrimEnd();
                    this.IZ903SJEDKLI = string.Empty;
                    this.IZ903OIBKLI = string.Empty;

                    wVBDI = slog.Substring(53, 3);
                    if (!TryParseInt32(wVBDI, out int wi))
                        throw new ArgumentException("Redni broj izvatka je obavezan element! Tekst '" + wVBDI + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ903RBIZV = wi;
                    this.IZ903PODBR = 1;

                    // The group number is read from offsets 67 to 70, four digits with no spaces
                    // allowed.
                    wVBDI = slog.Substring(67, 4);
                    if (!TryParseInt32(wVBDI, out wi))
                        throw new ArgumentException("Redni broj grupe paketa je obavezan element! Tekst '" + wVBDI + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ903BRGRU = wi;

                    wRacun = slog.Substring(191, 8);
                    if (!TryParseDateTimeDDMMYYYY(wRacun, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + wRacun + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ903DATUM = dt;
                }
            }
        }

        #endregion

        #region Nested final class Slog905

        /// <summary>
        /// Statement item. IZ905OZTRA can only hold 10 or 20, because the constructor rejects any
        /// other prefix.
        /// </summary>
        public sealed class Slog905
        {
            public int IZ905OZTRA { get; private set; }
            public string IZ905RNPRPL { get; private set; }
            public string IZ905NAZPRPL { get; private set; }
            public string IZ905ADRPRPL { get; private set; }
            public string IZ905SJPRPL { get; private set; }
            public DateTime IZ905DATVAL { get; private set; }
            public DateTime IZ905DATIZVR { get; private set; }
            public double IZ905IZNOS { get; private set; }
            public string IZ905PNBPL { get; private set; }
            public string IZ905PNBPR { get; private set; }
            public string IZ905OPISPL { get; private set; }
            public string IZ905IDTRBAN { get; private set; }

            /// <summary>
            /// Since only 10 and 20 are accepted, exactly one of IsNaTeret and IsUKorist is true
            /// for every item; IsValid relies on this and adds every item that is not IsNaTeret to
            /// the potražni total.
            /// </summary>
            public bool IsNaTeret
                => this.IZ905OZTRA == 10;
            public bool IsUKorist
                => this.IZ905OZTRA == 20;

            /// <summary>
            /// Broj računa dobavljača ili naručioca u formatu IBAN broja ako je izvor IBAN ili je moguće konvertirati u IBAN.
            /// </summary>
            public string BrojRacunaAsIBAN
            {
                get
                {
                    // The stored account may be empty, a 17-character number without a hyphen (the
                    // form the short layout stores when its field was 17 or 18 characters), or up
                    // to 34 characters from the long layout.
                    string temp = this.IZ905RNPRPL;
                    if (temp.Length != 0)
                    {
                        // A 17-character value gets a hyphen after its seventh character and goes
                        // straight to conversion. Other values are returned unchanged if IsHRIban
                        // accepts them; otherwise conversion is tried, and an empty string is
                        // returned when it fails.
                        if (temp.Length == 17)
                            temp = temp.Insert(7, "-");
                        else if (IsHRIban(temp))
                            return temp;

                        if (TryConvertZiroToHRIban(temp, out string wIban))
                            return wIban;
                    }
                    return String.Empty;
                }
            }

            /// <summary>
            /// Broj računa dobavljača ili naručioca u formatu ZIRO broja ako je moguće konvertirati.
            /// </summary>
            public string BrojRacunaAsZIRO
            {
                get
                {
                    string broj = this.IZ905RNPRPL;
                    if (broj.Length != 0)
                    {
                        // This works in the reverse direction: 17-character values get the hyphen
                        // and are returned in that form, values accepted by IsHRIban go through
                        // IbanToZiro, and anything else is returned unchanged rather than empty.
                        if (broj.Length == 17)
                            broj = broj.Insert(7, "-");
                        else if (IsHRIban(broj))
                            return IbanToZiro(broj);
                        return broj;
                    }
                    return String.Empty;
                }
            }

            /// <summary>
            /// Model iz poziva na broj platitelja. Ako je poziv na broj kraći od 4 znaka, vraća prazan string.
            /// </summary>
            public string ModelPlat
            {
                get
                {
                    // Example: "HR0112345" gives model "HR01" and PozivPlat "12345"; a field of
                    // exactly four characters has a model but an empty PozivPlat.
                    if (this.IZ905PNBPL.Length >= 4)
                        return this.IZ905PNBPL.Substring(0, 4).TrimEnd();
                    return string.Empty;
                }
            }

            /// <summary>
            /// Poziv na broj platitelja bez modela. Ako nema ništa iza modela, vraća prazan string.
            /// </summary>
            public string PozivPlat
            {
                get
                {
                    if (this.IZ905PNBPL.Length > 4)
                        return this.IZ905PNBPL.Substring(4).TrimEnd();
                    return string.Empty;
                }
            }

            /// <summary>
            /// Model iz poziva na broj primatelja. Ako je poziv na broj kraći od 4 znaka, vraća prazan string.
            /// </summary>
            public string ModelPrim
            {
                get
                {
                    // Same split as ModelPlat and PozivPlat, applied to the recipient's reference
                    // field.
                    if (this.IZ905PNBPR.Length >= 4)
                        return this.IZ905PNBPR.Substring(0, 4).TrimEnd();
                    return string.Empty;
                }
            }

            /// <summary>
            /// Poziv na broj primatelja bez modela. Ako nema ništa iza modela, vraća prazan string.
            /// </summary>
            public string PozivPrim
            {
                get
                {
                    if (this.IZ905PNBPR.Length > 4)
                        return this.IZ905PNBPR.Substring(4).TrimEnd();
                    return string.Empty;
                }
            }

            /// <summary>
            /// Both branches set every property, so no string property is null after construction;
            /// the model and reference getters rely on this when they read Length.
            /// </summary>
            public Slog905(string slog)
            {
                if (slog.Length != 250)
                {
                    if (slog.Length != 1000)
                        throw new ArgumentException("Slog izvatka mora biti dužine 1000 znakova.");

                    if (!slog.EndsWith("905"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (905).");

                    // The first two characters must be exactly "10" or "20".
                    string value = slog.Substring(0, 2);
                    if (value.Equals("10"))
                        this.IZ905OZTRA = 10;
                    else if (value.Equals("20"))
                        this.IZ905OZTRA = 20;
                    else
                        throw new ArgumentException("Slog izvatka tipa 905 mora započinjati oznakom transakcije '10' ili '20'!");

                    // The account is up to 34 characters, stored with trailing spaces removed and
                    // not checked here.
                    this.IZ905RNPRPL = slog.Substring(2, 34).TrimEnd();
                    this.IZ905NAZPRPL = slog.Substring(36, 70).TrimEnd();
                    this.IZ905ADRPRPL = slog.Substring(106, 35).TrimEnd();
                    this.IZ905SJPRPL = slog.Substring(141, 35).TrimEnd();

                    value = slog.Substring(176, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out DateTime dt))
                        throw new ArgumentException("Datum valute je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ905DATVAL = dt;

                    value = slog.Substring(184, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out dt))
                        throw new ArgumentException("Datum izvršenja je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ905DATIZVR = dt;

                    value = slog.Substring(227, 15);
                    // The amount is 15 digits at offsets 227 to 241, with its sign character just
                    // before at 226; "-" there makes the amount negative.
                    if (!TryParseDouble(slog.Substring(226, 1), value, out double d))
                        throw new ArgumentException("Iznos je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ905IZNOS = d;

                    this.IZ905PNBPL = slog.Substring(242, 26).TrimEnd();
                    this.IZ905PNBPR = slog.Substring(268, 26).TrimEnd();
                    this.IZ905OPISPL = slog.Substring(298, 140).TrimEnd();
                    // Offsets 294 to 297 and 438 to 479 lie between the stored fields and are not
                    // read.
                    this.IZ905IDTRBAN = slog.Substring(480, 35).TrimEnd();
                }
                else
                {
                    if (!slog.EndsWith("5"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (5).");

                    // Offset 164 must hold 'N', the same kind of marker the short header checks at
                    // 121.
                    if (slog[164] != 'N')
                        throw new ArgumentException("U slogu izvatka tipa 5, podržana je samo nova konstrukcija računa.");

                    string value = slog.Substring(0, 2);
                    if (value.Equals("10")) this.IZ905OZTRA = 10;
                    else if (value.Equals("20")) this.IZ905OZTRA = 20;
                    else throw new ArgumentException("Slog izvatka tipa 5 mora započinjati oznakom transakcije '10' ili '20'!");

                    // The bank code at offsets 197 to 203 is used only to complete a 10-character
                    // account number.
                    string wTemp = slog.Substring(197, 7).TrimEnd();

                    // Brings the account to 17 characters without a hyphen where possible. A
                    // 10-character number gets the bank code as a prefix, 17 characters are kept,
                    // and an 18-character one must have '-' at offset 7, which is removed. Any
                    // other length, including blank, gives an empty string.
                    value = slog.Substring(2, 18).TrimEnd();
                    if (value.Length == 10)
                    {
                        this.IZ905RNPRPL = wTemp + value;
                    }
                    else if (value.Length == 17)
                    {
                        this.IZ905RNPRPL = value;
                    }
                    else if (value.Length == 18)
                    {
                        if (value[7] != '-')
                            throw new ArgumentException("Broj računa vjerovnika/dužnika '" + value + "' nije ispravan oblik žiro računa.");
                        this.IZ905RNPRPL = value.Remove(7, 1);
                    }
                    else
                    {
                        this.IZ905RNPRPL = String.Empty;
                    }


                    this.IZ905NAZPRPL = slog.Substring(20, 35).TrimEnd();
                    this.IZ905ADRPRPL = String.Empty;
                    this.IZ905SJPRPL = slog.Substring(55, 10).TrimEnd();

                    // The amount is 13 digits at offsets 65 to 77, with its sign at offset 248,
                    // just before the type character.
                    value = slog.Substring(65, 13);
                    if (!TryParseDouble(slog.Substring(248, 1), value, out double d))
                        throw new ArgumentException("Iznos je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ905IZNOS = d;

                    // Non-empty references get "HR" as a prefix, so that ModelPlat and the other
                    // getters split them the same way as long-layout values; for example,
                    // "0112345" becomes "HR0112345".
                    value = slog.Substring(78, 24).TrimEnd();
                    if (value.Length != 0)
                        value = "HR" + value;
                    this.IZ905PNBPL = value;

                    value = slog.Substring(102, 24).TrimEnd();
                    if (value.Length != 0)
                        value = "HR" + value;
                    this.IZ905PNBPR = value;

                    this.IZ905OPISPL = slog.Substring(128, 36).TrimEnd();
                    this.IZ905IDTRBAN = slog.Substring(165, 32).TrimEnd();

                    value = slog.Substring(210, 8);
                    if (!TryParseDateTimeDDMMYYYY(value, out DateTime dt))
                        throw new ArgumentException("Datum valute je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ905DATVAL = dt;
                    // Only one date is read in this layout, so the value date and the execution
                    // date are set to the same value.
                    this.IZ905DATIZVR = dt;
                }
            }
        }

        #endregion

        #region Nested final class Slog907

        /// <summary>
        /// Group trailer, holding the account, currency, sequence number, date, and the dugovni
        /// (IZ907KDUGU) and potražni (IZ907KPOTR) totals that IsValid compares with the items.
        /// </summary>
        public sealed class Slog907
        {
            public string IZ907RACUN { get; private set; }
            public string IZ907VLRN { get; private set; }
            public string IZ907NAZKLI { get; private set; }
            public int IZ907RBIZV { get; private set; }
            public DateTime IZ907DATUM { get; private set; }
            public double IZ907KDUGU { get; private set; }
            public double IZ907KPOTR { get; private set; }

            public Slog907(string slog)
            {
                if (slog.Length != 250)
                {
                    if (slog.Length != 1000)
                        throw new ArgumentException("Slog izvatka mora biti dužine 1000 znakova.");

                    if (!slog.EndsWith("907"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (907).");

                    string check = String.Empty;

                    // The account is the first 21 characters, checked the same way as the
                    // header's, so the two can be compared as strings.
                    string value = slog.Substring(0, 21).TrimEnd();
                    if (!Iban.KontrolaIbanBroja(value, ref check))
                        throw new ArgumentException("Transakcijski račun klijenta je obavezan element! Tekst '" + value + "' nije ispravan HR IBAN broj.");
                    this.IZ907RACUN = value;

                    this.IZ907VLRN = slog.Substring(21, 3);
                    this.IZ907NAZKLI = slog.Substring(24, 70).TrimEnd();

                    value = slog.Substring(94, 3);
                    if (!TryParseInt32(value, out int ii))
                        throw new ArgumentException("Redni broj izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ907RBIZV = ii;

                    value = slog.Substring(100, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ907DATUM = dt;

                    // Each total is 15 digits preceded by a sign character: dugovni with its sign
                    // at 202 and digits at 203 to 217, potražni with its sign at 218 and digits at
                    // 219 to 233.
                    value = slog.Substring(203, 15);
                    if (!TryParseDouble(slog.Substring(202, 1), value, out double d))
                        throw new ArgumentException("Ukupni dugovni promet je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ907KDUGU = d;

                    value = slog.Substring(219, 15);
                    if (!TryParseDouble(slog.Substring(218, 1), value, out d))
                        throw new ArgumentException("Ukupni potražni promet je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ907KPOTR = d;
                }
                else
                {
                    if (!slog.EndsWith("7"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (7).");

                    // Offset 206 must hold 'N', like the markers in the short header and item
                    // records.
                    if (slog[206] != 'N')
                        throw new ArgumentException("U slogu izvatka tipa 7, podržana je samo nova konstrukcija računa.");

                    string wRacun = slog.Substring(199, 7).TrimEnd();

                    // Builds the "code-number" form from the 18-character field. Ten characters
                    // get the bank code from 199 to 205 and a hyphen in front, 17 characters get a
                    // hyphen after the seventh, and 18 characters must already have the hyphen at
                    // offset 7. Any other length leaves wVBDI empty when it reaches the
                    // conversion.
                    string value = slog.Substring(0, 18).TrimEnd();
                    string wVBDI = String.Empty;
                    if (value.Length == 10)
                    {
                        wVBDI = wRacun + "-" + value;
                    }
                    else if (value.Length == 17)
                    {
                        wVBDI = value.Insert(7, "-");
                    }
                    else if (value.Length == 18)
                    {
                        if (value[7] != '-')
                            throw new ArgumentException("Broj transakcijskog računa '" + value + "' nije ispravan oblik žiro računa.");

                        wVBDI = value;
                    }

                    // value is reused to receive the converted account, which IsValid then
                    // compares with the header's account.
                    if (!TryConvertZiroToHRIban(wVBDI, out value))
                        throw new ArgumentException("Transakcijski račun klijenta je obavezan element! Tekst '" + wVBDI + "' nije ispravan žiro račun.");
                    this.IZ907RACUN = value;

                    this.IZ907VLRN = "HRK";
                    this.IZ907NAZKLI = slog.Substring(18, 35).TrimEnd();

                    value = slog.Substring(53, 3);
                    if (!TryParseInt32(value, out int ii))
                        throw new ArgumentException("Redni broj izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ907RBIZV = ii;

                    value = slog.Substring(191, 8);
                    if (!TryParseDateTimeDDMMYYYY(value, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ907DATUM = dt;

                    value = slog.Substring(77, 15);
                    // The short trailer has no sign fields, so both totals are parsed as positive;
                    // any sign text other than "-" has the same effect.
                    if (!TryParseDouble("+", value, out double d))
                        throw new ArgumentException("Ukupni dugovni promet je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ907KDUGU = d;

                    value = slog.Substring(92, 15);
                    if (!TryParseDouble("+", value, out d))
                        throw new ArgumentException("Ukupni potražni promet je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan decimalni broj.");
                    this.IZ907KPOTR = d;
                }
            }
        }

        #endregion

        #region Nested final class Slog909

        /// <summary>
        /// Closing record holding a date and the expected number of groups (IZ909UKGRU) and of
        /// lines (IZ909UKSLG), both checked by the Izvadak constructor after its loop.
        /// </summary>
        public sealed class Slog909
        {
            public DateTime IZ909DATUM { get; private set; }
            public int IZ909UKGRU { get; private set; }
            public int IZ909UKSLG { get; private set; }

            public Slog909(string slog)
            {
                if (slog.Length != 250)
                {
                    if (slog.Length != 1000)
                        throw new ArgumentException("Slog izvatka mora biti dužine 1000 znakova.");

                    if (!slog.EndsWith("909"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (909).");

                    // In the long layout the date is at offsets 0 to 7, the group count is 5
                    // digits at 8 to 12 and the line count is 6 digits at 13 to 18, so at most
                    // 99999 groups and 999999 lines can be stated.
                    string value = slog.Substring(0, 8);
                    if (!TryParseDateTimeYYYYMMDD(value, out DateTime dt))
                        throw new ArgumentException("Datum obrade je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ909DATUM = dt;

                    value = slog.Substring(8, 5);
                    if (!TryParseInt32(value, out int ii))
                        throw new ArgumentException("Ukupan broj grupa/paket je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ909UKGRU = ii;

                    value = slog.Substring(13, 6);
                    if (!TryParseInt32(value, out ii))
                        throw new ArgumentException("Ukupan broj slog/paket je obavezan element! Tekst '" + value + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ909UKSLG = ii;
                }
                else
                {
                    if (!slog.EndsWith("9"))
                        throw new ArgumentException("Slog izvatka ne završava sa ispravnim tipom sloga (9).");

                    // The short layout holds the same three fields at offsets 191 (day first), 20
                    // to 24 and 25 to 30.
                    string wValue = slog.Substring(191, 8);
                    if (!TryParseDateTimeDDMMYYYY(wValue, out DateTime dt))
                        throw new ArgumentException("Datum izvatka je obavezan element! Tekst '" + wValue + "' se ne može pretvoriti u ispravan datum.");
                    this.IZ909DATUM = dt;

                    wValue = slog.Substring(20, 5);
                    if (!TryParseInt32(wValue, out int ii))
                        throw new ArgumentException("Ukupan broj grupa/paket je obavezan element! Tekst '" + wValue + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ909UKGRU = ii;

                    wValue = slog.Substring(25, 6);
                    if (!TryParseInt32(wValue, out ii))
                        throw new ArgumentException("Ukupan broj slog/paket je obavezan element! Tekst '" + wValue + "' se ne može pretvoriti u ispravan broj.");
                    this.IZ909UKSLG = ii;
                }
            }
        }

        #endregion

        #region Nested final class GrupaSlogova

        /// <summary>
        /// One header, its items in file order, and a trailer that is set once parsing reaches the
        /// 907 record; enumerating the group yields the items.
        /// </summary>
        public sealed class GrupaSlogova : IEnumerable<Slog905>
        {
            private readonly Slog903 _vodeci;
            private readonly List<Slog905> _stavke;
            /// <summary>
            /// Not readonly, because the trailer is attached after construction through the
            /// ZakljucniSlog setter; it is null while the group is still open.
            /// </summary>
            private Slog907 _zaklju;

            public GrupaSlogova(Slog903 vodeciSlog)
            {
                this._vodeci = vodeciSlog;
                this._stavke = new List<Slog905>();
                this._zaklju = null;
            }

            public Slog903 VodeciSlog
            {
                get { return this._vodeci; }
            }

            public Slog907 ZakljucniSlog
            {
                get { return this._zaklju; }
                set { this._zaklju = value; }
            }

            public int BrojStavki
            {
                get { return this._stavke.Count; }
            }

            public IEnumerable<Slog905> Stavke
            {
                get { return this._stavke; }
            }

            public Slog905 this[int index]
            {
                get
                {
                    // An index that is negative or not below BrojStavki raises
                    // ArgumentOutOfRangeException naming "index".
                    if ((index < 0) || !(index < this._stavke.Count))
                        throw new ArgumentOutOfRangeException("index");
                    return this._stavke[index];
                }
            }

            #region IEnumerable<Slog905> Members

            public IEnumerator<Slog905> GetEnumerator()
                => this._stavke.GetEnumerator();

            System.Collections.IEnumerator
                System.Collections.IEnumerable.GetEnumerator()
                    => this._stavke.GetEnumerator();

            #endregion

            /// <summary>
            /// Items are appended in call order, and the constructor calls this once per item line,
            /// so the order matches the file.
            /// </summary>
            public void Add(Slog905 stavka)
            {
                this._stavke.Add(stavka);
            }

            /// <summary>
            /// Returns false at the first failed rule: header, trailer and at least one item must
            /// be present; header and trailer must share account and currency (ignoring case), the
            /// currency must be HRK or EUR, they must share sequence number and date, and the item
            /// sums must equal the trailer totals.
            /// </summary>
            public bool IsValid()
            {
                // provjera slog 903
                if (this.VodeciSlog == null)
                    return false;

                // provjera slog 907
                if (this.ZakljucniSlog == null)
                    return false;

                // provjera ima li slogova 905
                if (this.BrojStavki == 0)
                    return false;

                // Both accounts went through validation or conversion with trailing spaces
                // removed, so a plain case-insensitive comparison is enough.
                if (!this.VodeciSlog.IZ903RACUN.Equals(this.ZakljucniSlog.IZ907RACUN, StringComparison.InvariantCultureIgnoreCase))
                    return false;

                if (!this.VodeciSlog.IZ903VLRN.Equals(this.ZakljucniSlog.IZ907VLRN, StringComparison.InvariantCultureIgnoreCase))
                    return false;

                // Only these two codes are accepted; a group in any other currency makes the whole
                // file fail with ERR-907-3 or ERR-7-3.
                if (!this.VodeciSlog.IZ903VLRN.Equals("HRK", StringComparison.InvariantCultureIgnoreCase) && !this.VodeciSlog.IZ903VLRN.Equals("EUR", StringComparison.InvariantCultureIgnoreCase))
                    return false;

                if (this.VodeciSlog.IZ903RBIZV != this.ZakljucniSlog.IZ907RBIZV)
                    return false;

                // Both dates come from date-only fields and so have no time of day, which makes ==
                // a comparison of calendar days.
                if (this.VodeciSlog.IZ903DATUM != this.ZakljucniSlog.IZ907DATUM)
                    return false;

                // The sums are built in file order, and every item that is not IsNaTeret goes into
                // zbrojPotrazni.
                double zbrojDugovni = 0d, zbrojPotrazni = 0;
                foreach (Slog905 item in this._stavke)
                {
                    if (item.IsNaTeret)
                        zbrojDugovni += item.IZ905IZNOS;
                    else
                        zbrojPotrazni += item.IZ905IZNOS;
                }
                // Each sum is rounded to two places before the exact comparison, because repeated
                // double addition drifts: 0.10 + 0.20 adds up to 0.30000000000000004, which rounds
                // to 0.3 and matches a trailer total of 0.30, itself already rounded when parsed.
                if (Math.Round(zbrojDugovni, 2) != this.ZakljucniSlog.IZ907KDUGU)
                    return false;

                if (Math.Round(zbrojPotrazni, 2) != this.ZakljucniSlog.IZ907KPOTR)
                    return false;

                return true;
            }
        }

        #endregion
    }
}
