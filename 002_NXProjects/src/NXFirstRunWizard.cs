/*
 * Declares the enums that name the wizard's applications, ways to finish, screens and wizard
 * kinds, plus a one-method interface with a bool check. Several members are aliases that reuse
 * another member's numeric value, so they compare equal and convert to the same integer. Nothing
 * in this file links one enum to another.
 */
namespace NXFirstRunWizard
{
    public enum ErpApplications
    {
        Financijsko = 2,
        PutniNalozi = 9,
        ERacun = 10,
        /// <summary>
        /// None is -1, not 0, so default(ErpApplications) is 0, which has no name here.
        /// </summary>
        None = -1,
        /// <summary>
        /// GarveVex is 9 like PutniNalozi, and the next two are both 10 like ERacun, so ToString on
        /// 9 or 10 may return any of the names that share it.
        /// </summary>
        GarveVex = PutniNalozi,
        Vizit_E_Racun = ERacun,
        EvvarenNG = ERacun
    }

    /// <summary>
    /// No values are given, so members count from 0 in declaration order, and inserting or
    /// reordering a member changes the integer of every later one.
    /// </summary>
    public enum FinishType
    {
        NewInstallFinancijskoWithAllDB,
        NewInstallPutniNaloziWithAllDB,
        NewInstallFinancijskoOnlyCatalogs,
        NewInstallPutniNaloziOnlyCatalogs,
        NewInstallERacunOnlyCatalogs,
        NewInstallProtokolWithAllDB,
        NewInstallERacunWithAllDB,
        NewInstallProtokolWithCatalogs,
        NewCompany,
        NewUser,
        ChangeCompanyUser,
        ChangeCompanyApplication,
        KatalogBilancne,
        KatalogKontniPlan,
        None
    }

    public enum Stages
    {
        WelcomeScreen,
        PoslovniSubjektPodaci,
        UserAndServer,
        Default1,
        Default2,
        NewUser,
        CompanyInfo,
        mojEracunPodaci,
        Finish,
        NewCompany,
        ChangeCompanyUser,
        ChangeCompanyApplication,
        BilancnePozicije,
        KontniPlanUvoz,
        VizitTvrtkaPostavkePrijeInstalacije,
        VizitTvrtkaPostavkePrijeInstalacijePutniNalozi,
        VelbeTia
    }

    public interface UCBasic
    {
        bool Validacija();
    }

    public enum WizardType
    {
        None = 0,
        vizitFinancijskoFirstRunWithAllDatabases = 1,
        garveVexFirstRunWithAllDatabases = 2,
        velbeTiaFirstRunWithAllDatabases = 3,
        vizitFinancijskoOnlyCatalogs = 4,
        garveVexOnlyCatalogs = 5,
        velbeTiaOnlyCatalogs = 6,
        vizitProtokolFirstRunWithAllDatabases = 7,
        vizitProtokolOnlyCatalogs = 8,
        vizitNewUser = 9,
        vizitNewCompany = 10,
        vizitChangeCompanyUser = 11,
        vizitChangeCompanyApplication = 12,
        vizitKatalogBilancne = 13,
        vizitKatalogKontniPlan = 14,
        /// <summary>
        /// From here on each member reuses an earlier value, e.g. Global is 2 like
        /// garveVexFirstRunWithAllDatabases, so a switch cannot give such a pair separate case
        /// labels.
        /// </summary>
        zalnotecFinancijskoFirstRunWithAllDatabases = vizitFinancijskoFirstRunWithAllDatabases,
        Global = garveVexFirstRunWithAllDatabases,
        Local = garveVexOnlyCatalogs,
        Setup = velbeTiaFirstRunWithAllDatabases,
        DatabaseChange = velbeTiaOnlyCatalogs,
        NewUser = vizitNewUser,
        AddNewUserMode = vizitNewUser,
        AddCompany = vizitNewCompany,
        EditUserProfile = vizitChangeCompanyUser,
    }
}
