/*
 * Journal-line entity whose computed Exp properties pick display values by checking which optional
 * source id is set. The order is mostly KnjigaIra_Id, then KnjigaUra_Id, then Uplata_Id, then
 * BlagajnaUplIspl_Id, falling back to the row's own fields or a placeholder. Many getters wrap
 * navigation access in try/catch, so a failing lookup yields "-", "" or null instead of throwing.
 * Amount, currency and rate getters switch on the year of DatumDokumenta: after 2022 they return
 * the EUR columns and Valuta1, otherwise the original columns and Valuta.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Spatial;
namespace DataEvvarenMain;

public class Dnevnik
{
	/// <summary>
	/// Takes the partner code from the first set source in the order IRA, URA, payment, cash slip.
	/// It returns "-" when none is set or any navigation access throws.
	/// </summary>
	public string PartnerSifraExp
	{
		get
		{
			try
			{
				if (this.KnjigaIra_Id.HasValue)
				{
					return this.KnjigaIra.Partner.Sifra;
				}
				if (this.KnjigaUra_Id.HasValue)
				{
					return this.KnjigaUra.Partner.Sifra;
				}
				if (this.Uplata_Id.HasValue)
				{
					return this.Uplata.Partner.Sifra;
				}
				return this.BlagajnaUplIspl_Id.HasValue ? this.BlagajnaUplatniceIsplatnice.Partner.Sifra : "-";
			}
			catch
			{
				return "-";
			}
		}
	}

	/// <summary>
	/// Za 2023 + koristi EUR
	/// </summary>
	public decimal? DugujeExp
	{
		// Years above 2022 return DugujeEUR, which may be null. For example, a date in 2023 gives
		// DugujeEUR, while a date in 2022 gives Duguje.
		get
		{
			if (DatumDokumenta.Year > 2022)
			{
				return DugujeEUR;
			}

			return this.Duguje;
		}
	}

	/// <summary>
	/// Za 2023 + koristi EUR
	/// </summary>
	public decimal? PotrazujeExp
	{
		// Same year switch as DugujeExp, choosing between PotrazujeEUR and Potrazuje.
		get
		{
			if (DatumDokumenta.Year > 2022)
			{
				return PotrazujeEUR;
			}

			return this.Potrazuje;
		}
	}

	public string ValutaExp
	{
		// Has no try/catch, so Valuta1 (from 2023) or Valuta (before) must be present for the
		// label to be read.
		get
		{
			if (DatumDokumenta.Year > 2022)
			{
				return this.Valuta1.Oznaka;
			}

			return this.Valuta.Oznaka;
		}
	}

	public decimal? TecajVrijednostExp
	{
		get
		{
			if (DatumDokumenta.Year > 2022)
			{
				// A null EUR rate becomes 0 here, whereas the pre-2023 branch returns
				// TecajVrijednost as stored.
				return this.TecajVrijednostEUR.GetValueOrDefault();
			}

			return this.TecajVrijednost;
		}
	}

	public string BrojKnjigeExp
	{
		// Prefixes the book number with its book, e.g. "IRA:15". Payment and cash-slip rows give
		// "", and rows with none of these ids give "-".
		get
		{
			try
			{
				if (this.KnjigaIra_Id.HasValue)
				{
					return "IRA:" + this.KnjigaIra.KnjigaIraBroj.ToString();
				}
				if (this.KnjigaUra_Id.HasValue)
				{
					return "URA:" + this.KnjigaUra.KnjigaURABroj.ToString();
				}
				if (this.Uplata_Id.HasValue)
				{
					return "";
				}
				return this.BlagajnaUplIspl_Id.HasValue ? "" : "-";
			}
			catch
			{
				return "-";
			}
		}
	}

	public string KontoExp
	{
		get
		{
			try
			{
				// Delegates to the chart-of-accounts entry; any exception, such as a missing
				// KontniPlan, gives "".
				return this.KontniPlan.KontoExp;
			}
			catch (Exception)
			{
				return "";
			}
		}
	}

	/// <summary>
	/// Unlike most Exp getters this has no try/catch, so Temeljnica must be set when it is read.
	/// </summary>
	public string TemeljnicaBrojExp => this.Temeljnica.TemeljnicaBrojExp;

	public int KnjigaUraIDExp { get; set; }

	public string UplataPovezanost
	{
		get
		{
			// Compares the payment's used amount with its full amount. For example, 100 used of
			// 100 gives "DA", 40 of 100 gives "DJELOMIČNO", and 0 used, a null value or more used
			// than the amount gives "NE". Rows without a payment give "".
			if (Uplata_Id.HasValue)
			{
				decimal? dd1 = Uplata.IskoristenIznos;
				decimal? dd2 = Uplata.IznosKunski;
				//dd1 je Iskoristen iznos
				//dd2 je Iznos Kunski

				if (dd2.GetValueOrDefault() == dd1.GetValueOrDefault() && dd2.HasValue && dd1.HasValue)
				{
					return "DA";
				}
				else
				{
					// The nonzero check keeps an untouched payment, used amount 0, out of the
					// partial case.
					if (dd2.GetValueOrDefault() > dd1.GetValueOrDefault() && dd2.HasValue && dd1.HasValue && Uplata.IskoristenIznos != 0)
					{
						return "DJELOMIČNO";
					}
					else
					{
						return "NE";
					}
				}
			}
			else
			{
				return "";
			}
		}
	}

	public string PozivNaBrojExp
	{
		get
		{
			try
			{
				// Only payment rows carry a reference number; every other row gives "-".
				if (this.Uplata_Id.HasValue)
				{
					return this.Uplata.PozivNaBroj;
				}
				return "-";
			}
			catch
			{
				return "-";
			}
		}
	}

	public string PartnerExp
	{
		get
		{
			try
			{
				if (this.KnjigaIra_Id.HasValue)
				{
					return this.KnjigaIra.Partner.Sifra + " - " + this.KnjigaIra.Partner.Naziv;
				}
				if (this.KnjigaUra_Id.HasValue)
				{
					return this.KnjigaUra.Partner.Sifra + " - " + this.KnjigaUra.Partner.Naziv;
				}
				// The row's own Partner is checked after the two invoice books but before payment
				// and cash slip. The output is formatted "Sifra - Naziv".
				if (this.Partner is not null)
				{
					return this.Partner.Sifra + " - " + this.Partner.Naziv;
				}
				if (this.Uplata_Id.HasValue)
				{
					return this.Uplata.Partner.Sifra + " - " + this.Uplata.Partner.Naziv;
				}
				return this.BlagajnaUplIspl_Id.HasValue
					? this.BlagajnaUplatniceIsplatnice.Partner.Sifra + " - " +
					  this.BlagajnaUplatniceIsplatnice.Partner.Naziv
					: "-";
			}
			catch
			{
				return "-";
			}
		}
	}

	public string ProtokolBrojExp
	{
		get
		{
			try
			{
				// Only invoice rows with a Protokol_Id give a protocol number; everything else
				// gives "".
				if (this.KnjigaIra_Id.HasValue)
				{
					return this.KnjigaIra.Protokol_Id.HasValue ? this.KnjigaIra.Protokol.ProtokolBrojExp : "";
				}
				return this.KnjigaUra_Id.HasValue
					? this.KnjigaUra.Protokol_Id.HasValue ? this.KnjigaUra.Protokol.ProtokolBrojExp : ""
					: "";
			}
			catch
			{
				return "";
			}
		}
	}

	public DateTime? DatumDokumentaExp
	{
		get
		{
			try
			{
				// Each source supplies its own date field: IRA DatumDokumenta, URA DatumNastanka,
				// payment DatumUplate, cash slip Datum. Otherwise the row's DatumDokumenta is
				// used, and an exception gives null.
				if (this.KnjigaIra_Id.HasValue)
				{
					return this.KnjigaIra.DatumDokumenta;
				}
				if (this.KnjigaUra_Id.HasValue)
				{
					return this.KnjigaUra.DatumNastanka;
				}
				if (this.Uplata_Id.HasValue)
				{
					return this.Uplata.DatumUplate;
				}
				return this.BlagajnaUplIspl_Id.HasValue ? this.BlagajnaUplatniceIsplatnice.Datum : this.DatumDokumenta;
			}
			catch
			{
				return null;
			}
		}
	}

	public string BrojDokumentaExp
	{
		get
		{
			try
			{
				// Same source order as DatumDokumentaExp, falling back to the row's BrojDokumenta;
				// an exception gives "".
				if (this.KnjigaIra_Id.HasValue)
				{
					return this.KnjigaIra.DokumentBroj;
				}
				if (this.KnjigaUra_Id.HasValue)
				{
					return this.KnjigaUra.DokumentBroj;
				}
				if (this.Uplata_Id.HasValue)
				{
					return this.Uplata.BrojDokumenta;
				}
				return this.BlagajnaUplIspl_Id.HasValue ? this.BlagajnaUplatniceIsplatnice.BrojDokumentaExp : this.BrojDokumenta;
			}
			catch
			{
				return "";
			}
		}
	}

	public int? PartnerIDExp
	{
		get
		{
			try
			{
				// Has no cash-slip branch, so rows without an IRA, URA or payment id give null.
				return this.KnjigaIra_Id.HasValue ? this.KnjigaIra.Partner_Id :
				 (this.KnjigaUra_Id.HasValue ? this.KnjigaUra.Partner_Id : (this.Uplata_Id.HasValue ? this.Uplata.Partner_Id : null));
			}
			catch
			{
				return null;
			}
		}
	}

	public string VrstaDokumentaExp
	{
		get
		{
			// Reads only ids and this row's amounts, so no navigation is needed. An invoice row is
			// "Storno" when either side is negative.
			if (this.KnjigaIra_Id.HasValue)
			{
				return this.Duguje < 0 || this.Potrazuje < 0 ? "Storno IRA" : "IRA";
			}

			if (this.KnjigaUra_Id.HasValue)
			{
				return this.Potrazuje < 0 || this.Duguje < 0 ? "Storno URA" : "URA";
			}
			// Rows with no invoice or payment id, cash-slip rows included, give "".
			if (!this.Uplata_Id.HasValue)
			{
				return "";
			}

			// For payments the Duguje sign is tested first, then Potrazuje. For example, Duguje 0
			// and Potrazuje -50 give "STORNO UPLATA", and both zero give "UPLATA".
			if (this.Duguje > 0)
			{
				return "ISPLATA";
			}

			if (this.Duguje < 0)
			{
				return "STORNO ISPLATA";
			}

			if (this.Potrazuje > 0)
			{
				return "UPLATA";
			}

			return this.Potrazuje < 0 ? "STORNO UPLATA" : "UPLATA";
		}
	}

	public int ID { get; set; }
	public int Temeljnica_Id { get; set; }
	public int? KnjigaUra_Id { get; set; }
	public int? KnjigaIra_Id { get; set; }
	public int? Uplata_Id { get; set; }
	public short? Konto_Id { get; set; }
	/// <summary>
	/// Original-currency amounts used by VrstaDokumentaExp for sign tests and by the Exp amount
	/// getters for years up to 2022.
	/// </summary>
	public decimal Duguje { get; set; }
	public decimal Potrazuje { get; set; }
	public decimal DugujeDevizno { get; set; }
	public decimal PotrazujeDevizno { get; set; }
	public short Valuta_Id { get; set; }
	public decimal TecajVrijednost { get; set; }
	public DateTime DatumDokumenta { get; set; }
	public short MjestoTroska_Id { get; set; }
	public string Opis { get; set; }
	public bool Aktivan { get; set; }
	public DateTime? DatumNeaktivan { get; set; }
	public bool DevizniZapis { get; set; }
	public string BrojDokumenta { get; set; }
	public DateTime? DatumPDV { get; set; }
	public string VezniBrojDokumenta { get; set; }
	public int? BlagajnaStavke_Id { get; set; }
	public int? BlagajnaUplIspl_Id { get; set; }
	public int? Partner_Id { get; set; }
	public string UvozIzDatotekeNaziv { get; set; }
	public DateTime? UvozIzDatotekeDatumVrijeme { get; set; }
	public short? Drzava_Id { get; set; }
	public bool? KnjizenjeUplataPovrat { get; set; }
	public int? TecRazlikaStavkaId { get; set; }
	public int? ProjektId { get; set; }
	/// <summary>
	/// EUR amounts returned by DugujeExp and PotrazujeExp for years after 2022.
	/// </summary>
	public decimal? DugujeEUR { get; set; }
	public decimal? PotrazujeEUR { get; set; }
	public string ProtukontoGUID { get; set; }
	public int? ProtukontoId { get; set; }
	public short? ValutaEURId { get; set; }
	public decimal? TecajVrijednostEUR { get; set; }
	public string VezniBrojDokmentaEvvarenOS { get; set; }
	public int? VrstaRacuna { get; set; }

	public virtual BlagajnaStavke BlagajnaStavke { get; set; }
	public virtual BlagajnaUplatniceIsplatnice BlagajnaUplatniceIsplatnice { get; set; }
	public virtual KnjigaIra KnjigaIra { get; set; }
	public virtual KontniPlan KontniPlan { get; set; }
	public virtual MjestoTroska MjestoTroska { get; set; }
	public virtual Uplata Uplata { get; set; }
	public virtual Valuta Valuta { get; set; }
	public virtual Drzava Drzava { get; set; }
	public virtual Partner Partner { get; set; }
	public virtual Temeljnica Temeljnica { get; set; }
	public virtual FinProjekti FinProjekti { get; set; }
	/// <summary>
	/// Second currency link; ValutaExp reads its Oznaka for years after 2022.
	/// </summary>
	public virtual Valuta Valuta1 { get; set; }
	public virtual KnjigaUra KnjigaUra { get; set; }
}
