/*
 * Adds two required DateTime columns, DonosAzuriran and DatumStvaranja, to BlagajnaStavke.
 */
using System;

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    public class V33
    {

        public const string query = @"
                                        ALTER TABLE BlagajnaStavke ADD DonosAzuriran DateTime not null 
                                        ALTER TABLE BlagajnaStavke ADD DatumStvaranja DateTime not null
                              ";

    }
}
