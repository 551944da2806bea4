/*
 * Defines one exception type per reporting failure, each turning an engine state into a
 * user-facing message when Message is read. Every getter starts from a resource string looked up
 * by its own key, optionally fills it from the engine's settings with string.Format, turns literal
 * \r\n escapes into real line breaks, and appends a blank line plus "Code:" and the error code.
 * Most report-file cases fill the placeholders from the report's location path, and the connection
 * and dataset cases fill them from database and server names. Each getter also assigns Title from
 * the "title" resource, so Message must be read before Title is relied on.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ReportProxy
{
    #region Used for local application

    /// <summary>
    /// Builds the text for a report file that could not be found, taking the file name and path
    /// from Engine.ReportSettings.LocationPath; most later classes repeat these steps, and only
    /// their differences are noted on them.
    /// </summary>
    public class ReportProxyReportfileNotFoundException : ReportProxyException
    {
        /// <summary>
        /// The engine and error code are handed to the base unchanged, and Message reads them back
        /// through Engine and ErrorCode each time it runs.
        /// </summary>
        public ReportProxyReportfileNotFoundException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        /// <summary>
        /// The text is rebuilt on every read and nothing is cached, so a settings change made after
        /// construction appears the next time Message is read.
        /// </summary>
        public override string Message
        {
            get
            {
                // The resource is a composite format string: {0} receives the file name, {1} the
                // full path and {2} the machine name, and a placeholder the text does not use is
                // simply not shown.
                string _MessageBody = ResourceManager.GetString("reportFileNotFound");
                // The @ before Engine only marks a verbatim identifier and does not change which
                // member is read.
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName; 

                // The file name is the part after the last backslash, so "C:\Reports\Sales.rpt"
                // splits into "C:", "Reports" and "Sales.rpt" and gives "Sales.rpt". A path with
                // no backslash gives the whole path, and one ending in a backslash gives an empty
                // name. A null or empty path skips the split.
                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                // string.Format throws FormatException if the resource holds a placeholder above
                // {2}, and ArgumentNullException if the lookup returned null.
                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                // The verbatim pattern matches the four stored characters backslash, r, backslash,
                // n. For example, stored text "Not found.\r\nCheck path." becomes two lines. The
                // replacement runs after formatting, so the substituted values are scanned as
                // well.
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                // The code comes after an empty line with no space after the colon, so an error
                // code "E12" ends the message with "Code:E12".
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                // Title is set only as a side effect of this getter, so a dialog that shows Title
                // should read Message first.
                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportFileNotLoaded" text and the same
    /// LocationPath for the name and path.
    /// </summary>
    public class ReportProxyReportfileNotLoadedException : ReportProxyException
    {
        public ReportProxyReportfileNotLoadedException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                // The same three arguments are passed, so the resource may use only {0} to {2}.
                string _MessageBody = ResourceManager.GetString("reportFileNotLoaded");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportNotViewed" text with the report's name,
    /// path and machine name.
    /// </summary>
    public class ReportProxyViewerException : ReportProxyException
    {
        public ReportProxyViewerException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotViewed");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportNotPrinted" text with the report's
    /// location path.
    /// </summary>
    public class ReportProxyPrinterException : ReportProxyException
    {
        public ReportProxyPrinterException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotPrinted");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Reads no engine settings and skips string.Format, so braces in the "reportPrintDialog" text
    /// stay literal; only the line-break conversion and the code suffix are applied.
    /// </summary>
    public class ReportProxyPrinterDialogException : ReportProxyException
    {
        public ReportProxyPrinterDialogException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportPrintDialog");
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportNotExported" text. The name and path
    /// still come from the report's LocationPath.
    /// </summary>
    public class ReportProxyExportException : ReportProxyException
    {
        public ReportProxyExportException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotExported");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Like the print dialog case, this uses the "reportExportViewer" text without formatting or
    /// engine data, so braces in it stay literal.
    /// </summary>
    public class ReportProxyExportViewerException : ReportProxyException
    {
        public ReportProxyExportViewerException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportExportViewer");
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    #endregion

    #region Used for web application

    /// <summary>
    /// Fills "connectionDbFailer" with the database name as {0} and the server name as {1}, both
    /// from Engine.ReportListSettings. Only two arguments are passed, so a {2} in that text would
    /// make string.Format throw.
    /// </summary>
    public class ReportProxySqlConnectionException : ReportProxyException
    {
        public ReportProxySqlConnectionException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("connectionDbFailer");
                string _DatabaseName = Engine.ReportListSettings.DatabaseNameList;
                string _ServerName = Engine.ReportListSettings.ServerNameList;

                // The machine name is not supplied here, unlike in the file-path cases.
                _MessageBody = string.Format(_MessageBody, _DatabaseName, _ServerName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Uses the same "connectionDbFailer" text as the list connection case, but the names come from
    /// ReportSettings' query-specific database and server, so the same wording can refer to either
    /// connection.
    /// </summary>
    public class ReportProxySqlConnectionForQueryException : ReportProxyException
    {
        public ReportProxySqlConnectionForQueryException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("connectionDbFailer");
                string _DatabaseName = Engine.ReportSettings.DatabaseNameForQuery;
                string _ServerName = Engine.ReportSettings.ServerNameForQuery;

                _MessageBody = string.Format(_MessageBody, _DatabaseName, _ServerName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Fills "fileNotFoundInDb" with the list database as {0} and the list server as {1}, in the
    /// same way as the list connection case.
    /// </summary>
    public class ReportProxyFileNotFoundInDbException : ReportProxyException
    {
        public ReportProxyFileNotFoundInDbException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("fileNotFoundInDb");
                string _DatabaseName = Engine.ReportListSettings.DatabaseNameList;
                string _ServerName = Engine.ReportListSettings.ServerNameList;

                _MessageBody = string.Format(_MessageBody, _DatabaseName, _ServerName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Neither formats nor converts line breaks, so any \r\n stored in "saveRptParameters" appears
    /// as literal characters, and only the code suffix is added.
    /// </summary>
    public class ReportProxySaveRptParametersException : ReportProxyException
    {
        public ReportProxySaveRptParametersException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("saveRptParameters");
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportSaveSecurity" text with the report's
    /// LocationPath name, path and machine name.
    /// </summary>
    public class ReportProxySecurityException : ReportProxyException
    {
        public ReportProxySecurityException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportSaveSecurity");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    #endregion

    /// <summary>
    /// Checks only for null and not for empty, yet an empty path still gives an empty name because
    /// splitting "" yields a single empty element.
    /// </summary>
    public class ReportProxyReportSaveException : ReportProxyException
    {
        public ReportProxyReportSaveException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotSaved");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                // Only the file name is passed, so "reportNotSaved" may use {0} alone, and a {1}
                // or {2} would make string.Format throw.
                _MessageBody = string.Format(_MessageBody, _FileName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "addParameters" text with the report's
    /// LocationPath.
    /// </summary>
    public class ReportProxyAddParametersException : ReportProxyException
    {
        public ReportProxyAddParametersException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("addParameters");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Uses the "xmlLocationNotCorrect" text with its name and path taken from
    /// Engine.ReportListSettings.XmlLocationPath, not from the report's location.
    /// </summary>
    public class ReportProxyXmlFileNotFoundException : ReportProxyException
    {
        public ReportProxyXmlFileNotFoundException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("xmlLocationNotCorrect");
                // The same last-segment rule applies, so "D:\Config\list.xml" gives the name
                // "list.xml".
                string _Path = @Engine.ReportListSettings.XmlLocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Shares the "xmlLocationNotCorrect" text with the list XML case but takes its path from
    /// ReportSettings.XmlForParameter, so only the substituted path shows which XML file is meant.
    /// </summary>
    public class ReportProxyXmlParameterFileNotFoundException : ReportProxyException
    {
        public ReportProxyXmlParameterFileNotFoundException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("xmlLocationNotCorrect");
                string _Path = @Engine.ReportSettings.XmlForParameter;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Fills "datasetNotFilled" with the list database as {0} and the list server as {1}, the same
    /// pair the list connection case uses.
    /// </summary>
    public class ReportProxyDatasetNotFilledException : ReportProxyException
    {
        public ReportProxyDatasetNotFilledException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("datasetNotFilled");
                string _DatabaseName = Engine.ReportListSettings.DatabaseNameList;
                string _ServerName = Engine.ReportListSettings.ServerNameList;

                _MessageBody = string.Format(_MessageBody, _DatabaseName, _ServerName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportNotExportedParameter" text with the
    /// report's LocationPath.
    /// </summary>
    public class ReportProxyExportParametersException : ReportProxyException
    {
        public ReportProxyExportParametersException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotExportedParameter");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Same steps as the not-found case, using the "reportNotExportedType" text. The name and path
    /// come from the report's LocationPath.
    /// </summary>
    public class ReportProxyExportTypeException : ReportProxyException
    {
        public ReportProxyExportTypeException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotExportedType");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
    /// <summary>
    /// Uses the "reportNotExportedLocation" text, but its {0} and {1} still come from the report's
    /// LocationPath, not from an export destination.
    /// </summary>
    public class ReportProxyExportLocationException : ReportProxyException
    {
        public ReportProxyExportLocationException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode)
        {
        }
        public override string Message
        {
            get
            {
                string _MessageBody = ResourceManager.GetString("reportNotExportedLocation");
                string _Path = @Engine.ReportSettings.LocationPath;
                string _FileName;

                if (_Path != null && _Path != string.Empty)
                    _FileName = _Path.Split(@"\".ToCharArray())[_Path.Split(@"\".ToCharArray()).Length - 1];
                else
                    _FileName = "";

                _MessageBody = string.Format(_MessageBody, _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                _MessageBody = _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;

                Title = ResourceManager.GetString("title");

                return _MessageBody;
            }
        }
    }
}
