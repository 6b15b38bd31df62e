/*
 * Event handlers store a user's hidden and ordered grid columns through DataServiceSystemTables,
 * keyed by the logged-in KorisnikID and the grid's key. A reader turns the stored sorted columns
 * back into NXControlLibrary's type. A null or empty list deletes every stored entry for that user
 * and grid instead of saving.
 */
using System.Collections.Generic;
using System.Linq;
using DataEvvarenMain;
using NXControlLibrary;

namespace VizitUserData
{
    /// <summary>
    /// Skrivene i poredane kolone tablica (NXCustomDataGrid) po korisniku; bazu radi DataServiceSystemTables
    /// </summary>
    public partial class KorisnikStatic
    {
        /// <summary>
        /// Nothing is stored before login, when evvarenUser is still null.
        /// </summary>
        public static void SaveHiddenColumnsEvent(object sender, HiddenColumnsEventArgs e)
        {
            if (evvarenUser == null || e == null)
                return;
            // Hidden columns are keyed by DataGridIdentifier. Sorted columns below use
            // DataGridGuid instead.
            if (e.ListOfIdentifiers == null || e.ListOfIdentifiers.Count == 0)
                DataServiceSystemTables.RemoveAllByOIBAndDGSifra(evvarenUser.KorisnikID, e.DataGridIdentifier);
            else
                DataServiceSystemTables.AddHiddenColumns(e.ListOfIdentifiers, evvarenUser.KorisnikID, e.DataGridIdentifier);
        }

        public static void SaveSortedColumnsEvent(object sender, HiddenColumnsEventArgs e)
        {
            if (evvarenUser == null || e == null)
                return;
            // The two SortedColumnsClass types share only their names, so each entry is copied
            // field by field into the DataEvvarenMain type before saving.
            if (e.ListOfSortedIdentifiers == null || e.ListOfSortedIdentifiers.Count == 0)
                DataServiceSystemTables.RemoveAllSortedColumns(evvarenUser.KorisnikID, e.DataGridGuid);
            else
                DataServiceSystemTables.AddSortedColumns(e.ListOfSortedIdentifiers.Select(x => new DataEvvarenMain.SortedColumnsClass() { ColumnName = x.ColumnName, ColumnDisplayIndex = x.ColumnDisplayIndex, Visible = x.Visible }).ToList(), evvarenUser.KorisnikID, e.DataGridGuid);
        }

        /// <summary>
        /// A null result from the data layer becomes an empty list, so callers can always iterate
        /// over what this returns.
        /// </summary>
        public static List<NXControlLibrary.SortedColumnsClass> GetSortedColumnsByOIBAndId(string korisnikID, string guid)
        {
            var lista = DataServiceSystemTables.GetAllSortedColumnsByOIBAndGuid(korisnikID, guid);
            if (lista == null)
                return new List<NXControlLibrary.SortedColumnsClass>();
            return lista.Select(x => new NXControlLibrary.SortedColumnsClass() { ColumnName = x.ColumnName, ColumnDisplayIndex = x.ColumnDisplayIndex, Visible = x.Visible }).ToList();
        }
    }
}
