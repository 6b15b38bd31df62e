/*
 * Checks payment-type lookup, master-data validation rules and writing a master-data log entry.
 * Each validation rule writes its message into the shared static MaticniPodaciValidation._sb
 * before the message box call fails, so Poruka reads that buffer straight after the expected
 * exception. The log test swaps the console writer and restores it in finally, so later tests
 * write to the real console again.
 */
using System;
using System.IO;
using System.Linq;
using Evvaren.Validations;
using QuavaRo;
using Xunit;

namespace Program.Tests
{
    public class QuavaRoTests
    {
        [Fact]
        public void VrstePlacanja_GotovinaZiroRacunUNaravi()
        {
            var vrste = VrstePlacanjaSource.GetVrstePlacanja();

            // Sequence equality also fixes the order of the codes, so the same codes in a
            // different order would fail this check.
            Assert.Equal(new[] { "01", "02", "03" }, vrste.Select(x => x.Sifra));
            Assert.Equal("Na žiro račun", vrste.Single(x => x.Id == 2).Naziv);
            Assert.All(vrste, x => Assert.True(x.Aktivan));
        }

        // Neispravan unos program javlja NXMsgBox-om (WPF, kojeg pod Monom nema): pravilo je tada već
        // zapisalo poruku u MaticniPodaciValidation._sb, pa se provjerava ta poruka.
        private static string Poruka(Func<bool> pravilo)
        {
            // ThrowsAny is used because only the fact of failure matters here; each test checks
            // the message, not the exception type.
            Assert.ThrowsAny<Exception>(() => pravilo());
            // The buffer is read right after the failing call so the text belongs to this rule;
            // callers trim it or search it before comparing.
            return MaticniPodaciValidation._sb.ToString();
        }

        [Fact]
        public void Validacija_IbanRacunaPoslovnogSubjekta()
        {
            Assert.True(MaticniPodaciValidation.PoslSubRacunAddValidation("Žiro račun", "HR1210010051863000160"));
            // This is the valid account with only its last digit changed, so only the check digit
            // can make it fail.
            Assert.Contains("Kontrolni broj IBAN broja nije ispravan!", Poruka(() => MaticniPodaciValidation.PoslSubRacunAddValidation("Žiro račun", "HR1210010051863000161")));
            // A ten-character number is rejected on length, so the length message is expected
            // instead of the check digit message.
            Assert.Contains("IBAN broj je prekratak!", Poruka(() => MaticniPodaciValidation.PoslSubRacunAddValidation("Žiro račun", "HR12100100")));
        }

        [Fact]
        public void Validacija_OibPoslovnogSubjekta()
        {
            // The valid and invalid OIBs differ only in the last digit, so the check digit alone
            // decides the outcome.
            Assert.True(MaticniPodaciValidation.PoslSubjektAddValidation("Tvrtka d.o.o.", "12345678903", "5", "R1"));
            string poruka = Poruka(() => MaticniPodaciValidation.PoslSubjektAddValidation("Tvrtka d.o.o.", "12345678904", "5", "R1"));
            Assert.Equal("OIB nije valjan!", poruka.Trim());
        }

        [Fact]
        public void Validacija_RazdobljePorezneStope()
        {
            Assert.True(MaticniPodaciValidation.PoreznaStopaAddValidation("PDV 25%", new DateTime(2013, 1, 1), new DateTime(2013, 12, 31)));
            // A null end date is accepted, which leaves the rate's period open-ended.
            Assert.True(MaticniPodaciValidation.PoreznaStopaAddValidation("PDV 25%", new DateTime(2013, 1, 1), null));
            Assert.Equal("Datum krajnjeg perioda ne može biti manji od početnog!", Poruka(() => MaticniPodaciValidation.PoreznaStopaAddValidation("PDV 25%", new DateTime(2013, 12, 31), new DateTime(2013, 1, 1))).Trim());
            // A missing start date gets its own message even when an end date is given.
            Assert.Equal("Potrebno je odabrati datum početka porezne stope!", Poruka(() => MaticniPodaciValidation.PoreznaStopaAddValidation("PDV 25%", null, new DateTime(2013, 1, 1))).Trim());
        }

        [Fact]
        public void SaveLogMaticni_ZapisUDnevnikZavrsavaNaBazi()
        {
            TextWriter izlaz = Console.Out;
            StringWriter zapis = new StringWriter();
            Console.SetOut(zapis);
            try
            {
                EventLogCalls.SaveLogMaticni("Brisanje zapisa Funkcije, Id: 3, naziv: Direktor");
            }
            finally
            {
                Console.SetOut(izlaz);
            }
            // The test passes when the save gets as far as opening the database and the failure
            // text is printed to the console.
            Assert.Contains("failed on Open", zapis.ToString());
        }
    }
}
