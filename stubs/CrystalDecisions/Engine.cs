// Stand-in for CrystalDecisions.CrystalReports.Engine (Crystal Reports): a report is a plain XML
// definition (see the README), loaded with its parameters, tables, connections and subreports;
// parameter values, logons, data and the selection formula are kept as set, and viewing,
// printing and exporting give the report as text.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public class ParameterFieldDefinition
    {
        internal readonly ParameterField Field;

        internal ParameterFieldDefinition(ParameterField field) { Field = field; }

        public string Name => Field.Name;
        public string ReportName => Field.ReportName;
        public ParameterValues CurrentValues => Field.CurrentValues;
        public bool IsLinked() => Field.Linked;
        public void ApplyCurrentValues(ParameterValues values) { Field.CurrentValues = values; }
    }

    public class ParameterFieldDefinitions
    {
        private readonly ParameterFields fields;

        internal ParameterFieldDefinitions(ParameterFields fields) { this.fields = fields; }

        public int Count => fields.Count;
        public ParameterFieldDefinition this[int index] => new ParameterFieldDefinition(fields[index]);
        public ParameterFieldDefinition this[string name] => new ParameterFieldDefinition(fields[name]);
    }

    public class DataDefinition
    {
        public ParameterFieldDefinitions ParameterFields { get; internal set; }
    }

    public class Table
    {
        public string Name { get; internal set; }
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();
        internal DataTable Data;

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo) { LogOnInfo = logOnInfo; }
        public void SetDataSource(DataTable table) { Data = table; }
    }

    public class Tables : List<Table> { }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    public class ReportObject { }

    public class SubreportObject : ReportObject
    {
        public string SubreportName { get; internal set; }
    }

    public class ReportDefinition
    {
        public List<ReportObject> ReportObjects { get; } = new List<ReportObject>();
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class ReportDocument
    {
        private XmlElement definition;
        private string fileName;
        private DataSet data;
        private ConnectionInfo logon;

        public bool IsLoaded => definition != null;
        public string Name => definition?.GetAttribute("name");
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public ParameterFields ParameterFields { get; private set; } = new ParameterFields();
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public Database Database { get; private set; } = new Database();
        public ReportDefinition ReportDefinition { get; private set; } = new ReportDefinition();
        public List<IConnectionInfo> DataSourceConnections { get; } = new List<IConnectionInfo>();
        public string RecordSelectionFormula { get; set; }

        public ReportDocument() { DataDefinition.ParameterFields = new ParameterFieldDefinitions(ParameterFields); }

        /// <summary>Reads the report definition; a missing file fails as Crystal does.</summary>
        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new LoadSaveReportException("Load report failed.");
            var xml = new XmlDocument();
            xml.Load(filename);
            fileName = filename;
            Read(xml.DocumentElement);
            foreach (XmlElement parameter in definition.GetElementsByTagName("Parameter"))
            {
                var field = new ParameterField
                {
                    Name = parameter.GetAttribute("name"),
                    ReportName = ((XmlElement)parameter.ParentNode).Name == "Subreport" ? ((XmlElement)parameter.ParentNode).GetAttribute("name") : "",
                    EnableAllowMultipleValue = parameter.GetAttribute("multiple") == "true",
                    Linked = parameter.GetAttribute("linked") == "true",
                };
                if (parameter.HasAttribute("type"))
                    field.ParameterValueType = (ParameterValueKind)Enum.Parse(typeof(ParameterValueKind), parameter.GetAttribute("type"));
                if (parameter.HasAttribute("kind"))
                    field.DiscreteOrRangeKind = (DiscreteOrRangeKind)Enum.Parse(typeof(DiscreteOrRangeKind), parameter.GetAttribute("kind"));
                foreach (XmlElement value in parameter.GetElementsByTagName("Default"))
                    field.DefaultValues.Add(new ParameterDiscreteValue { Value = value.InnerText });
                ParameterFields.Add(field);
            }
        }

        private void Read(XmlElement element)
        {
            definition = element;
            foreach (XmlElement child in element.ChildNodes.OfType<XmlElement>())
            {
                if (child.Name == "Table")
                    Database.Tables.Add(new Table { Name = child.GetAttribute("name") });
                else if (child.Name == "Subreport")
                    ReportDefinition.ReportObjects.Add(new SubreportObject { SubreportName = child.GetAttribute("name") });
                else if (child.Name == "Connection")
                {
                    var connection = new ConnectionInfo { ServerName = child.GetAttribute("server"), DatabaseName = child.GetAttribute("database"), UserID = child.GetAttribute("user") };
                    foreach (XmlAttribute attribute in child.Attributes)
                        connection.Attributes.Collection.Add(new NameValuePair2 { Name = attribute.Name, Value = attribute.Value });
                    DataSourceConnections.Add(connection);
                }
            }
        }

        public ReportDocument OpenSubreport(string subreportName)
        {
            var subreport = new ReportDocument { fileName = fileName };
            subreport.Read(definition.ChildNodes.OfType<XmlElement>().First(child => child.Name == "Subreport" && child.GetAttribute("name") == subreportName));
            return subreport;
        }

        public void Close() { definition = null; }

        public void SetDatabaseLogon(string user, string password, string server, string database) =>
            logon = new ConnectionInfo { UserID = user, Password = password, ServerName = server, DatabaseName = database };

        public void SetDataSource(DataSet dataSet) { data = dataSet; }

        public void SetParameterValue(string name, object value) =>
            ParameterFields[name].CurrentValues = new ParameterValues { value as ParameterValue ?? new ParameterDiscreteValue { Value = value } };

        /// <summary>Writes the report's text to standard output with the printer and copies.</summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            // startPageN and endPageN are ignored and nothing reaches a printer here, unlike
            // Crystal, which prints that page range on the named printer.
            Console.Out.WriteLine("Printer: " + PrintOptions.PrinterName + ", copies: " + nCopies + ", collated: " + collated);
            Console.Out.WriteLine(Render());
        }

        /// <summary>Writes the report's text to the disk file of the options.</summary>
        public void Export(ExportOptions options)
        {
            var destination = options.ExportDestinationOptions as DiskFileDestinationOptions;
            if (destination == null || string.IsNullOrEmpty(destination.DiskFileName))
                throw new ArgumentException("No export destination.");
            // Every format gives the same plain text under a "Format:" line here, and the format
            // options are not read, unlike Crystal, which writes a PDF, Word, Excel or HTML file
            // in the chosen format.
            File.WriteAllText(destination.DiskFileName, "Format: " + options.ExportFormatType + Environment.NewLine + Render());
        }

        /// <summary>The report as text: its name, parameter values, selection, logons and data.</summary>
        public string Render()
        {
            var text = new StringBuilder("Report: " + Name + " (" + Path.GetFileName(fileName) + ")" + Environment.NewLine);
            foreach (ParameterField field in ParameterFields)
                text.AppendLine(field.Name + (field.ReportName == "" ? "" : " (" + field.ReportName + ")") + " = " + string.Join("; ", field.CurrentValues));
            if (RecordSelectionFormula != null)
                text.AppendLine("Selection: " + RecordSelectionFormula);
            if (logon != null)
                text.AppendLine("Logon: " + logon);
            foreach (IConnectionInfo connection in DataSourceConnections)
                text.AppendLine("Connection: " + connection);
            foreach (Table table in Database.Tables)
            {
                text.AppendLine("Table " + table.Name + (table.LogOnInfo.ConnectionInfo.ServerName == null ? "" : ": " + table.LogOnInfo.ConnectionInfo));
                // A data set's table binds by name, else by position (a filled DataSet names its tables "Table", "Table1"...).
                int position = Database.Tables.IndexOf(table);
                DataTable rows = table.Data ?? (data == null ? null : data.Tables.Contains(table.Name) ? data.Tables[table.Name] : position < data.Tables.Count ? data.Tables[position] : null);
                if (rows != null)
                    foreach (DataRow row in rows.Rows)
                        text.AppendLine("  " + string.Join("\t", row.ItemArray));
            }
            return text.ToString();
        }
    }
}
