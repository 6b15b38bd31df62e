/*
 * Reads an XML file into a DataSet and turns it into a list of code, name and description items
 * for the grid hosted in dgTest. Each entry of the "Row" table becomes one item. Its fields are
 * filled from the "Value" table rows that share its Row_Id, picked by ColumnRef.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace LanraLin.Views
{
    public partial class Test : UserControl
    {
        public Test()
        {
            InitializeComponent();

            NXControlLibrary.UserControls.NXDataGrid dgBankovniRacuni = new();
            // The grid is created here and handed to dgTest, and its ItemsSource is set only after
            // the list is built.
            dgTest.CustDataGrid = dgBankovniRacuni;

            DataSet dsPostalCode = new();
            var lista = new List<novi>();

            dsPostalCode.ReadXml(@"C:\Users\korisnik\Desktop\measureCode.xml");

            // For every Row, the whole Value table is scanned. A field with no matching Value
            // stays null, and if two Values share a Row_Id and ColumnRef the later one wins. For
            // example, Row_Id "3" with Values (3, code, "A") and (3, name, "B") gives Code "A",
            // Name "B" and a null Description.
            foreach (DataRow dr in dsPostalCode.Tables["Row"].Rows)
            {
                novi n = new();

                foreach (DataRow drrow in dsPostalCode.Tables["Value"].Rows)
                {
                    if (drrow["Row_Id"].ToString() == dr["Row_Id"].ToString() && drrow["ColumnRef"].ToString() == "code")
                    {
                        n.Code = drrow["SimpleValue"].ToString();
                    }
                    if (drrow["Row_Id"].ToString() == dr["Row_Id"].ToString() && drrow["ColumnRef"].ToString() == "name")
                    {
                        n.Name = drrow["SimpleValue"].ToString();

                    }
                    if (drrow["Row_Id"].ToString() == dr["Row_Id"].ToString() && drrow["ColumnRef"].ToString() == "description")
                    {
                        n.Description = drrow["SimpleValue"].ToString();
                    }

                }

                lista.Add(n);
            }

            dgTest.CustDataGrid.ItemsSource = lista.AsQueryable();
        }

        /// <summary>
        /// Holds the data for one grid item; the loader uses the parameterless constructor and sets
        /// properties one by one.
        /// </summary>
        class novi
        {
            public string? Code { get; set; }
            public string? Name { get; set; }
            public string? Description { get; set; }

            public novi() { }
            public novi(string code, string name, string desc)
            {
                Code = code;
                Name = name;
                Description = desc;
            }
        }
    }
}
