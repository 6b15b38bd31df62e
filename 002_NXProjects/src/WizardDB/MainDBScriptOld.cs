/*
 * Builds the SQL batch that switches to master and creates a database whose name is a fixed prefix
 * followed by the given identifier.
 */
using DataManager;
using DBUpgrade;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace NXFirstRunWizard
{
    internal partial class MainDBScriptOld
    {
        #region VizitProTables

        #region Create Database
        internal static string query2(string OIB)
        {
            // A null OIB yields just the prefix; each "]" is doubled so it stays inside the
            // bracketed name, e.g. "12]3" becomes [SelsaRa12]]3].
            return "USE [master]\r\n        CREATE DATABASE [SelsaRa" + (OIB ?? "").Replace("]", "]]") + "]";
        }
        #endregion


        #endregion // End VizitProTables

    }
}
