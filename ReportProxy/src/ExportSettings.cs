/*
 * Collects the chosen export type, target path and an enable flag, and turns them into one Crystal
 * Reports ExportOptions object for export to a disk file. The constructor creates that
 * ExportOptions along with one Excel, one PDF/RTF/Word and one HTML format-options object and one
 * disk-destination object, all kept for the life of the instance. Each set method copies
 * ExportFileLocation into the shared disk destination, attaches it and the matching format
 * options, and fixes the format type. So ExportFileLocation, and for PDF/RTF/Word also
 * SelectedExportType, must be set before the call, and ExportOptions read after it.
 */
#region NameSpaces

using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Security;

#endregion

namespace ReportProxy
{
	/// ******************************************************************************
	/// ExportSettings class
	/// this class used for represent the settings of the export.
	/// store settings of the export for future uses.
	/// ******************************************************************************
	public class ExportSettings:IExportSettings
	{
		#region properties
		/// <summary>
		/// selectedExportType
		/// </summary>
		public string SelectedExportType
		{	
			get
			{
				return  selectedExportType;
			}
			set
			{
				selectedExportType = value;
			}
		}
		/// <summary>
		/// exportFileLocation
		/// </summary>
		public string ExportFileLocation
		{
			get
			{
				return  exportFileLocation;
			}
			set
			{
				exportFileLocation = value;
			}
		}
		/// <summary>
		/// EnableSelectedExportType
		/// </summary>
		public bool EnableSelectedExportType
		{
			get
			{
				return  enableSelectedExportType;
			}
			set
			{
				enableSelectedExportType = value;
			}
		}
		/// <summary>
		/// ExportOptions
		/// </summary>
		public  ExportOptions ExportOptions 
		{
			// Read-only: returns the one instance built in the constructor, which the set methods
			// change in place, so it reflects the most recent set call.
			get
			{
				return exportOptions;
			}
		}
		#endregion

		#region declarations
		
		private string selectedExportType;
		private string exportFileLocation;
		private	bool enableSelectedExportType;
		private ExportOptions exportOptions;
		private ExcelFormatOptions excelFormatOptions ;
		private PdfRtfWordFormatOptions pdfRtfWordFormatOptions ;
		private HTMLFormatOptions htmlFormatOptions;
		private DiskFileDestinationOptions diskFileDestinationOptions ;
		
		#endregion
		#region ExportSettings
		
		/// <summary>
		/// ExportSettings constructor
		/// </summary>
		public ExportSettings()
		{
			// Both strings start null, so ExportFileLocation must be assigned before any set
			// method is called.
			selectedExportType = null;
			exportFileLocation = null;
			enableSelectedExportType = true;
			exportOptions = new ExportOptions();
			excelFormatOptions = ExportOptions.CreateExcelFormatOptions();
			pdfRtfWordFormatOptions = ExportOptions.CreatePdfRtfWordFormatOptions();
			htmlFormatOptions = ExportOptions.CreateHTMLFormatOptions();
			diskFileDestinationOptions = ExportOptions.CreateDiskFileDestinationOptions();
		
		}

		#endregion
		#region setHtmlOptions
		/// <summary>
		/// setHtmlOptions
		/// </summary>
		public void setHtmlOptions()
		{
			// Splits the path on the character with code 92 and keeps the last piece; for a path
			// ending in report.html that piece is report.html. A null ExportFileLocation makes
			// Split throw NullReferenceException.
			string html_File_Name =
				exportFileLocation.Split((char)(92))[exportFileLocation.Split((char)(92)).Length -1];
			// Replace is case-sensitive and removes every .html occurrence, so report.html gives
			// report but report.HTML stays unchanged.
			htmlFormatOptions.HTMLBaseFolderName = html_File_Name.Replace(".html","");
			htmlFormatOptions.HTMLFileName = html_File_Name;
			diskFileDestinationOptions.DiskFileName = exportFileLocation;
			exportOptions.ExportDestinationOptions = diskFileDestinationOptions;
			exportOptions.ExportFormatOptions = htmlFormatOptions;
			exportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
			exportOptions.ExportFormatType = ExportFormatType.HTML40;
		}		
		#endregion
		#region setExcelOptions
		/// <summary>
		/// setExcelOptions
		/// </summary>
		public void setExcelOptions()
		{
			excelFormatOptions.UsePageRange = false; 	
			diskFileDestinationOptions.DiskFileName = exportFileLocation;
			
			exportOptions.ExportDestinationOptions = diskFileDestinationOptions;
			exportOptions.ExportFormatOptions = excelFormatOptions;
			exportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
			exportOptions.ExportFormatType = ExportFormatType.Excel;
			
		}
		#endregion
		#region setPdfRtfWordOptions
		/// <summary>
		/// setPdfRtfWordOptions
		/// </summary>
		public void setPdfRtfWordOptions()
		{
			pdfRtfWordFormatOptions.UsePageRange = false;
			diskFileDestinationOptions.DiskFileName = exportFileLocation;
			
			exportOptions.ExportDestinationOptions = diskFileDestinationOptions;
			exportOptions.ExportFormatOptions = pdfRtfWordFormatOptions;
			exportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
			// The string match is exact and case-sensitive; null, PDF or any other value falls to
			// the default and exports as PDF.
			switch (selectedExportType)
			{
				case "pdf" :
					exportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
					break ;
				case "rtf" :
					exportOptions.ExportFormatType = ExportFormatType.RichText;
					break ;
				case "doc" :
					exportOptions.ExportFormatType = ExportFormatType.WordForWindows;
					break ;	
				default :

					exportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
						break ;	 		
			}
		}
		
		#endregion

	}	
}
