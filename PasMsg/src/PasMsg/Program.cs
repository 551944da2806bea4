using System;
using System.Windows.Forms;

namespace PasMsg
{
	static class Program
	{
		/// <summary>frmMain does its work in its constructor and ends the process there.</summary>
		[STAThread]
		static void Main(string[] args)
		{
			new frmMain(args);
		}
	}
}
