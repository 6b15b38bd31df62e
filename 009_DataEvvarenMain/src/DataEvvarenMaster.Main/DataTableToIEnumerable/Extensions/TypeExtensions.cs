/*
 * Tells collection types apart from string, which also implements IEnumerable; a null type gives
 * false.
 */
using System;
using System.Collections;

namespace DataTableToIEnumerable.Extensions
{
    public static class TypeExtensions
    {
        // kolekcija (IEnumerable) koja nije string
        public static bool IsNonStringEnumerable(this Type type)
        {
            return type != null && type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }
    }
}
