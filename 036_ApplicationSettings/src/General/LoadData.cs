/*
 * Builds an in-memory LanroRixDataSet from the licence web API. The constructor stores the company
 * OIB and immediately calls LoadDataSet. LoadDataSet fills the Softwares row for the current
 * software code. When an OIB is given, it then fills the Company row, one CompanySoftware row and
 * one Licences row per licence returned. Loading stops at the first API call that returns null,
 * and any exception is written to the console, so NXDataSet may hold only the tables filled before
 * that point.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Schema;

namespace LanroRix.LocalData
{
    internal class LoadData
    {
        /// <summary>
        /// LoadDataSet replaces _dataSet, so this getter must be read after construction to see the
        /// loaded tables.
        /// </summary>
        public LanroRixDataSet NXDataSet => _dataSet;
        private LanroRixDataSet _dataSet = new LanroRixDataSet();
        private string softwaresURL = LocalDataStatics.WorkInTestEnvironment ? LocalDataStatics.XMLSoftwarePathTest : LocalDataStatics.XMLSoftwarePath;
        private string companyFolderURL = LocalDataStatics.WorkInTestEnvironment ? LocalDataStatics.XMLCompanyFolderPathTest : LocalDataStatics.XMLCompanyFolderPath;
        private string OIB = string.Empty;

        /// <summary>
        /// Loading runs synchronously inside the constructor, so construction waits on every API
        /// call; an empty oib loads only the software row.
        /// </summary>
        public LoadData(string oib)
        {
            OIB = oib;
            LoadDataSet();
        }

        private void LoadDataSet()
        {
            _dataSet = new LanroRixDataSet();
            try
            {
                // SoftwareID must parse as an integer; the default empty string makes
                // Convert.ToInt32 throw, which the catch below absorbs and leaves every table
                // empty.
                int realSoftwareCode = Convert.ToInt32(LocalDataStatics.SoftwareID);
                Softwares softwares = new Softwares();
                // Without a reachable cloud server, softwares becomes null and the early return
                // below leaves the dataset empty.
                if (APIRoutesAndStuff.isCloudServerAvaliable)
                {
                    softwares = LicencesComunicatorAPI.GetSoftwareBySoftwareCode(realSoftwareCode);
                }
                else
                {
                    softwares = null;
                }
                if (softwares == null)
                {
                    return;
                }
                LanroRixDataSet.SoftwaresRow softwaresRow = _dataSet.Softwares.NewSoftwaresRow();
                softwaresRow.SoftwareID = softwares.Code.ToString();
                softwaresRow.Name = softwares.Name;
                softwaresRow.CurrVersion = softwares.CurrVersion;
                softwaresRow.ForceUpgrade = LicencesComunicatorAPI.ByteToBoolConvert(softwares.ForceUpgrade);
                softwaresRow.UpdatePath = softwares.UpdatePath;
                softwaresRow.UpdateUpdaterPath = softwares.UpdaterPath;
                softwaresRow.TestUpdatePath = softwares.TestUpdatePath;
                softwaresRow.TestUpdaterUpdatePath = softwares.TestUpdaterPath;
                softwaresRow.EduUpdatePath = softwares.EduUpdatePath;
                softwaresRow.EDUUpdaterUpdatePath = softwares.EduUpdaterPath;
                // Unlike the byte flags converted by ByteToBoolConvert, UpdateEdu is compared
                // directly, so only the value 1 gives true.
                softwaresRow.UpdateEdu = softwares.UpdateEdu == 1;
                // The row is added only if the code, turned back into text, matches SoftwareID
                // exactly; for example "007" parses to 7, is stored as "7" and is not added.
                if (softwaresRow.SoftwareID == LocalDataStatics.SoftwareID)
                {
                    _dataSet.Softwares.AddSoftwaresRow(softwaresRow);
                }
                _dataSet.Softwares.AcceptChanges();

                // Company, CompanySoftware and Licences are loaded only for a non-empty OIB.
                if (OIB != string.Empty)
                {
                    Company company = LicencesComunicatorAPI.GetCompanyByOIB(OIB);
                    if (company == null)
                    {
                        return;
                    }
                    LanroRixDataSet.CompanyRow companyRow = _dataSet.Company.NewCompanyRow();
                    companyRow.OIB = company.Id;
                    companyRow.Name = company.Name;
                    companyRow.BlockAllLicences = LicencesComunicatorAPI.ByteToBoolConvert(company.BlockLicences);
                    companyRow.Report = LicencesComunicatorAPI.ByteToBoolConvert(company.Reporting);
                    companyRow.ForceUpgrade = LicencesComunicatorAPI.ByteToBoolConvert(company.ForceUpgrade);
                    companyRow.NotifyForUpgrade = LicencesComunicatorAPI.ByteToBoolConvert(company.NotifyForUpgrade);
                    _dataSet.Company.AddCompanyRow(companyRow);
                    _dataSet.Company.AcceptChanges();
                    // Licences are requested with the same integer code used for the software
                    // lookup.
                    List<Licences> licences = LicencesComunicatorAPI.GetLicencesByOibAndSoftwareCode(OIB, realSoftwareCode);
                    if (licences == null)
                    {
                        return;
                    }
                    LanroRixDataSet.CompanySoftwareRow companySoftwareRow = _dataSet.CompanySoftware.NewCompanySoftwareRow();
                    // The company row is already in its table, so its ID can link the
                    // CompanySoftware row to it.
                    companySoftwareRow.CompanyID = companyRow.ID;
                    companySoftwareRow.SoftwareID = LocalDataStatics.SoftwareID;
                    companySoftwareRow.SoftwareName = softwares.Name;
                    if (companySoftwareRow.SoftwareID == LocalDataStatics.SoftwareID)
                    {
                        _dataSet.CompanySoftware.AddCompanySoftwareRow(companySoftwareRow);
                        foreach (Licences licence in licences)
                        {
                            LanroRixDataSet.LicencesRow licencesRow = _dataSet.Licences.NewLicencesRow();
                            // The CompanySoftware row is added before this loop, so each licence
                            // links to its ID.
                            licencesRow.CompanySoftwareID = companySoftwareRow.ID;
                            licencesRow.Serial = licence.Serial;
                            licencesRow.RegKey = licence.RegKey;
                            licencesRow.CopyRegKeyFromNet = LicencesComunicatorAPI.ByteToBoolConvert(licence.SyncRegKeyFromNet);
                            // Block is taken from the company's BlockLicences flag, so every
                            // licence row gets the same value.
                            licencesRow.Block = LicencesComunicatorAPI.ByteToBoolConvert(company.BlockLicences);
                            licencesRow.Pending = LicencesComunicatorAPI.ByteToBoolConvert(licence.Pending);
                            licencesRow.Mode = licence.Mode.ToString();
                            licencesRow.PINCode = licence.PINCode;
                            // Dates are stored as eight-digit yyyyMMdd strings.
                            licencesRow.DateCreated = licence.CreationDate.ToString("yyyyMMdd");
                            licencesRow.DateExpiration = licence.ExpirationDate.ToString("yyyyMMdd");
                            _dataSet.Licences.AddLicencesRow(licencesRow);
                        }
                        // AcceptChanges marks the added rows as unchanged.
                        _dataSet.Licences.AcceptChanges();
                    }
                }
            }
            catch (Exception error)
            {
                Console.WriteLine("greška data set!" + error.Message);
            }

        }
    }
}
