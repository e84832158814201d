/*
 * A small Windows Forms window that shows timing readouts for a guide and a main exposure cycle
 * (start, exposure, end, readout) above several option checkboxes and a debug text label. Every
 * control is a public field, so owning code can write the value texts and read the checkbox states
 * directly. The constructor builds the layout through InitializeComponent and then replaces the
 * designer's placeholder caption texts. The form is created with no control box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SC11
{
	public class Dump : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Each row pairs a caption Label (x=12, regular font) with a Value label (x=135, bold
	    /// blue); guide rows sit at y 9–71 and main rows at y 102–164.
	    /// </summary>
	    public System.Windows.Forms.Label guideExpStartLabel;
	    public System.Windows.Forms.Label guideExpStartValue;
	    public System.Windows.Forms.Label guideExposureValue;
	    public System.Windows.Forms.Label guideExposureLabel;
	    public System.Windows.Forms.Label guideExpEndValue;
	    public System.Windows.Forms.Label guideExpEndLabel;
	    public System.Windows.Forms.Label guideReadoutValue;
	    public System.Windows.Forms.Label guideReadoutLabel;
	    public System.Windows.Forms.Label mainReadoutValue;
	    public System.Windows.Forms.Label mainReadoutLabel;
	    public System.Windows.Forms.Label mainExpEndValue;
	    public System.Windows.Forms.Label mainExpEndLabel;
	    public System.Windows.Forms.Label mainExposureValue;
	    public System.Windows.Forms.Label mainExposureLabel;
	    public System.Windows.Forms.Label mainExpStartValue;
	    public System.Windows.Forms.Label mainExpStartLabel;
		public long _curTime=0;
		public System.Windows.Forms.CheckBox cbSimulateGuideDisplay;
	    public System.Windows.Forms.CheckBox cbDisableGraphRefresh;
		public System.Windows.Forms.CheckBox cbFastGuide;
	    public System.Windows.Forms.CheckBox cbDummyGuide;
		public System.Windows.Forms.Label lDebugInfo;
	    public System.Windows.Forms.CheckBox cbSuppressDark;
	    /// <summary>
	    /// Required designer variable.
	    /// </summary>
	    private System.ComponentModel.Container components = null;

		public Dump()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These assignments must come after InitializeComponent, because the labels are null
			// until it creates them; they overwrite the designer placeholders "l1" to "l8".
			guideExpStartLabel.Text="G.Exp-Start";
			guideExposureLabel.Text="G.Exposure";
			guideExpEndLabel.Text="G.Exp-End";
			guideReadoutLabel.Text="G.Readout";
			mainExpStartLabel.Text="M.Exp-Start";
			mainExposureLabel.Text="M.Exposure";
			mainExpEndLabel.Text="M.Exp-End";
			mainReadoutLabel.Text="M.Readout";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are disposed only on an explicit Dispose call, not during
			// finalization.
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
            this.guideExpStartLabel = new System.Windows.Forms.Label();
            this.guideExpStartValue = new System.Windows.Forms.Label();
            this.guideExposureValue = new System.Windows.Forms.Label();
            this.guideExposureLabel = new System.Windows.Forms.Label();
            this.guideExpEndValue = new System.Windows.Forms.Label();
            this.guideExpEndLabel = new System.Windows.Forms.Label();
            this.guideReadoutValue = new System.Windows.Forms.Label();
            this.guideReadoutLabel = new System.Windows.Forms.Label();
            this.mainReadoutValue = new System.Windows.Forms.Label();
            this.mainReadoutLabel = new System.Windows.Forms.Label();
            this.mainExpEndValue = new System.Windows.Forms.Label();
            this.mainExpEndLabel = new System.Windows.Forms.Label();
            this.mainExposureValue = new System.Windows.Forms.Label();
            this.mainExposureLabel = new System.Windows.Forms.Label();
            this.mainExpStartValue = new System.Windows.Forms.Label();
            this.mainExpStartLabel = new System.Windows.Forms.Label();
            this.cbSimulateGuideDisplay = new System.Windows.Forms.CheckBox();
            this.cbDisableGraphRefresh = new System.Windows.Forms.CheckBox();
            this.cbFastGuide = new System.Windows.Forms.CheckBox();
            this.cbDummyGuide = new System.Windows.Forms.CheckBox();
            this.lDebugInfo = new System.Windows.Forms.Label();
            this.cbSuppressDark = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // guideExpStartLabel
            // 
            this.guideExpStartLabel.AutoSize = true;
            this.guideExpStartLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExpStartLabel.Location = new System.Drawing.Point(12, 9);
            this.guideExpStartLabel.Name = "guideExpStartLabel";
            this.guideExpStartLabel.Size = new System.Drawing.Size(18, 16);
            this.guideExpStartLabel.TabIndex = 0;
            this.guideExpStartLabel.Text = "l1";
            // 
            // guideExpStartValue
            // 
            this.guideExpStartValue.AutoSize = true;
            this.guideExpStartValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExpStartValue.ForeColor = System.Drawing.Color.Blue;
            this.guideExpStartValue.Location = new System.Drawing.Point(135, 9);
            this.guideExpStartValue.Name = "guideExpStartValue";
            this.guideExpStartValue.Size = new System.Drawing.Size(24, 16);
            this.guideExpStartValue.TabIndex = 1;
            this.guideExpStartValue.Text = "v1";
            // 
            // guideExposureValue
            // 
            this.guideExposureValue.AutoSize = true;
            this.guideExposureValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExposureValue.ForeColor = System.Drawing.Color.Blue;
            this.guideExposureValue.Location = new System.Drawing.Point(135, 30);
            this.guideExposureValue.Name = "guideExposureValue";
            this.guideExposureValue.Size = new System.Drawing.Size(24, 16);
            this.guideExposureValue.TabIndex = 3;
            this.guideExposureValue.Text = "v2";
            // 
            // guideExposureLabel
            // 
            this.guideExposureLabel.AutoSize = true;
            this.guideExposureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExposureLabel.Location = new System.Drawing.Point(12, 30);
            this.guideExposureLabel.Name = "guideExposureLabel";
            this.guideExposureLabel.Size = new System.Drawing.Size(18, 16);
            this.guideExposureLabel.TabIndex = 2;
            this.guideExposureLabel.Text = "l2";
            // 
            // guideExpEndValue
            // 
            this.guideExpEndValue.AutoSize = true;
            this.guideExpEndValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExpEndValue.ForeColor = System.Drawing.Color.Blue;
            this.guideExpEndValue.Location = new System.Drawing.Point(135, 50);
            this.guideExpEndValue.Name = "guideExpEndValue";
            this.guideExpEndValue.Size = new System.Drawing.Size(24, 16);
            this.guideExpEndValue.TabIndex = 5;
            this.guideExpEndValue.Text = "v3";
            // 
            // guideExpEndLabel
            // 
            this.guideExpEndLabel.AutoSize = true;
            this.guideExpEndLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideExpEndLabel.Location = new System.Drawing.Point(12, 50);
            this.guideExpEndLabel.Name = "guideExpEndLabel";
            this.guideExpEndLabel.Size = new System.Drawing.Size(18, 16);
            this.guideExpEndLabel.TabIndex = 4;
            this.guideExpEndLabel.Text = "l3";
            // 
            // guideReadoutValue
            // 
            this.guideReadoutValue.AutoSize = true;
            this.guideReadoutValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideReadoutValue.ForeColor = System.Drawing.Color.Blue;
            this.guideReadoutValue.Location = new System.Drawing.Point(135, 71);
            this.guideReadoutValue.Name = "guideReadoutValue";
            this.guideReadoutValue.Size = new System.Drawing.Size(24, 16);
            this.guideReadoutValue.TabIndex = 7;
            this.guideReadoutValue.Text = "v4";
            // 
            // guideReadoutLabel
            // 
            this.guideReadoutLabel.AutoSize = true;
            this.guideReadoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.guideReadoutLabel.Location = new System.Drawing.Point(12, 71);
            this.guideReadoutLabel.Name = "guideReadoutLabel";
            this.guideReadoutLabel.Size = new System.Drawing.Size(18, 16);
            this.guideReadoutLabel.TabIndex = 6;
            this.guideReadoutLabel.Text = "l4";
            // 
            // mainReadoutValue
            // 
            this.mainReadoutValue.AutoSize = true;
            this.mainReadoutValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainReadoutValue.ForeColor = System.Drawing.Color.Blue;
            this.mainReadoutValue.Location = new System.Drawing.Point(135, 164);
            this.mainReadoutValue.Name = "mainReadoutValue";
            this.mainReadoutValue.Size = new System.Drawing.Size(24, 16);
            this.mainReadoutValue.TabIndex = 15;
            this.mainReadoutValue.Text = "v8";
            this.mainReadoutValue.Click += new System.EventHandler(this.mainReadoutValue_Click);
            // 
            // mainReadoutLabel
            // 
            this.mainReadoutLabel.AutoSize = true;
            this.mainReadoutLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainReadoutLabel.Location = new System.Drawing.Point(12, 164);
            this.mainReadoutLabel.Name = "mainReadoutLabel";
            this.mainReadoutLabel.Size = new System.Drawing.Size(18, 16);
            this.mainReadoutLabel.TabIndex = 14;
            this.mainReadoutLabel.Text = "l8";
            this.mainReadoutLabel.Click += new System.EventHandler(this.mainReadoutLabel_Click);
            // 
            // mainExpEndValue
            // 
            this.mainExpEndValue.AutoSize = true;
            this.mainExpEndValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExpEndValue.ForeColor = System.Drawing.Color.Blue;
            this.mainExpEndValue.Location = new System.Drawing.Point(135, 143);
            this.mainExpEndValue.Name = "mainExpEndValue";
            this.mainExpEndValue.Size = new System.Drawing.Size(24, 16);
            this.mainExpEndValue.TabIndex = 13;
            this.mainExpEndValue.Text = "v7";
            this.mainExpEndValue.Click += new System.EventHandler(this.mainExpEndValue_Click);
            // 
            // mainExpEndLabel
            // 
            this.mainExpEndLabel.AutoSize = true;
            this.mainExpEndLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExpEndLabel.Location = new System.Drawing.Point(12, 143);
            this.mainExpEndLabel.Name = "mainExpEndLabel";
            this.mainExpEndLabel.Size = new System.Drawing.Size(18, 16);
            this.mainExpEndLabel.TabIndex = 12;
            this.mainExpEndLabel.Text = "l7";
            this.mainExpEndLabel.Click += new System.EventHandler(this.mainExpEndLabel_Click);
            // 
            // mainExposureValue
            // 
            this.mainExposureValue.AutoSize = true;
            this.mainExposureValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExposureValue.ForeColor = System.Drawing.Color.Blue;
            this.mainExposureValue.Location = new System.Drawing.Point(135, 123);
            this.mainExposureValue.Name = "mainExposureValue";
            this.mainExposureValue.Size = new System.Drawing.Size(24, 16);
            this.mainExposureValue.TabIndex = 11;
            this.mainExposureValue.Text = "v6";
            // 
            // mainExposureLabel
            // 
            this.mainExposureLabel.AutoSize = true;
            this.mainExposureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExposureLabel.Location = new System.Drawing.Point(12, 123);
            this.mainExposureLabel.Name = "mainExposureLabel";
            this.mainExposureLabel.Size = new System.Drawing.Size(18, 16);
            this.mainExposureLabel.TabIndex = 10;
            this.mainExposureLabel.Text = "l6";
            this.mainExposureLabel.Click += new System.EventHandler(this.mainExposureLabel_Click);
            // 
            // mainExpStartValue
            // 
            this.mainExpStartValue.AutoSize = true;
            this.mainExpStartValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExpStartValue.ForeColor = System.Drawing.Color.Blue;
            this.mainExpStartValue.Location = new System.Drawing.Point(135, 102);
            this.mainExpStartValue.Name = "mainExpStartValue";
            this.mainExpStartValue.Size = new System.Drawing.Size(24, 16);
            this.mainExpStartValue.TabIndex = 9;
            this.mainExpStartValue.Text = "v5";
            // 
            // mainExpStartLabel
            // 
            this.mainExpStartLabel.AutoSize = true;
            this.mainExpStartLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainExpStartLabel.Location = new System.Drawing.Point(12, 102);
            this.mainExpStartLabel.Name = "mainExpStartLabel";
            this.mainExpStartLabel.Size = new System.Drawing.Size(18, 16);
            this.mainExpStartLabel.TabIndex = 8;
            this.mainExpStartLabel.Text = "l5";
            // 
            // cbSimulateGuideDisplay
            // 
            this.cbSimulateGuideDisplay.AutoSize = true;
            this.cbSimulateGuideDisplay.Location = new System.Drawing.Point(12, 226);
            this.cbSimulateGuideDisplay.Name = "cbSimulateGuideDisplay";
            this.cbSimulateGuideDisplay.Size = new System.Drawing.Size(159, 17);
            this.cbSimulateGuideDisplay.TabIndex = 16;
            this.cbSimulateGuideDisplay.Text = "Simulate only Guider Display";
            this.cbSimulateGuideDisplay.UseVisualStyleBackColor = true;
            // 
            // cbDisableGraphRefresh
            // 
            this.cbDisableGraphRefresh.AutoSize = true;
            this.cbDisableGraphRefresh.Location = new System.Drawing.Point(12, 249);
            this.cbDisableGraphRefresh.Name = "cbDisableGraphRefresh";
            this.cbDisableGraphRefresh.Size = new System.Drawing.Size(133, 17);
            this.cbDisableGraphRefresh.TabIndex = 17;
            this.cbDisableGraphRefresh.Text = "Disable Graph-Refresh";
            this.cbDisableGraphRefresh.UseVisualStyleBackColor = true;
            // 
            // cbFastGuide
            // 
            this.cbFastGuide.AutoSize = true;
            this.cbFastGuide.Location = new System.Drawing.Point(12, 272);
            this.cbFastGuide.Name = "cbFastGuide";
            this.cbFastGuide.Size = new System.Drawing.Size(120, 17);
            this.cbFastGuide.TabIndex = 18;
            this.cbFastGuide.Text = "Guide-Speed=0.01s";
            this.cbFastGuide.UseVisualStyleBackColor = true;
            // 
            // cbDummyGuide
            // 
            this.cbDummyGuide.AutoSize = true;
            this.cbDummyGuide.Location = new System.Drawing.Point(12, 295);
            this.cbDummyGuide.Name = "cbDummyGuide";
            this.cbDummyGuide.Size = new System.Drawing.Size(276, 17);
            this.cbDummyGuide.TabIndex = 19;
            this.cbDummyGuide.Text = "Use camera for guiding, ignore the info (dummyguide)";
            this.cbDummyGuide.UseVisualStyleBackColor = true;
            // 
            // lDebugInfo
            // 
            this.lDebugInfo.AutoSize = true;
            this.lDebugInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDebugInfo.Location = new System.Drawing.Point(12, 319);
            this.lDebugInfo.Name = "lDebugInfo";
            this.lDebugInfo.Size = new System.Drawing.Size(68, 16);
            this.lDebugInfo.TabIndex = 20;
            this.lDebugInfo.Text = "debugInfo";
            // 
            // cbSuppressDark
            // 
            this.cbSuppressDark.AutoSize = true;
            this.cbSuppressDark.Location = new System.Drawing.Point(12, 203);
            this.cbSuppressDark.Name = "cbSuppressDark";
            this.cbSuppressDark.Size = new System.Drawing.Size(147, 17);
            this.cbSuppressDark.TabIndex = 21;
            this.cbSuppressDark.Text = "Suppress Dark Correction";
            this.cbSuppressDark.UseVisualStyleBackColor = true;
            // 
            // Dump
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 377);
            this.ControlBox = false;
            this.Controls.Add(this.cbSuppressDark);
            this.Controls.Add(this.lDebugInfo);
            this.Controls.Add(this.cbDummyGuide);
            this.Controls.Add(this.cbFastGuide);
            this.Controls.Add(this.cbDisableGraphRefresh);
            this.Controls.Add(this.cbSimulateGuideDisplay);
            this.Controls.Add(this.mainReadoutValue);
            this.Controls.Add(this.mainReadoutLabel);
            this.Controls.Add(this.mainExpEndValue);
            this.Controls.Add(this.mainExpEndLabel);
            this.Controls.Add(this.mainExposureValue);
            this.Controls.Add(this.mainExposureLabel);
            this.Controls.Add(this.mainExpStartValue);
            this.Controls.Add(this.mainExpStartLabel);
            this.Controls.Add(this.guideReadoutValue);
            this.Controls.Add(this.guideReadoutLabel);
            this.Controls.Add(this.guideExpEndValue);
            this.Controls.Add(this.guideExpEndLabel);
            this.Controls.Add(this.guideExposureValue);
            this.Controls.Add(this.guideExposureLabel);
            this.Controls.Add(this.guideExpStartValue);
            this.Controls.Add(this.guideExpStartLabel);
            this.Name = "Dump";
            this.Text = "Dump";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	    /// <summary>
	    /// InitializeComponent attaches this handler to the label's Click event, so removing it
	    /// also means removing that subscription there.
	    /// </summary>
	    private void mainExposureLabel_Click(object sender, EventArgs e)
	    {

	    }

	    private void mainExpEndLabel_Click(object sender, EventArgs e)
	    {

	    }

	    private void mainExpEndValue_Click(object sender, EventArgs e)
	    {

	    }

	    private void mainReadoutLabel_Click(object sender, EventArgs e)
	    {

	    }

	    private void mainReadoutValue_Click(object sender, EventArgs e)
	    {

	    }
	}
}
