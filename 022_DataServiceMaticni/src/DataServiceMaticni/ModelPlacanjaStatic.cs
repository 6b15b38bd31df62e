/*
 * Supplies a fixed in-memory list of payment models as Id and text pairs, built anew on each call
 * so a caller may change its copy without affecting others.
 */
using System.Collections.Generic;

namespace DataServiceMaticni
{
	/// <summary>
	/// Plain pair of an Id and display text; the naziv argument goes into Tekst.
	/// </summary>
	public class ModelPlacanjaVirtual
	{
		public ModelPlacanjaVirtual(int id, string naziv)
		{
			Id = id;
			Tekst = naziv;
		}
		public int Id { get; set; }
		public string Tekst { get; set; }
	}
	public static class ModelPlacanjaStatic
	{
		/// <summary>
		/// Ids do not follow list order: 42 with HR99 sits second and 43 to 46 are appended at the
		/// end, so entries should be found by Id, not by index.
		/// </summary>
		public static List<ModelPlacanjaVirtual> GetListaModeliPlacanja()
		{
			try
			{
				return new List<ModelPlacanjaVirtual>()
				{
					new ModelPlacanjaVirtual(1,"HR00"),
					new ModelPlacanjaVirtual(42,"HR99"),
					new ModelPlacanjaVirtual(2,"HR01"),
					new ModelPlacanjaVirtual(3,"HR02"),
					new ModelPlacanjaVirtual(4,"HR03"),
					new ModelPlacanjaVirtual(5,"HR04"),
					new ModelPlacanjaVirtual(6,"HR05"),
					new ModelPlacanjaVirtual(7,"HR06"),
					new ModelPlacanjaVirtual(8,"HR07"),
					new ModelPlacanjaVirtual(9,"HR08"),
					new ModelPlacanjaVirtual(10,"HR09"),
					new ModelPlacanjaVirtual(11,"HR10"),
					new ModelPlacanjaVirtual(12,"HR11"),
					new ModelPlacanjaVirtual(13,"HR12"),
					new ModelPlacanjaVirtual(14,"HR13"),
					new ModelPlacanjaVirtual(15,"HR14"),
					new ModelPlacanjaVirtual(16,"HR15"),
					new ModelPlacanjaVirtual(17,"HR16"),
					new ModelPlacanjaVirtual(18,"HR17"),
					new ModelPlacanjaVirtual(19,"HR18"),
					new ModelPlacanjaVirtual(20,"HR23"),
					new ModelPlacanjaVirtual(21,"HR24"),
					new ModelPlacanjaVirtual(22,"HR26"),
					new ModelPlacanjaVirtual(23,"HR27"),
					new ModelPlacanjaVirtual(24,"HR29"),
					new ModelPlacanjaVirtual(25,"HR30"),
					new ModelPlacanjaVirtual(26,"HR31"),
					new ModelPlacanjaVirtual(27,"HR33"),
					new ModelPlacanjaVirtual(28,"HR34"),
					new ModelPlacanjaVirtual(29,"HR35"),
					new ModelPlacanjaVirtual(30,"HR40"),
					new ModelPlacanjaVirtual(31,"HR41"),
					new ModelPlacanjaVirtual(32,"HR42"),
					new ModelPlacanjaVirtual(33,"HR43"),
					new ModelPlacanjaVirtual(34,"HR55"),
					new ModelPlacanjaVirtual(35,"HR62"),
					new ModelPlacanjaVirtual(36,"HR63"),
					new ModelPlacanjaVirtual(37,"HR64"),
					new ModelPlacanjaVirtual(38,"HR65"),
					new ModelPlacanjaVirtual(39,"HR67"),
					new ModelPlacanjaVirtual(40,"HR68"),
					new ModelPlacanjaVirtual(41,"HR69"),				 
					new ModelPlacanjaVirtual(43,"HR25"),				 
					new ModelPlacanjaVirtual(44,"HR83"),				 
					new ModelPlacanjaVirtual(45,"HR84"),
					new ModelPlacanjaVirtual(46,"HR50") };
			}
			catch
			{
				// Any exception yields null instead of propagating.
				return null;
			}
		}

	}
}
