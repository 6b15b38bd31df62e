/*
 * Adds the nullable int column Partner_Id to Dnevnik, which V97 then links to Partner.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V96
   {
      public const string query = @"ALTER TABLE Dnevnik ADD Partner_Id int null

         
        ";
   }
}
