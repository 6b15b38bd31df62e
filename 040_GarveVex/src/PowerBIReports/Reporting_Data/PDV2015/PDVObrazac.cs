using System;
using System.Linq;
using System.Windows;
using DataManager;

namespace Evvaren.Reporting.DocumentData.PDVObrazac
{
    public class PDVObrazacQuery
    {

        public const string

            Podatak000 = @"
        --<Podatak000>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I', 'II')
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak000>
        ",
            Podatak100 = @"
        --<Podatak100>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') 
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak100>
        ",
            Podatak101 = @"
        --<Podatak101>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =1
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
        --</Podatak101>
        ",
            Podatak102 = @"
        --<Podatak102>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =2
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak102>
        ",
            Podatak103 = @"
        --<Podatak103>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =3
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak103>
        ",
            Podatak104 = @"
        --<Podatak104>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =4
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak104>
        ",
            Podatak105 = @"
        --<Podatak105>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv in (5)
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak105>
        ",
            Podatak106 = @"
        --<Podatak106>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =6
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	    --</Podatak106>
        ",
            Podatak107 = @"
        --<Podatak107>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null  and A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =7
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak107>
        ",
            Podatak108 = @"
        --<Podatak108>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =8
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
	    --</Podatak108>
        ",
            Podatak109 = @"
        --<Podatak109>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =9
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak109>
        ",
            Podatak110 = @"
        --<Podatak110>
	        select
	        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('I') and p.PozicijaPdv =10
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
	        and A.ulaziuknjige=1
	        
        --</Podatak110>
        ",
            Podatak200Vrijednost = @"
        --<Podatak200>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') 
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
			    and A.ulaziuknjige=1
		        
	        --</Vrijednost>
            ",
            Podatak200Porez = @"
	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') 
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Porez>

        --</Podatak200>
        ",
            Podatak201Vrijednost = @"
        --<Podatak201>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>
",
            Podatak201Porez = @"
	        --<Porez>
		        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=1
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
		     		and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak201>
        ",
            Podatak202Vrijednost = @"
        ---<Podatak202>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

",
            Podatak202Porez = @"

            -- < Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=2
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
     				and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak202>
        ",
            Podatak203Vrijednost = @"
        ---<Podatak203>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        

	        --</Vrijednost>",
            Podatak203Porez = @"

            -- < Porez>		
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak203>
        ",
            Podatak204Vrijednost = @"
        ---<Podatak204>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak204Porez = @"

	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=4
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
	    			and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak204>
        ",
            Podatak205Vrijednost = @"
        ---<Podatak205>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak205Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=5
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
			    	and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak205>
        ",
            Podatak206Vrijednost = @"
        ---<Podatak206>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

",
            Podatak206Porez = @"


	        --<Porez>		
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=6
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
		        --</Porez>

	        --</Podatak206>
        ",
            Podatak207Vrijednost = @"
        ---<Podatak207>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak207Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=7
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak207>
        ",
            Podatak208Vrijednost = @"
        ---<Podatak208>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak208Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=8
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak208>
        ",
            Podatak209Vrijednost = @"
        ---<Podatak209>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak209Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=9
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak209>
        ",
            Podatak210Vrijednost = @"
        ---<Podatak210>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak210Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=10
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak210>
        ",
            Podatak211Vrijednost = @"
        ---<Podatak211>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak211Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=11
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>
        --</Podatak211>
        ",
            Podatak212Vrijednost = @"
        ---<Podatak212>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

		        --</Vrijednost>",
            Podatak212Porez = @"

	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=12
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak212>
        ",
            Podatak213Vrijednost = @"
        ---<Podatak213>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak213Porez = @"


            -- < Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=13
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
	        --</Porez>

        --</Podatak213>
        ",
            Podatak214 = @"
        ---<Podatak214>

            --<Vrijednost>
	            select 
	            coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
	            from PozicijaPdv P 
	            inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	            inner join KnjigaIra A on k.KnjigaIraId=A.Id
	            where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=14
	            and a.DatumPDV>=@datumOd
	            and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
	            
            --</Vrijednost>",
            Podatak214Porez = @"


