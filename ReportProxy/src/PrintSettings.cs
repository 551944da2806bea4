#region NameSpaces

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Windows.Forms;

#endregion

namespace ReportProxy
{
	/// ******************************************************************************
	/// PrintSettings class
	/// this class used for represent the settings of the print
	/// store settings of the print for future uses.
	/// ******************************************************************************
	public class PrintSettings:IPrintSettings
	{
		#region properties
		
		/// <summary>
		/// PrinterName
		/// </summary>
		public string PrinterName
		{
			get
			{
				return printerName;
			}
			set
			{
				printerName = value;
			}
		}

		/// <summary>
		/// Collate 
		/// </summary>
		public bool Collate
		{
			get
			{
				return collate;
			}
			set
			{
				collate = value;
			}
		}

		/// <summary>
		/// NumberCopies
		/// </summary>
		public short NumberCopies 
		{
			get
			{
				return numberCopies;
			}
			set
			{
				numberCopies = value;
			}
		}
		#endregion
		
		#region declarations

		private string  printerName;
		private bool collate;
		private short numberCopies;
		
		#endregion
		#region PrintSettings
		/// <summary>
		/// PrintSettings constructor
		/// </summary>
		public PrintSettings ()
		{
			// A new PrinterSettings starts out pointing at the system default printer, which is
			// the name copied below.
			PrintDialog select_Printer = new PrintDialog();
			select_Printer.PrinterSettings = 
				new System.Drawing.Printing.PrinterSettings();
			//defauld printer
			printerName = select_Printer.PrinterSettings.PrinterName;
			// Defaults are one collated copy until the caller changes them.
			collate = true;
			numberCopies = 1;

			
		}
		#endregion
		

	}
}
