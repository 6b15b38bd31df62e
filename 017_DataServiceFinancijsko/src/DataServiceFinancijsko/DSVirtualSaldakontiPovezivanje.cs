/*
 * Static facade that forwards each read and write of virtual saldakonti links to a new
 * VirtualSaldakontiPovezivanjeService, passing arguments and results through unchanged.
 */
using System.Collections.Generic;
using DataEvvarenMain;

namespace DataServiceFinancijsko
{

    /// <summary>
    /// No state is kept between calls, so the methods can be called in any order; each call builds
    /// its own service instance.
    /// </summary>
    public static class DSVirtualSaldakontiPovezivanje
    {

        /// <summary>
        /// The three nullable filters go to the service as given; how a null filter is treated is
        /// decided there.
        /// </summary>
        public static List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCIRacuni(int? valutaId, int? partnerId, int? kontoId)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.GetAllVirtualSaldakontiPovezivanjeKUPCIRacuni(valutaId, partnerId, kontoId);
        }

        /// <summary>
        /// Forwards to the service's GetAllVirtualSaldakontiPovezivanjeKUPCI, whose name lacks the
        /// Kartica suffix.
        /// </summary>
        public static List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCIKartica(int? valutaId, int? partnerId, int? kontoId)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.GetAllVirtualSaldakontiPovezivanjeKUPCI(valutaId, partnerId, kontoId);
        }

        public static List<SaldakontiKartica> GetAllVirtualSaldakontiPovezivanjeKUPCIUplate(int? valutaId, int? partnerId, int? kontoId)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.GetAllVirtualSaldakontiPovezivanjeKUPCIUplate(valutaId, partnerId, kontoId);
        }


        /// <summary>
        /// Returns the service's bool result as is, with no checks on item here.
        /// </summary>
        public static bool AddVirtualSaldakontiPovezivanje(VirtualSaldakontiPovezivanje item)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.AddVirtualSaldakontiPovezivanje(item);
        }

        public static bool UpdateVirtualSaldakontiPovezivanje(VirtualSaldakontiPovezivanje item)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.UpdateVirtualSaldakontiPovezivanje(item);
        }

        /// <summary>
        /// Whatever the service returns for an unknown id is passed straight back.
        /// </summary>
        public static VirtualSaldakontiPovezivanje GetVirtualSaldakontiPovezivanjeById(int id)
        {
            VirtualSaldakontiPovezivanjeService xm = new VirtualSaldakontiPovezivanjeService();
            return xm.GetVirtualSaldakontiPovezivanjeById(id);
        }

    }
}
