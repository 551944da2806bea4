#region NameSpaces
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
#endregion

namespace ReportProxy
{	
	/// ******************************************************************************
	/// ReportListSettings class
	/// this class used for represent the settings of the report resources
	/// get the settings of report resources.
	/// ******************************************************************************
	public class ReportListSettings:IReportListSettings
	{
		#region declaration


		/// <summary>
		/// Only one of xml path or database settings is filled by each constructor; the other group
		/// is left null.
		/// </summary>
		private string xmlLocationPath;
		private string databaseNameList;
		private string serverNameList;
		private string passwordList;
		private string userList;
		private string typeName;
		private string reportName;
		private string reportLanguage;
		private string selectedReportLocation;
		private bool browseReportLocation;

		#endregion
		
		#region ReportListSettings
		/// <summary>
		/// ReportListSettings()
		/// </summary>
		public ReportListSettings ()
		{
			// With this constructor no source is selected, so SelectedReportLocation stays null
			// until it is set.
			xmlLocationPath = null;			
			databaseNameList = null;
			serverNameList = null;
			passwordList = null;
			userList = null;
			typeName = null;
			reportName = null;
			reportLanguage = null;
			selectedReportLocation = null;
			browseReportLocation = false;
		}

		///used when xml location was selected
		/// <summary>
		/// ReportListSettings
		/// </summary>
		/// <param name="xml_LocationPath"></param> xml location path
		/// <param name="type_Name"></param> Type Name for filter
		/// <param name="report_Name"></param> name of report(used for search reports)
		/// <param name="report_Language"></param> name od language report
		/// <param name="browse_ReportLocation"></param> flag how use if brows rpt
		public ReportListSettings (string xml_LocationPath ,string type_Name, string report_Name, string report_Language, bool browse_ReportLocation)
		{
			xmlLocationPath = xml_LocationPath;			
			databaseNameList = null;
			serverNameList = null;
			passwordList = null;
			userList = null;
			typeName = type_Name;
			reportName = report_Name;
			reportLanguage = report_Language;
			browseReportLocation = browse_ReportLocation;
			// Choosing the xml constructor records the xml source; the database fields stay null
			// in this mode.
			selectedReportLocation = LocationOfReports.xml.ToString();
		}

		///used when database location was selected
		/// <summary>
		/// ReportListSettings
		/// </summary>
		/// <param name="database_NameList"></param>
		/// <param name="server_NameList"></param>
		/// <param name="server_user"></param>
		/// <param name="server_password"></param>
		/// <param name="type_Name"></param>
		/// <param name="report_Name"></param>	
		/// <param name="report_Language"></param>
		/// <param name="browse_ReportLocation"></param>
		public ReportListSettings (string database_NameList,string server_NameList
									,string server_user,string server_password
									,string type_Name
									,string report_Name
									,string report_Language, bool browse_ReportLocation)
		{
			xmlLocationPath = null;			
			databaseNameList = database_NameList;
			serverNameList = server_NameList;
			// The user and password are stored as given; the parameters are named user then
			// password, but the fields are assigned in the order the constructor lists them.
			passwordList = server_password;
			userList = server_user;
			typeName = type_Name;
			reportName = report_Name;
			reportLanguage = report_Language;
			browseReportLocation = browse_ReportLocation;
			// Choosing the database constructor records the database source; XmlLocationPath stays
			// null in this mode.
			selectedReportLocation = LocationOfReports.database.ToString();
		}
		#endregion

		#region properties				
		/// <summary>
		///  XmlLocationPath
		/// </summary>
		public string XmlLocationPath
		{
			get
			{
				return  xmlLocationPath;
			}
			set
			{
				xmlLocationPath = value;
			}
		}
		/// <summary>
		/// DatabaseNameList
		/// </summary>
		public string DatabaseNameList
		{
			get
			{
				return databaseNameList;
			}
			set
			{
				databaseNameList = value;
			}
		}

		/// <summary>
		/// ServerNameList
		/// </summary>
		public string ServerNameList
		{
			get
			{
				return serverNameList;
			}
			set
			{
				serverNameList = value;
			}
		}

		/// <summary>
		/// PasswordList 
		/// </summary>
		public string PasswordList 
		{
			get
			{
				return passwordList ;
			}
			set
			{
				passwordList  = value;
			}
		}

		/// <summary>
		/// UserList
		/// </summary>
		public string UserList
		{
			get
			{
				return userList;
			}
			set
			{
				userList = value;
			}
		}

		/// <summary>
		/// TypeName
		/// </summary>
		public string TypeName
		{
			set
			{
				typeName = value;
			}
			get
			{
				return typeName;
			}
		}
		
		/// <summary>
		/// ReportName
		/// </summary>
		public string ReportName
		{
			set
			{
				reportName = value;
			}
			get
			{
				return reportName;
			}
		}

		/// <summary>
		/// ReportLanguage
		/// </summary>
		public string ReportLanguage
		{
			set
			{
				reportLanguage = value;
			}
			get
			{
				return reportLanguage;
			}
		}
		/// <summary>
		/// SelectedReportLocation
		/// </summary>
		public string SelectedReportLocation
		{
			// Holds the name of a LocationOfReports value as text, e.g. "xml" or "database", not
			// the enum itself.
			get
			{
				return selectedReportLocation;
			}
			set
			{
				selectedReportLocation = value;
			}
		}

		/// <summary>
		/// BrowseReportLocation
		/// </summary>
		public bool BrowseReportLocation
		{
			set
			{
				browseReportLocation = value;
			}
			get
			{
				return browseReportLocation;
			}
		}
		#endregion
	}
}