	            --<Porez>
			            select 
			            coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			            from PozicijaPdv P 
			            inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			            inner join KnjigaIra A on k.KnjigaIraId=A.Id
			            where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=14
			            and a.DatumPDV>=@datumOd
			            and a.DatumPDV<=@datumDo
						and A.ulaziuknjige=1
			            
	            --</Porez>

        --</Podatak214>
        ",
            Podatak215Vrijednost = @"
        ---<Podatak215>

	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaIra A on k.KnjigaIraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=15
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak215Porez = @"


	        --<Porez>
			        select 
			        coalesce(sum(k.IznosPorezMozeOdbiti),0) 
			        from PozicijaPdv P 
			        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			        inner join KnjigaIra A on k.KnjigaIraId=A.Id
			        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('II') and p.pozicijapdv=15
			        and a.DatumPDV>=@datumOd
			        and a.DatumPDV<=@datumDo
					and A.ulaziuknjige=1
			        
            --</Porez>

        --</Podatak215>
        ",
            Podatak300Vrijednost = @"
        ---<Podatak300>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III')
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
			
		        
	        --</Vrijednost>",
            Podatak300Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III')
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
				union all
				select 
	            sum(d.Duguje) as Iznos
	            from PozicijaPdv P 
	            inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	            inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	            inner join Dnevnik D on d.Konto_Id=A.Id
	            where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	            and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
		        
	        --</Porez>
        --</Podatak300>
        ",
            Podatak301Vrijednost = @"
        ---<Podatak301>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak301Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=1
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak301>
        ",
            Podatak302Vrijednost = @"
        ---<Podatak302>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak302Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=2
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak302>
        ",
            Podatak303Vrijednost = @"
        ---<Podatak303>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak303Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=3
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak303>
        ",
            Podatak304Vrijednost = @"
        ---<Podatak304>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Vrijednost>",
            Podatak304Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=4
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak304>
        ",
            Podatak305Vrijednost = @"
        ---<Podatak305>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>

",
            Podatak305Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=5
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak305>
        ",
            Podatak306Vrijednost = @"
        ---<Podatak306>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak306Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=6
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak306>
        ",
            Podatak307Vrijednost = @"
        ---<Podatak307>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak307Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=7
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak307>
        ",
            Podatak308Vrijednost = @"
        ---<Podatak308>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak308Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=8
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak308>
        ",
            Podatak309Vrijednost = @"
        ---<Podatak309>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak309Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=9
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak309>
        ",
            Podatak310Vrijednost = @"
        ---<Podatak310>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak310Porez = @"


            -- < Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=10
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak310>
        ",
            Podatak311Vrijednost = @"
        ---<Podatak311>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak311Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=11
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak311>
        ",
            Podatak312Vrijednost = @"
        ---<Podatak312>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>
",
            Podatak312Porez = @"

	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=12
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1

	        --</Porez>
        --</Podatak312>
        ",
            Podatak313Vrijednost = @"
        ---<Podatak313>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak313Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=13
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak313>
        ",
            Podatak314Vrijednost = @"
        ---<Podatak314>
	        --<Vrijednost>
		        select 
		        coalesce(sum(k.OsnovicaMozeSeOdbiti),0) 
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=14
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Vrijednost>",
            Podatak314Porez = @"


	        --<Porez>
		        select 
		        coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
		        from PozicijaPdv P 
		        inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
		        inner join KnjigaUra A on k.KnjigaUraId=A.Id
		        where p.GrupaPdv is not null and  A.aktivan = 1 and k.aktivan=1 and p.GrupaPdv in ('III') and p.PozicijaPdv=14
		        and a.DatumPDV>=@datumOd
		        and a.DatumPDV<=@datumDo
				and A.ulaziuknjige=1
		        
	        --</Porez>
        --</Podatak314>
        ",
            Podatak315 = @"
            ---<Podatak315>
	            select 
	            sum(d.Duguje) as Iznos
	            from PozicijaPdv P 
	            inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	            inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	            inner join Dnevnik D on d.Konto_Id=A.Id
	            where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	            and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
            --</Podatak315>
        ",
            Podatak400 = @"
        --<Podatak400>
	        /*ove dvije vrijednosti koje se dobiju treba zbrojiti*/
			select 
			coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='II' and k.aktivan=1 and a.aktivan=1
			and a.ulaziuknjige=1

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo


			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv='III' and k.aktivan=1 and a.aktivan=1 and p.pozicijaPdv<>'14'

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1

			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id

