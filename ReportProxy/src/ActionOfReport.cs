/*
 * Enumerates the four actions a report run can take, used by IReportEngine.
 */
namespace ReportProxy
{
    public enum ActionOfReport
    {
        screen,
        print,
        export,
        saveRptDb
    }
}
