/*
 * Attribute usable on any target that keeps the string given to its only constructor and returns
 * it from the overridable Name property, null included.
 */
using System;
using System.Linq;

namespace DataTableToIEnumerable.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public class AttributeBase : Attribute
    {
        #region [ Variables ]
        private string _name = string.Empty;
        #endregion [ Variables ]

        public AttributeBase(string name)
        {
            _name = name;
        }
        public virtual string Name
        {
            get { return _name; }
        }
    }
}
