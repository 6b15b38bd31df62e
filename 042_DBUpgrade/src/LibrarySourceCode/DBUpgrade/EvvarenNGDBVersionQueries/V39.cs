/*
 * Makes ID the primary key of BlagajnaStavke, which fails if ID holds duplicates, and adds an
 * optional Napomena of up to 300 characters.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V39
    {

        public const string query = @"
                ALTER TABLE BlagajnaStavke ADD PRIMARY KEY (ID)
                ALTER TABLE BlagajnaStavke ADD Napomena Varchar(300)
        ";

    }
}
