/*
 * Static entry points for ProtokolObrocnoPlacanje records. Each method creates a new
 * ProtokolObrocnoPlacanjeService, passes its arguments straight through and returns that service's
 * result as it is. The class has no fields, so nothing is kept from one call to the next.
 * Filtering, error handling and saving are all left to the service instance created for that call.
 */
using DataEvvarenMain;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;

namespace DataServiceProtokol
{
    public static class DSProtokolObrocnoPlacanje
    {
        public static List<ProtokolObrocnoPlacanje> GetAllProtokolObrocnoPlacanje(bool samoAktivni = true)
        {
            ProtokolObrocnoPlacanjeService protokolRacuniService = new ProtokolObrocnoPlacanjeService();
            return protokolRacuniService.GetAllProtokolObrocnoPlacanje(samoAktivni);
        }
        public static List<ProtokolObrocnoPlacanje> GetAllProtokolObrocnoPlacanjeByProtokolID(int id)
        {
            ProtokolObrocnoPlacanjeService protokolRacuniService = new ProtokolObrocnoPlacanjeService();
            return protokolRacuniService.GetAllProtokolObrocnoPlacanjeByProtokolID(id);
        }

        public static bool AddProtokolObrocnoPlacanje(ProtokolObrocnoPlacanje item)
        {
            ProtokolObrocnoPlacanjeService protokolRacuniService = new ProtokolObrocnoPlacanjeService();
            return protokolRacuniService.AddProtokolObrocnoPlacanje(item);
        }

        public static bool UpdateProtokolObrocnoPlacanje(ProtokolObrocnoPlacanje item)
        {
            ProtokolObrocnoPlacanjeService protokolRacuniService = new ProtokolObrocnoPlacanjeService();
            return protokolRacuniService.UpdateProtokolObrocnoPlacanje(item);
        }

        public static ProtokolObrocnoPlacanje GetProtokolObrocnoPlacanjeById(int id)
        {
            ProtokolObrocnoPlacanjeService protokolRacuniService = new ProtokolObrocnoPlacanjeService();
            return protokolRacuniService.GetProtokolObrocnoPlacanjeById(id);
        }

    }
}