			where p.GrupaPdv is not null and k.aktivan=1 and p.GrupaPdv in ('III') and p.pozicijaPDV  in (14)
			and a.aktivan=1 and 
			a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
					

			union all
			select
			(-1)*sum(d.duguje) as PDV
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on (d.Konto_Id=A.Id) 
			where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta>=@datumOd and  D.DatumDokumenta<=@datumDo)
  
        --</Podatak400>
        ",
            Podatak500 = @"
        --<Podatak500>
	        select 
	        sum(d.potrazuje-d.duguje) as IznosPD,
	        sum(d.duguje-d.potrazuje) as IznosDP
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='V' and A.aktivan=1 and d.Aktivan=1
	        and (d.DatumDokumenta<=@datumOd or  D.DatumDokumenta<=@datumDo)
        --</Podatak500>
        ",
            Podatak600 = @"
        --<Podatak600>
	        /*ove tri vrijednosti koje se dobiju treba zbrojiti*/
			select 
			coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='II' and k.aktivan=1 and a.aktivan=1
			and a.ulaziuknjige=1
			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo


			union all

			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv='III' and k.aktivan=1 and a.aktivan=1 and p.pozicijapdv<>'14'

			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
			union all
			select 
			(-1)*coalesce(sum(k.IznosPorezMozeOdbiti),0) as PDV
			--a.DatumPDV as DatumPDV
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaURA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaUra A on k.KnjigaUraId=A.Id
			where p.GrupaPdv is not null and k.aktivan=1 and p.GrupaPdv in ('III') and p.pozicijaPDV  in (14)
			and a.aktivan=1 and  a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
		
