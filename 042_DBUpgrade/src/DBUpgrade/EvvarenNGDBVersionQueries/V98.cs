/*
 * Holds a T-SQL constant that adds the nullable int column ArhivskaGodina_Id to BlagajnaStavke.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V98
   {
      public const string query = @"ALTER TABLE BlagajnaStavke ADD ArhivskaGodina_Id int null";
   }
}
