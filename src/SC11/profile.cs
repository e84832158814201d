/*
 * Shows a horizontal intensity profile of a 16-bit image as a bar graph. For each column,
 * sigmaCalc combines the rows of a band centred on CenterY into one value by mean, median or a
 * sigma-clipped average; the band's half-height comes from numHeight, and two slant points can
 * shear it. drawProfile then scales those values to 256 pixel rows and paints them into pbGraph.
 * The image buffer arrives through setMem and its size through the public iWidth and iHeight, and
 * nothing is drawn while iWidth is 0. The handlers keep three copies of the settings in step: the
 * form's fields and controls, the shared _iWinSet struct behind iws, and a per-window ini that
 * saveWinIni writes; exported CSV/DAT files carry the same settings as '#' header lines, which
 * loadSettings reads back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace SC11
{
    public partial class Profile : Form
    {
        /// <summary>
        /// Frees the GDI bitmap handle that drawProfile gets from Bitmap.GetHbitmap; the garbage
        /// collector does not release such handles.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Working state of the bitmap build in drawProfile, reassigned on every draw.
        /// </summary>
        private IntPtr hBitmapPro;
        private Rectangle recPro = new Rectangle();
        private BitmapData bmpDataPro = null;
        private IntPtr ptrPro;
        private int bytesPro;
        private byte[] aptPro;

        /// <summary>
        /// Manual vertical scale. zoomY is a power of two from 1 to 256, and offsetY, in data
        /// units, is 0 or a power of two from 16 upwards; both are ignored under auto-stretch.
        /// </summary>
        private int zoomX = 1;
        private int zoomY = 1;
        private int offsetY = 0;
        /// <summary>
        /// Settings struct shared with the owning image window; the constructor fills it from the
        /// ini and the handlers write each change back into it.
        /// </summary>
        unsafe private _iWinSet* iws;
        /// <summary>
        /// Band centre row and image size; iWidth and iHeight must match the buffer given to setMem
        /// before any draw.
        /// </summary>
        public int CenterY = 0;
        public int iWidth = 0;
        public int iHeight = 0;
        public bool refresh = false;
        public int slantX1 = 0;
        public int slantX2 = 0;
        public bool setSlant = false;
        unsafe private StrToChar* stc = null;
        /// <summary>
        /// Stays false while the constructor sets up controls, so the change events they fire do
        /// not save a half-filled ini.
        /// </summary>
        public bool initFinished = false;
        /// <summary>
        /// Image pixels in row-major order with iWidth values per row, then the band samples per
        /// column, then the resulting profile with one value per column.
        /// </summary>
        private ushort[] iMem;
        private ushort[,] arraySigma;
        private ushort[] memSigma;
        private int winIndex = 0;
        private Bitmap bmpPro;
        private PictureBox pbGraph;
        private Button bZoomUp;
        private Button bZoomDown;
        public Label lFlux;
        private CheckBox cbPoint;
        private SaveFileDialog saveFileDialog1;
        private Button bZeroDown;
        private Button bZeroUp;
        public Label lZero;
        private CheckBox cbAutoStretch;
        private Panel panel1;
        private Panel panel2;
        private Button bResetSlant;
        private Button bSlant;
        public Label lSlant;
        public Label lSlantText;
        private Button bLoadSettings;
        private OpenFileDialog openFileDialog1;
        private RadioButton rbSigma2;
        private RadioButton rbSigma1;
        private RadioButton rbSigma0;
        private CheckBox cbMedian;
        private Button bExportDat;
        public Label CenterYLabel;
        public Label label1;
        public NumericUpDown numHeight;
        private Button bExport;
        private ToolTip toolTip1;
        private Button bMinus;
        private Button bPlus;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The profile window of an image window; restores its settings from its ini into the
        /// shared _iWinSet.
        /// </summary>
        public unsafe Profile(_iWinSet* _iws, int _winIndex)
        {
            InitializeComponent();
            iws = _iws;
            winIndex = _winIndex;
            IniFile ini = new IniFile(iniPath());
            iws->Y = ini.Get("Y", 0);
            iws->Y1 = ini.Get("Y1", 0);
            iws->slantX1 = ini.Get("SlantX1", 0);
            iws->slantX2 = ini.Get("SlantX2", 0);
            iws->autoStretch = ini.Get("AutoStretch", 0);
            iws->point = ini.Get("Point", 0);
            iws->w = ini.Get("Width", Width);
            iws->h = ini.Get("Height", Height);
            CenterY = iws->Y;
            slantX1 = iws->slantX1;
            slantX2 = iws->slantX2;
            // Clamped into the control's range, since an out-of-range Value throws; the
            // ValueChanged event this fires draws nothing yet, because iWidth is still 0.
            numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, iws->Y1));
            cbAutoStretch.Checked = iws->autoStretch != 0;
            cbPoint.Checked = iws->point != 0;
            // A sigma number other than 0, 1 or 2 leaves all three buttons unchecked, and
            // saveWinIni later stores that state as 0.
            int sigma = ini.Get("Sigma", 0);
            rbSigma0.Checked = sigma == 0;
            rbSigma1.Checked = sigma == 1;
            rbSigma2.Checked = sigma == 2;
            cbMedian.Checked = ini.Get("Median", false);
            Width = iws->w;
            Height = iws->h;
            initFinished = true;
        }

        /// <summary>
        /// One ini per image window, told apart by winIndex.
        /// </summary>
        private string iniPath()
        {
            return "C:\\SbigControl\\Profile" + winIndex + ".ini";
        }

        /// <summary>
        /// Keeps the window's settings in its ini.
        /// </summary>
        public unsafe void saveWinIni()
        {
            if (!initFinished)
                return;
            IniFile ini = new IniFile(iniPath());
            ini.Set("Y", CenterY);
            ini.Set("Y1", (int)numHeight.Value);
            ini.Set("SlantX1", slantX1);
            ini.Set("SlantX2", slantX2);
            ini.Set("AutoStretch", cbAutoStretch.Checked);
            ini.Set("Point", cbPoint.Checked);
            ini.Set("Width", iws->w);
            ini.Set("Height", iws->h);
            // Sigma is stored as 0 for none, 1 for one sigma and 2 for 1.5 sigma, the same
            // numbering the constructor and loadSettings read.
            ini.Set("Sigma", rbSigma1.Checked ? 1 : rbSigma2.Checked ? 2 : 0);
            ini.Set("Median", cbMedian.Checked);
            ini.Save();
        }

        /// <summary>
        /// Exports the profile, one line per column with x and value, as CSV (dat false) or DAT;
        /// the settings stand in comment lines before it, for bLoadSettings_Click.
        /// </summary>
        private void saveProfile(bool dat)
        {
            // Nothing can be exported before an image size is known; sigmaCalc runs again so that
            // the file holds the profile for the current controls.
            if (iWidth == 0)
                return;
            sigmaCalc();
            saveFileDialog1.Filter = dat ? "DAT files (*.dat)|*.dat" : "CSV files (*.csv)|*.csv";
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            writeProfile(saveFileDialog1.FileName, dat);
        }

        /// <summary>
        /// Writes memSigma as last computed, so sigmaCalc must have run first. CSV separates
        /// columns with ';' and DAT with a space; with CenterY 120 and half-height 3, the file
        /// starts '#Y=120', '#Height=3', followed by lines such as '0;512'.
        /// </summary>
        public void writeProfile(string file, bool dat)
        {
            string sep = dat ? " " : ";";
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            lines.Add("#Y=" + CenterY);
            lines.Add("#Height=" + (int)numHeight.Value);
            lines.Add("#SlantX1=" + slantX1);
            lines.Add("#SlantX2=" + slantX2);
            lines.Add("#Sigma=" + (rbSigma1.Checked ? 1 : rbSigma2.Checked ? 2 : 0));
            lines.Add("#Median=" + (cbMedian.Checked ? 1 : 0));
            for (int x = 0; x < memSigma.Length; x++)
                lines.Add(x + sep + memSigma[x]);
            System.IO.File.WriteAllLines(file, lines.ToArray());
        }

        /// <summary>
        /// Reads the settings from an exported profile and applies them.
        /// </summary>
        private void bLoadSettings_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "Profile files (*.csv;*.dat)|*.csv;*.dat";
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            loadSettings(openFileDialog1.FileName);
        }

        public unsafe void loadSettings(string file)
        {
            // Only the leading '#' lines are read, since the first data line ends the loop. Lines
            // without '=' or with a non-integer value are skipped, and unknown keys are ignored.
            foreach (string line in System.IO.File.ReadAllLines(file))
            {
                if (!line.StartsWith("#")) break;
                int i = line.IndexOf('=');
                int v;
                if (i < 0 || !int.TryParse(line.Substring(i + 1), out v)) continue;
                switch (line.Substring(1, i - 1))
                {
                    case "Y": CenterY = v; break;
                    // Setting numHeight, the radio buttons or cbMedian fires their handlers, which
                    // already redraw and save using the values read so far.
                    case "Height": numHeight.Value = Math.Max(numHeight.Minimum, Math.Min(numHeight.Maximum, v)); break;
                    case "SlantX1": slantX1 = v; break;
                    case "SlantX2": slantX2 = v; break;
                    case "Sigma": rbSigma0.Checked = v == 0; rbSigma1.Checked = v == 1; rbSigma2.Checked = v == 2; break;
                    case "Median": cbMedian.Checked = v != 0; break;
                }
            }
            // The header has only reached the form's fields, so the shared struct is updated here
            // before the final redraw and save.
            iws->Y = CenterY;
            iws->Y1 = (int)numHeight.Value;
            iws->slantX1 = slantX1;
            iws->slantX2 = slantX2;
            refresh = true;
            drawProfile();
            saveWinIni();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on managed disposal.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Designer layout: the graph panel fills the window above a 60-pixel control strip, and
        /// bExport is wired to bRefresh_Click, which exports CSV.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Profile));
            this.CenterYLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.bExport = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bMinus = new System.Windows.Forms.Button();
            this.bPlus = new System.Windows.Forms.Button();
            this.pbGraph = new System.Windows.Forms.PictureBox();
            this.bZoomUp = new System.Windows.Forms.Button();
            this.bZoomDown = new System.Windows.Forms.Button();
            this.lFlux = new System.Windows.Forms.Label();
            this.cbPoint = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bZeroDown = new System.Windows.Forms.Button();
            this.bZeroUp = new System.Windows.Forms.Button();
            this.lZero = new System.Windows.Forms.Label();
            this.cbAutoStretch = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbMedian = new System.Windows.Forms.CheckBox();
            this.rbSigma2 = new System.Windows.Forms.RadioButton();
            this.rbSigma1 = new System.Windows.Forms.RadioButton();
            this.rbSigma0 = new System.Windows.Forms.RadioButton();
            this.bLoadSettings = new System.Windows.Forms.Button();
            this.bResetSlant = new System.Windows.Forms.Button();
            this.bSlant = new System.Windows.Forms.Button();
            this.lSlant = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lSlantText = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.bExportDat = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lY
            // 
            this.CenterYLabel.AutoSize = true;
            this.CenterYLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CenterYLabel.ForeColor = System.Drawing.Color.Blue;
            this.CenterYLabel.Location = new System.Drawing.Point(5, 15);
            this.CenterYLabel.Name = "lY";
            this.CenterYLabel.Size = new System.Drawing.Size(34, 16);
            this.CenterYLabel.TabIndex = 1;
            this.CenterYLabel.Text = "Y = ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Mouse click to image to define Y of profile center";
            // 
            // numHeight
            // 
            this.numHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numHeight.ForeColor = System.Drawing.Color.Blue;
            this.numHeight.Location = new System.Drawing.Point(210, 8);
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(52, 22);
            this.numHeight.TabIndex = 3;
            this.numHeight.ValueChanged += new System.EventHandler(this.numHeight_ValueChanged);
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(792, 7);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(75, 23);
            this.bExport.TabIndex = 4;
            this.bExport.Text = "Export CSV";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // bMinus
            // 
            this.bMinus.Location = new System.Drawing.Point(97, 7);
            this.bMinus.Name = "bMinus";
            this.bMinus.Size = new System.Drawing.Size(39, 20);
            this.bMinus.TabIndex = 5;
            this.bMinus.Text = "-";
            this.bMinus.UseVisualStyleBackColor = true;
            this.bMinus.Click += new System.EventHandler(this.bMinus_Click);
            // 
            // bPlus
            // 
            this.bPlus.Location = new System.Drawing.Point(152, 7);
            this.bPlus.Name = "bPlus";
            this.bPlus.Size = new System.Drawing.Size(39, 20);
            this.bPlus.TabIndex = 6;
            this.bPlus.Text = "+";
            this.bPlus.UseVisualStyleBackColor = true;
            this.bPlus.Click += new System.EventHandler(this.bPlus_Click);
            // 
            // pbGraph
            // 
            this.pbGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbGraph.Location = new System.Drawing.Point(0, 0);
            this.pbGraph.Name = "pbGraph";
            this.pbGraph.Size = new System.Drawing.Size(1051, 256);
            this.pbGraph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbGraph.TabIndex = 7;
            this.pbGraph.TabStop = false;
            // 
            // bZoomUp
            // 
            this.bZoomUp.Location = new System.Drawing.Point(516, 4);
            this.bZoomUp.Name = "bZoomUp";
            this.bZoomUp.Size = new System.Drawing.Size(39, 20);
            this.bZoomUp.TabIndex = 8;
            this.bZoomUp.Text = "^";
            this.bZoomUp.UseVisualStyleBackColor = true;
            this.bZoomUp.Click += new System.EventHandler(this.bZoomUp_Click);
            // 
            // bZoomDown
            // 
            this.bZoomDown.Location = new System.Drawing.Point(516, 24);
            this.bZoomDown.Name = "bZoomDown";
            this.bZoomDown.Size = new System.Drawing.Size(39, 20);
            this.bZoomDown.TabIndex = 9;
            this.bZoomDown.Text = "v";
            this.bZoomDown.UseVisualStyleBackColor = true;
            this.bZoomDown.Click += new System.EventHandler(this.bZoomDown_Click);
            // 
            // lFlux
            // 
            this.lFlux.AutoSize = true;
            this.lFlux.Location = new System.Drawing.Point(6, 5);
            this.lFlux.Name = "lFlux";
            this.lFlux.Size = new System.Drawing.Size(13, 13);
            this.lFlux.TabIndex = 12;
            this.lFlux.Text = "?";
            // 
            // cbPoint
            // 
            this.cbPoint.AutoSize = true;
            this.cbPoint.Location = new System.Drawing.Point(877, 8);
            this.cbPoint.Name = "cbPoint";
            this.cbPoint.Size = new System.Drawing.Size(156, 17);
            this.cbPoint.TabIndex = 13;
            this.cbPoint.Text = "force \".\" as decimal comma";
            this.cbPoint.UseVisualStyleBackColor = true;
            this.cbPoint.CheckedChanged += new System.EventHandler(this.cbPoint_CheckedChanged);
            // 
            // bZeroDown
            // 
            this.bZeroDown.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bZeroDown.Location = new System.Drawing.Point(459, 24);
            this.bZeroDown.Name = "bZeroDown";
            this.bZeroDown.Size = new System.Drawing.Size(39, 20);
            this.bZeroDown.TabIndex = 15;
            this.bZeroDown.Text = "v";
            this.bZeroDown.UseVisualStyleBackColor = false;
            this.bZeroDown.Click += new System.EventHandler(this.bZeroDown_Click);
            // 
            // bZeroUp
            // 
            this.bZeroUp.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.bZeroUp.Location = new System.Drawing.Point(459, 4);
            this.bZeroUp.Name = "bZeroUp";
            this.bZeroUp.Size = new System.Drawing.Size(39, 20);
            this.bZeroUp.TabIndex = 14;
            this.bZeroUp.Text = "^";
            this.bZeroUp.UseVisualStyleBackColor = false;
            this.bZeroUp.Click += new System.EventHandler(this.bZeroUp_Click);
            // 
            // lZero
            // 
            this.lZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lZero.AutoSize = true;
            this.lZero.Location = new System.Drawing.Point(6, 240);
            this.lZero.Name = "lZero";
            this.lZero.Size = new System.Drawing.Size(13, 13);
            this.lZero.TabIndex = 16;
            this.lZero.Text = "?";
            // 
            // cbAutoStretch
            // 
            this.cbAutoStretch.AutoSize = true;
            this.cbAutoStretch.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbAutoStretch.Location = new System.Drawing.Point(368, 7);
            this.cbAutoStretch.Name = "cbAutoStretch";
            this.cbAutoStretch.Size = new System.Drawing.Size(85, 17);
            this.cbAutoStretch.TabIndex = 17;
            this.cbAutoStretch.Text = "Auto-Stretch";
            this.cbAutoStretch.UseVisualStyleBackColor = true;
            this.cbAutoStretch.CheckedChanged += new System.EventHandler(this.cbAutoStretch_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bExportDat);
            this.panel1.Controls.Add(this.cbMedian);
            this.panel1.Controls.Add(this.rbSigma2);
            this.panel1.Controls.Add(this.rbSigma1);
            this.panel1.Controls.Add(this.rbSigma0);
            this.panel1.Controls.Add(this.bLoadSettings);
            this.panel1.Controls.Add(this.bResetSlant);
            this.panel1.Controls.Add(this.bSlant);
            this.panel1.Controls.Add(this.lSlant);
            this.panel1.Controls.Add(this.cbAutoStretch);
            this.panel1.Controls.Add(this.bZoomUp);
            this.panel1.Controls.Add(this.bZoomDown);
            this.panel1.Controls.Add(this.bPlus);
            this.panel1.Controls.Add(this.bZeroDown);
            this.panel1.Controls.Add(this.bMinus);
            this.panel1.Controls.Add(this.bExport);
            this.panel1.Controls.Add(this.numHeight);
            this.panel1.Controls.Add(this.bZeroUp);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.CenterYLabel);
            this.panel1.Controls.Add(this.cbPoint);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 256);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1051, 60);
            this.panel1.TabIndex = 18;
            // 
            // cbMedian
            // 
            this.cbMedian.AutoSize = true;
            this.cbMedian.Location = new System.Drawing.Point(356, 31);
            this.cbMedian.Name = "cbMedian";
            this.cbMedian.Size = new System.Drawing.Size(61, 17);
            this.cbMedian.TabIndex = 25;
            this.cbMedian.Text = "Median";
            this.cbMedian.UseVisualStyleBackColor = true;
            this.cbMedian.CheckedChanged += new System.EventHandler(this.cbMedian_CheckedChanged);
            // 
            // rbSigma2
            // 
            this.rbSigma2.AutoSize = true;
            this.rbSigma2.Location = new System.Drawing.Point(278, 23);
            this.rbSigma2.Name = "rbSigma2";
            this.rbSigma2.Size = new System.Drawing.Size(72, 17);
            this.rbSigma2.TabIndex = 24;
            this.rbSigma2.TabStop = true;
            this.rbSigma2.Text = "1.5 Sigma";
            this.rbSigma2.UseVisualStyleBackColor = true;
            this.rbSigma2.CheckedChanged += new System.EventHandler(this.rbSigma2_CheckedChanged);
            // 
            // rbSigma1
            // 
            this.rbSigma1.AutoSize = true;
            this.rbSigma1.Location = new System.Drawing.Point(278, 5);
            this.rbSigma1.Name = "rbSigma1";
            this.rbSigma1.Size = new System.Drawing.Size(63, 17);
            this.rbSigma1.TabIndex = 23;
            this.rbSigma1.TabStop = true;
            this.rbSigma1.Text = "1 Sigma";
            this.rbSigma1.UseVisualStyleBackColor = true;
            this.rbSigma1.CheckedChanged += new System.EventHandler(this.rbSigma1_CheckedChanged);
            // 
            // rbSigma0
            // 
            this.rbSigma0.AutoSize = true;
            this.rbSigma0.Location = new System.Drawing.Point(278, 41);
            this.rbSigma0.Name = "rbSigma0";
            this.rbSigma0.Size = new System.Drawing.Size(71, 17);
            this.rbSigma0.TabIndex = 22;
            this.rbSigma0.TabStop = true;
            this.rbSigma0.Text = "No Sigma";
            this.rbSigma0.UseVisualStyleBackColor = true;
            this.rbSigma0.CheckedChanged += new System.EventHandler(this.rbSigma0_CheckedChanged);
            // 
            // bLoadSettings
            // 
            this.bLoadSettings.Location = new System.Drawing.Point(877, 28);
            this.bLoadSettings.Name = "bLoadSettings";
            this.bLoadSettings.Size = new System.Drawing.Size(162, 21);
            this.bLoadSettings.TabIndex = 21;
            this.bLoadSettings.Text = "Load settings from exported file";
            this.bLoadSettings.UseVisualStyleBackColor = true;
            this.bLoadSettings.Click += new System.EventHandler(this.bLoadSettings_Click);
            // 
            // bResetSlant
            // 
            this.bResetSlant.Location = new System.Drawing.Point(723, 13);
            this.bResetSlant.Name = "bResetSlant";
            this.bResetSlant.Size = new System.Drawing.Size(55, 23);
            this.bResetSlant.TabIndex = 20;
            this.bResetSlant.Text = "Reset";
            this.bResetSlant.UseVisualStyleBackColor = true;
            this.bResetSlant.Click += new System.EventHandler(this.bResetSlant_Click);
            // 
            // bSlant
            // 
            this.bSlant.Location = new System.Drawing.Point(662, 13);
            this.bSlant.Name = "bSlant";
            this.bSlant.Size = new System.Drawing.Size(55, 23);
            this.bSlant.TabIndex = 19;
            this.bSlant.Text = "Slant";
            this.bSlant.UseVisualStyleBackColor = true;
            this.bSlant.Click += new System.EventHandler(this.bSlant_Click);
            // 
            // lSlant
            // 
            this.lSlant.AutoSize = true;
            this.lSlant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSlant.ForeColor = System.Drawing.Color.Purple;
            this.lSlant.Location = new System.Drawing.Point(566, 16);
            this.lSlant.Name = "lSlant";
            this.lSlant.Size = new System.Drawing.Size(72, 16);
            this.lSlant.TabIndex = 18;
            this.lSlant.Text = "Slant = 0°";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lSlantText);
            this.panel2.Controls.Add(this.lZero);
            this.panel2.Controls.Add(this.lFlux);
            this.panel2.Controls.Add(this.pbGraph);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1051, 256);
            this.panel2.TabIndex = 19;
            // 
            // lSlantText
            // 
            this.lSlantText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lSlantText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lSlantText.ForeColor = System.Drawing.Color.Purple;
            this.lSlantText.Location = new System.Drawing.Point(0, 242);
            this.lSlantText.Margin = new System.Windows.Forms.Padding(30, 0, 3, 30);
            this.lSlantText.Name = "lSlantText";
            this.lSlantText.Size = new System.Drawing.Size(1051, 14);
            this.lSlantText.TabIndex = 19;
            this.lSlantText.Text = "Slant";
            this.lSlantText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // bExportDat
            // 
            this.bExportDat.Location = new System.Drawing.Point(792, 35);
            this.bExportDat.Name = "bExportDat";
            this.bExportDat.Size = new System.Drawing.Size(75, 23);
            this.bExportDat.TabIndex = 26;
            this.bExportDat.Text = "Export DAT";
            this.bExportDat.UseVisualStyleBackColor = true;
            this.bExportDat.Click += new System.EventHandler(this.bExportDat_Click);
            // 
            // Profile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1051, 316);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Profile";
            this.Text = "Profile";
            this.ResizeEnd += new System.EventHandler(this.Profile_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbGraph)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #region public functions
        /// <summary>
        /// Stores a reference to the caller's array, not a copy, so later changes to it show on the
        /// next draw; the array must hold at least iWidth times iHeight values.
        /// </summary>
        public void setMem(ushort[] _imgMem)
        {
            iMem = _imgMem;
        }
        /// <summary>
        /// Fills memSigma with one value per column from rows CenterY - h through CenterY + h,
        /// where h is numHeight; those rows must lie inside the image, which drawProfile checks
        /// before calling.
        /// </summary>
        private void sigmaCalc()
        {
            int sTotal;
            long sZaehler = 0;
            int i, j,n,p;
            int iNo = 0;
            int temp;
            long[] array = null;


            memSigma = new ushort[iWidth];

            // With half-height 0, the profile is simply row CenterY.
            if (Convert.ToInt16(numHeight.Value) == 0)
            {
                for (i = 0; i < iWidth; i++)
                {
                    memSigma[i] = iMem[CenterY * iWidth + i];

                }
                return;
            }
            // Each column gets n samples; h = 3 gives 7.
            n = Convert.ToInt16(numHeight.Value) * 2 + 1;

            arraySigma = new ushort[iWidth, n];
            array = new long[n];
            for (i = 0; i < iWidth; i++)
            {
                iNo = 0;
                for (j = CenterY - Convert.ToInt16(numHeight.Value); j <= CenterY + Convert.ToInt16(numHeight.Value); j++)
                {
                    double p1, p2, s1, s2;
                    // Slant applies only when both end points are nonzero; otherwise the column is
                    // read straight down.
                    if (slantX1 != 0 && slantX2 != 0)
                    {
                        // Horizontal shift per row of the band: slantX1 lies on its first row and
                        // slantX2 on its last, 2*h rows below. With slantX1 = 10, slantX2 = 24
                        // and h = 7, v = 14/14 = 1 px per row.
                        double v = (slantX2 - slantX1) / ((double)numHeight.Value*2);
                        // Shift for row j, centred on the band: the first row gets
                        // (slantX1-slantX2)/2 = -7 and each later row moves by v, so the middle
                        // row gets 0 and the last row +7.
                        double s =  v * (j - (CenterY - Convert.ToInt32(numHeight.Value))) + (slantX1 - slantX2)/2.0;

                        // Linear interpolation between the two neighbouring pixels. With s = 3.25,
                        // 75 % comes from column i+3 and 25 % from column i+4; with s = -3.25,
                        // 25 % from column i-4 and 75 % from column i-3.
                        int k = (int)Math.Floor(s);
                        p2 = s - k;
                        p1 = 1 - p2;
                        // A column shifted past either edge of the row reads the edge pixel.
                        s1 = iMem[j * iWidth + Math.Min(Math.Max(i + k, 0), iWidth - 1)];
                        s2 = iMem[j * iWidth + Math.Min(Math.Max(i + k + 1, 0), iWidth - 1)];
                        arraySigma[i, iNo] = (ushort)(s1*p1+s2*p2);
                    }
                    else
                    {
                        arraySigma[i, iNo] = iMem[j * iWidth + i];
                    }

                    iNo++;
                }

            }
            // Sigma clipping finds a centre and a spread, then averages the samples that lie
            // within the spread. Example with h = 2 and samples 100, 102, 98, 150, 101: the median
            // is 101, and the squared deviations 9, 1, 0, 1, 2401 sum to 2412. Dividing by n+1 = 6
            // gives 402, whose root rounds to 20. The samples within 81..121 average to 401/4 =
            // 100, so 150 is dropped.
            if (!rbSigma0.Checked)
            {
                for (i = 0; i < iWidth; i++)
                {
                    if (cbMedian.Checked)
                    {
                        // n passes of adjacent swaps sort this column's samples ascending in
                        // place; because n is odd, index n/2 is then the median.
                        for (j = 0; j < n; j++)
                        {
                            for (iNo = 0; iNo < n - 1; iNo++)
                            {
                                if (arraySigma[i, iNo] > arraySigma[i, iNo + 1])
                                {

                                    temp = arraySigma[i, iNo + 1];
                                    arraySigma[i, iNo + 1] = arraySigma[i, iNo];
                                    arraySigma[i, iNo] = (ushort)temp;

                                }
                            }
                        }
                        sTotal = arraySigma[i,n / 2];
                    }
                    else
                    {
                        // Mean of the samples, truncated by integer division.
                        sTotal = 0;
                        for (j = 0; j < n; j++)
                        {
                            sTotal = sTotal + arraySigma[i, j];
                        }
                        sTotal = sTotal / n;
                    }
                    sZaehler = 0;
                    // Sum of squared deviations from the centre (median or mean), in long: one
                    // 16-bit deviation squared can exceed the int range.
                    for (j = 0; j < n; j++)
                    {
                        array[j] = arraySigma[i, j] - sTotal;
                        array[j] = array[j] * array[j];
                        sZaehler = sZaehler + array[j];
                    }
                    sZaehler = sZaehler / (n + 1);
                    p = (int)(Math.Round((Math.Sqrt(sZaehler))));
                    // The 1.5 Sigma mode widens the accepted range, so p = 20 becomes 30.
                    if (rbSigma2.Checked)
                    {
                        p = (int)(p * 1.5);
                    }
                    sZaehler = 0;
                    iNo = 0;
                    for (j = 0; j < n; j++)
                    {
                        if ((arraySigma[i, j] >= sTotal - p) && (arraySigma[i, j] <= sTotal + p))
                        {
                            iNo += 1;
                            sZaehler += arraySigma[i, j];
                        }
                    }
                    // If no sample falls inside the range, for instance when p rounds to 0 and no
                    // sample equals the mean exactly, the centre value itself is used.
                    if (iNo == 0) memSigma[i] =(ushort) sTotal;
                    else
                        memSigma[i] = (ushort)(sZaehler / iNo);

                }

            }
            else
            {
                // With No Sigma, each column gets the plain truncated mean of its n samples.
                for (i = 0; i < iWidth; i++)
                {
                    sTotal = 0;

                    for (j = 0; j < n; j++)
                    {
                        sTotal = sTotal + arraySigma[i, j];
                    }
                    sTotal = sTotal / n;
                    memSigma[i] = (ushort)sTotal;
                }

            }

        }

    #endregion
    // Graph anzeigen  vv definiert durch Y
        public unsafe void drawProfile()
        {
            // Recomputes the profile and repaints it. The steps are: check the band, run
            // sigmaCalc, build a w by 256 cell matrix of bars, copy that into a 24-bit bitmap,
            // show it and update the labels.
            int lowY = 0;
            int i, j;
            if (iWidth == 0)
                return;
            // A band reaching past the last row, or a half-height reaching past the centre
            // (numHeight >= CenterY), resets the band to row 0, height 0 and no slant, both here and
            // in the shared settings struct. Setting numHeight here fires numHeight_ValueChanged,
            // which calls drawProfile again.
            if (CenterY + (int)numHeight.Value >= iHeight || (int)numHeight.Value >= CenterY)
            {
                int l = 0;
                CenterY = lowY;
                iws->Y = lowY;
                iws->Y2 = 0;
                numHeight.Value = l;
                slantX2 = 0;
                slantX1 = 0;
                iws->slantX1 = 0;
                iws->slantX2 = 0;
            }
            // Slant points beyond the row are cleared in this form only; the shared struct keeps
            // its values.
            if (slantX1 >= iWidth || slantX2 >= iWidth)
            {
                slantX2 = 0;
                slantX1 = 0;

            }

            sigmaCalc();
            int w = iWidth;
            // The width is cut to a multiple of 4 so that each 24-bit row of 3·w bytes needs no
            // padding and the flat byte buffer maps one-to-one onto the locked bits; w = 1023
            // becomes 1020 and drops the last three columns.
            int mod = w % 4;
            w = w - mod;
            pbGraph.Width = w;

            // Cell j + row·w with row 0 at the top; true marks the filled part of column j's bar.
            bool[] matrixBig = new bool[w * 256];

            if (cbAutoStretch.Checked)
            {
                bZeroDown.Enabled = false;
                bZeroUp.Enabled = false;
                bZoomDown.Enabled = false;
                bZoomUp.Enabled = false;

                // Auto-stretch maps the profile's own min..max onto 0..255 pixel rows. With min
                // 1001, lowered to 1000, and max 3000, faktor is 65536/2000 = 32.768, so a value
                // of 2000 becomes 1000·32.768/256 = 128.
                int min = 65535;
                int max = 0;
                for (j = 0; j < w; j++)
                {
                    i = memSigma[j];
                    if (i > max)
                        max = i;
                    if (i < min)
                        min = i;
                }
                if (min > 0) min = min - 1; // um den Nullpunkt einen kleinen "Bereich" freizugeben
                double faktor = (65536 / (double)(max - min));
                for (j = 0; j < w; j++)
                {
                    i = memSigma[j] - min;
                    i = (int)(i * faktor);

                    i = i / 256;
                    if (i < 0) i = 0;
                    if (i > 255) i = 255;
                    // Bars fill from the bottom row 255 upwards, and a height of i marks i+1
                    // cells, so even the lowest value shows one cell.
                    int row = i;
                    int column = 255;
                    while (row >= 0)
                    {
                        matrixBig[j + column * w] = true;
                        row--;
                        column--;
                    }
                    while (column >= 0)
                    {
                        matrixBig[j + column * w] = false;
                        column--;
                    }
                }

                lFlux.Text = (max).ToString();
                lZero.Text = (min).ToString();
            }
            else
            {
                bZeroDown.Enabled = true;
                bZeroUp.Enabled = true;
                bZoomDown.Enabled = true;
                bZoomUp.Enabled = true;
                for (j = 0; j < w; j++)
                {
                    // Manual scaling: (value - offsetY)·zoomY/256 gives the bar height in pixels,
                    // offsetY being in ADU like the zero label. The top label shows the largest
                    // value at full height.
                    i = (memSigma[j] - offsetY) * zoomY;
                    // The product is divided by 256 and clamped to 0..255 to get the bar height.
                    i = i / 256;
                    if (i < 0) i = 0;
                    if (i > 255) i = 255;
                    int row = i;
                    int column = 255;
                    while (row >= 0)
                    {
                        matrixBig[j + column * w] = true;
                        row--;
                        column--;
                    }
                    while (column >= 0)
                    {
                        matrixBig[j + column * w] = false;
                        column--;
                    }
                }
                // With zoomY 4 and offsetY 1024, the top label reads 1024 + 16384 - 1 = 17407, the
                // value that fills all 256 rows.
                lFlux.Text = (offsetY + 65536 / zoomY - 1).ToString();
                lZero.Text = (offsetY).ToString();
            }
            bmpPro = new Bitmap(w, 256, PixelFormat.Format24bppRgb);
            recPro = new Rectangle(0, 0, w, 256);
            mod = w % 4;
            // mod is 0 here because w is already a multiple of 4, so this comes to 3 bytes per
            // pixel with no row padding.
            bytesPro = (w + mod) * 256 * 3;
            aptPro = new byte[bytesPro];
            bmpDataPro = bmpPro.LockBits(recPro, ImageLockMode.ReadWrite, bmpPro.PixelFormat);
            ptrPro = bmpDataPro.Scan0;


            i = 0;
            j = 0;
            // Pixels are written in matrix order, one cell per pixel. The bytes go blue, green,
            // red, so filled cells come out blue and empty cells light grey.
            while (i < bytesPro)
            {

                if (matrixBig[j])
                {
                    aptPro[i++] = 255;
                    aptPro[i++] = 0;
                    aptPro[i++] = 0;
                }
                else
                {
                    aptPro[i++] = 200;
                    aptPro[i++] = 200;
                    aptPro[i++] = 200;
                }
                j++;
            }
            // Copy RGB values back to bitmap
            System.Runtime.InteropServices.Marshal.Copy(aptPro, 0, ptrPro, bytesPro);


            // Unlock the bits
            bmpPro.UnlockBits(bmpDataPro);


            // The GDI handle from GetHbitmap is released with DeleteObject only after the image
            // made from it has been disposed.
            hBitmapPro = bmpPro.GetHbitmap();
            Image imgHelp = Image.FromHbitmap(hBitmapPro);
            Module1.showCopy(pbGraph, imgHelp);
            imgHelp.Dispose();
            bmpPro.Dispose();
            DeleteObject(hBitmapPro);
            CenterYLabel.Text = "Y = " + CenterY;
            int s = slantX2 - slantX1;
            lSlant.Text = "Slant = " + s + " px";

        }
        // --- Ende Graph anzeige

        private unsafe void bMinus_Click(object sender, EventArgs e)
        {
            // Moves the band up one row while CenterY stays at least the half-height. drawProfile
            // may still reset CenterY, so the shared struct is updated only after the draw.
            decimal l = numHeight.Value;
            if (CenterY > (int)l)
                CenterY--;

            CenterYLabel.Text = CenterY.ToString();
            refresh = true;
            drawProfile();
            iws->Y = CenterY;
            saveWinIni();

        }

        private unsafe void bPlus_Click(object sender, EventArgs e)
        {
            // Moves the band down one row only while its bottom row CenterY + h stays inside the
            // image; with iHeight 512 and h 5, it stops at CenterY 506.
            decimal l = numHeight.Value;
            if (CenterY < iHeight - (int)l - 1)
                CenterY++;

            CenterYLabel.Text = CenterY.ToString();
            refresh = true;
            drawProfile();
            iws->Y = CenterY;
            saveWinIni();
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            // Wired to the Export CSV button.
            saveProfile(false);
        }
        private void bExportDat_Click(object sender, EventArgs e)
        {
            saveProfile(true);
        }
        private void bZoomUp_Click(object sender, EventArgs e)
        {
            // zoomY doubles up to 256. If the offset would then reach the visible span 65536/zoomY
            // - 1, it is halved once: going from zoom 8 to 16 makes the span 4095, so an offset of
            // 4096 drops to 2048.
            if (zoomY < 256)
            {
                zoomY *= 2;
                if (offsetY >= 65536 / zoomY - 1)
                    offsetY = offsetY / 2;
                drawProfile();
            }
        }

        private void bZoomDown_Click(object sender, EventArgs e)
        {
            if (zoomY > 1)
            {
                // Halves the zoom down to a minimum of 1.
                zoomY = zoomY / 2;
                drawProfile();
            }
        }

        private unsafe void numHeight_ValueChanged(object sender, EventArgs e)
        {
            refresh = true;
            // The slant buttons are offered only from a half-height of 4 rows.
            if (Convert.ToInt16(numHeight.Value) >= 4)
            {
                bSlant.Enabled = true;
                bResetSlant.Enabled = true;
            }
            else
            {
                bSlant.Enabled = false;
                bResetSlant.Enabled = false;
            }
            drawProfile();
            // This runs after the draw because drawProfile may reset numHeight to 0, which fires
            // this handler again.
            iws->Y1 = (int)this.numHeight.Value;
            saveWinIni();

        }

        private void bZeroUp_Click(object sender, EventArgs e)
        {
            // The offset steps through 0, 16, 32, 64 and so on, in data units, and is halved back
            // once it would reach the span shown at this zoom.
            if (offsetY == 0)
                offsetY = 16;
            else
                offsetY *= 2;
            if (offsetY >= 65536 / zoomY - 1)
                offsetY = offsetY / 2;
            drawProfile();

        }

        private void bZeroDown_Click(object sender, EventArgs e)
        {
            // Steps the offset back down the same ladder: 16 goes straight to 0, and 0 stays at 0.
            if (offsetY == 16)
                offsetY = 0;
            else if (offsetY != 0)
            {
                offsetY = offsetY / 2;
            }
            drawProfile();

        }

        private unsafe void cbAutoStretch_CheckedChanged(object sender, EventArgs e)
        {

            // drawProfile runs first and also enables or disables the manual zoom and offset
            // buttons for the new mode.
            drawProfile();
            if (cbAutoStretch.Checked)
                iws->autoStretch = 1;
            else
                iws->autoStretch = 0;

            saveWinIni();

        }

        private unsafe void bResetSlant_Click(object sender, EventArgs e)
        {
            // Clears both slant points in the form and the struct, so the band is read unsheared.
            setSlant = false;
            slantX2 = 0;
            slantX1 = 0;
            drawProfile();
            iws->slantX1 = slantX1;
            iws->slantX2 = slantX2;
            saveWinIni();
        }

        private void bSlant_Click(object sender, EventArgs e)
        {
            // Both points are zeroed, which turns slant off in sigmaCalc until both are set
            // nonzero again; the public setSlant stays true until bResetSlant_Click clears it.
            lSlantText.Text = "Click on the cross point of upper red line and an absorbtion line";
            lSlantText.Visible = true;
            slantX2 = 0;
            slantX1 = 0;
            setSlant = true;
        }

        private unsafe void cbPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPoint.Checked) iws->point = 1;
            else iws->point = 0;
            saveWinIni();
        }



        private unsafe void Profile_ResizeEnd(object sender, EventArgs e)
        {

            // Only the final size of a resize is stored, not every intermediate size.
            iws->w = this.Width;
            iws->h = this.Height;
            saveWinIni();
        }

        /// <summary>
        /// Changing the radio group fires this event for the button losing the check and for the
        /// one gaining it, so the profile is saved and drawn twice.
        /// </summary>
        private void rbSigma0_CheckedChanged(object sender, EventArgs e)
        {
            saveWinIni();
            drawProfile();
        }

        private void rbSigma1_CheckedChanged(object sender, EventArgs e)
        {
            saveWinIni();
            drawProfile();
        }

        private void rbSigma2_CheckedChanged(object sender, EventArgs e)
        {
            saveWinIni();
            drawProfile();
        }




        /// <summary>
        /// Median matters only when a sigma mode is on; with No Sigma, sigmaCalc uses the mean.
        /// </summary>
        private void cbMedian_CheckedChanged(object sender, EventArgs e)
        {
            saveWinIni();
            drawProfile();
        }
    }
}
