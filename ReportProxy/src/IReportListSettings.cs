/*
 * Declares the settings for choosing a report from a list. They cover the path of an XML list,
 * server, database, user and password strings with a List suffix, and the chosen report's type,
 * name, language and location. A separate flag sits beside SelectedReportLocation, and the
 * implementing class decides how the two are used.
 */
namespace ReportProxy
{
    public interface IReportListSettings
    {

        string XmlLocationPath
        {
            get;
            set;
        }

        string DatabaseNameList
        {
            get;
            set;
        }

        string ServerNameList
        {
            get;
            set;
        }

        string PasswordList
        {
            get;
            set;
        }

        string UserList
        {
            get;
            set;
        }

        
        string TypeName
        {
            get;
            set;
        }

        string ReportName
        {
            get;
            set;
        }

        string ReportLanguage
        {
            get;
            set;
        }


        string SelectedReportLocation
        {
            get;
            set;
        }

        bool BrowseReportLocation
        {
            get;
            set;
        }

    }
}
