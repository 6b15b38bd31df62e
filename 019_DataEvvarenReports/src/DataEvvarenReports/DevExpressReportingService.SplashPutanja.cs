/*
 * Builds a report file path by passing an embedded report resource and a fixed file name to
 * CreateFileFromBase64, returning whatever path that call yields.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using BrinoRen;


namespace DataEvvarenReports
{
    partial class DevExpressReportingService
    {
        private string GetReportPathByCodesForSplash()

        {
            try
            {

                WebFiles webFiles = new WebFiles();
                webFiles.Base64 = Properties.Resources.BankeSWIFT_repx;
                webFiles.FileName = "Banke.repx";
                return CreateFileFromBase64(webFiles.Base64, webFiles.FileName);
            }
            catch (Exception ex)
            {
                // Failures are only written to the console, so callers get an empty string rather
                // than an exception and must check for it.
                Console.WriteLine(ex.Message);
                return "";
            }


        }


    }
}
