/*
 * Converts FinZatvaranjeGodine.Godina from varchar to int and rebuilds its clustered primary key
 * on the new type.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V268
    {
        /// <summary>
        /// The key is dropped first because a primary-key column cannot be altered. The conversion
        /// fails if any stored Godina is not a whole number, such as 'abc'.
        /// </summary>
        public const string query =

 $@"

       ALTER TABLE FinZatvaranjeGodine  
DROP CONSTRAINT PK_FinZatvaranjeGodine   
  ALTER TABLE FinZatvaranjeGodine ALTER COLUMN Godina int not null
  
  
  ALTER TABLE FinZatvaranjeGodine
ADD CONSTRAINT PK_FinZatvaranjeGodine PRIMARY KEY CLUSTERED (Godina)


";
    }
}
