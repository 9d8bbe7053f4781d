using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TraxPrint
{
	/// <summary>
	/// MainFrm Window Class
	/// </summary>
	/// <remarks>
	/// The main window opens a board file and shows
	/// one layer or the check plot on a double buffer panel.
	/// </remarks>
	public class MainFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// System defined variable
		/// </summary>
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fromTopMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fromBottomMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomInMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomOutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modeMenuItem;
		private DBPanel.DoubleBufferPanel boardPanel;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;

		/// <summary>
		/// The board that is shown, null until a file is opened
		/// </summary>
		private PCBFile board;

		/// <summary>
		/// The shown layer: a PCBLayers value, or 12 for the check plot
		/// </summary>
		private int shownLayer;

		private PCBView view;
		private PCBOutputMode colorMode;
		private float zoom;

		/// <summary>
		/// The options of OptionsFrm, at its defaults until saved ones are read
		/// </summary>
		private float boardMargin = 0.1f;
		private bool useZeroReference = true;
		private PCBLayers[] checkLayers = { PCBLayers.TopOverlay, PCBLayers.BottomLayer };

		/// <summary>
		/// Where the options saved as defaults are kept
		/// </summary>
		private const string defaultsKey = @"Software\TraxPrint";

		/// <summary>
		/// MainFrm Constructor
		/// </summary>
		public MainFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//the layer names and the modes, in the order of their values
			for (int i = 0; i < 13; i++)
			{
				// A menu entry's position is its layer value, because layerMenuItem_Click takes
				// IndexOf; index 12 is the check plot. The entries must keep this order. checkOnly
				// casts every entry to ToolStripMenuItem, so a separator here would throw.
				layerMenuItem.DropDownItems.Add(LayerNames.GetLayerName(i), null, layerMenuItem_Click);
			}
			// The order must follow the PCBOutputMode values, because modeMenuItem_Click casts the
			// index. Entry 0 matches the Color mode set below.
			foreach (string name in new string[] {"彩色", "正片", "负片", "灰色"})
			{
				modeMenuItem.DropDownItems.Add(name, null, modeMenuItem_Click);
			}
			((ToolStripMenuItem) layerMenuItem.DropDownItems[0]).Checked = true;
			((ToolStripMenuItem) modeMenuItem.DropDownItems[0]).Checked = true;
			view = PCBView.FromTop;
			colorMode = PCBOutputMode.Color;
			zoom = 1;

			// Null when nothing has been saved yet, which leaves the field defaults in place.
			RegistryKey key = Registry.CurrentUser.OpenSubKey(defaultsKey);
			if (key != null)
			{
				// These are the values optionsMenuItem_Click writes: invariant-culture strings and
				// two integers. Once the key exists, each value must be present and well formed,
				// or the parse or cast throws and the form is not built.
				boardMargin = float.Parse((string) key.GetValue("boardMargin"), CultureInfo.InvariantCulture);
				useZeroReference = bool.Parse((string) key.GetValue("useZeroReference"));
				checkLayers = new PCBLayers[] {(PCBLayers) key.GetValue("checkOverlay"), (PCBLayers) key.GetValue("checkLayer")};
				key.Close();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// printDocument is in no components container, so it is released here.
				printDocument.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.layerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fromBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.boardPanel = new DBPanel.DoubleBufferPanel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																						this.fileMenuItem,
																						this.layerMenuItem,
																						this.viewMenuItem,
																						this.modeMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(640, 24);
			this.menuStrip.TabIndex = 0;
			// 
			// fileMenuItem
			// 
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																								  this.openMenuItem,
																								  this.printMenuItem,
																								  this.optionsMenuItem,
																								  this.exitMenuItem});
			this.fileMenuItem.Name = "fileMenuItem";
			this.fileMenuItem.Text = "文件";
			// 
			// openMenuItem
			// 
			this.openMenuItem.Name = "openMenuItem";
			this.openMenuItem.Text = "打开…";
			this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
			// 
			// printMenuItem
			// 
			this.printMenuItem.Enabled = false;
			this.printMenuItem.Name = "printMenuItem";
			this.printMenuItem.Text = "打印…";
			this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.Name = "optionsMenuItem";
			this.optionsMenuItem.Text = "选项…";
			this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
			// 
			// exitMenuItem
			// 
			this.exitMenuItem.Name = "exitMenuItem";
			this.exitMenuItem.Text = "退出";
			this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
			// 
			// layerMenuItem
			// 
			this.layerMenuItem.Name = "layerMenuItem";
			this.layerMenuItem.Text = "层";
			// 
			// viewMenuItem
			// 
			this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																								  this.fromTopMenuItem,
																								  this.fromBottomMenuItem,
																								  this.zoomInMenuItem,
																								  this.zoomOutMenuItem});
			this.viewMenuItem.Name = "viewMenuItem";
			this.viewMenuItem.Text = "视图";
			// 
			// fromTopMenuItem
			// 
			this.fromTopMenuItem.Checked = true;
			this.fromTopMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.fromTopMenuItem.Name = "fromTopMenuItem";
			this.fromTopMenuItem.Text = "从顶部";
			this.fromTopMenuItem.Click += new System.EventHandler(this.viewFromMenuItem_Click);
			// 
			// fromBottomMenuItem
			// 
			this.fromBottomMenuItem.Name = "fromBottomMenuItem";
			this.fromBottomMenuItem.Text = "从底部";
			this.fromBottomMenuItem.Click += new System.EventHandler(this.viewFromMenuItem_Click);
			// 
			// zoomInMenuItem
			// 
			this.zoomInMenuItem.Name = "zoomInMenuItem";
			this.zoomInMenuItem.Text = "放大";
			this.zoomInMenuItem.Click += new System.EventHandler(this.zoomInMenuItem_Click);
			// 
			// zoomOutMenuItem
			// 
			this.zoomOutMenuItem.Name = "zoomOutMenuItem";
			this.zoomOutMenuItem.Text = "缩小";
			this.zoomOutMenuItem.Click += new System.EventHandler(this.zoomOutMenuItem_Click);
			// 
			// modeMenuItem
			// 
			this.modeMenuItem.Name = "modeMenuItem";
			this.modeMenuItem.Text = "模式";
			// 
			// boardPanel
			// 
			this.boardPanel.AutoScroll = true;
			this.boardPanel.BackColor = System.Drawing.Color.White;
			this.boardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.boardPanel.Location = new System.Drawing.Point(0, 24);
			this.boardPanel.Name = "boardPanel";
			this.boardPanel.Size = new System.Drawing.Size(640, 456);
			this.boardPanel.TabIndex = 1;
			this.boardPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.boardPanel_Paint);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "PCB 文件 (*.pcb)|*.pcb|所有文件 (*.*)|*.*";
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// MainFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.boardPanel);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainFrm";
			this.Text = "TraxPrint";
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Open a board file and show it
		/// </summary>
		/// <remarks>
		/// A file that is refused shows its message and the board shown before stays.
		/// </remarks>
		public void OpenBoard(string fileName)
		{
			try
			{
				// board is replaced only when the file loads, so a refused file keeps the board
				// shown before.
				board = new PCBFile(fileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "TraxPrint", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Printing stays disabled until a board has loaded.
			printMenuItem.Enabled = true;
			updateView();
		}

		/// <summary>
		/// Size the scroll area to the board at the zoom and redraw it
		/// </summary>
		private void updateView()
		{
			if (board != null)
			{
				// A Graphics is made only to read the screen DPI.
				Graphics g = boardPanel.CreateGraphics();
				SizeF area = boardArea();
				// Inches times DPI give pixels: 4.2 by 3.2 inches at 96 DPI make a 403 by 307
				// scroll area.
				boardPanel.AutoScrollMinSize = new Size((int) (area.Width * g.DpiX), (int) (area.Height * g.DpiY));
				g.Dispose();
			}
			boardPanel.Invalidate();
		}

		/// <summary>
		/// The size of the board with its margins in inches at the zoom
		/// </summary>
		/// <remarks>
		/// With the zero reference the board starts at its lowest X,Y,
		/// without it at Autotrax's origin.
		/// </remarks>
		private SizeF boardArea()
		{
			// SizeF is a struct, so changing this copy leaves board.boardSize untouched.
			SizeF area = board.boardSize;
			if (useZeroReference)
			{
				area.Width -= board.lowCorner.X;
				area.Height -= board.lowCorner.Y;
			}
			// The margin is not zoomed. A 3 by 2 board with lowCorner (1, 0.5), the zero
			// reference, zoom 2 and margin 0.1 gives (2×2+0.2) by (1.5×2+0.2) = 4.2 by 3.2.
			return new SizeF(area.Width * zoom + 2 * boardMargin, area.Height * zoom + 2 * boardMargin);
		}

		/// <summary>
		/// Draw the shown layer or the check plot of the board
		/// </summary>
		/// <param name="g">The Graphics of the panel or the printer page</param>
		/// <param name="scroll">The scroll position in inches</param>
		private void drawBoard(Graphics g, PointF scroll)
		{
			if (board == null)
			{
				return;
			}

			//the top of the board lies at the margin; its lowest X too
			//with the zero reference, where the view is not mirrored
			PointF offset = new PointF(boardMargin + scroll.X, boardMargin + scroll.Y);
			// Only X is shifted by lowCorner, scaled by the zoom, and only for the top view or the
			// check plot.
			if (useZeroReference && (view == PCBView.FromTop || shownLayer == 12))
			{
				offset.X -= board.lowCorner.X * zoom;
			}

			// The check plot returns before the negative fill, so it never gets a black
			// background.
			if (shownLayer == 12)
			{
				board.elements.DrawCheckPlot(g, board.boardSize, checkLayers, zoom, offset);
				return;
			}
			if (colorMode == PCBOutputMode.Negative)
			{
				SizeF area = boardArea();
				// The black area is laid first so the elements draw over it. scroll comes from
				// AutoScrollPosition and is not positive, so the rectangle starts at the origin of
				// the scrolled area and covers all of boardArea.
				g.FillRectangle(Brushes.Black, scroll.X * g.DpiX, scroll.Y * g.DpiY, area.Width * g.DpiX, area.Height * g.DpiY);
			}
			// Here shownLayer is 0 to 11, which the menu order makes equal to the PCBLayers value.
			board.elements.Draw(g, board.boardSize, view, colorMode, (PCBLayers) shownLayer, zoom, offset);
		}

		private void boardPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Point scroll = boardPanel.AutoScrollPosition;
			// AutoScrollPosition is in pixels and is negative once scrolled. Dividing by the DPI
			// gives the inches that drawBoard adds to its offset.
			drawBoard(e.Graphics, new PointF(scroll.X / e.Graphics.DpiX, scroll.Y / e.Graphics.DpiY));
		}

		/// <summary>
		/// Print one page of what the panel shows, without the scroll position
		/// </summary>
		internal void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			//the elements scale by the DPI, so that a pixel unit gives inches
			e.Graphics.PageUnit = GraphicsUnit.Pixel;
			// The page is drawn from the board's top left margin, whatever the panel's scroll.
			drawBoard(e.Graphics, new PointF(0, 0));
		}

		private void openMenuItem_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				OpenBoard(openFileDialog.FileName);
			}
		}

		private void printMenuItem_Click(object sender, System.EventArgs e)
		{
			if (printDialog.ShowDialog(this) == DialogResult.OK)
			{
				printDocument.Print();
			}
		}

		/// <summary>
		/// The optionsMenuItem_Click() Method
		/// </summary>
		/// <remarks>
		/// Show the options and take them after OK, saving them as defaults if asked.
		/// </remarks>
		private void optionsMenuItem_Click(object sender, System.EventArgs e)
		{
			OptionsFrm options = new OptionsFrm();
			// Without a board all 14 flags are false, so OptionsFrm disables every layer choice.
			options.activeLayers = (board != null) ? board.activeLayers : new bool[14];
			// The same array is passed in. OptionsFrm replaces it rather than changing it on OK,
			// so a cancel leaves checkLayers as it was.
			options.checkLayers = checkLayers;
			options.boardMargin = boardMargin;
			options.useZeroReference = useZeroReference;

			if (options.ShowDialog(this) == DialogResult.OK)
			{
				boardMargin = options.boardMargin;
				useZeroReference = options.useZeroReference;
				checkLayers = options.checkLayers;
				if (options.saveFlag)
				{
					RegistryKey key = Registry.CurrentUser.CreateSubKey(defaultsKey);
					// Invariant culture lets the constructor read the number back under any
					// locale. The bool is written as "True" or "False", which bool.Parse accepts.
					key.SetValue("boardMargin", boardMargin.ToString(CultureInfo.InvariantCulture));
					key.SetValue("useZeroReference", useZeroReference.ToString());
					// Stored as integers; the constructor casts them back to PCBLayers.
					key.SetValue("checkOverlay", (int) checkLayers[0]);
					key.SetValue("checkLayer", (int) checkLayers[1]);
					key.Close();
				}
				updateView();
			}
			// Reached after OK and after cancel alike.
			options.Dispose();
		}

		private void exitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void layerMenuItem_Click(object sender, System.EventArgs e)
		{
			// The entry's position is the layer value; 12 selects the check plot.
			shownLayer = layerMenuItem.DropDownItems.IndexOf((ToolStripItem) sender);
			checkOnly(layerMenuItem, sender);
			updateView();
		}

		private void modeMenuItem_Click(object sender, System.EventArgs e)
		{
			colorMode = (PCBOutputMode) modeMenuItem.DropDownItems.IndexOf((ToolStripItem) sender);
			checkOnly(modeMenuItem, sender);
			updateView();
		}

		private void viewFromMenuItem_Click(object sender, System.EventArgs e)
		{
			// Any sender other than fromBottomMenuItem means the top view.
			view = (sender == fromBottomMenuItem) ? PCBView.FromBottom : PCBView.FromTop;
			fromTopMenuItem.Checked = (view == PCBView.FromTop);
			fromBottomMenuItem.Checked = (view == PCBView.FromBottom);
			updateView();
		}

		private void zoomInMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each step doubles or halves the scale with no limit: 1, 2, 4 or 1, 0.5, 0.25.
			zoom *= 2;
			updateView();
		}

		private void zoomOutMenuItem_Click(object sender, System.EventArgs e)
		{
			zoom /= 2;
			updateView();
		}

		/// <summary>
		/// Check the chosen entry of a menu and uncheck the others
		/// </summary>
		private void checkOnly(ToolStripMenuItem menu, object chosen)
		{
			// Every entry is cast to ToolStripMenuItem; any other kind of item would throw
			// InvalidCastException.
			foreach (ToolStripMenuItem item in menu.DropDownItems)
			{
				item.Checked = (item == chosen);
			}
		}
	}
}
