/*
 * Edits the display and print options and the two layers used for the combined check plot. The
 * caller fills activeLayers, checkLayers, boardMargin and useZeroReference before showing the
 * form, and the Load handler copies them into the controls. The margin and zero-reference handlers
 * write back to their fields as soon as a control changes, whichever button later closes the form.
 * Only the OK click sets saveFlag and rebuilds checkLayers, so the caller reads these public
 * fields after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TraxPrint
{
	/// <summary>
	/// OptionsFrm Dialog Class
	/// </summary>
	/// <remarks>
	/// Dialog Class where the values 
	/// of the overlays and what layers
	/// are highlighted.
	/// </remarks>
	public class OptionsFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// System defined variable
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown marginNumericUpDown;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox zeroRefCheckBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton botomLRadioButton;
		private System.Windows.Forms.RadioButton topLRadioButton;
		private System.Windows.Forms.RadioButton bottomORadioButton;
		private System.Windows.Forms.RadioButton topORadioButton;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox saveCheckBox;
		/// <summary>
		/// Holds toolTip1, so disposing this container in Dispose also releases the tool tip.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Variable containing Active layers
		/// </summary>
		/// <remarks>
		/// This structure contains the layers
		/// that are highlighted in the board
		/// file from Protel PCB.
		/// </remarks>
		public bool[] activeLayers;

		/// <summary>
		/// The Current Layers used
		/// </summary>
		public PCBLayers[] checkLayers ;
		
		/// <summary>
		/// Size of the Board Margin
		/// </summary>
		public float boardMargin ;
		
		/// <summary>
		/// Are we using the Board at Zero Reference?
		/// </summary>
		public bool useZeroReference;

		/// <summary>
		/// Do we save the values as defaults?
		/// </summary>
		public bool saveFlag;

		/// <summary>
		/// OptionsFrm Constructor
		/// </summary>
		public OptionsFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			checkLayers = new PCBLayers[2];
			// Stays false unless OK is clicked with the save box checked, so a cancelled dialog
			// never asks to save defaults.
			saveFlag = false;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is only disposed on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.zeroRefCheckBox = new System.Windows.Forms.CheckBox();
			this.marginNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.topLRadioButton = new System.Windows.Forms.RadioButton();
			this.botomLRadioButton = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.topORadioButton = new System.Windows.Forms.RadioButton();
			this.bottomORadioButton = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cancelButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.saveCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.marginNumericUpDown)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.zeroRefCheckBox);
			this.groupBox1.Controls.Add(this.marginNumericUpDown);
			this.groupBox1.Location = new System.Drawing.Point(27, 21);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(234, 100);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "显示/打印选择";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(86, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "PCB边际(英寸)";
			// 
			// zeroRefCheckBox
			// 
			this.zeroRefCheckBox.AutoSize = true;
			this.zeroRefCheckBox.Checked = true;
			this.zeroRefCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.zeroRefCheckBox.Location = new System.Drawing.Point(16, 64);
			this.zeroRefCheckBox.Name = "zeroRefCheckBox";
			this.zeroRefCheckBox.Size = new System.Drawing.Size(123, 17);
			this.zeroRefCheckBox.TabIndex = 1;
			this.zeroRefCheckBox.Text = "使用零参数";
			this.toolTip1.SetToolTip(this.zeroRefCheckBox, "如果选中，设置电路图的最低零基准点的XY");
			this.zeroRefCheckBox.UseVisualStyleBackColor = true;
			this.zeroRefCheckBox.CheckedChanged += new System.EventHandler(this.zeroRefCheckBox_CheckedChanged);
			// 
			// marginNumericUpDown
			// 
			this.marginNumericUpDown.DecimalPlaces = 3;
			this.marginNumericUpDown.Increment = new decimal(new int[] {
																		   1,
																		   0,
																		   0,
																		   131072});
			this.marginNumericUpDown.Location = new System.Drawing.Point(16, 29);
			this.marginNumericUpDown.Maximum = new decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 65536});
			this.marginNumericUpDown.Name = "marginNumericUpDown";
			this.marginNumericUpDown.Size = new System.Drawing.Size(64, 20);
			this.marginNumericUpDown.TabIndex = 0;
			this.toolTip1.SetToolTip(this.marginNumericUpDown, "PCB边缘设置电路板尺寸(英寸值)");
			this.marginNumericUpDown.Value = new decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   65536});
			this.marginNumericUpDown.ValueChanged += new System.EventHandler(this.marginNumericUpDown_ValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(27, 136);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(234, 118);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "CheckPlot合并";
			this.toolTip1.SetToolTip(this.groupBox2, "选择层为 CheckPrint 合并。");
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.topLRadioButton);
			this.panel2.Controls.Add(this.botomLRadioButton);
			this.panel2.Location = new System.Drawing.Point(121, 44);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(100, 65);
			this.panel2.TabIndex = 7;
			// 
			// topLRadioButton
			// 
			this.topLRadioButton.AutoSize = true;
			this.topLRadioButton.Location = new System.Drawing.Point(4, 7);
			this.topLRadioButton.Name = "topLRadioButton";
			this.topLRadioButton.Size = new System.Drawing.Size(73, 17);
			this.topLRadioButton.TabIndex = 4;
			this.topLRadioButton.Text = "最高的层";
			this.topLRadioButton.UseVisualStyleBackColor = true;
			// 
			// botomLRadioButton
			// 
			this.botomLRadioButton.AutoSize = true;
			this.botomLRadioButton.Checked = true;
			this.botomLRadioButton.Location = new System.Drawing.Point(4, 39);
			this.botomLRadioButton.Name = "botomLRadioButton";
			this.botomLRadioButton.Size = new System.Drawing.Size(87, 17);
			this.botomLRadioButton.TabIndex = 5;
			this.botomLRadioButton.TabStop = true;
			this.botomLRadioButton.Text = "最后的层";
			this.botomLRadioButton.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.topORadioButton);
			this.panel1.Controls.Add(this.bottomORadioButton);
			this.panel1.Location = new System.Drawing.Point(9, 44);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(100, 66);
			this.panel1.TabIndex = 6;
			// 
			// topORadioButton
			// 
			this.topORadioButton.AutoSize = true;
			this.topORadioButton.Checked = true;
			this.topORadioButton.Location = new System.Drawing.Point(3, 7);
			this.topORadioButton.Name = "topORadioButton";
			this.topORadioButton.Size = new System.Drawing.Size(83, 17);
			this.topORadioButton.TabIndex = 2;
			this.topORadioButton.TabStop = true;
			this.topORadioButton.Text = "最高覆盖";
			this.topORadioButton.UseVisualStyleBackColor = true;
			// 
			// bottomORadioButton
			// 
			this.bottomORadioButton.AutoSize = true;
			this.bottomORadioButton.Location = new System.Drawing.Point(3, 39);
			this.bottomORadioButton.Name = "bottomORadioButton";
			this.bottomORadioButton.Size = new System.Drawing.Size(97, 17);
			this.bottomORadioButton.TabIndex = 3;
			this.bottomORadioButton.Text = "最后覆盖";
			this.bottomORadioButton.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Location = new System.Drawing.Point(122, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "层次:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(9, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "覆盖:";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(130, 272);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "取消";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(210, 272);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 8;
			this.OKButton.Text = "确定";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// saveCheckBox
			// 
			this.saveCheckBox.AutoSize = true;
			this.saveCheckBox.Location = new System.Drawing.Point(10, 276);
			this.saveCheckBox.Name = "saveCheckBox";
			this.saveCheckBox.Size = new System.Drawing.Size(105, 17);
			this.saveCheckBox.TabIndex = 6;
			this.saveCheckBox.Text = "另存为默认\r\n";
			this.saveCheckBox.UseVisualStyleBackColor = true;
			// 
			// OptionsFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 307);
			this.Controls.Add(this.saveCheckBox);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TraxPrint 选项";
			this.Load += new System.EventHandler(this.OptionsFrm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.marginNumericUpDown)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The Load() Method
		/// </summary>
		/// <remarks>
		/// Load the Options
		/// </remarks>
		private void OptionsFrm_Load(object sender, System.EventArgs e)
		{
			//set the window values

			//set the Graphic Borders
			marginNumericUpDown.Value = System.Convert.ToDecimal(boardMargin);
			// Setting the numeric control's Value raises ValueChanged, which writes the value
			// straight back into boardMargin; a margin outside the control's Minimum and Maximum
			// throws here.
			zeroRefCheckBox.Checked = useZeroReference; 

			//set the layer options
			topORadioButton.Enabled = activeLayers[System.Convert.ToInt32(PCBLayers.TopOverlay)];
			// activeLayers is indexed by each PCBLayers member's integer value, so it must be long
			// enough to hold every overlay and layer read here.
			bottomORadioButton.Enabled = activeLayers[System.Convert.ToInt32(PCBLayers.BottomOverlay)];
			topLRadioButton.Enabled = activeLayers[System.Convert.ToInt32(PCBLayers.TopLayer)];
			botomLRadioButton.Enabled = activeLayers[System.Convert.ToInt32(PCBLayers.BottomLayer)];

			// Only the top button of each pair is set; each panel groups one pair of radio
			// buttons, so checking a top button clears its partner.
			topORadioButton.Checked = (checkLayers[0] == PCBLayers.TopOverlay) ? true : false;
			topLRadioButton.Checked = (checkLayers[1] == PCBLayers.TopLayer) ? true : false;
		}
		
		/// <summary>
		/// The zeroRefCheckBox_CheckedChanged() Method
		/// </summary>
		/// <remarks>
		/// Do we use the zero reference point?
		/// </remarks>
		private void zeroRefCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			//if the zero coordinates are set, we use the
			//coordinates set by Protel.  if not, we set
			//the zero coordinates
			useZeroReference = zeroRefCheckBox.Checked;
		}

		/// <summary>
		/// The marginNumericUpDown_ValueChanged() Method
		/// </summary>
		/// <remarks>
		/// Get the value of the Board Margin
		/// </remarks>
		private void marginNumericUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			// Converts the decimal control value to float, the type the caller reads.
			boardMargin = System.Convert.ToSingle(marginNumericUpDown.Value);
		}
			
		/// <summary>
		/// The OKButton_Click() Method
		/// </summary>
		/// <remarks>
		/// Set the Check Plot Layers and Save (if designated)
		/// </remarks>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			//do we save the values as deaults
			saveFlag = saveCheckBox.Checked;

			// Builds a new array instead of writing into the one the caller supplied: index 0 is
			// the chosen overlay and index 1 the chosen copper layer.
			checkLayers = new PCBLayers[2];

			//seek which overlay is used.
			checkLayers[0] = (topORadioButton.Checked == true) ? 
				PCBLayers.TopOverlay : PCBLayers.BottomOverlay; 

			//seek which of the mid-layers is used in the Check Plot
			checkLayers[1] = (topLRadioButton.Checked == true) ? 
				PCBLayers.TopLayer : PCBLayers.BottomLayer;
		}
	}
}
