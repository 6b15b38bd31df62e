/*
 * Attribute subclass that passes its name argument unchanged to AttributeBase.
 */
namespace DataTableToIEnumerable.Attributes
{
    public class TableFieldNameAttribute : AttributeBase
    {
        public TableFieldNameAttribute(string name):base(name) { }
    }
}
