/*
 * Builds a T-SQL script that creates a database named from OIB.
 */
namespace TalreRo
{
    internal partial class MainDBScript
    {

        internal static string query2(string OIB)
        {
            // Null becomes empty, and doubling "]" stops it ending the bracketed name.
            return @"USE [master]
        CREATE DATABASE [SelsaRa" + (OIB ?? "").Replace("]", "]]") + "]";
        }
    }

}
