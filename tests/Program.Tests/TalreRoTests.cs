using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataEvvarenMaster;
using NXFirstRunWizard;
using TalreRo;
using Xunit;

namespace Program.Tests
{
    public class TalreRoTests
    {
        private const BindingFlags Privatno = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Odgovara na MessageBox-ove koji se otvore dok radi akcija; vraća njihove naslove redom.</summary>
        internal static List<string> OdgovoriNaPoruke(Action akcija, DialogResult odgovor)
        {
            var naslovi = new List<string>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                    {
                        naslovi.Add(f.Text);
                        f.DialogResult = naslovi.Count == 1 ? odgovor : DialogResult.OK;
                    }
                };
                timer.Start();
                akcija();
            }
            return naslovi;
        }

        private static Korisnici KorisniciSa(List<Korisnik> korisnici)
        {
            var forma = new Korisnici();
            forma.Show();
            var dgv = (DataGridView)typeof(Korisnici).GetField("dgvKorisnici", Privatno).GetValue(forma);
            dgv.DataSource = korisnici;
            Application.DoEvents();
            return forma;
        }

        [Fact]
        public void PrijavaOdbijaPraznoImeAPraviPokusajZavrsavaGreskomSpajanja()
        {
            using (var login = new Login())
            {
                Assert.Equal("Upišite korisničko ime (e-mail)!", login.Prijava("", "lozinka"));
                Assert.StartsWith("Spajanje na master bazu nije uspjelo!", login.Prijava("admin@tvrtka.hr", "lozinka"));
            }
        }

        /// <summary>Popis korisnika iz memorije; master admin stupac samo za SUPERADMIN-a.</summary>
        [Fact]
        public void KorisniciPrikazujuKorisnikeIzMemorije()
        {
            FormeNit.Pokreni(() =>
            {
                var lista = new List<Korisnik> { new Korisnik { Id = "12345678901", Ime = "Ana", Prezime = "Anić", Email = "ana@tvrtka.hr", Aktivan = true } };
                TalreRo.StaticVariables.SUPERADMIN = false;
                using (Korisnici forma = KorisniciSa(lista))
                {
                    var dgv = (DataGridView)typeof(Korisnici).GetField("dgvKorisnici", Privatno).GetValue(forma);
                    Assert.Equal(1, dgv.Rows.Count);
                    Assert.Equal("Anić", dgv.Rows[0].Cells["Prezime"].Value);
                    Assert.False(dgv.Columns["colMasterAdmin"].Visible);
                }
            });
        }

        /// <summary>Na "Ne" master admin pravo ostaje i ništa se ne sprema; neuspjelo spremanje ne javlja "Uspjeh!".</summary>
        [Fact]
        public void PromjenaMasterAdminaPostujeOdgovorIIshodSpremanja()
        {
            FormeNit.Pokreni(() =>
            {
                var k = new Korisnik { Id = "12345678901", Ime = "Ana", Prezime = "Anić", Aktivan = true };
                using (Korisnici forma = KorisniciSa(new List<Korisnik> { k }))
                {
                    MethodInfo promjena = typeof(Korisnici).GetMethod("PromjenaMasterAdmina", Privatno);
                    List<string> ne = OdgovoriNaPoruke(() => promjena.Invoke(forma, new object[] { 0 }), DialogResult.No);
                    Assert.Equal(new[] { "Master admin!" }, ne);
                    Assert.False(k.MasterAdmin);

                    List<string> da = OdgovoriNaPoruke(() => promjena.Invoke(forma, new object[] { 0 }), DialogResult.Yes);
                    Assert.Equal(3, da.Count); // pitanje, greška spremanja, "Neuspjeh!" (bez baze UpdateKorisnik ne uspijeva)
                }
            });
        }

        /// <summary>Prava korisnika se otvaraju s nazivom odabrane aplikacije (ne s praznom godinom).</summary>
        [Fact]
        public void PravaKorisnikaDobivajuNazivAplikacije()
        {
            FormeNit.Pokreni(() =>
            {
                var k = new Korisnik { Id = "12345678901", Ime = "Ana", Prezime = "Anić", Aktivan = true };
                using (Korisnici forma = KorisniciSa(new List<Korisnik> { k }))
                {
                    var dgv = (DataGridView)typeof(Korisnici).GetField("dgvKorisnici", Privatno).GetValue(forma);
                    var tvrtka = (DataGridViewComboBoxCell)dgv["cbo", 0];
                    tvrtka.DisplayMember = "Naziv";
                    tvrtka.ValueMember = "Id";
                    tvrtka.DataSource = new List<Korisnik.TvrtkeK> { new Korisnik.TvrtkeK { Id = "10000000000", Naziv = "Tvrtka d.o.o." } };
                    tvrtka.Value = "10000000000";
                    var aplikacija = (DataGridViewComboBoxCell)dgv["aplikacija", 0];
                    aplikacija.DisplayMember = "Naziv";
                    aplikacija.ValueMember = "Id";
                    aplikacija.DataSource = new List<Aplikacija> { new Aplikacija { Id = 2, Naziv = "Financijsko" } };
                    aplikacija.Value = (byte)2;

                    string naslov = null;
                    using (var timer = new Timer { Interval = 100 })
                    {
                        timer.Tick += (s, e) =>
                        {
                            PravaKorisnika p = Application.OpenForms.OfType<PravaKorisnika>().FirstOrDefault();
                            if (p == null) return;
                            naslov = p.Aplikacija + "|" + p.Tvrtka + "|" + p.Korisnik;
                            p.Close();
                        };
                        timer.Start();
                        typeof(Korisnici).GetMethod("OtvoriPravaZaKorisnika", Privatno).Invoke(forma, new object[] { 0 });
                    }
                    // naziv kako ga formatira ćelija (Mono prikazuje vrijednost, .NET DisplayMember); prije je ovdje bila prazna "godina"
                    Assert.Equal(aplikacija.FormattedValue + "|" + tvrtka.FormattedValue + "|Ana Anić", naslov);
                    Assert.NotEqual("", aplikacija.FormattedValue);
                }
            });
        }
    }
}
