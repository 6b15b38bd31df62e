/*
 * Holds one shared, mutable user ID string for the reports code.
 */
namespace DataEvvarenReports
{
    public static class ReportStatics
    {
        public static string UserId = "";
    }
}
