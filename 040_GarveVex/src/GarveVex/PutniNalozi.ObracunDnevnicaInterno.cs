/*
 * Declares, inside the PutniNalozi control, a private holder for per-country per diem calculation
 * values and a private enum naming internal document kinds. The holder's constructor takes the
 * country, total, single rate and currency, and zeroes both hour counts. Its other values are left
 * for later assignment. Both types are nested and private, so only code in this partial class can
 * use them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DataEvvarenMain;
using VizitUserData;
using NXControlLibrary;
using DataEvvarenMaster;
using BelveRen;
using NXTransakcije;
using NXDeviznoPoslovanje;
using BrinoRen;
using DataEvvarenReports;
using QuavaRo;
using DevExpress.XtraReports.UI;
using System.Windows.Controls.Primitives;

namespace GarveVex
{
    /// <summary>
    /// Interaction logic for PutniNalozi.xaml
    /// </summary>
    public partial class PutniNalozi : UserControl
    {
        #region [<===>]
        private class ObracunDnevnicaInterno
        {
            public short DrzavaId { get; set; }
            public decimal UkupnoDnevnica { get; set; } // Ukupan iznos dnevnica za jednu državu
            public decimal IznosJedneDn { get; set; }  // cijenovnik iznosa dnevnice
            public short ValutaId { get; set; }
            public bool StranaValuta { get; set; }
            /// <summary>
            /// The constructor does not set this, so it stays 0 until assigned.
            /// </summary>
            public decimal IznosJedneDnKunski { get; set; } // cijenovnik iznosa dnevnice KUNSKI
            public decimal BrojSati { get; set; }
            /// <summary>
            /// Polazak, Povratak and PrijelazGranice stay null until set.
            /// </summary>
            public DateTime? Polazak { get; set; }
            public DateTime? Povratak { get; set; }
            public DateTime? PrijelazGranice { get; set; }
            public decimal OstatakSati { get; set; }

            public ObracunDnevnicaInterno(short drzId, 
                                          decimal ukupnoDnevnica, 
                                          decimal IznosJedneDn, 
                                          short valutaId, 
                                          bool stranavaluta = false)
            {
                this.DrzavaId = drzId;
                this.UkupnoDnevnica = ukupnoDnevnica;
                // The parameter has the same name as the property, so the this qualifier is what
                // makes this assign the property rather than the parameter to itself.
                this.IznosJedneDn = IznosJedneDn;
                this.ValutaId = valutaId;
                this.StranaValuta = stranavaluta;
                this.BrojSati = 0;
                this.OstatakSati = 0;
            }
        }
        #endregion

        /// <summary>
        /// PutniNalog is first, so it has value 0 and is also the enum's default value, not None.
        /// </summary>
        private enum InterniDokumenti
        {
            PutniNalog,
            Akontacija,
            Dnevnice,
            PutniTroskovi,
            Stavke,
            PrijevozniTroskovi,
            Izvjesce,
            /// <summary>
            /// None is last, with value 7.
            /// </summary>
            None
        }
    }
}
