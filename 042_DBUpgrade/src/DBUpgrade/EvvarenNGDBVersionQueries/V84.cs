/*
 * Adds four varchar columns to PROTOKOL with the default ''. The columns are nullable and WITH
 * VALUES is absent, so existing rows keep NULL in them.
 */
namespace DBUpgrade.EvvarenNGDBVersionQueries
{
   public class V84
   {
      public const string query = @"

        ALTER TABLE PROTOKOL ADD PozivNaBrojPrimateljaModel varchar(4) default ''
        ALTER TABLE PROTOKOL ADD PozivNaBrojPlatiteljaModel varchar(4) default ''
        ALTER TABLE PROTOKOL ADD PozivNaBrojPrimatelja varchar(50) default ''
        ALTER TABLE PROTOKOL ADD PozivNaBrojPlatitelja varchar(50) default ''
        ";
   }
}
