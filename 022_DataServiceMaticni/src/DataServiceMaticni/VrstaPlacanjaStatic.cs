/*
 * Fixed list of four payment kinds, with a lookup of a name by Id.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataServiceMaticni
{
	public class VrstaPlacanjaVirtual
	{
		public VrstaPlacanjaVirtual(int id, string sifra, string naziv) 
		{
			Id = id;
			Sifra = sifra;
			Naziv = naziv;
		}
		public int Id { get; set; }
		/// <summary>
		/// Holds the Id written as a string.
		/// </summary>
		public string Sifra { get; set; }
		public string Naziv { get; set; }
	}
	public static class VrstaPlacanjaStatic
	{
		public static List<VrstaPlacanjaVirtual> GetListuVrstePlacanja()
		{
			try
			{
				return new List<VrstaPlacanjaVirtual>()
				{
					new VrstaPlacanjaVirtual(1, "1", "Transakcijski"),
					new VrstaPlacanjaVirtual(2, "2", "Gotovina"),
					new VrstaPlacanjaVirtual(3, "3", "Kartica"),
					new VrstaPlacanjaVirtual(4, "4", "Ostalo")
				};
			}
			catch
			{
				return null;
			}
		}
		public static string GetVrstaPlacanjaNameById(int id)
		{
			try
			{
				// Rebuilds the list and takes the first entry with that Id; an unknown Id such as
				// 5, or any exception, gives "NEPOZNATO".
				VrstaPlacanjaVirtual vrsta = GetListuVrstePlacanja().Where(x => x.Id == id).FirstOrDefault();
				if (vrsta != null)
					return vrsta.Naziv;

				return "NEPOZNATO";
			}
			catch
			{
				return "NEPOZNATO";
			}
		}

	}
}
