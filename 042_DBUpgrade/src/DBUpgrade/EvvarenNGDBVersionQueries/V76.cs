/*
 * Drops the Notices user table when it is present, so that V77 can create it again.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V76
   {
      public const string query = @"IF OBJECT_ID(N'Notices', N'U') IS NOT NULL   
DROP TABLE Notices  ";
   }
}
