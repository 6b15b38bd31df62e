/*
 * Inserts one KnjizenjePraviloVarijabla row with code '1017', PoreznaVarijabla 1 and Aktivan 1.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V299
    {
        /// <summary>
        /// Nothing checks for an existing '1017' row, so a second run inserts another one unless a
        /// constraint rejects it.
        /// </summary>
        public const string query = @"INSERT INTO [KnjizenjePraviloVarijabla]
           ([SifraVarijable]
           ,[Naziv]
           ,[PoreznaVarijabla]
           ,[Opis]
           ,[Aktivan])
     VALUES
           ('1017',
          'Može se odbiti + Ne može se odbiti',
          1,
           'Može se odbiti + Ne može se odbiti',
           1
           )

                                    
";
    }
}
