/*
 * Entity for a grid keyed by the DGIDentifier string, with a description and its
 * SystemTableGridColumns rows.
 */
using System.Collections.Generic;

namespace DataEvvarenMaster
{
    public partial class SystemTableGrids
    {
        public SystemTableGrids()
        {
            // Starts empty so columns can be added to a new instance.
            this.SystemTableGridColumns = new HashSet<SystemTableGridColumns>();
        }
    
        public string DGIDentifier { get; set; }
        public string DGDescriptionName { get; set; }
    
        public virtual ICollection<SystemTableGridColumns> SystemTableGridColumns { get; set; }
    }
}
