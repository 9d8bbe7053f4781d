using System;
using System.Windows.Forms;

namespace TraxPrint
{
	/// <summary>
	/// The start of TraxPrint
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Run the main window, opening the board file named on the command line
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			MainFrm mainFrm = new MainFrm();
			if (args.Length > 0)
			{
				// Only the first argument is used, and the board opens before Run shows the
				// window.
				mainFrm.OpenBoard(args[0]);
			}
			Application.Run(mainFrm);
		}
	}
}
