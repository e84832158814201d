namespace SC11
{
    partial class Spectro
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.bDarkSpectra = new System.Windows.Forms.Button();
            this.cbDarkSpectra = new System.Windows.Forms.CheckBox();
            this.lDarkSpectra = new System.Windows.Forms.Label();
            this.lFlat = new System.Windows.Forms.Label();
            this.cbFlat = new System.Windows.Forms.CheckBox();
            this.bFlat = new System.Windows.Forms.Button();
            this.lRef = new System.Windows.Forms.Label();
            this.cbRef = new System.Windows.Forms.CheckBox();
            this.bRef = new System.Windows.Forms.Button();
            this.lDarkRef = new System.Windows.Forms.Label();
            this.cbDarkRef = new System.Windows.Forms.CheckBox();
            this.bDarkRef = new System.Windows.Forms.Button();
            this.lSpec = new System.Windows.Forms.Label();
            this.cbSpec = new System.Windows.Forms.CheckBox();
            this.bSpectra = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lWorkingPathDarkSpectra = new System.Windows.Forms.Label();
            this.lWorkingPathDarkRef = new System.Windows.Forms.Label();
            this.lWorkingPathFlat = new System.Windows.Forms.Label();
            this.lWorkingPathRef = new System.Windows.Forms.Label();
            this.lWorkingPathSpec = new System.Windows.Forms.Label();
            this.bExecute = new System.Windows.Forms.Button();
            this.cbFlatSpec = new System.Windows.Forms.CheckBox();
            this.cbFlatRef = new System.Windows.Forms.CheckBox();
            this.cbHotDark = new System.Windows.Forms.CheckBox();
            this.tProto = new System.Windows.Forms.TextBox();
            this.bTest = new System.Windows.Forms.Button();
            this.cbAverageAngle = new System.Windows.Forms.CheckBox();
            this.numPoly = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numPoly)).BeginInit();
            this.SuspendLayout();
            // 
            // bDarkSpectra
            // 
            this.bDarkSpectra.Location = new System.Drawing.Point(48, 23);
            this.bDarkSpectra.Name = "bDarkSpectra";
            this.bDarkSpectra.Size = new System.Drawing.Size(126, 30);
            this.bDarkSpectra.TabIndex = 0;
            this.bDarkSpectra.Text = "Dark Spectra";
            this.bDarkSpectra.UseVisualStyleBackColor = true;
            this.bDarkSpectra.Click += new System.EventHandler(this.bDarkSpectra_Click);
            // 
            // cbDarkSpectra
            // 
            this.cbDarkSpectra.AutoSize = true;
            this.cbDarkSpectra.Location = new System.Drawing.Point(13, 28);
            this.cbDarkSpectra.Name = "cbDarkSpectra";
            this.cbDarkSpectra.Size = new System.Drawing.Size(22, 21);
            this.cbDarkSpectra.TabIndex = 1;
            this.cbDarkSpectra.UseVisualStyleBackColor = true;
            // 
            // lDarkSpectra
            // 
            this.lDarkSpectra.AutoSize = true;
            this.lDarkSpectra.Location = new System.Drawing.Point(194, 27);
            this.lDarkSpectra.Name = "lDarkSpectra";
            this.lDarkSpectra.Size = new System.Drawing.Size(18, 20);
            this.lDarkSpectra.TabIndex = 2;
            this.lDarkSpectra.Text = "?";
            // 
            // lFlat
            // 
            this.lFlat.AutoSize = true;
            this.lFlat.Location = new System.Drawing.Point(194, 115);
            this.lFlat.Name = "lFlat";
            this.lFlat.Size = new System.Drawing.Size(18, 20);
            this.lFlat.TabIndex = 5;
            this.lFlat.Text = "?";
            // 
            // cbFlat
            // 
            this.cbFlat.AutoSize = true;
            this.cbFlat.Location = new System.Drawing.Point(13, 116);
            this.cbFlat.Name = "cbFlat";
            this.cbFlat.Size = new System.Drawing.Size(22, 21);
            this.cbFlat.TabIndex = 4;
            this.cbFlat.UseVisualStyleBackColor = true;
            // 
            // bFlat
            // 
            this.bFlat.Location = new System.Drawing.Point(48, 111);
            this.bFlat.Name = "bFlat";
            this.bFlat.Size = new System.Drawing.Size(126, 30);
            this.bFlat.TabIndex = 3;
            this.bFlat.Text = "Flat Frames";
            this.bFlat.UseVisualStyleBackColor = true;
            this.bFlat.Click += new System.EventHandler(this.bFlat_Click);
            // 
            // lRef
            // 
            this.lRef.AutoSize = true;
            this.lRef.Location = new System.Drawing.Point(194, 162);
            this.lRef.Name = "lRef";
            this.lRef.Size = new System.Drawing.Size(18, 20);
            this.lRef.TabIndex = 8;
            this.lRef.Text = "?";
            // 
            // cbRef
            // 
            this.cbRef.AutoSize = true;
            this.cbRef.Location = new System.Drawing.Point(13, 163);
            this.cbRef.Name = "cbRef";
            this.cbRef.Size = new System.Drawing.Size(22, 21);
            this.cbRef.TabIndex = 7;
            this.cbRef.UseVisualStyleBackColor = true;
            // 
            // bRef
            // 
            this.bRef.Location = new System.Drawing.Point(48, 158);
            this.bRef.Name = "bRef";
            this.bRef.Size = new System.Drawing.Size(126, 30);
            this.bRef.TabIndex = 6;
            this.bRef.Text = "Cal.Reference";
            this.bRef.UseVisualStyleBackColor = true;
            this.bRef.Click += new System.EventHandler(this.bRef_Click);
            // 
            // lDarkRef
            // 
            this.lDarkRef.AutoSize = true;
            this.lDarkRef.Location = new System.Drawing.Point(194, 71);
            this.lDarkRef.Name = "lDarkRef";
            this.lDarkRef.Size = new System.Drawing.Size(18, 20);
            this.lDarkRef.TabIndex = 11;
            this.lDarkRef.Text = "?";
            // 
            // cbDarkRef
            // 
            this.cbDarkRef.AutoSize = true;
            this.cbDarkRef.Location = new System.Drawing.Point(13, 72);
            this.cbDarkRef.Name = "cbDarkRef";
            this.cbDarkRef.Size = new System.Drawing.Size(22, 21);
            this.cbDarkRef.TabIndex = 10;
            this.cbDarkRef.UseVisualStyleBackColor = true;
            // 
            // bDarkRef
            // 
            this.bDarkRef.Location = new System.Drawing.Point(48, 67);
            this.bDarkRef.Name = "bDarkRef";
            this.bDarkRef.Size = new System.Drawing.Size(126, 30);
            this.bDarkRef.TabIndex = 9;
            this.bDarkRef.Text = "Dark Ref";
            this.bDarkRef.UseVisualStyleBackColor = true;
            this.bDarkRef.Click += new System.EventHandler(this.bDarkRef_Click);
            // 
            // lSpec
            // 
            this.lSpec.AutoSize = true;
            this.lSpec.Location = new System.Drawing.Point(194, 209);
            this.lSpec.Name = "lSpec";
            this.lSpec.Size = new System.Drawing.Size(18, 20);
            this.lSpec.TabIndex = 14;
            this.lSpec.Text = "?";
            // 
            // cbSpec
            // 
            this.cbSpec.AutoSize = true;
            this.cbSpec.Location = new System.Drawing.Point(13, 210);
            this.cbSpec.Name = "cbSpec";
            this.cbSpec.Size = new System.Drawing.Size(22, 21);
            this.cbSpec.TabIndex = 13;
            this.cbSpec.UseVisualStyleBackColor = true;
            // 
            // bSpectra
            // 
            this.bSpectra.Location = new System.Drawing.Point(48, 205);
            this.bSpectra.Name = "bSpectra";
            this.bSpectra.Size = new System.Drawing.Size(126, 30);
            this.bSpectra.TabIndex = 12;
            this.bSpectra.Text = "Spectra";
            this.bSpectra.UseVisualStyleBackColor = true;
            this.bSpectra.Click += new System.EventHandler(this.bSpectra_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lWorkingPathDarkSpectra
            // 
            this.lWorkingPathDarkSpectra.AutoSize = true;
            this.lWorkingPathDarkSpectra.Location = new System.Drawing.Point(1039, 28);
            this.lWorkingPathDarkSpectra.Name = "lWorkingPathDarkSpectra";
            this.lWorkingPathDarkSpectra.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPathDarkSpectra.TabIndex = 15;
            this.lWorkingPathDarkSpectra.Text = "?";
            this.lWorkingPathDarkSpectra.Visible = false;
            // 
            // lWorkingPathDarkRef
            // 
            this.lWorkingPathDarkRef.AutoSize = true;
            this.lWorkingPathDarkRef.Location = new System.Drawing.Point(1039, 71);
            this.lWorkingPathDarkRef.Name = "lWorkingPathDarkRef";
            this.lWorkingPathDarkRef.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPathDarkRef.TabIndex = 16;
            this.lWorkingPathDarkRef.Text = "?";
            this.lWorkingPathDarkRef.Visible = false;
            // 
            // lWorkingPathFlat
            // 
            this.lWorkingPathFlat.AutoSize = true;
            this.lWorkingPathFlat.Location = new System.Drawing.Point(1039, 115);
            this.lWorkingPathFlat.Name = "lWorkingPathFlat";
            this.lWorkingPathFlat.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPathFlat.TabIndex = 17;
            this.lWorkingPathFlat.Text = "?";
            this.lWorkingPathFlat.Visible = false;
            // 
            // lWorkingPathRef
            // 
            this.lWorkingPathRef.AutoSize = true;
            this.lWorkingPathRef.Location = new System.Drawing.Point(1039, 162);
            this.lWorkingPathRef.Name = "lWorkingPathRef";
            this.lWorkingPathRef.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPathRef.TabIndex = 18;
            this.lWorkingPathRef.Text = "?";
            this.lWorkingPathRef.Visible = false;
            // 
            // lWorkingPathSpec
            // 
            this.lWorkingPathSpec.AutoSize = true;
            this.lWorkingPathSpec.Location = new System.Drawing.Point(1039, 209);
            this.lWorkingPathSpec.Name = "lWorkingPathSpec";
            this.lWorkingPathSpec.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPathSpec.TabIndex = 19;
            this.lWorkingPathSpec.Text = "?";
            this.lWorkingPathSpec.Visible = false;
            // 
            // bExecute
            // 
            this.bExecute.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bExecute.Location = new System.Drawing.Point(517, 381);
            this.bExecute.Name = "bExecute";
            this.bExecute.Size = new System.Drawing.Size(172, 62);
            this.bExecute.TabIndex = 20;
            this.bExecute.Text = "Execute";
            this.bExecute.UseVisualStyleBackColor = true;
            this.bExecute.Click += new System.EventHandler(this.bExecute_Click);
            // 
            // cbFlatSpec
            // 
            this.cbFlatSpec.AutoSize = true;
            this.cbFlatSpec.Location = new System.Drawing.Point(13, 264);
            this.cbFlatSpec.Name = "cbFlatSpec";
            this.cbFlatSpec.Size = new System.Drawing.Size(145, 24);
            this.cbFlatSpec.TabIndex = 21;
            this.cbFlatSpec.Text = "Flat for Spectra";
            this.cbFlatSpec.UseVisualStyleBackColor = true;
            this.cbFlatSpec.CheckedChanged += new System.EventHandler(this.cbFlatSpec_CheckedChanged);
            // 
            // cbFlatRef
            // 
            this.cbFlatRef.AutoSize = true;
            this.cbFlatRef.Location = new System.Drawing.Point(13, 294);
            this.cbFlatRef.Name = "cbFlatRef";
            this.cbFlatRef.Size = new System.Drawing.Size(172, 24);
            this.cbFlatRef.TabIndex = 22;
            this.cbFlatRef.Text = "Flat for References";
            this.cbFlatRef.UseVisualStyleBackColor = true;
            this.cbFlatRef.CheckedChanged += new System.EventHandler(this.cbFlatRef_CheckedChanged);
            // 
            // cbHotDark
            // 
            this.cbHotDark.AutoSize = true;
            this.cbHotDark.Location = new System.Drawing.Point(13, 335);
            this.cbHotDark.Name = "cbHotDark";
            this.cbHotDark.Size = new System.Drawing.Size(225, 24);
            this.cbHotDark.TabIndex = 23;
            this.cbHotDark.Text = "Soft Hot/Dark Pixel remove";
            this.cbHotDark.UseVisualStyleBackColor = true;
            this.cbHotDark.CheckedChanged += new System.EventHandler(this.cbHotDark_CheckedChanged);
            // 
            // tProto
            // 
            this.tProto.AcceptsReturn = true;
            this.tProto.Location = new System.Drawing.Point(995, 12);
            this.tProto.Multiline = true;
            this.tProto.Name = "tProto";
            this.tProto.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tProto.Size = new System.Drawing.Size(532, 437);
            this.tProto.TabIndex = 24;
            // 
            // bTest
            // 
            this.bTest.Location = new System.Drawing.Point(739, 394);
            this.bTest.Name = "bTest";
            this.bTest.Size = new System.Drawing.Size(126, 30);
            this.bTest.TabIndex = 25;
            this.bTest.Text = "Test";
            this.bTest.UseVisualStyleBackColor = true;
            this.bTest.Click += new System.EventHandler(this.bTest_Click);
            // 
            // cbAverageAngle
            // 
            this.cbAverageAngle.AutoSize = true;
            this.cbAverageAngle.Location = new System.Drawing.Point(13, 372);
            this.cbAverageAngle.Name = "cbAverageAngle";
            this.cbAverageAngle.Size = new System.Drawing.Size(239, 24);
            this.cbAverageAngle.TabIndex = 26;
            this.cbAverageAngle.Text = "Average of all spectra angles";
            this.cbAverageAngle.UseVisualStyleBackColor = true;
            this.cbAverageAngle.CheckedChanged += new System.EventHandler(this.cbAverageAngle_CheckedChanged);
            // 
            // numPoly
            // 
            this.numPoly.Location = new System.Drawing.Point(13, 417);
            this.numPoly.Name = "numPoly";
            this.numPoly.Size = new System.Drawing.Size(66, 26);
            this.numPoly.TabIndex = 27;
            this.numPoly.ValueChanged += new System.EventHandler(this.numPoly_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(86, 409);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 43);
            this.label1.TabIndex = 28;
            this.label1.Text = "Polynom Grade for Continuum remove (0=no continuum remove)";
            // 
            // Spectro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1539, 461);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numPoly);
            this.Controls.Add(this.cbAverageAngle);
            this.Controls.Add(this.bTest);
            this.Controls.Add(this.tProto);
            this.Controls.Add(this.cbHotDark);
            this.Controls.Add(this.cbFlatRef);
            this.Controls.Add(this.cbFlatSpec);
            this.Controls.Add(this.bExecute);
            this.Controls.Add(this.lWorkingPathSpec);
            this.Controls.Add(this.lWorkingPathRef);
            this.Controls.Add(this.lWorkingPathFlat);
            this.Controls.Add(this.lWorkingPathDarkRef);
            this.Controls.Add(this.lWorkingPathDarkSpectra);
            this.Controls.Add(this.lSpec);
            this.Controls.Add(this.cbSpec);
            this.Controls.Add(this.bSpectra);
            this.Controls.Add(this.lDarkRef);
            this.Controls.Add(this.cbDarkRef);
            this.Controls.Add(this.bDarkRef);
            this.Controls.Add(this.lRef);
            this.Controls.Add(this.cbRef);
            this.Controls.Add(this.bRef);
            this.Controls.Add(this.lFlat);
            this.Controls.Add(this.cbFlat);
            this.Controls.Add(this.bFlat);
            this.Controls.Add(this.lDarkSpectra);
            this.Controls.Add(this.cbDarkSpectra);
            this.Controls.Add(this.bDarkSpectra);
            this.Name = "Spectro";
            this.Text = "Spectro";
            ((System.ComponentModel.ISupportInitialize)(this.numPoly)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button bExecute;
        private System.Windows.Forms.CheckBox cbFlatSpec;
        private System.Windows.Forms.CheckBox cbFlatRef;
        private System.Windows.Forms.CheckBox cbHotDark;
        private System.Windows.Forms.Button bTest;
        private System.Windows.Forms.CheckBox cbAverageAngle;
        private System.Windows.Forms.NumericUpDown numPoly;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tProto;
        private System.Windows.Forms.Label lWorkingPathDarkRef;
        private System.Windows.Forms.Label lWorkingPathFlat;
        private System.Windows.Forms.Label lWorkingPathRef;
        private System.Windows.Forms.Label lWorkingPathSpec;
        private System.Windows.Forms.Button bDarkSpectra;
        private System.Windows.Forms.CheckBox cbDarkSpectra;
        private System.Windows.Forms.Label lDarkSpectra;
        private System.Windows.Forms.Label lFlat;
        private System.Windows.Forms.CheckBox cbFlat;
        private System.Windows.Forms.Button bFlat;
        private System.Windows.Forms.Label lRef;
        private System.Windows.Forms.CheckBox cbRef;
        private System.Windows.Forms.Button bRef;
        private System.Windows.Forms.Label lDarkRef;
        private System.Windows.Forms.CheckBox cbDarkRef;
        private System.Windows.Forms.Button bDarkRef;
        private System.Windows.Forms.Label lSpec;
        private System.Windows.Forms.CheckBox cbSpec;
        private System.Windows.Forms.Button bSpectra;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lWorkingPathDarkSpectra;
    }
}
