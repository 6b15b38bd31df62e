/*
 * Holds a T-SQL script that adds two non-null DateTime columns to the BlagajnaStavke table.
 */
using System;

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V36
    {

        /// <summary>
        /// Each ALTER runs only when COL_LENGTH returns NULL for its column, so rerunning the
        /// script skips columns already present.
        /// </summary>
        public const string query = @"
                                       IF COL_LENGTH('BlagajnaStavke', 'DonosAzuriran') IS NULL
                                       ALTER TABLE BlagajnaStavke ADD DonosAzuriran DateTime not null 
                                        IF COL_LENGTH('BlagajnaStavke', 'DatumStvaranja') IS NULL
                                        ALTER TABLE BlagajnaStavke ADD DatumStvaranja DateTime not null 
                                        ";

    }
}
