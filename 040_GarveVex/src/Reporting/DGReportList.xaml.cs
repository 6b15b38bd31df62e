/*
 * A data grid control for a report list that turns two button clicks into its own events,
 * ContentButtonClick and ContentButtonTESTClick. Each click handler calls a raise method that
 * invokes the event only when it has subscribers. Every step catches and discards exceptions, so a
 * failing subscriber never reaches the grid.
 */
using System;
using System.Windows; 
using System.Windows.Controls;
using System.Printing;
using System.Windows.Automation;
using NXControlLibrary.UserControls;










using GarveVex;

using System.Data.SqlTypes;



namespace PutniNalozi.Reporting
{
	/// <summary>
	/// Interaction logic for DGReportList.xaml
	/// </summary>
	public partial class DGReportList : NXDataGrid
    {

        public DGReportList()
        {
            // An exception from InitializeComponent is swallowed, so the control is still
            // constructed even if its markup fails to load.
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Raised with EventArgs.Empty and the grid as sender, so subscribers find the selected row
        /// through the sender.
        /// </summary>
        public event EventHandler ContentButtonClick;
        public event EventHandler ContentButtonTESTClick;

        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEvent();
            }
            catch (Exception ex)
            { }
        }

        private void RaiseButtonClickEvent()
        {
            try
            {
                // With no subscribers the event field is null, and calling it directly would
                // throw.
                if (ContentButtonClick != null)
                {
                    ContentButtonClick(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            { }
        }

        private void RaiseButtonClickEventTEST()
        {
            try
            {
                if (ContentButtonTESTClick != null)
                {
                    ContentButtonTESTClick(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Mirrors btnView_Click but raises ContentButtonTESTClick instead.
        /// </summary>
        private void btnViewTest_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                RaiseButtonClickEventTEST();
            }
            catch (Exception ex)
            { }
        }
    }
}
