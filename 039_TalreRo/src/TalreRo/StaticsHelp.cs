using System.Drawing;
using System.Windows.Forms;

namespace TalreRo
{
    public static class StaticsHelp
    {
        /// <summary>Osnovni izgled tablica: samo stupci iz dizajnera, bez dodavanja/brisanja redaka, odabir cijelog retka</summary>
        public static void DataGridViewInit(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.ReadOnly = true;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.BackgroundColor = Color.White;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
        }
    }
}