			union all
			select
			(-1)*sum(d.duguje) as PDV
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on (d.Konto_Id=A.Id) 
			where p.GrupaPdv='III' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta>=@datumOd and  D.DatumDokumenta<=@datumDo)

			union all
			select 

			sum(d.potrazuje-d.duguje) as IznosPD
			from PozicijaPdv P 
			inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
			inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
			inner join Dnevnik D on d.Konto_Id=A.Id and a.aktivan=1

			where p.GrupaPdv='V' and A.aktivan=1 and d.Aktivan=1
			and (d.DatumDokumenta<=@datumOd or  D.DatumDokumenta<=@datumDo)

        --</Podatak600>
        ",
            Podatak700 = @"
        --<Podatak700>0.00--</Podatak700>
        ",
            Podatak810 = @"
        <Podatak810>811+812+813+814+815</Podatak810>
        ",
            Podatak811 = @"
        --<Podatak811>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII'  and p.PozicijaPdv=11 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak811>
        ",
            Podatak812 = @"
        --<Podatak812>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=12 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak812>
        ",
            Podatak813 = @"
        --<Podatak813>
	        select 
	        sum(d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=13 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak813>
        ",
            Podatak814 = @"
        --<Podatak814>
            select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=14 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak814>
        ",
            Podatak815 = @"
        --<Podatak815>
	        select 
	        sum(d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=15 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak815>
        ",
            Podatak820 = @"
        --<Podatak820>
	        select 
	        sum(d.duguje-d.potrazuje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=2 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak820>
        ",
            Podatak830 = @"
        --<Podatak830>
	        select 
		    sum(d.potrazuje) as Iznos
		    from PozicijaPdv P 
		    inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		    inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		    inner join Dnevnik D on d.Konto_Id=A.Id
		    where p.GrupaPdv='VIII' and p.PozicijaPdv in (31,32,33) and A.aktivan=1 and d.Aktivan=1
		    and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak830>
        ",
            Podatak831Vrijednost = @"
        ---<Podatak831>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=31 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>",
            Podatak831Broj = @"


	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=31 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak831>
        ",
            Podatak832Vrijednost = @"
        ---<Podatak832>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=32 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>",
            Podatak832Broj = @"


	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=32 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak832>
        ",
            Podatak833Vrijednost = @"
        ---<Podatak833>
	        --<Vrijednost>
		        select 
		        sum(d.potrazuje) as Iznos, count(*) as BrNekretnina

		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=33 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Vrijednost>",
            Podatak833Broj = @"

	        --<Broj>
		        select 
		        count(*) as BrNekretnina
		        from PozicijaPdv P 
		        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
		        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
		        inner join Dnevnik D on d.Konto_Id=A.Id
		        where p.GrupaPdv='VIII' and p.PozicijaPdv=33 and A.aktivan=1 and d.Aktivan=1
		        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
	        --</Broj>
        --</Podatak833>
        ",
            Podatak840 = @"
        --<Podatak840>
	        select 
	        coalesce(sum(k.IznosOsnovica),0) as Iznos
	        from PozicijaPdv P 
	        inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
	        inner join KnjigaIra A on k.KnjigaIraId=A.Id
	        where p.GrupaPdv='II' and  A.aktivan = 1 and k.aktivan=1 and p.pozicijapdv in (8,9,10,11,12,13)
	        and a.DatumPDV>=@datumOd
	        and a.DatumPDV<=@datumDo
			and A.ulaziuknjige=1	        
        --</Podatak840>
        ",
            Podatak850 = @"
        --<Podatak850>
			select 
			sum(case when p.pozicijaPDV =4 then coalesce((k.IznosOsnovica),0) else 0 end+
			case when p.pozicijaPDV =5 then coalesce((A.IznosRacunUslugaKn),0) else 0 end) as Iznos
			from PozicijaPdv P 
			inner  JOIN RazradaPorezaIRA K ON P.Id=K.PozicijaPdvId
			inner join KnjigaIra A on k.KnjigaIraId=A.Id
			where p.GrupaPdv='I' and k.aktivan=1 and p.pozicijaPDV in (4,5)
			and a.DatumPDV>=@datumOd
			and a.DatumPDV<=@datumDo
			and a.ulaziuknjige=1
			and k.aktivan=1 and a.aktivan=1
			   
        --</Podatak850>
        ",
            Podatak860 = @"
        --<Podatak860>
	        select 
	        sum(d.duguje) as Iznos
	        from PozicijaPdv P 
	        inner join KontoPozicijaPDV K on (K.PozicijaPDVID=P.Id)
	        inner  JOIN KontniPlan A ON (A.Id=K.KontniPlan_ID)
	        inner join Dnevnik D on d.Konto_Id=A.Id
	        where p.GrupaPdv='VIII' and p.PozicijaPdv=6 and A.aktivan=1 and d.Aktivan=1
	        and (  D.DatumDokumenta>=@datumOd and d.DatumDokumenta<=@datumDo )
        --</Podatak860>
        ";


        /// <summary>
        /// Runs the given SQL for the date range and returns the sum of column 0 over all rows as a
        /// string. Only the first column is read, so Podatak500 contributes IznosPD alone and
        /// Podatak833Vrijednost contributes Iznos alone; IznosDP and BrNekretnina in those result
        /// sets do not affect the result. A zero total comes back as "0". Any other total comes
        /// back with two decimals and no grouping, formatted as described at the return below.
        /// Failures to connect or execute propagate to the caller. A row whose value cannot be
        /// converted is skipped without error.
        /// </summary>
        public static string ExecuteScalar(string query, DateTime datumOD, DateTime datumDO)
        {
            // The outer try only rethrows, so connection, SQL and fill errors reach the caller
            // unchanged, after the using blocks have disposed their objects.
            try
            {
                // Both the connection and the adapter are disposed when the block ends, on success
                // or exception, and that also closes the connection opened below. The adapter is
                // created with an empty command text and gets its real SQL on SelectCommand before
                // Fill, so one code path serves every constant in the class.
                using (var con = new System.Data.SqlClient.SqlConnection(ConnectionStringData.ConnStrEvvarenData))
                using (var da = new System.Data.SqlClient.SqlDataAdapter("", con))
                {
                    // Each select that aggregates without group by returns exactly one row. Plain
                    // items therefore fill one row, Podatak300Porez fills two, Podatak400 fills
                    // four and Podatak600 fills five, one per union all branch. Columns beyond the
                    // first are loaded into the table but are not read below.
                    var ds = new System.Data.DataTable();
                    // The connection is opened before Fill, so Fill finds it open and leaves it
                    // open. Disposal at the end of the using block then closes it. For this single
                    // query the outcome matches letting Fill open and close the connection itself.
                    da.SelectCommand.Connection.Open();
                    da.SelectCommand.CommandText = query;
                    // Both parameters use SqlDbType.Date, so only the date part of each DateTime
                    // is sent, and a time of day on datumOD or datumDO changes nothing. The
                    // queries compare with >= @datumOd and <= @datumDo, which makes both ends of
                    // the range inclusive days.
                    da.SelectCommand.Parameters.Add("@datumOd", System.Data.SqlDbType.Date);
                    // Both parameters are added for every call, including constants such as
                    // Podatak700 and Podatak810 whose text references neither. The names must
                    // match the placeholders spelled in the constants.
                    da.SelectCommand.Parameters.Add("@datumDo", System.Data.SqlDbType.Date);

                    // datumOD is the lower bound. If it is later than datumDO, queries that apply
                    // both bounds with and match nothing. Their coalesce form then returns 0 and
                    // their plain sum form returns NULL, and both end up as "0" from this method.
                    da.SelectCommand.Parameters["@datumOd"].Value = datumOD;
                    da.SelectCommand.Parameters["@datumDo"].Value = datumDO;
                    // Fill runs the command and appends one DataRow per returned row. Only the
                    // first result set is loaded into the table.
                    da.Fill(ds);

                    if (ds != null)
                    {
                        // The running total is a decimal, so adding many signed rows introduces no
                        // binary rounding. Rounding to two places happens only when the result is
                        // formatted.
                        decimal suma = 0;

                        // This catch is separate from the per-row one. An error during the loop
                        // itself would keep whatever suma held at that moment and still go on to
                        // return it.
                        try
                        {
                            // This loop is where union all branches become one figure. Take
                            // Podatak400 with group II IRA tax 1000.00, group III URA tax 300.00
                            // outside position 14, 50.00 at position 14 and Dnevnik Duguje 20.00.
                            // Its rows are 1000.00, -300.00, -50.00 and -20.00, so suma ends at
                            // 630.00. Podatak600 adds a fifth row, the group V Potrazuje minus
                            // Duguje, on top of the same four rows. The two rows of
                            // Podatak300Porez are both positive and simply add.
                            foreach (System.Data.DataRow item in ds.Rows)
                            {
                                // The per-row try lets one unreadable value drop out while the
                                // remaining rows still count toward the total.
                                try
                                {
                                    // The value goes to text and back through Convert.ToDecimal,
                                    // and both steps use the current culture, so decimal sums and
                                    // integer counts round-trip. A NULL sum arrives as DBNull. Its
                                    // ToString is an empty string, on which Convert.ToDecimal
                                    // throws FormatException, and the empty catch below discards
                                    // that, so the row adds 0. Podatak315 with no matching ledger
                                    // rows therefore returns "0".
                                    suma += Convert.ToDecimal(item[0].ToString());
                                }
                                catch
                                {


                                }

                            }
                        }
                        catch { }

                        // A zero total returns "0" rather than "0.00". That covers empty results,
                        // all-NULL rows and branches that cancel, for example 500.00 and -500.00.
                        // Otherwise N2 rounds to two decimals using the current culture, and the
                        // Replace calls drop '.' and then turn ',' into '.'. With '.' as the group
                        // separator and ',' as the decimal separator, 1234567.891 becomes
                        // "1.234.567,89", then "1234567,89", then "1234567.89". Under a culture
                        // with other separators the replacements act on different characters.
                        if (suma == 0)
                            return "0";
                        else
                            return suma.ToString("N2").Replace(".", "").Replace(",", ".");
                    }
                    else
                    {
                        return "0";
                    }
                }
            }
            catch
            {
                // A bare throw keeps the original exception and stack trace. The adapter and
                // connection are already disposed by the time control reaches this catch.
                throw;
            }

        }

    }




}
