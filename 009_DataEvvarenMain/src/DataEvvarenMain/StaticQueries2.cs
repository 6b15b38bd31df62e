/*
 * Static facade in which every method creates a new StaticQueriesService, forwards its arguments
 * unchanged and returns the service's result. Each call builds its own service instance, so
 * nothing is kept between calls. Several queries come in pairs. One overload lets the service pick
 * its data context, and the other passes the caller's EvvarenDataContext through. Many also have
 * an EUR-suffixed or DEV-suffixed sibling with the same parameters. Optional flags default to
 * false and reach the service as given.
 */
using System.Data.Entity.Spatial;
namespace DataEvvarenMain;

public class StaticQueries
{
	/// <summary>
	/// Forwards the payment id to the service method of the same name.
	/// </summary>
	public static decimal GetIskoristenIznosStornoByUplataID(int id)
	{
		StaticQueriesService serv = new StaticQueriesService();
		return serv.GetIskoristenIznosStornoByUplataID(id);
	}

	/// <summary>
	/// This method and the next three map one id to the service method of the same name. The
	/// EUR-suffixed variants call the service's EUR method with the same id.
	/// </summary>
	public static decimal GetIznosPorezaByUraId(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetIznosPorezaByUraId(id);
	}

	public static decimal GetIznosPorezaByUraIdEUR(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetIznosPorezaByUraIdEUR(id);
	}

	public static decimal GetIznosPorezaByIraId(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetIznosPorezaByIraId(id);
	}

	public static decimal GetIznosPorezaByIraIdEUR(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetIznosPorezaByIraIdEUR(id);
	}

	/// <summary>
	/// The abs flag defaults to false and is passed through unchanged. The EUR and DEV variants
	/// further down take the same arguments.
	/// </summary>
	public static decimal KolikoJeStornoRacunURAZatvorioIznosAbs(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunURAZatvorioIznosAbs(racunID, abs);
	}

	public static decimal KolikoJeStornoRacunURAZatvorioIznosAbsEUR(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunURAZatvorioIznosAbsEUR(racunID, abs);
	}

	/// <summary>
	/// Returns the service's status string. The Item variant below returns the
	/// ProtokolDokumentStatus object instead.
	/// </summary>
	public static string GetLastProtokolDokStatus(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetLastProtokolDokStatus(id);
	}

	public static ProtokolDokumentStatus GetLastProtokolDokStatusItem(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetLastProtokolDokStatusItem(id);
	}

	/// <summary>
	/// The naplacena flag defaults to false before forwarding.
	/// </summary>
	public static decimal KategorijaAOsnovica(int uplataid, bool naplacena = false)
	{
		var serv = new StaticQueriesService();
		return serv.KategorijaAOsnovica(uplataid, naplacena);
	}

	/// <summary>
	/// Takes a string id, unlike the int ids used by the other lookups here.
	/// </summary>
	public static string GetKorisnikById(string id)
	{
		var serv = new StaticQueriesService();
		return serv.GetKorisnikById(id);
	}

	public static decimal KolikoJeStornoRacunURAZatvorioIznosAbsDEV(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunURAZatvorioIznosAbsDEV(racunID, abs);
	}

	/// <summary>
	/// Internal, so callable only within this assembly. Both flags default to false and are
	/// forwarded in the same order.
	/// </summary>
	internal static decimal IznosStorniranDrugimRacunom(int id, bool izlazniRacun = false, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.IznosStorniranDrugimRacunom(id, izlazniRacun, devizno);
	}

	internal static decimal IznosStorniranDrugimRacunomEUR(int id, bool izlazniRacun = false, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.IznosStorniranDrugimRacunomEUR(id, izlazniRacun, devizno);
	}

	public static decimal KolikoJeStornoRacunIRAZatvorioIznosAbs(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunIRAZatvorioIznosAbs(racunID, abs);
	}

	public static decimal KolikoJeStornoRacunIRAZatvorioIznosAbsEUR(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunIRAZatvorioIznosAbsEUR(racunID, abs);
	}

	/// <summary>
	/// Without a context argument the service supplies its own. The overload below hands over the
	/// caller's EvvarenDataContext.
	/// </summary>
	public static string GetTemeljnicaByRacunID(int racunID, bool ulazniRacun)
	{
		var serv = new StaticQueriesService();
		return serv.GetTemeljnicaByRacunID(racunID, ulazniRacun);
	}

