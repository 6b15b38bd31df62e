/*
 * Changes the types of Aplikacija_Id and Naziv on Status, then adds the nullable int column
 * RedniBroj.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V90
   {
      public const string query = @"      
    
           ALTER TABLE Status ALTER Column Aplikacija_Id int
           ALTER TABLE Status ALTER Column Naziv varchar(200)          
           ALTER TABLE Status ADD RedniBroj int
         
        ";
   }
}
