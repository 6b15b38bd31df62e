using NXControlLibrary.ColorManagment;
using System.Windows;
using System.Windows.Media;

namespace NXControlLibrary.ColorManagment
{
    public enum VizitThemes
    {
        Green,
        GrayBlue,
        Blue,
        Orange,
        Purple,
        LightBlue,
        Pink,
        Yellow,
        None = -1
    }

    public static class ColorSchema
    {
        public static VizitThemes VizitFinancijskoDefault = VizitThemes.Green;
        public static VizitThemes VizitProtokolDefault = VizitThemes.Blue;

        public static VizitThemes GetThemeById(int id)
        {
            try
            {
                if (id == 2) return VizitThemes.Blue;
                else if (id == 5) return VizitThemes.LightBlue;
                else if (id == 0) return VizitThemes.Green;
                else if (id == 1) return VizitThemes.GrayBlue;
                else if (id == 3) return VizitThemes.Orange;
                else if (id == 4) return VizitThemes.Purple;
                else if (id == 6) return VizitThemes.Pink;
                else if (id == 2) return VizitThemes.Blue;
                else if (id == 7) return VizitThemes.Yellow;

                return VizitThemes.Blue;
            }
            catch
            {
                return VizitThemes.GrayBlue;
            }
        }

        public static void SetThemeByThemeID(int id, ResourceDictionary resources)
        {
            try
            {

            
            switch (id)
            {
                case 1:
                 ColorSchema.SetGrayBlueTheme(resources);
                        break;
                case 0:
                 ColorSchema.SetGreenTheme(resources);
                        break;
                case 5:
                 ColorSchema.SetBlueTheme(resources);
                        break;
                case 6:
                 ColorSchema.SetPinkTheme(resources);
                        break;
                case 2:
                ColorSchema.SetBussinesBlueTheme(resources);
                        break;
                case 3:
                ColorSchema.SetOrangeTheme(resources);
                        break;
                case 7:
                ColorSchema.SetYellowTheme(resources);
                        break;
                default:
                 ColorSchema.SetGrayBlueTheme(resources);
                        break;
            }
            }
            catch { }
        }
        public static void SetGreenTheme(ResourceDictionary Resources)
        {
            try
            {

           
            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF3A9763"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFABDAAB");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFDCBA8");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF56B07E");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFABDAAB");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFD1ECD9");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#FF88C382"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#4fbc80"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF3A9763"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFABDAAB");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF88C382"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF318B59"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#70D19B");
            }
            catch { }
        }

        public static void SetGrayBlueTheme(ResourceDictionary Resources)
        {
            try
            {

            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF5E6972"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFBFC7CF");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#748391");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF5E6972");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFB2B8BD");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFE2E3E4");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#B0B8BF"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#415963"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#47535e"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#c9d3db");
            }
            catch { }
        }

        public static void SetSchoolTheme(ResourceDictionary Resources)
        {
            try
            {

            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF5E6972"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFBFC7CF");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#748391");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF5E6972");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFB2B8BD");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFE2E3E4");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#B0B8BF"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#415963"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#47535e"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#c9d3db");
            }
            catch { }
        }

        public static void SetBlueTheme(ResourceDictionary Resources)
        {
            try
            {

            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#379cd4"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#88d7f3");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#e6f6ff");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#5f9fd3");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#80d2ff");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#e6f6ff");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#89BBD6"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#158ac4"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#379cd4"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#427EA6"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#80d2ff");
            }
            catch { }
        }

        public static void SetBussinesBlueTheme(ResourceDictionary Resources)
        {
            try
            {

            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#3B5482"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#B4CCE0");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#C9DCF0");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#688BAD");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#9BB3D1");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#D3E0ED");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#92B7D6"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#306182"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#2B5887"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#305E85"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#C3D2E6");
            }
            catch { }
        }

        public static void SetOrangeTheme(ResourceDictionary Resources)
        {
            try
            {

            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#f29d4d"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#f2c179");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#fff3e0");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffbe56");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffb770");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#fff1e6");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#f2bc71"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#f98f16"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffa347"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#c4a78d");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#a88a5f"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#db8e08"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#f9d577");
            }
            catch { }
        }

        public static void SetPinkTheme(ResourceDictionary Resources)
        {
            try
            {

                BrushesClass brushes = new BrushesClass(Resources);

                brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#BA7BB6"); //header pozadina
                brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#E8C3E2");//Pozadina polja za unos podataka
                brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#D9B4D6");//Pozadina polja za unos podataka edit
                brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#CC91C7");//pozadina panela i menija na levoj strani
                brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#E0C1DE");//Pozadina navigacije za unos podataka
                brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#F5F0F4");
                brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#D6BFD5"); //donja baza login prozora i na sesija zavrsena
                brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#BB15C4"); //Login Button
                brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#BA7BB6"); //Gornji menu ikonice
                brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#917D8E");
                brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#3B3B3B");//boja dodavanje 
                brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#917D8E"); //pozadina unosa za test       
                brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#A868A6"); //timer border
                brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
                brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#952393"); //izbor propisa i oglasi
                brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#EBC3E6");
            }
            catch { }
        }

        public static void SetBussinessBlue(ResourceDictionary Resources)
        {
            try
            {
                BrushesClass brushes = new BrushesClass(Resources);

                brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#3B5482"); //header pozadina
                brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#ADC6DB");//Pozadina polja za unos podataka
                brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#C9DCF0");//Pozadina polja za unos podataka edit
                brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#688BAD");//pozadina panela i menija na levoj strani
                brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#B2C2D6");//Pozadina navigacije za unos podataka
                brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#E6F2FF");
                brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#A9C6DE"); //donja baza login prozora i na sesija zavrsena
                brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#306182"); //Login Button
                brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#2B5887"); //Gornji menu ikonice
                brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891");
                brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
                brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#7d8891"); //pozadina unosa za test       
                brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#305E85"); //timer border
                brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
                brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
                brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#C3D2E8");
            }
            catch { }
        }

        public static void SetYellowTheme(ResourceDictionary Resources)
        {
            try
            {
            BrushesClass brushes = new BrushesClass(Resources);

            brushes.ColMainBackgroundHeader = (SolidColorBrush)new BrushConverter().ConvertFrom("#E1F059"); //header pozadina
            brushes.ColEditPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#D5E060");//Pozadina polja za unos podataka
            brushes.ColEditPanelEditState = (SolidColorBrush)new BrushConverter().ConvertFrom("#D5E060");//Pozadina polja za unos podataka edit
            brushes.ColMenuPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#EAFAA0");//pozadina panela i menija na levoj strani
            brushes.ColNavigationPanel = (SolidColorBrush)new BrushConverter().ConvertFrom("#FCFB92");//Pozadina navigacije za unos podataka
            brushes.ColUniversalPanelBackground = (SolidColorBrush)new BrushConverter().ConvertFrom("#FCFFF2");
            brushes.ColLoginGradientColorDown = (Color)new ColorConverter().ConvertFrom("#F4FC97"); //donja baza login prozora i na sesija zavrsena
            brushes.ColLoginGradientColorButton = (Color)new ColorConverter().ConvertFrom("#F5FA52"); //Login Button
            brushes.ColMenuPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#DEF255"); //Gornji menu ikonice
            brushes.ColPanel2 = (SolidColorBrush)new BrushConverter().ConvertFrom("#E3F25C");
            brushes.ColBigTitle = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF2B2B2B");//boja dodavanje 
            brushes.Test = (SolidColorBrush)new BrushConverter().ConvertFrom("#91907D"); //pozadina unosa za test       
            brushes.ColBorderBrushMain = (SolidColorBrush)new BrushConverter().ConvertFrom("#D1CF38"); //timer border
            brushes.ComboBoxBackgroundBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("Azure");
            brushes.TabBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF235095"); //izbor propisa i oglasi
            brushes.ColMenuPanel3 = (Brush)new BrushConverter().ConvertFrom("#E7F779");
            }
            catch { }

        }
    }
}
