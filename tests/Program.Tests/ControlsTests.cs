using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using NXControlLibrary;
using NXControlLibrary.ColorManagment;
using NXControlLibrary.Extensions;
using DataEvvarenMain;
using Xunit;

namespace Program.Tests
{
    // NXCustomDataGrid filter rules (FilterCheck*, DateFilter, IznosFilter) are instance members and private nested
    // classes of a WPF UserControl that read its WPF check boxes, so they cannot be reached without loading WPF.
    public class ControlsTests
    {
        private class TestBox : NumericTextBox
        {
            public bool Pritisni(char c)
            {
                var e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e.Handled;
            }

            public bool Tipke(Keys tipke)
            {
                var poruka = new Message();
                return ProcessCmdKey(ref poruka, tipke);
            }
        }

        private static TestBox NoviBox()
        {
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                return new TestBox { Decimals = 2 };
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultura;
            }
        }

        [Fact]
        public void ThemeIdsMapToThemes()
        {
            Assert.Equal(VizitThemes.Green, ColorSchema.GetThemeById(0));
            Assert.Equal(VizitThemes.Blue, ColorSchema.GetThemeById(2));
            Assert.Equal(VizitThemes.Orange, ColorSchema.GetThemeById(3));
            Assert.Equal(VizitThemes.LightBlue, ColorSchema.GetThemeById(5));
            Assert.Equal(VizitThemes.Yellow, ColorSchema.GetThemeById(7));
            Assert.Equal(VizitThemes.Blue, ColorSchema.GetThemeById(42));
        }

        [Fact]
        public void NumericTextBoxRoundsAwayFromZeroAndFormats()
        {
            using (TestBox box = NoviBox())
            {
                box.ValueAsDcm = 1234.565m;
                Assert.Equal("1,234.57", box.Text);
                Assert.Equal(1234.57m, box.ValueAsDcm);
                box.Text = "nije broj";
                Assert.Equal("0.00", box.Text);
                box.ValueAsDbl = 1e12;
                Assert.Equal(int.MaxValue, box.ValueAsInt);
            }
        }

        [Fact]
        public void NumericTextBoxMinusTogglesSignAndLettersAreRefused()
        {
            using (TestBox box = NoviBox())
            {
                box.ValueAsDcm = 12m;
                Assert.True(box.Pritisni('-'));
                Assert.Equal(-12m, box.ValueAsDcm);
                box.Pritisni('-');
                Assert.Equal(12m, box.ValueAsDcm);
                Assert.True(box.Pritisni('a'));
                Assert.Equal("12.00", box.Text);
            }
        }

        [Fact]
        public void NumericTextBoxWithoutNegativesDropsSign()
        {
            using (TestBox box = NoviBox())
            {
                box.AllowNegative = false;
                box.ValueAsDcm = -5.5m;
                Assert.Equal(5.5m, box.ValueAsDcm);
                Assert.True(box.Pritisni('-'));
                Assert.Equal("5.50", box.Text);
            }
        }

        [Fact]
        public void NumericTextBoxReadOnlyPasteKeepsDigitsAndEmptyCopyDoesNotThrow()
        {
            FormeNit.Pokreni(() =>
            {
                using (TestBox box = NoviBox())
                {
                    box.ValueAsDcm = 1234.5m;
                    box.ReadOnly = true;
                    box.SelectionStart = 0;
                    box.SelectionLength = 3;
                    Assert.True(box.Tipke(Keys.Control | Keys.V));
                    Assert.Equal(1234.5m, box.ValueAsDcm);

                    box.ReadOnly = false;
                    box.SelectionLength = 0;
                    Assert.True(box.Tipke(Keys.Control | Keys.C));
                    Assert.Equal(1234.5m, box.ValueAsDcm);
                }
            }, 120);
        }

        // Stupci grida (NXCustomDataGrid) vežu se na putanju svojstva ("Mjesto.Drzava.Naziv"); filtar i zbrojevi je čitaju s GetPropValue.
        [Fact]
        public void GetPropValue_TockastaPutanjaPrazanDioINepostojeceSvojstvo()
        {
            var banka = new Banka { Naziv = "Zagrebačka banka", Mjesto = new Mjesto { Naziv = "Zagreb", Drzava = new Drzava { Naziv = "Hrvatska" } } };

            Assert.Equal("Zagreb", banka.GetPropValue("Mjesto.Naziv"));
            Assert.Equal("Hrvatska", banka.GetPropValue<string>("Mjesto.Drzava.Naziv"));
            Assert.Null(new Banka { Naziv = "Bez mjesta" }.GetPropValue("Mjesto.Drzava.Naziv"));
            Assert.Null(banka.GetPropValue("Mjesto.Nepostojece"));
            Assert.Equal(0, banka.GetPropValue<int>("Mjesto.Nepostojece"));
        }
    }
}