	public static string GetTemeljnicaByRacunID(int racunID, EvvarenDataContext dbStatic, bool ulazniRacun)
	{
		var serv = new StaticQueriesService();
		return serv.GetTemeljnicaByRacunID(racunID, dbStatic, ulazniRacun);
	}

	/// <summary>
	/// Same context-overload pairing as GetTemeljnicaByRacunID, keyed by payment id.
	/// </summary>
	public static string GetTemeljnicaByUplataID(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetTemeljnicaByUplataID(id);
	}

	public static string GetTemeljnicaByUplataID(int id, EvvarenDataContext dbStatic)
	{
		var serv = new StaticQueriesService();
		return serv.GetTemeljnicaByUplataID(id, dbStatic);
	}

	/// <summary>
	/// Forwards to the service's date variant; it has no overload taking a context.
	/// </summary>
	public static string GetTemeljnicaDatumByUplataID(int id)
	{
		var serv = new StaticQueriesService();
		return serv.GetTemeljnicaDatumByUplataID(id);
	}

	public static decimal KolikoJeStornoRacunIRAZatvorioIznosAbsDEV(int racunID, bool abs = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeStornoRacunIRAZatvorioIznosAbsDEV(racunID, abs);
	}

	/// <summary>
	/// The overload without a context is internal, while the one taking a context is public.
	/// </summary>
	internal static decimal KolikoJeUplataStorniralaOstale(int iD, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniralaOstale(iD, devizno);
	}

	public static decimal KolikoJeUplataStorniralaOstale(int iD, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniralaOstale(iD, dbStatic, devizno);
	}

	/// <summary>
	/// EUR pair with the same internal/public split as KolikoJeUplataStorniralaOstale.
	/// </summary>
	internal static decimal KolikoJeUplataStorniralaOstaleEUR(int iD, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniralaOstaleEUR(iD, devizno);
	}

	public static decimal KolikoJeUplataStorniralaOstaleEUR(int iD, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniralaOstaleEUR(iD, dbStatic, devizno);
	}

	/// <summary>
	/// Takes a short account id and returns the service's boolean answer.
	/// </summary>
	public static bool DaLiSeKontoSmijeBrisati(short id)
	{
		var serv = new StaticQueriesService();
		return serv.DaLiSeKontoSmijeBrisati(id);
	}

	/// <summary>
	/// Public pair: the service's own context, or the caller's context passed through. The devizno
	/// flag defaults to false in both.
	/// </summary>
	public static decimal KolikoJeUplataStornirana(int id, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStornirana(id, devizno);
	}

	public static decimal KolikoJeUplataStornirana(int id, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStornirana(id, dbStatic, devizno);
	}

	/// <summary>
	/// EUR counterpart of the pair above, with the same parameters and default.
	/// </summary>
	public static decimal KolikoJeUplataStorniranaEUR(int id, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniranaEUR(id, devizno);
	}

	public static decimal KolikoJeUplataStorniranaEUR(int id, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJeUplataStorniranaEUR(id, dbStatic, devizno);
	}

	/// <summary>
	/// Same context pairing and devizno default as KolikoJeUplataStornirana.
	/// </summary>
	public static decimal KolikoJePovratIskoristen(int id, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJePovratIskoristen(id, devizno);
	}

	public static decimal KolikoJePovratIskoristen(int id, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJePovratIskoristen(id, dbStatic, devizno);
	}

	/// <summary>
	/// EUR counterpart of KolikoJePovratIskoristen.
	/// </summary>
	public static decimal KolikoJePovratIskoristenEUR(int id, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJePovratIskoristenEUR(id, devizno);
	}

	public static decimal KolikoJePovratIskoristenEUR(int id, EvvarenDataContext dbStatic, bool devizno = false)
	{
		var serv = new StaticQueriesService();
		return serv.KolikoJePovratIskoristenEUR(id, dbStatic, devizno);
	}

	/// <summary>
	/// Returns the service's boolean for the given protocol id.
	/// </summary>
	public static bool ProtokolSadrziPlacanja(int id)
	{
		var serv = new StaticQueriesService();
		return serv.ProtokolSadrziPlacanja(id);
	}

	/// <summary>
	/// Returns the service's decimal total for the given protocol id.
	/// </summary>
	public static decimal ProtokolUkupnoPlaceno(int id)
	{
		var serv = new StaticQueriesService();
		return serv.ProtokolUkupnoPlaceno(id);
	}
}
