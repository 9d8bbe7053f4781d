/*
 * Panel whose painting goes through an off-screen buffer to reduce flicker; the constructor sets
 * the paint styles after designer setup, and disposal frees the component container.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DBPanel
{
    /// <summary>
    /// Very simple double buffer panel 
    /// making double bufferd form version 
    /// see : http://support.microsoft.com/?scid=300408&x=13&y=15
    /// </summary>
	public class DoubleBufferPanel : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components;

		public DoubleBufferPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			// With UserPaint, this sends all painting, background included, through the paint
			// message, so the buffer also covers background erasing.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.UpdateStyles();
		}

		private void ReleaseComponents()
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "DoubleBufferPanel";
			this.Size = new System.Drawing.Size(247, 100);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			// Managed parts are released only on an explicit Dispose call.
			if( disposing )
			{
				ReleaseComponents();
			}
			base.Dispose( disposing );
		}
	}
}
