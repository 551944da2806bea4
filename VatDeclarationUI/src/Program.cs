/*
 * Runs an InterVatTool window as the application's main form until it is closed.
 */
using System;
using System.Windows.Forms;

namespace VatDeclarationUI
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new InterVatTool());
		}
	}
}
