/*
 * Entity row linking a UserID's ColumnIdentifier to one SystemTableGrids row through
 * SystemTableGridID.
 */
namespace DataEvvarenMaster
{
    public partial class SystemTableGridColumns
    {
        public int ID { get; set; }
        public string SystemTableGridID { get; set; }
        public string UserID { get; set; }
        public string ColumnIdentifier { get; set; }
    
        public virtual SystemTableGrids SystemTableGrids { get; set; }
    }
}
