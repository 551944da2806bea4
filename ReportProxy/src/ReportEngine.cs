/*
 * Runs one Crystal Reports document through a single requested action: on-screen preview,
 * printing, export to a file, or storing its .rpt file in a SQL Server table named Reports. Each
 * public Print overload first calls checkStateReport. When no report is loaded and no file path is
 * set, that method lets the user pick a report from a list, and fetches the .rpt bytes into a
 * local file when the list comes from the database. It then fills a DataSet from a query if
 * needed, loads the report, sets its data source and logon, and applies parameters from an XML
 * file and from the settings. The settings objects, the two SqlConnection fields and the
 * ReportDocument are state shared by every step; each connection gets its connection string from
 * the settings only while that string is empty. Engine, file and SQL failures are rethrown as
 * ReportProxy exceptions carrying this engine and the original message.
 */
using System;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using System.Windows.Forms;
using System.IO;
using CrystalDecisions.Shared;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Security;


namespace ReportProxy
{
    /// <summary>
    /// One instance owns one ReportDocument for its whole life. Load_Report skips loading while
    /// IsLoaded is true, so a report loaded by one Print call is reused by the next. Dispose closes
    /// that document.
    /// </summary>
    public class ReportEngine: IDisposable, IReportEngine
    {
        /// <summary>
        /// The four settings objects are created by both constructors and replaced only through
        /// their properties, so none of them is null unless a caller assigns null.
        /// </summary>
        protected PrintSettings printSettings;
        protected ExportSettings exportSettings;
        protected ReportListSettings reportListSettings;
        protected ReportSettings reportSettings;

        /// <summary>
        /// Loaded from reportSettings.LocationPath by Load_Report, or supplied already loaded
        /// through ReportDoc.
        /// </summary>
        private ReportDocument reportDocument;
        /// <summary>
        /// Passed to every viewer dialog. The parameterless constructor leaves it null unless the
        /// property is set.
        /// </summary>
        private string selectedUILanguage;
        /// <summary>
        /// Connection to the Reports table. OpenConnectionDb, GetRptFromDb, SaveRptToDb and the
        /// database branch of the list viewer use it.
        /// </summary>
        private SqlConnection sqlConnection;
        /// <summary>
        /// Kept apart from sqlConnection because it targets the ServerNameForQuery and
        /// DatabaseNameForQuery pair. Only QueryToDataSet uses it.
        /// </summary>
        private SqlConnection sqlConnectionForQuery;
        /// <summary>
        /// Holds an ActionOfReport member name, because Convert.ToString on an enum gives the name.
        /// It is compared with "screen", "print", "export" and "saveRptDb" in checkStateReport and
        /// in the Print overloads.
        /// </summary>
        private string selectedAction;
        
        /// <summary>
        /// When false, every path that would open a dialog throws a ReportProxy exception instead.
        /// </summary>
        private bool allowUserInterfaces;
        private int test;
        #region Properties

        /// <summary>
        /// A caller can assign a document that is already loaded; checkStateReport then skips the
        /// report list and Load_Report does not reload.
        /// </summary>
        public ReportDocument ReportDoc
        {
          get { return reportDocument; }
          set { reportDocument = value; }
        }

        public string SelectedUILanguage
        {
         get { return selectedUILanguage; }
         set { selectedUILanguage = value; }
        }

        public PrintSettings PrintSettings
        {
          get { return printSettings; }
          set { printSettings = value;}
        }

        public ExportSettings ExportSettings
        {
          get { return exportSettings; }
          set { exportSettings = value; }
        }

        public ReportListSettings ReportListSettings
        {
          get { return reportListSettings; }
          set { reportListSettings = value; }
        }

        public ReportSettings ReportSettings
        {
            get { return reportSettings; }
            set { reportSettings =  value; }
        }

        /// <summary>
        /// A connection assigned here with a non-empty ConnectionString is opened as it is;
        /// OpenConnectionDb builds a string from reportListSettings only when the string is empty.
        /// </summary>
        public SqlConnection SqlConnection
        {
            get { return sqlConnection; }
            set { sqlConnection = value; }
        }

        public SqlConnection SqlConnectionForQuery
        {
            get { return sqlConnectionForQuery; }
            set { sqlConnectionForQuery = value; }
        }

        /// <summary>
        /// Write-only. It stores the enum name in the same string form that Print(action, show)
        /// writes. ShowReportListSelection also sets it to the action the user chose in the list.
        /// </summary>
        public ActionOfReport SelectedAction
        {
            set { selectedAction = Convert.ToString(value); }
        }

        public bool AllowUserInterfaces
        {
            get { return allowUserInterfaces; }
            set { allowUserInterfaces = value; }
        }
        public int Test
        {
            get { return test; }
            set { test = value; }
        }
        #endregion

