/*
 * Holds a SQL Server script that adds nullable columns to CustomPdvObrazacPolja: Poz610 through
 * Poz615, Poz620, Poz630, Poz640 and Poz650 as numeric(15,2), and Poz660 as bit. It then reshapes
 * PozicijaPdv: it inserts new rows, rewrites one Opis, sets DatumKraj on every VIII row and adds a
 * set of VI rows. Finally, through the scratch table PozicijaBrisi, it copies each
 * KontoPozicijaPDV link held by an old VIII position to the matching new VI position. The VI
 * inserts must run before that mapping, since the new Ids are looked up from them.
 */
#region using

using DataManager;
using System.Linq;

#endregion

namespace DBUpgrade.EvvarenNGDBVersionQueries
{
    /// <summary>
    /// Only the column additions are guarded. Each one first checks INFORMATION_SCHEMA.COLUMNS by
    /// table and column name, with no schema filter, so a rerun skips columns already present. The
    /// PozicijaPdv inserts and the KontoPozicijaPDV copy have no such check, so running the script
    /// twice adds those rows and links again.
    /// </summary>
    public class V335
	{
		/// <summary>
		/// PozicijaBrisi is a real dbo table. It is dropped first so that one left by an
		/// interrupted run does not make SELECT INTO fail, and it is dropped again at the end. It
		/// takes every VIII row except positions 31, 32 and 33. Old positions 4, 5 and 6 map to the
		/// VI row one position lower, so VIII 5 gets the Id of VI 4. Old positions 2 and 11 to 15
		/// map to the VI row with the same number. The closing insert adds one row per old link,
		/// with the same KontniPlan_ID and the new Id, and the old links stay.
		/// </summary>
		public const string query = @"

	
IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz610')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz610 [numeric](15, 2) NULL
END;
	
IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz611')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz611 [numeric](15, 2) NULL
END;
	
IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz612')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz612 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz613')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz613 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz614')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz614 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz615')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz615 [numeric](15, 2) NULL
END;
IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz620')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz620 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz630')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz630 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz640')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz640 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz650')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz650 [numeric](15, 2) NULL
END;

IF NOT EXISTS (
  SELECT
    *
  FROM
    INFORMATION_SCHEMA.COLUMNS
  WHERE
    TABLE_NAME = 'CustomPdvObrazacPolja' AND COLUMN_NAME = 'Poz660')
	BEGIN
	ALTER TABLE CustomPdvObrazacPolja
    ADD Poz660 bit NULL
END;

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'ISPORUKE PO STOPI 0%','I', 11,'2023-01-01',1,1,1,0)


insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'ULAZNI RAČUN POREZNA OSNOVICA 0%','III', NULL,'2023-01-01',1,1,1,1)

Update PozicijaPdv set Opis='PRIMLJENE ISPORUKE DOBARA I USLUGA OD POREZNIH OBVEZNIKA BEZ SJEDIŠTA U RH po stopi 0% i 5%' where GrupaPdv='II' and PozicijaPdv=11



update PozicijaPDV set DatumKraj='2022-12-31'
where GrupaPdv in ('VIII')


insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'NABAVA NEKRETNINA','VI', 11,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'NABAVA OSOBNIH AUTOMOBILA I DRUGIH SREDSTAVA ZA OSOBNI PRIJEVOZ','VI', 12,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'PRODAJA OSOBNIH AUTOMOBILA I DRUGIH SREDSTAVA ZA OSOBNI PRIJEVOZ','VI', 13,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'NABAVA OSTALE DUGOTRAJNE IMOVINE','VI', 14,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'PRODAJA OSTALE DUGOTRAJNE IMOVINE','VI', 15,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'OTUĐENJE/STJECANJE GOSPODARSKE CJELINE ILI POGONA','VI', 2,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'UKUPNO PRIMLJENE USLUGE OD POREZNIH OBVEZNIKA BEZ SJEDIŠTA U RH (EU + TREĆE ZEMLJE)','VI', 3,'2023-01-01',1,1,1,0)

insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'UKUPNO OBAVLJENE USLUGE POREZNIM OBVEZNICIMA BEZ SJEDIŠTA U RH (EU + TREĆE ZEMLJE)','VI', 4,'2023-01-01',1,1,1,0)


insert into PozicijaPdv (Opis, GrupaPdv, PozicijaPdv, DatumStart, Aktivan, uUpotrebi, PripadaObrascu, KnjigaUra)
(select 'PRIMLJENA DOBRA IZ EU U OKVIRU TROSTRANOG POSLA','VI', 5,'2023-01-01',1,1,1,0)



/*dodavanje novih pozicija u KontoPozicijaPDV na osnovu starih pozicija*/

IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PozicijaBrisi' AND TABLE_SCHEMA = 'dbo')
   DROP TABLE [dbo].PozicijaBrisi


select  Id as OldId, GrupaPdv as GrupaPdvOld, PozicijaPdv as PozicijaPdvOld into PozicijaBrisi from pozicijapdv where grupapdv='VIII' and pozicijapdv not in (31,32,33)
alter table PozicijaBrisi add  NoviId int


update b
set NoviId=p.Id
from PozicijaBrisi b
join POZICIJAPDV p on (b.PozicijaPdvOld-1=p.pozicijapdv)
where p.GrupaPdv='VI' and b.GrupaPdvOld='VIII' and b.PozicijaPdvOld in (4,5,6)


update b
set NoviId=p.Id
from PozicijaBrisi b
join POZICIJAPDV p on (b.PozicijaPdvOld=p.pozicijapdv)
where p.GrupaPdv='VI' and b.GrupaPdvOld='VIII' and  b.PozicijaPdvOld in (11,12,13,14,15,2)

insert into KontoPozicijaPDV (KontniPlan_ID, PozicijaPDVID)
(select kp.KontniPlan_ID,b.NoviId
from KontoPozicijaPDV kp
join PozicijaBrisi b on (b.OldId=kp.PozicijaPDVID))


IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'PozicijaBrisi' AND TABLE_SCHEMA = 'dbo')
   DROP TABLE [dbo].PozicijaBrisi


/*kraj dodavanje novih pozicija u KontoPozicijaPDV*/


        ";

        /// <summary>
        /// Has nothing to initialise; the class exposes only the constant, read as V335.query. The
        /// VIII rows themselves are not deleted: they stay in PozicijaPdv with DatumKraj set,
        /// alongside the new VI rows.
        /// </summary>
        public V335()
        {
        }
	}
}
