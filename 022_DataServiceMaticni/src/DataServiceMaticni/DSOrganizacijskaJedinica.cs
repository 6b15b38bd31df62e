/*
 * Static entry points for OrganizacijskaJedinica data. Each method creates its own
 * OrganizacijskaJedinicaService and hands back its result as is, so calls share no state and a
 * failed add or update shows up only as false.
 */
using DataEvvarenMain;
using System.Collections.Generic;

namespace DataServiceMaticni
{
    public static class DSOrganizacijskaJedinica
    {
        public static List<OrganizacijskaJedinica> GetAllOrganizacijskaJedinica(bool samoAktivni = true)
        {
            OrganizacijskaJedinicaService ms = new OrganizacijskaJedinicaService();
            return ms.GetAllOrganizacijskaJedinica(samoAktivni);
        }

        /// <summary>
        /// Yields the first active unit whose Osnovna is set and true. A unit with Osnovna left
        /// null never counts as the default, and null comes back when no unit qualifies or the
        /// query throws.
        /// </summary>
        public static OrganizacijskaJedinica GetDefaultOrgJed()
        {
            OrganizacijskaJedinicaService ms = new OrganizacijskaJedinicaService();
            return ms.GetDefaultOrgJed();
        }

        public static bool AddOrganizacijskaJedinica(OrganizacijskaJedinica item)
        {
            OrganizacijskaJedinicaService ms = new OrganizacijskaJedinicaService();
            return ms.AddOrganizacijskaJedinica(item);
        }

        public static bool UpdateOrganizacijskaJedinica(OrganizacijskaJedinica item)
        {
            OrganizacijskaJedinicaService ms = new OrganizacijskaJedinicaService();
            return ms.UpdateOrganizacijskaJedinica(item);
        }

        public static OrganizacijskaJedinica GetOrganizacijskaJedinicaById(int id)
        {
            OrganizacijskaJedinicaService ms = new OrganizacijskaJedinicaService();
            return ms.GetOrganizacijskaJedinicaById(id);
        }
    }
}
