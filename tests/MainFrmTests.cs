using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;
using TraxPrint;
using Xunit;

/// <summary>
/// The main window on the test board: 96 pixels an inch, the board's
/// lowest x and y at 0.5 inch, its top at 2 inch
/// </summary>
public class MainFrmTests : IDisposable
{
	static readonly Color Gray = Color.FromArgb(208, 208, 208);
	MainFrm frm;

	public MainFrmTests()
	{
		// Saved settings are removed before and after each test so none leaks between tests; false
		// means no error when the key is absent.
		Registry.CurrentUser.DeleteSubKeyTree(@"Software\TraxPrint", false);
		frm = new MainFrm();
		frm.OpenBoard("board.pcb");
	}

	public void Dispose()
	{
		frm.Dispose();
		Registry.CurrentUser.DeleteSubKeyTree(@"Software\TraxPrint", false);
	}

	/// <summary>
	/// Menus and items are found by position, so reordering the menu breaks these tests.
	/// </summary>
	static void click(MainFrm window, int menu, int item)
	{
		((ToolStripMenuItem) window.MainMenuStrip.Items[menu]).DropDownItems[item].PerformClick();
	}

	Bitmap render()
	{
		Control panel = frm.Controls["boardPanel"];
		Bitmap bmp = new Bitmap(panel.Width, panel.Height);
		panel.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
		return bmp;
	}

	static void assertColor(Color expected, Bitmap bmp, int x, int y)
	{
		Assert.Equal(expected.ToArgb(), bmp.GetPixel(x, y).ToArgb());
	}

	/// <summary>
	/// Open the options of a window, let choose set them, and close them
	/// </summary>
	static void withOptions(MainFrm window, Action<OptionsFrm> choose)
	{
		// The options dialog is modal, so click returns only after it closes. The handler, hooked
		// before the click, runs while the dialog idles, unhooks itself so it runs once, then
		// acts.
		EventHandler idle = null;
		idle = delegate
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form is OptionsFrm)
				{
					Application.Idle -= idle;
					choose((OptionsFrm) form);
					break;
				}
			}
		};
		Application.Idle += idle;
		click(window, 0, 2);
	}

	static T find<T>(Form form, string name) where T : Control
	{
		// Searches nested controls; indexing throws if no control has the name.
		return (T) form.Controls.Find(name, true)[0];
	}

	[Fact]
	public void ShowsTheTopLayerMirroredFromTheBottomAndTheCheckPlot()
	{
		//the top layer's track runs at y 1 inch, through x 0.8 inch
		Bitmap bmp = render();
		// Red at x 38 in top view, white at 172; the bottom view swaps them.
		assertColor(Color.Red, bmp, 38, 105);
		assertColor(Color.White, bmp, 172, 105);

		click(frm, 2, 1);
		bmp = render();
		assertColor(Color.White, bmp, 38, 105);
		assertColor(Color.Red, bmp, 172, 105);

		//the overlay's track in black over the bottom layer's fill in grey
		click(frm, 1, 12);
		bmp = render();
		assertColor(Color.Black, bmp, 153, 134);
		assertColor(Gray, bmp, 170, 30);
		assertColor(Color.White, bmp, 38, 105);
	}

	[Fact]
	public void OptionsOKChangesTheCheckPlotAndMargin()
	{
		click(frm, 1, 12);
		withOptions(frm, delegate(OptionsFrm options)
		{
			find<RadioButton>(options, "topLRadioButton").Checked = true;
			find<NumericUpDown>(options, "marginNumericUpDown").Value = 0.2m;
			find<CheckBox>(options, "zeroRefCheckBox").Checked = false;
			find<Button>(options, "OKButton").PerformClick();
		});
		//the top layer's track, 0.1 inch lower and, from Autotrax's origin, 0.6 inch to the right
		assertColor(Gray, render(), 105, 115);
	}

	[Fact]
	public void SavedDefaultsComeBackInANewWindow()
	{
		withOptions(frm, delegate(OptionsFrm options)
		{
			find<NumericUpDown>(options, "marginNumericUpDown").Value = 0.3m;
			find<CheckBox>(options, "saveCheckBox").Checked = true;
			find<Button>(options, "OKButton").PerformClick();
		});

		float margin = 0;
		MainFrm next = new MainFrm();
		withOptions(next, delegate(OptionsFrm options)
		{
			// Only read here; asserting after the dialog closes keeps a failure out of the idle
			// handler.
			margin = options.boardMargin;
			find<Button>(options, "cancelButton").PerformClick();
		});
		next.Dispose();
		Assert.Equal(0.3f, margin);
	}

	[Fact]
	public void PrintPageDrawsTheBoardAtTheMargin()
	{
		// Menu 3 item 1 gives positive mode: a black track with white above it.
		click(frm, 3, 1);
		Bitmap bmp = new Bitmap(300, 200);
		Graphics g = Graphics.FromImage(bmp);
		g.Clear(Color.White);
		// Calls the print handler directly onto a bitmap, so no printer is involved.
		frm.printDocument_PrintPage(null, new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null));
		assertColor(Color.Black, bmp, 38, 105);
		assertColor(Color.White, bmp, 38, 95);

		//in Negative mode the board's area is black under the white track
		click(frm, 3, 2);
		frm.printDocument_PrintPage(null, new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null));
		assertColor(Color.White, bmp, 38, 105);
		assertColor(Color.Black, bmp, 38, 95);
	}
}
