/*
 * Loads every Korisnik row into Korisnici when constructed.
 */
using System.Collections.Generic;
using System.Linq;

namespace DataEvvarenMaster
{
    public class EvvarenUsers
    {
       
        public List<Korisnik> Korisnici { get; set; } = null;
        public EvvarenUsers()
        {
            using (EvvarenMasterContext x = new EvvarenMasterContext(true))
            {
                // ToList reads the rows before the using block disposes the context, so the list
                // stays usable afterwards.
                Korisnici = x.Korisnik.ToList();
            }

        }
        
    }
}
