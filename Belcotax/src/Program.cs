using System;
using System.Globalization;
using System.Threading;

namespace Belcotax
{
	/// <summary>
	/// Arguments as for VatIntra and VatList: language, text file, XML file, and "false" to keep
	/// the text file.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(args.Length >= 1 ? args[0].ToLower() : "nl");
			new BelcotaxXmlConverter().Convert(args.Length >= 2 ? args[1] : string.Empty, args.Length >= 3 ? args[2] : string.Empty,
				!(args.Length >= 4 && args[3].ToUpper() == "FALSE"));
		}
	}
}
