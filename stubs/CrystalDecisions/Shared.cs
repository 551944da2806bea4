// Stand-in for CrystalDecisions.Shared (Crystal Reports): parameter fields and values, logon and
// connection information and export options, as the report engine stand-in keeps them.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ParameterValueKind { NumberParameter, CurrencyParameter, BooleanParameter, DateParameter, StringParameter, DateTimeParameter, TimeParameter }

    public enum DiscreteOrRangeKind { DiscreteValue, RangeValue, DiscreteAndRangeValue }

    public enum RangeBoundType { NoBound, BoundExclusive, BoundInclusive }

    public abstract class ParameterValue { }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }

        public override string ToString() => Value == null ? "(null)" : Value.ToString();
    }

    public class ParameterRangeValue : ParameterValue
    {
        public object StartValue { get; set; }
        public object EndValue { get; set; }
        public RangeBoundType LowerBoundType { get; set; }
        public RangeBoundType UpperBoundType { get; set; }

        public override string ToString() =>
            (LowerBoundType == RangeBoundType.BoundInclusive ? "[" : "(") + StartValue + ".." + EndValue + (UpperBoundType == RangeBoundType.BoundInclusive ? "]" : ")");
    }

    public class ParameterValues : List<ParameterValue> { }

    /// <summary>A parameter of the report or of one of its subreports (ReportName not empty).</summary>
    public class ParameterField
    {
        public string Name { get; set; }
        public string ReportName { get; set; } = "";
        public ParameterValueKind ParameterValueType { get; set; } = ParameterValueKind.StringParameter;
        public DiscreteOrRangeKind DiscreteOrRangeKind { get; set; }
        public bool EnableAllowMultipleValue { get; set; }
        public bool EnableNullValue { get; set; }
        public ParameterValues DefaultValues { get; } = new ParameterValues();
        public ParameterValues CurrentValues { get; internal set; } = new ParameterValues();
        internal bool Linked;
    }

    public class ParameterFields : List<ParameterField>
    {
        public ParameterField this[string name] => Find(name, "") ?? throw new ArgumentException("Invalid parameter field name: " + name);

        public ParameterField Find(string name, string reportName) =>
            base.Find(field => field.Name == name && field.ReportName == (reportName ?? ""));
    }

    public class NameValuePair2
    {
        public object Name { get; set; }
        public object Value { get; set; }
    }

    public class DbConnectionAttributes
    {
        public List<NameValuePair2> Collection { get; } = new List<NameValuePair2>();
    }

    public interface IConnectionInfo
    {
        DbConnectionAttributes Attributes { get; }
        void SetConnection(string server, string database, string user, string password);
    }

    public class ConnectionInfo : IConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public DbConnectionAttributes Attributes { get; } = new DbConnectionAttributes();

        public void SetConnection(string server, string database, string user, string password)
        {
            ServerName = server;
            DatabaseName = database;
            UserID = user;
            Password = password;
        }

        public override string ToString() => ServerName + "/" + DatabaseName + " as " + UserID;
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public enum ExportDestinationType { NoDestination, DiskFile }

    public enum ExportFormatType { NoFormat, PortableDocFormat, RichText, WordForWindows, Excel, HTML40 }

    public interface ExportFormatOptions { }

    public interface ExportDestinationOptions { }

    public class ExcelFormatOptions : ExportFormatOptions { public bool UsePageRange { get; set; } }

    public class PdfRtfWordFormatOptions : ExportFormatOptions { public bool UsePageRange { get; set; } }

    public class HTMLFormatOptions : ExportFormatOptions
    {
        public string HTMLBaseFolderName { get; set; }
        public string HTMLFileName { get; set; }
    }

    public class DiskFileDestinationOptions : ExportDestinationOptions { public string DiskFileName { get; set; } }

    public class ExportOptions
    {
        public ExportDestinationOptions ExportDestinationOptions { get; set; }
        public ExportFormatOptions ExportFormatOptions { get; set; }
        public ExportDestinationType ExportDestinationType { get; set; }
        public ExportFormatType ExportFormatType { get; set; }

        public static ExcelFormatOptions CreateExcelFormatOptions() => new ExcelFormatOptions();
        public static PdfRtfWordFormatOptions CreatePdfRtfWordFormatOptions() => new PdfRtfWordFormatOptions();
        public static HTMLFormatOptions CreateHTMLFormatOptions() => new HTMLFormatOptions();
        public static DiskFileDestinationOptions CreateDiskFileDestinationOptions() => new DiskFileDestinationOptions();
    }
}
