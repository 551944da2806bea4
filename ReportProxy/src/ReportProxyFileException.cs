using System;

namespace ReportProxy
{
    /// <summary>
    /// The exceptions whose message names a file: the resource text with {0} the file name, {1}
    /// the path and {2} this machine, then the code, as in ReportProxyExceptions.cs.
    /// </summary>
    public abstract class ReportProxyFileException : ReportProxyException
    {
        private readonly string key;

        protected ReportProxyFileException(ReportEngine _Engine, string _ErrorCode, string _Key)
            : base(_Engine, _ErrorCode)
        {
            key = _Key;
        }

        protected abstract string FilePath { get; }

        public override string Message
        {
            get
            {
                string _Path = FilePath;
                string _FileName = string.IsNullOrEmpty(_Path) ? "" : _Path.Split('\\')[_Path.Split('\\').Length - 1];
                string _MessageBody = string.Format(ResourceManager.GetString(key), _FileName, _Path, Environment.MachineName);
                _MessageBody = _MessageBody.Replace(@"\r\n", Environment.NewLine);
                Title = ResourceManager.GetString("title");
                return _MessageBody + Environment.NewLine + Environment.NewLine + "Code:" + ErrorCode;
            }
        }
    }

    /// <summary>
    /// Raised when parameters are missing and no user interface may ask for them.
    /// </summary>
    public class ReportProxyParametersException : ReportProxyFileException
    {
        public ReportProxyParametersException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "reportParameters") { }

        protected override string FilePath { get { return Engine.ReportSettings.LocationPath; } }
    }

    /// <summary>
    /// Raised when the print dialog is asked for and no user interface is allowed.
    /// </summary>
    public class ReportProxyPrintParameterException : ReportProxyFileException
    {
        public ReportProxyPrintParameterException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "reportNotPrintedParameter") { }

        protected override string FilePath { get { return Engine.ReportSettings.LocationPath; } }
    }

    /// <summary>
    /// Raised when no report is given and no user interface may offer the report list.
    /// </summary>
    public class ReportProxyReportListException : ReportProxyFileException
    {
        public ReportProxyReportListException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "reportList") { }

        protected override string FilePath { get { return Engine.ReportListSettings.XmlLocationPath; } }
    }

    /// <summary>
    /// Raised when the preview is asked for and no user interface is allowed.
    /// </summary>
    public class ReportProxyScreenParameterException : ReportProxyFileException
    {
        public ReportProxyScreenParameterException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "reportNotViewedParameter") { }

        protected override string FilePath { get { return Engine.ReportSettings.LocationPath; } }
    }

    /// <summary>
    /// Raised when the report list (PrintSettings.xml) cannot be loaded.
    /// </summary>
    public class ReportProxyXmlFileNotLoadedException : ReportProxyFileException
    {
        public ReportProxyXmlFileNotLoadedException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "xmlNotLoaded") { }

        protected override string FilePath { get { return Engine.ReportListSettings.XmlLocationPath; } }
    }

    /// <summary>
    /// Raised when the parameter XML file cannot be loaded.
    /// </summary>
    public class ReportProxyXmlParameterFileNotLoadedException : ReportProxyFileException
    {
        public ReportProxyXmlParameterFileNotLoadedException(ReportEngine _Engine, string _ErrorCode)
            : base(_Engine, _ErrorCode, "xmlNotLoaded") { }

        protected override string FilePath { get { return Engine.ReportSettings.XmlForParameter; } }
    }
}