        /// <summary>
        /// Starts with fresh, closed connections whose ConnectionString is empty, which tells the
        /// Open methods to build one from the settings. User interfaces are allowed by default.
        /// </summary>
        public ReportEngine()
        {
         printSettings = new PrintSettings();
         exportSettings = new ExportSettings();
         reportSettings = new ReportSettings();
         reportListSettings = new ReportListSettings();
         reportDocument = new ReportDocument();

         sqlConnection = new SqlConnection();
         sqlConnectionForQuery = new SqlConnection();

         allowUserInterfaces = true;

         test = 0;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the language name for the dialogs;
        /// test keeps its default of 0.
        /// </summary>
        public ReportEngine(UILanguage language)
        {
         printSettings = new PrintSettings();
         exportSettings = new ExportSettings();
         reportSettings = new ReportSettings();
         reportListSettings = new ReportListSettings();
         reportDocument = new ReportDocument();
         SelectedUILanguage = Convert.ToString(language);

         sqlConnection = new SqlConnection();
         sqlConnectionForQuery = new SqlConnection();

         allowUserInterfaces = true;
        }

        /// <summary>
        /// Only the report document is closed here; the connection fields are left as they are.
        /// </summary>
        public void Dispose()
        {
          reportDocument.Close();
        }

        #region Help_Functions
          /// <summary>
          /// Safe to call repeatedly: checkStateReport, ShowParameters, AddParameters and
          /// AddParametersFromXml all call it, and only the first call loads. The existence check
          /// comes first so that a missing file raises its own exception type, separate from a file
          /// the engine failed to load.
          /// </summary>
          private void Load_Report()
          {
               if(!reportDocument.IsLoaded)
               {
                    if (!File.Exists(reportSettings.LocationPath))
                    {
                        throw new ReportProxyReportfileNotFoundException
                            (this, "The Report-file does not exists!");
                    }

                     try
                     {
                          reportDocument.Load(reportSettings.LocationPath);
                     }
                     catch(Exception e)
                     {
                         throw new ReportProxyReportfileNotLoadedException
                             (this, e.Message);
                     }
               }
          }

          /// <summary>
          /// The preview is modal, so this returns only after the window is closed. Any failure
          /// keeps only its message, inside ReportProxyViewerException.
          /// </summary>
          private void ShowPreview()
          {
               try
               {
                   Preview preview = new Preview(selectedUILanguage, reportDocument);
                   preview.ShowDialog();

               }
               catch(Exception e)
               {
                   throw new ReportProxyViewerException(this, e.Message);
               }
          }

          /// <summary>
          /// The user edits printSettings in the dialog, and printing happens only on OK; any other
          /// result does nothing. A ReportProxyPrinterException from PrintToPrinter is caught here
          /// too and rewrapped as ReportProxyPrinterDialogException.
          /// </summary>
          private void ShowPrint()
          {
                PrintViewer printViewer = new PrintViewer();

                try
                {
                 if (printViewer.Show_PrintSet(printSettings)==DialogResult.OK)
                    PrintToPrinter();
                }
                catch(Exception e)
                {
                    throw new ReportProxyPrinterDialogException(this, e.Message);
                }
          }

          /// <summary>
          /// Prints with the printer name, copy count (cast to int) and collate flag taken from
          /// printSettings. The page range 0,0 is passed, which Crystal Reports reads as all pages.
          /// </summary>
          private void PrintToPrinter()
          {
                try
                {
                  reportDocument.PrintOptions.PrinterName = printSettings.PrinterName;
                  reportDocument.PrintToPrinter((int) printSettings.NumberCopies,
                                                 printSettings.Collate, 0,0);
                }
                catch(Exception e)
                {
                    throw new ReportProxyPrinterException(this, e.Message);
                }
          }

          /// <summary>
          /// Same pattern as ShowPrint. ExportToFile runs only when the dialog returns OK, and its
          /// ReportProxyExportException is rewrapped as ReportProxyExportViewerException.
          /// </summary>
          private void ShowExport()
          {
                try
                {
                  ExportViewer exportViewer = new ExportViewer(selectedUILanguage);
                  if (exportViewer.Show_ExportSet(exportSettings) == DialogResult.OK)
                   ExportToFile();
                }
                catch(Exception e)
                {
                    throw new ReportProxyExportViewerException(this, e.Message);
                }
          }   

          /// <summary>
          /// Prepares format-specific options on exportSettings, keyed by the lowercase type
          /// string; pdf, rtf and doc share one setup. Any other value, including a different case
          /// such as "PDF", matches no case, so Export runs with ExportOptions as they already are.
          /// </summary>
          private void ExportToFile()
          {
                switch(exportSettings.SelectedExportType)
                {
                    case "pdf":
                        exportSettings.setPdfRtfWordOptions();
                        break;
                    case "xls": 
                        exportSettings.setExcelOptions();
                        break;
                    case "rtf":
                        exportSettings.setPdfRtfWordOptions();
                        break;
                    case "doc":
                        exportSettings.setPdfRtfWordOptions();
                        break;
                    case "html":
                        exportSettings.setHtmlOptions(); 
                        break;

                }

                try
                {
                    reportDocument.Export(exportSettings.ExportOptions);
                }
                catch(Exception e)
                {
                    throw new ReportProxyExportException(this, e.Message);
                }
          }

          /// <summary>
          /// Acts only on a Closed connection, so an open one is reused. Integrated security is
          /// used only when both user and password are null; if either is set, a SQL login string
          /// is built, and a null part is concatenated as empty text. Every exception type ends up
          /// as ReportProxySqlConnectionException.
          /// </summary>
          private void OpenConnectionDb()
          {
              try
              {
                if (sqlConnection.State == System.Data.ConnectionState.Closed)
                {
                  if (sqlConnection.ConnectionString == String.Empty)
                  {
                   if (reportListSettings.UserList == null && reportListSettings.PasswordList == null)
                    {
                     // Example: ServerNameList "srv" and DatabaseNameList "db" give "Data
                     // Source=srv;Initial Catalog=db;Integrated Security=SSPI".
                     sqlConnection.ConnectionString = "Data Source=" 
                          + reportListSettings.ServerNameList
                          + ";Initial Catalog=" + reportListSettings.DatabaseNameList 
                          + ";Integrated Security=SSPI";
                    }
                    else
                    {
                        sqlConnection.ConnectionString = "Data Source=" 
                           + reportListSettings.ServerNameList
                           + ";Initial Catalog=" + reportListSettings.DatabaseNameList+
                           ";User Id=" + reportListSettings.UserList + ";Password=" 
                           + reportListSettings.PasswordList + ";";
                    }
                  }
                      sqlConnection.Open();
                }

                // Runs whether or not the connection was opened just now. When the list settings
                // have neither name, they are copied back from the live connection, so a caller
                // that supplied only a connection string ends up with the names recorded.
                if (reportListSettings.ServerNameList == null 
                    && reportListSettings.DatabaseNameList == null)
               {
                 this.ReportListSettings.ServerNameList = sqlConnection.DataSource;
                 this.ReportListSettings.DatabaseNameList = sqlConnection.Database;
               }
              }
              catch(InvalidOperationException ioe)
              {
                  throw new ReportProxySqlConnectionException(this, ioe.Message);
              }
              catch(SqlException sqle)
              {
                  throw new ReportProxySqlConnectionException(this, sqle.Message);
              }
              catch(Exception e)
              {
                  throw new ReportProxySqlConnectionException(this, e.Message);
              }
          }

          /// <summary>
          /// Mirrors OpenConnectionDb for the query connection, reading the *ForQuery fields of
          /// reportSettings. "User ID" and "User Id" are the same SqlClient keyword, so both string
          /// forms work. Failures map to ReportProxySqlConnectionForQueryException.
          /// </summary>
          private void OpenConnectionDbForQuery()
          {
               try
               {
                   if (sqlConnectionForQuery.State == System.Data.ConnectionState.Closed)
                   {
                       if (sqlConnectionForQuery.ConnectionString == string.Empty)
                       {
                           if (reportSettings.PasswordForQuery == null && reportSettings.UserNameForQuery == null)
                           {
                               sqlConnectionForQuery.ConnectionString = "Data Source=" + reportSettings.ServerNameForQuery
                                   + ";Initial Catalog=" + reportSettings.DatabaseNameForQuery + ";Integrated Security=SSPI";
                           }
                           else
                           {
                               sqlConnectionForQuery.ConnectionString = "Data Source="
                                    + reportSettings.ServerNameForQuery+ ";Initial Catalog="
                                    + reportSettings.DatabaseNameForQuery + ";User ID=" + reportSettings.UserNameForQuery
                                    + ";Password=" + reportSettings.PasswordForQuery;
                           }
                       }
                       sqlConnectionForQuery.Open();
                   }

                   // Fills the query server and database names from the open connection when both
                   // are null, as OpenConnectionDb does for the list settings.
                   if (reportSettings.ServerNameForQuery == null && reportSettings.DatabaseNameForQuery == null)
                   {
                       reportSettings.ServerNameForQuery = sqlConnectionForQuery.DataSource;
                       reportSettings.DatabaseNameForQuery = sqlConnectionForQuery.Database;
                   }
               }
               catch (InvalidOperationException ioe)
               {
                   throw new ReportProxySqlConnectionForQueryException(this, ioe.Message);
               }
               catch (SqlException sqle)
               {
                   throw new ReportProxySqlConnectionForQueryException(this, sqle.Message);
               }
               catch (Exception e)
               {
                   throw new ReportProxySqlConnectionForQueryException(this, e.Message);
               }
          }

          /// <summary>
          /// Writes the rptFile column of the first matching Reports row to report.rpt in
          /// MapThatICanUse, then loads that file. FileMode.Create creates or truncates the file
          /// before the query runs, so a miss leaves an empty file behind. When no row matches, the
          /// file and connection are closed and ReportProxyFileNotFoundInDbException is thrown.
          /// </summary>
          private void GetRptFromDb()
          {
                OpenConnectionDb();

                FileStream fs = new FileStream(this.ReportSettings.MapThatICanUse +"\\report.rpt", FileMode.Create);
                SqlCommand c = new SqlCommand();
                c.Connection = sqlConnection;
                c.CommandText = "Select rptFile from Reports where reportName= @reportName"
                            + " and typeName = @typeName and language = @language";
                // A null setting is sent as '' rather than DBNull, so a null name only matches
                // rows whose value is an empty string.
                c.Parameters.Add(new SqlParameter("@reportName", SqlDbType.VarChar)).Value = (object)reportListSettings.ReportName ?? string.Empty;
                c.Parameters.Add(new SqlParameter("@typeName", SqlDbType.VarChar)).Value = (object)reportListSettings.TypeName ?? string.Empty;
                c.Parameters.Add(new SqlParameter("@language", SqlDbType.VarChar)).Value = (object)reportListSettings.ReportLanguage ?? string.Empty;
                SqlDataReader myReader = c.ExecuteReader();
                if (myReader.Read())
                {
                    // GetBytes returns how many bytes it copied, and a full buffer means more may
                    // follow. Example: a 2500-byte blob is read as 1024, 1024 and 452 bytes, and
                    // the loop stops after 452. A 2048-byte blob ends with a final read of 0
                    // bytes, which writes nothing.
                    int buffer = 1024;
                    long returnByte;
                    long dataIndex = 0;
                    byte[] outbyte = new byte[buffer];

                    do
                    {
                        returnByte = myReader.GetBytes(0, dataIndex, outbyte, 0, buffer);
                        fs.Write(outbyte, 0, (int)returnByte);
                        dataIndex += returnByte;
                    } while (returnByte == buffer);

                    fs.Flush();
                    fs.Close();
                    // LocationPath must point at the new file before Load_Report, which reads it.
                    // If the document is already loaded, Load_Report does nothing.
                    reportSettings.LocationPath = this.ReportSettings.MapThatICanUse +"\\report.rpt";
                    Load_Report();
                }
                else
                {
                    fs.Close();
                    sqlConnection.Close();
                    throw new ReportProxyFileNotFoundInDbException(this, "Report not found");
                }
                sqlConnection.Close();
          }

          /// <summary>
          /// Stores the .rpt file at reportSettings.LocationPath in Reports, using that path as the
          /// url key. If a row with the same url exists, only its rptFile is updated. Otherwise a
          /// row is inserted, which needs a report name, a type name and a language. The whole file
          /// is read into memory. The finally block closes the connection and the file for every
          /// outcome after the file is opened.
          /// </summary>
          private void SaveRptToDb()
          {
              OpenConnectionDb();
              
              FileStream fs;
              SqlCommand c = new SqlCommand();
              SqlDataReader myReader;
              c.Connection = sqlConnection;
              
              string reportPath = ReportSettings.LocationPath;
              if (reportPath == null)
              {
                  throw new ReportProxySaveRptParametersException(this, "Reportlocation missing!");
              }

              string paraTypeName = reportListSettings.TypeName;
              string paraLanguage = reportListSettings.ReportLanguage;
              string paraXmlAddress = reportSettings.XmlForParameter;
              string paraReportName = reportListSettings.ReportName;
              byte[] rptFile;
              SqlParameter buffer, urlParam, reportname, typename, language, url;

              if (paraReportName == null)
              {
                  // Derives the name from the path's last segment. Example: "C:\Reports\Sales.rpt"
                  // splits on backslashes to the last part "Sales.rpt", which becomes "Sales".
                  // Replace removes every ".rpt", not only a trailing one. Split always yields at
                  // least one element, so the name is never null after this.
                  paraReportName = reportPath.Split(new char[] { '\\' })[reportPath.Split(new char[] { '\\' }).Length-1].Replace(".rpt","");
              }
              if (!File.Exists(reportPath))
              {
                  sqlConnection.Close();
                  throw new ReportProxyReportfileNotFoundException(this, "Report that you try to save could not be found!");
              }
              // Permission failures map to ReportProxySecurityException and other I/O failures to
              // ReportProxyReportfileNotFoundException. The connection is closed in each catch
              // because the finally below does not cover this block.
              try
              {
                  fs = new FileStream(reportPath, FileMode.Open);
              }
              catch (UnauthorizedAccessException uae)
              {
                  sqlConnection.Close();
                  throw new ReportProxySecurityException(this, uae.Message);
              }

              catch (SecurityException se)
              {
                  sqlConnection.Close();
                  throw new ReportProxySecurityException(this, se.Message);
              }

              catch (IOException ioe)
              {
                  sqlConnection.Close();
                  throw new ReportProxyReportfileNotFoundException(this, ioe.Message);
              }
              try
              {
                  // Looks for an existing row with this path to choose between UPDATE and INSERT.
                  c.CommandText = "SELECT reportName FROM Reports WHERE url = @url";
                  c.Parameters.Add(new SqlParameter("@url", SqlDbType.VarChar)).Value = reportPath;

                  myReader = c.ExecuteReader();
                  // The parameters are cleared so the same command object can carry a new
                  // parameter set for the UPDATE or INSERT. Its reader stays open until the call
                  // before ExecuteNonQuery.
                  c.Parameters.Clear();

                  // The file length is cast to int for the Read count.
                  rptFile = new byte[fs.Length];
                  fs.Read(rptFile, 0, (int)fs.Length);

                  if (myReader.Read())
                  {
                      c.CommandText = "UPDATE Reports SET rptFile = @buffer WHERE url = @url";
                      buffer = new SqlParameter("@buffer", SqlDbType.VarBinary);
                      buffer.Value = rptFile;
                      c.Parameters.Add(buffer);
                      
                      url = new SqlParameter("@url", SqlDbType.VarChar);
                      url.Value = reportPath;
                      c.Parameters.Add(url);
                  }
                  else
                  {
                      // The report name was already filled from the file name, so in practice a
                      // missing type name or language decides this throw. The finally still closes
                      // the connection and file.
                      if (paraReportName == null || paraTypeName == null || paraLanguage == null)
                      {
                          throw new ReportProxySaveRptParametersException(this, "Need more parameters to save report");
                      }
                      else
                      {
                        // This INSERT has no column list, so its six values must follow the
                        // table's column order, with the XML parameter path fifth and the file
                        // bytes last.
                        if (paraXmlAddress != null)
                        { 
                            c.CommandText = "INSERT INTO Reports VALUES(@reportname, @typename, @language, @url, @urlParam, @buffer)";
                            urlParam = new SqlParameter("@urlParam", SqlDbType.VarChar);
                            urlParam.Value = paraXmlAddress;
                            c.Parameters.Add(urlParam);
                        }
                        else
                        {
                            c.CommandText = "INSERT INTO Reports (reportName, typeName, language, url, rptFile) VALUES (@reportname, @typename, @language, @url, @buffer)";
                        }
                        reportname = new SqlParameter("@reportname", SqlDbType.VarChar);
                        typename = new SqlParameter("@typename", SqlDbType.VarChar);
                        language = new SqlParameter("@language", SqlDbType.VarChar);
                        url = new SqlParameter("@url", SqlDbType.VarChar);
                        buffer = new SqlParameter("@buffer", SqlDbType.VarBinary);

                        reportname.Value = paraReportName;
                        typename.Value = paraTypeName;
                        language.Value = paraLanguage;
                        url.Value = reportPath;
                        buffer.Value = rptFile;
                        
                        c.Parameters.Add(reportname);
                        c.Parameters.Add(typename);
                        c.Parameters.Add(language);
                        c.Parameters.Add(url);
                        c.Parameters.Add(buffer);
                      }
                  }
                  // The reader is closed before ExecuteNonQuery because a SqlConnection without
                  // MARS allows only one open reader, and the command would fail while it stays
                  // open.
                  myReader.Close();
                  c.ExecuteNonQuery();
              }
              catch (SqlException se)
              {
                  // Only SqlException is wrapped; other exceptions, such as the missing-parameters
                  // one, pass through unchanged.
                  throw new ReportProxyReportSaveException(this, se.Message);
              }
              finally
              {
                  sqlConnection.Close();
                  fs.Flush();
                  fs.Close();  
              }
          }

          /// <summary>
          /// Loads the report, then shows the parameter dialog with reportSettings and the
          /// document. On OK, AddParameters copies reportSettings.ValueParameters into the
          /// document. The result is returned so checkStateReport can stop the Print overloads on
          /// Cancel.
          /// </summary>
          private DialogResult ShowParameters()
          {
              Load_Report();
              ParametersViewer paraViewer = new ParametersViewer(selectedUILanguage);
              DialogResult dr = paraViewer.Show_ParametersView(reportSettings, reportDocument);
              if (dr == DialogResult.OK)
              {
                  AddParameters();
              }
              return dr;
          }

          /// <summary>
          /// Applies each Value in reportSettings.ValueParameters to the document field of the same
          /// name, and skips names the document lacks. A field that takes a single value has its
          /// current values cleared first, so the new value replaces the old one; a multi-value
          /// field adds to its values. The range branch is chosen by exact runtime type, and every
          /// other Value is cast to ParameterDiscrete. Any failure becomes
          /// ReportProxyAddParametersException.
          /// </summary>
          private void AddParameters()
          {
              Load_Report();
              try
              {
                if(reportSettings.ValueParameters != null)
                {
                    foreach (Value v in reportSettings.ValueParameters)
                    {
                        if (v.GetType()==(typeof(ParameterRange)))
                        {
                          ParameterRange pr = (ParameterRange)v;
                          ParameterRangeValue prv = new ParameterRangeValue();

                          prv.StartValue = pr.Start;
                          prv.EndValue = pr.End;
                            
                          // Maps the range flags onto Crystal bound types; an open bound also
                          // clears its value. Example: Start 10, IncludeStart false and
                          // NoUpperBound true give a lower bound of 10 (exclusive) and no upper
                          // bound.
                          if (pr.NoLowerBound)
                          {
                            prv.LowerBoundType = RangeBoundType.NoBound;
                            prv.StartValue = null;
                          }
                         else if (pr.IncludeStart)
                             prv.LowerBoundType = RangeBoundType.BoundInclusive;
                         else
                             prv.LowerBoundType = RangeBoundType.BoundExclusive;
                          
                          if (pr.NoUpperBound)
                          {
                            prv.UpperBoundType = RangeBoundType.NoBound;    
                            prv.EndValue = null;
                          }
                          else if (pr.IncludeEnd)
                             prv.UpperBoundType = RangeBoundType.BoundInclusive;
                         else
                             prv.UpperBoundType = RangeBoundType.BoundExclusive;
                          
                         if (reportDocument.ParameterFields.Find(pr.Name, "") != null)
                         {
                           if (!reportDocument.ParameterFields[pr.Name].EnableAllowMultipleValue)
                           {
                             reportDocument.ParameterFields[pr.Name].CurrentValues.Clear();                            
                           }
                             reportDocument.ParameterFields[pr.Name].CurrentValues.Add(prv);
                         }
                        }
                        else
                        {
                            ParameterDiscrete pd = (ParameterDiscrete)v;
                            ParameterDiscreteValue pdv = new ParameterDiscreteValue();
                            pdv.Value = pd.Values;

                            if (reportDocument.ParameterFields.Find(pd.Name, "") != null)
                            {
                              if (!reportDocument.ParameterFields[pd.Name].EnableAllowMultipleValue)
                              {
                                reportDocument.ParameterFields[pd.Name].CurrentValues.Clear();
                              }
                              // The text "NULL" or "null", or a null reference, becomes a real
                              // null value, and the field is switched to accept nulls first.
                              if (pd.Values == "NULL" | pd.Values == "null" | pd.Values == null)
                              {
                                  reportDocument.ParameterFields[pd.Name].EnableNullValue = true;
                                  pdv.Value = null;
                              }
                              reportDocument.ParameterFields[pd.Name].CurrentValues.Add(pdv);
                            }
                        }
                    }
                }              
              }
              catch(Exception e)
              {
                  throw new ReportProxyAddParametersException(this, e.Message);
              }
          }

          /// <summary>
          /// Does nothing when XmlForParameter is null or empty. Otherwise it reads every Parameter
          /// element under ReportParameters, taking the name from the Name attribute and the value
          /// from the inner text. It records only names that exist among the document's parameter
          /// fields, through reportSettings.addDiscreteParameter. checkStateReport calls
          /// AddParameters right after this, which then applies them. A Parameter element without a
          /// Name attribute throws NullReferenceException, which is not wrapped.
          /// </summary>
          private void AddParametersFromXml()
          {
              Load_Report();
              if(reportSettings.XmlForParameter!=null && reportSettings.XmlForParameter != string.Empty)
              {
                  if (!File.Exists(reportSettings.XmlForParameter))
                  {
                      throw new ReportProxyXmlParameterFileNotFoundException(this, "Xml-document with parameters for report does not exist!");
                  }
               XmlDocument xml = new XmlDocument();
               try
               {
                  xml.Load(reportSettings.XmlForParameter);
               }
               catch(Exception e)
               {
                   throw new ReportProxyXmlParameterFileNotLoadedException(this, e.Message);
               }
               string selectExpr = "//ReportParameters/Parameter";

               XmlNodeList nl = xml.SelectNodes(selectExpr);

               foreach (XmlNode no in nl)
               {
                      string name = no.Attributes["Name"].Value;
                      string value = no.InnerText;
                      
                     ParameterDiscreteValue pd = new ParameterDiscreteValue();
                     pd.Value = value;

                     if (reportDocument.ParameterFields.Find(name, "")!=null)
                     {
                       reportSettings.addDiscreteParameter(name, value);
                      }                 
               }
             }
          }

          /// <summary>
          /// The list source depends on whether SelectedReportLocation equals the name of
          /// LocationOfReports.database. For the database, the list connection is opened and, on OK
          /// with ReportFileFoundInDb, the chosen .rpt is fetched and loaded. The XML branch turns
          /// the viewer's Abort error codes into specific exceptions. In every case the action
          /// chosen in the viewer replaces selectedAction.
          /// </summary>
          private DialogResult ShowReportListSelection()
          {
              ReportListViewer rlView = new ReportListViewer(selectedUILanguage);
              DialogResult dr;
              if (reportListSettings.SelectedReportLocation == Convert.ToString(LocationOfReports.database))
              {
                  OpenConnectionDb();
                  dr = rlView.show_ReportListSelection(sqlConnection, reportListSettings, reportSettings);
                  if (dr == DialogResult.OK && reportSettings.ReportFileFoundInDb)
                  {
                       GetRptFromDb();
                  }
                  if (dr == DialogResult.Abort && rlView.typeError == "datasetNotFilled")
                  {
                    throw new ReportProxyDatasetNotFilledException(this, "No data in dataSet ReportList");
                  }
              }
              else
              {
                  dr = rlView.show_ReportListSelection(reportListSettings, reportSettings);
                  if (dr == DialogResult.Abort && rlView.typeError == "xmlLocationNotFound")
                  {
                      throw new ReportProxyXmlFileNotFoundException(this, "XmlDocument does not exists!");
                  }
                  if (dr == DialogResult.Abort && rlView.typeError == "xmlLocationNotLoaded")
                  {
                      throw new ReportProxyXmlFileNotLoadedException(this, "XmlDocument could not load!");
                  }
              }
              SelectedAction = rlView.Action;
              return dr;
          }

          /// <summary>
          /// Runs QueryForMakingDataSet as the select text on the query connection and fills
          /// reportSettings.DataSetReport, creating the DataSet when it is null. The connection is
          /// closed whether or not Fill succeeds. Only SqlException is rewrapped.
          /// </summary>
          private void QueryToDataSet()
          {
              OpenConnectionDbForQuery();
              try
              {
                  SqlDataAdapter da = new SqlDataAdapter(reportSettings.QueryForMakingDataSet, sqlConnectionForQuery);
                  if (reportSettings.DataSetReport == null)
                  {
                      reportSettings.DataSetReport = new DataSet();
                  }
                  da.Fill(reportSettings.DataSetReport);
              }
              catch (SqlException sqle)
              {
                  throw new ReportProxySqlConnectionForQueryException(this, sqle.Message);
              }
              finally
              {
                  sqlConnectionForQuery.Close();
              }
          }

          /// <summary>
          /// Sets up where the report gets its data. The database logon is set when
          /// ContentFromDatabase is true. The whole report is bound to the DataSet only when
          /// CheckOurOidTable is false. A non-null SelectionFormula replaces the report's own
          /// formula.
          /// </summary>
          private void ReportSource()
          {

              if (reportSettings.ContentFromDatabase)
              {
                  
                  reportDocument.SetDatabaseLogon
                   (reportSettings.UserName,reportSettings.Password,reportSettings.ServerName, reportSettings.DatabaseName);
              }

              if (!reportSettings.CheckOurOidTable && reportSettings.DataSetReport != null)
              {
                  reportDocument.SetDataSource(reportSettings.DataSetReport);
              }

              if (reportSettings.SelectionFormula != null)
              {
                  reportDocument.RecordSelectionFormula = reportSettings.SelectionFormula;
              }

              // Table by table, in the main report and in each subreport: a table named Oids in
              // any letter case is bound to the DataSet table "Oids", and every other table gets
              // the ServerName, DatabaseName, UserName and Password logon. This branch expects
              // DataSetReport to be set, because it reads Tables on it.
              if (reportSettings.CheckOurOidTable)
              {
                  foreach (Table t in reportDocument.Database.Tables)
                  {
                      if (t.Name.ToUpper() == "OIDS")
                      {
                          t.SetDataSource(reportSettings.DataSetReport.Tables["Oids"]);
                      }
                      else
                      {
                          TableLogOnInfo tableLogOnInfo = t.LogOnInfo;
                          tableLogOnInfo.ConnectionInfo.ServerName = reportSettings.ServerName;
                          tableLogOnInfo.ConnectionInfo.DatabaseName = reportSettings.DatabaseName;
                          tableLogOnInfo.ConnectionInfo.UserID = reportSettings.UserName;
                          tableLogOnInfo.ConnectionInfo.Password = reportSettings.Password;
                          t.ApplyLogOnInfo(tableLogOnInfo);
                      }
                  }
                  // Only objects whose exact type is SubreportObject are opened by name. Each
                  // subreport gets the same per-table treatment as the main report.
                  foreach (object subreportObject in reportDocument.ReportDefinition.ReportObjects)
                  {
                      if (subreportObject.GetType() == typeof(SubreportObject))
                      {
                          string subreportName = ((SubreportObject)subreportObject).SubreportName;
                          ReportDocument subReport = reportDocument.OpenSubreport(subreportName);
                          foreach (Table t in subReport.Database.Tables)
                          {
                              if (t.Name.ToUpper() == "OIDS")
                              {
                                  t.SetDataSource(reportSettings.DataSetReport.Tables["Oids"]);
                              }
                              else
                              {
                                  TableLogOnInfo tableLogOnInfo = t.LogOnInfo;
                                  tableLogOnInfo.ConnectionInfo.ServerName = reportSettings.ServerName;
                                  tableLogOnInfo.ConnectionInfo.DatabaseName = reportSettings.DatabaseName;
                                  tableLogOnInfo.ConnectionInfo.UserID = reportSettings.UserName;
                                  tableLogOnInfo.ConnectionInfo.Password = reportSettings.Password;
                                  t.ApplyLogOnInfo(tableLogOnInfo);
                              }
                          }
                      }
                  }
              }
          }
           
        #endregion      

          /// <summary>
          /// Prepares the report and returns OK only when the caller may go on. Steps: pick a
          /// report when none is loaded and no path is set; on OK, build the DataSet if there is
          /// none and a query exists. Then, unless the action is saveRptDb, load the report, set
          /// its sources, and apply XML and stored parameters. Finally, default or prompt for any
          /// main-report parameter still without a value.
          /// </summary>
          private DialogResult checkStateReport()
          {
              DialogResult dialogResult = DialogResult.OK;
              // A document supplied through ReportDoc, or a path already set, skips the report
              // list entirely.
              if (!reportDocument.IsLoaded && reportSettings.LocationPath == null)
              {
                  if (allowUserInterfaces)
                  {
                      dialogResult = ShowReportListSelection();
                  }
                  else
                  {
                      throw new ReportProxyReportListException(this, "No user-interface allowed!");
                  }
              }
              if (dialogResult == DialogResult.OK)
              {
                  // An existing DataSet is not refilled, so repeated Print calls on one engine
                  // reuse the same data.
                  if (reportSettings.DataSetReport == null && reportSettings.QueryForMakingDataSet != null)
                  {
                      QueryToDataSet();
                  }

                  // For saveRptDb the report is not loaded, because SaveRptToDb works from the
                  // file path alone.
                  if (selectedAction != "saveRptDb")
                  {
                      Load_Report();
                      ReportSource();
                      AddParametersFromXml();
                      AddParameters();
                      bool nullParameters = false;
                      // The same index i is used for ParameterFields and
                      // DataDefinition.ParameterFields, which relies on both lists having the same
                      // order. Only main-report fields (empty ReportName) that are not linked are
                      // checked.
                      for(int i = 0; i<reportDocument.ParameterFields.Count;i++)
                      {
                          
                          if(!(reportDocument.DataDefinition.ParameterFields[i].IsLinked()) 
                              &&reportDocument.DataDefinition.ParameterFields[i].ReportName == "")
                          {
                              // A field with defaults but no current value gets them. For a
                              // non-boolean field every default is added. A boolean field gets one
                              // true value whatever its defaults are: with defaults {true, false},
                              // the first pass adds true and the second sees Count 1 and skips.
                              if(reportDocument.ParameterFields[i].DefaultValues.Count > 0
                                  && reportDocument.ParameterFields[i].CurrentValues.Count ==0)
                              {
                                  ParameterValues pv = reportDocument.ParameterFields[i].DefaultValues;
                                  foreach(ParameterValue pvInside in pv)
                                  {
                                      ParameterDiscreteValue PDV;
                                      if (reportDocument.ParameterFields[i].ParameterValueType != ParameterValueKind.BooleanParameter)
                                      {
                                          reportDocument.ParameterFields[i].CurrentValues.Add(pvInside);
                                      }
                                      else
                                      {
                                          if (reportDocument.ParameterFields[i].CurrentValues.Count == 0)
                                          {
                                              PDV = new ParameterDiscreteValue();
                                              PDV.Value = true;
                                              reportDocument.ParameterFields[i].CurrentValues.Add(PDV);
                                          }
                                      }
                                  }
                              }
                              else if(reportDocument.ParameterFields[i].CurrentValues.Count ==0)
                              {
                                  // No defaults and no current value means the field has to be
                                  // asked for.
                                  nullParameters = true;
                              }
                          }
                      }
                      // The parameter dialog's result becomes the return value, so Cancel there
                      // stops the calling Print overload from acting.
                      if(nullParameters)
                      {
                          reportSettings.ClearParameter();
                          if (allowUserInterfaces)
                          {
                              dialogResult = ShowParameters();
                          }
                          else
                          {
                              throw new ReportProxyParametersException(this, "No user-interface allowed!");
                          }
                      }
                  }
              }
              return dialogResult;
          }
          
          /// <summary>
          /// The action argument drives the switch below. checkStateReport, however, reads
          /// selectedAction, which the report list can overwrite before the saveRptDb check. Screen
          /// ignores show. For print, show chooses the dialog over printing directly. For export,
          /// show always opens the dialog. Without show, the export goes straight to file only when
          /// both the type and the location are set; otherwise the dialog opens for whatever is
          /// missing.
          /// </summary>
          public void Print(ActionOfReport action, bool show)
          {
              selectedAction = Convert.ToString(action);

              if (checkStateReport() == DialogResult.OK)
              {
                  switch (action)
                  {
                      case ActionOfReport.screen:

                          if (allowUserInterfaces)
                          {
                              ShowPreview();
                          }
                          else
                          {
                              throw new ReportProxyScreenParameterException(this, "No user-interface allowed!");
                          }
                          break;

                      case ActionOfReport.print:

                          if (!show)
                          {
                              PrintToPrinter();
                          }
                          else
                          {
                              if (allowUserInterfaces)
                              {
                                  ShowPrint();
                              }
                              else
                              {
                                  throw new ReportProxyPrintParameterException(this, "No user-interface allowed!");
                              }
                          }

                          break;

                      case ActionOfReport.export:

                          if (show)
                          {
                              if (allowUserInterfaces)
                              {
                                  ShowExport();
                              }
                              else
                              {
                                  throw new ReportProxyExportParametersException(this, "No user-interface allowed!");
                              }
                          }
                          else
                          {
                              if (exportSettings.SelectedExportType == null)
                              {
                                  if (allowUserInterfaces)
                                  {
                                      ShowExport();
                                  }
                                  else
                                  {
                                      throw new ReportProxyExportTypeException(this, "No user-interface allowed!");
                                  }
                              }
                              else
                              {
                                  if (exportSettings.ExportFileLocation == null)
                                  {
                                      if (allowUserInterfaces)
                                      {
                                          // The type is already chosen but there is no location.
                                          // EnableSelectedExportType is set false on the shared
                                          // exportSettings before the dialog reads them.
                                          exportSettings.EnableSelectedExportType = false;
                                          ShowExport();
                                      }
                                      else
                                      {
                                          throw new ReportProxyExportLocationException(this, "No user-interface allowed!");
                                      }
                                  }
                                  else
                                  {
                                      ExportToFile();
                                  }
                              }
                          }

                          break;

                      case ActionOfReport.saveRptDb:

                          SaveRptToDb();

                          break;
                  }
              }
          }
  
          /// <summary>
          /// Acts on the stored selectedAction, which the report list inside checkStateReport may
          /// have just set. The print case always prints directly with no dialog. Export acts as
          /// Print(action, false) does. A null or unknown action falls back to the preview.
          /// </summary>
          public void Print()
          {
              if (checkStateReport() == DialogResult.OK)
              {
                  switch (selectedAction)
                  {
                      case "screen":
                          if (allowUserInterfaces)
                          {
                              ShowPreview();
                          }
                          else
                          {
                              throw new ReportProxyScreenParameterException(this, "No user-interface allowed!");
                          }
                          break;
                      case "print":
                          PrintToPrinter();
                          break;
                      case "export":
                          if (exportSettings.SelectedExportType == null)
                          {
                              if (allowUserInterfaces)
                              {
                                  ShowExport();
                              }
                              else
                              {
                                  throw new ReportProxyExportTypeException(this, "No user-interface allowed!");
                              }
                          }
                          else
                          {
                              if (exportSettings.ExportFileLocation == null)
                              {
                                  if (allowUserInterfaces)
                                  {
                                      exportSettings.EnableSelectedExportType = false;
                                      ShowExport();
                                  }
                                  else
                                  {
                                      throw new ReportProxyExportLocationException(this, "No user-interface allowed!");
                                  }
                              }
                              else
                              {
                                  ExportToFile();
                              }
                          }
                          break;
                      case "saveRptDb":
                          SaveRptToDb();
                          break;
                      default:
                          if (allowUserInterfaces)
                          {
                              ShowPreview();
                          }
                          else
                          {
                              throw new ReportProxyScreenParameterException(this, "No user-interface allowed!");
                          }
                          break;
                  }
              }
          }
          /// <summary>
          /// Same as Print() except that show works as in Print(action, show): for print it chooses
          /// the dialog, and for export it always opens the export dialog.
          /// </summary>
          public void Print(bool show)
          {
              if (checkStateReport() == DialogResult.OK)
              {
                  switch (selectedAction)
                  {
                      case "screen":
                          if (allowUserInterfaces)
                          {
                              ShowPreview();
                          }
                          else
                          {
                              throw new ReportProxyScreenParameterException(this, "No user-interface allowed!");
                          }
                          break;
                      case "print":
                          if (show)
                          {
                              if (allowUserInterfaces)
                              {
                                  ShowPrint();
                              }
                              else
                              {
                                  throw new ReportProxyPrintParameterException(this, "No user-interface allowed!");
                              }
                          }
                          else
                          {
                              PrintToPrinter();
                          }
                          break;
                      case "export":
                          if (show)
                          {
                              if (allowUserInterfaces)
                              {
                                  ShowExport();
                              }
                              else
                              {
                                  throw new ReportProxyExportParametersException(this, "No user-interface allowed!");
                              }
                          }
                          else
                          {
                              if (exportSettings.SelectedExportType == null)
                              {
                                  if (allowUserInterfaces)
                                  {
                                      ShowExport();
                                  }
                                  else
                                  {
                                      throw new ReportProxyExportTypeException(this, "No user-interface allowed!");
                                  }
                              }
                              else
                              {
                                  if (exportSettings.ExportFileLocation == null)
                                  {
                                      if (allowUserInterfaces)
                                      {
                                          exportSettings.EnableSelectedExportType = false;
                                          ShowExport();
                                      }
                                      else
                                      {
                                          throw new ReportProxyExportLocationException(this, "No user-interface allowed!");
                                      }
                                  }
                                  else
                                  {
                                      ExportToFile();
                                  }
                              }
                          }
                          break;
                      case "saveRptDb":
                          SaveRptToDb();
                          break;
                      default:
                          if (allowUserInterfaces)
                          {
                              ShowPreview();
                          }
                          else
                          {
                              throw new ReportProxyScreenParameterException(this, "No user-interface allowed!");
                          }
                          break;
                  }
              }
          }

          /// <summary>
          /// Increments and returns the counter, so the first call after construction returns 1.
          /// </summary>
          public int myTest()
          {
              test++;
              return test;
          }
    }
}
