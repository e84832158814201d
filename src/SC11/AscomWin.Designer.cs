namespace SC11 {
    partial class AscomWin {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AscomWin));
            this.pFocuser = new System.Windows.Forms.Panel();
            this.lFilter = new System.Windows.Forms.Label();
            this.numFocusDefaultFilter = new System.Windows.Forms.NumericUpDown();
            this.lAfTime = new System.Windows.Forms.Label();
            this.bAFstart = new System.Windows.Forms.Button();
            this.cbAutoFocusCFW = new System.Windows.Forms.CheckBox();
            this.numAutoFocusMinutes = new System.Windows.Forms.NumericUpDown();
            this.cbAutoFocusTime = new System.Windows.Forms.CheckBox();
            this.lFocuserTemp = new System.Windows.Forms.Label();
            this.rbFocusLow = new System.Windows.Forms.RadioButton();
            this.rbFocusMiddle = new System.Windows.Forms.RadioButton();
            this.rbFocusHigh = new System.Windows.Forms.RadioButton();
            this.bConnectFocuser = new System.Windows.Forms.Button();
            this.bGotoFocusPos = new System.Windows.Forms.Button();
            this.numFocusPos = new System.Windows.Forms.NumericUpDown();
            this.lFocusPos = new System.Windows.Forms.Label();
            this.lFocuser = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bSettings = new System.Windows.Forms.Button();
            this.timer500ms = new System.Windows.Forms.Timer(this.components);
            this.bClose = new System.Windows.Forms.Button();
            this.pRotator = new System.Windows.Forms.Panel();
            this.lRotatorPosInternal = new System.Windows.Forms.Label();
            this.bCorrRotatorPos = new System.Windows.Forms.Button();
            this.numRotatorCorrPos = new System.Windows.Forms.NumericUpDown();
            this.bGotoRotatorPos = new System.Windows.Forms.Button();
            this.numRotatorPos = new System.Windows.Forms.NumericUpDown();
            this.lRotatorPos = new System.Windows.Forms.Label();
            this.bConnectRotator = new System.Windows.Forms.Button();
            this.lRotator = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pTelescope = new System.Windows.Forms.Panel();
            this.bGetLastCoordinates = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lLong = new System.Windows.Forms.Label();
            this.lLat = new System.Windows.Forms.Label();
            this.rbStsci = new System.Windows.Forms.RadioButton();
            this.rbDSS = new System.Windows.Forms.RadioButton();
            this.bGetActualImage = new System.Windows.Forms.Button();
            this.lObjectDec = new System.Windows.Forms.Label();
            this.lObjectRa = new System.Windows.Forms.Label();
            this.bGetImage = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lDec = new System.Windows.Forms.Label();
            this.cbGuide = new System.Windows.Forms.CheckBox();
            this.lRa = new System.Windows.Forms.Label();
            this.bQueryTelescope = new System.Windows.Forms.Button();
            this.bGotoTelescope = new System.Windows.Forms.Button();
            this.tObject = new System.Windows.Forms.TextBox();
            this.bConnectTelescope = new System.Windows.Forms.Button();
            this.lTelescope = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.webSimbad = new System.Windows.Forms.WebBrowser();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer100ms = new System.Windows.Forms.Timer(this.components);
            this.bFocusPlus = new System.Windows.Forms.Button();
            this.bFocusMinus = new System.Windows.Forms.Button();
            this.pFocuser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFocusDefaultFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoFocusMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFocusPos)).BeginInit();
            this.pRotator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRotatorCorrPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRotatorPos)).BeginInit();
            this.pTelescope.SuspendLayout();
            this.SuspendLayout();
            // 
            // pFocuser
            // 
            this.pFocuser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pFocuser.Controls.Add(this.bFocusMinus);
            this.pFocuser.Controls.Add(this.bFocusPlus);
            this.pFocuser.Controls.Add(this.lFilter);
            this.pFocuser.Controls.Add(this.numFocusDefaultFilter);
            this.pFocuser.Controls.Add(this.lAfTime);
            this.pFocuser.Controls.Add(this.bAFstart);
            this.pFocuser.Controls.Add(this.cbAutoFocusCFW);
            this.pFocuser.Controls.Add(this.numAutoFocusMinutes);
            this.pFocuser.Controls.Add(this.cbAutoFocusTime);
            this.pFocuser.Controls.Add(this.lFocuserTemp);
            this.pFocuser.Controls.Add(this.rbFocusLow);
            this.pFocuser.Controls.Add(this.rbFocusMiddle);
            this.pFocuser.Controls.Add(this.rbFocusHigh);
            this.pFocuser.Controls.Add(this.bConnectFocuser);
            this.pFocuser.Controls.Add(this.bGotoFocusPos);
            this.pFocuser.Controls.Add(this.numFocusPos);
            this.pFocuser.Controls.Add(this.lFocusPos);
            this.pFocuser.Controls.Add(this.lFocuser);
            this.pFocuser.Controls.Add(this.label1);
            this.pFocuser.Location = new System.Drawing.Point(3, 3);
            this.pFocuser.Name = "pFocuser";
            this.pFocuser.Size = new System.Drawing.Size(305, 122);
            this.pFocuser.TabIndex = 0;
            // 
            // lFilter
            // 
            this.lFilter.AutoSize = true;
            this.lFilter.Location = new System.Drawing.Point(259, 70);
            this.lFilter.Name = "lFilter";
            this.lFilter.Size = new System.Drawing.Size(29, 13);
            this.lFilter.TabIndex = 32;
            this.lFilter.Text = "Filter";
            // 
            // numFocusDefaultFilter
            // 
            this.numFocusDefaultFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFocusDefaultFilter.Location = new System.Drawing.Point(211, 66);
            this.numFocusDefaultFilter.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numFocusDefaultFilter.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFocusDefaultFilter.Name = "numFocusDefaultFilter";
            this.numFocusDefaultFilter.Size = new System.Drawing.Size(43, 22);
            this.numFocusDefaultFilter.TabIndex = 31;
            this.numFocusDefaultFilter.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numFocusDefaultFilter.ValueChanged += new System.EventHandler(this.numFocusDefaultFilter_ValueChanged);
            // 
            // lAfTime
            // 
            this.lAfTime.AutoSize = true;
            this.lAfTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lAfTime.ForeColor = System.Drawing.Color.Navy;
            this.lAfTime.Location = new System.Drawing.Point(153, 69);
            this.lAfTime.Name = "lAfTime";
            this.lAfTime.Size = new System.Drawing.Size(15, 16);
            this.lAfTime.TabIndex = 30;
            this.lAfTime.Text = "?";
            this.lAfTime.Visible = false;
            // 
            // bAFstart
            // 
            this.bAFstart.Location = new System.Drawing.Point(95, 92);
            this.bAFstart.Name = "bAFstart";
            this.bAFstart.Size = new System.Drawing.Size(85, 23);
            this.bAFstart.TabIndex = 29;
            this.bAFstart.Text = "Start AF";
            this.bAFstart.UseVisualStyleBackColor = true;
            this.bAFstart.Click += new System.EventHandler(this.bAFstart_Click);
            // 
            // cbAutoFocusCFW
            // 
            this.cbAutoFocusCFW.AutoSize = true;
            this.cbAutoFocusCFW.Location = new System.Drawing.Point(11, 50);
            this.cbAutoFocusCFW.Name = "cbAutoFocusCFW";
            this.cbAutoFocusCFW.Size = new System.Drawing.Size(74, 17);
            this.cbAutoFocusCFW.TabIndex = 28;
            this.cbAutoFocusCFW.Text = "after CFW";
            this.cbAutoFocusCFW.UseVisualStyleBackColor = true;
            this.cbAutoFocusCFW.CheckedChanged += new System.EventHandler(this.cbAutoFocusCFW_CheckedChanged);
            // 
            // numAutoFocusMinutes
            // 
            this.numAutoFocusMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numAutoFocusMinutes.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAutoFocusMinutes.Location = new System.Drawing.Point(95, 66);
            this.numAutoFocusMinutes.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numAutoFocusMinutes.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAutoFocusMinutes.Name = "numAutoFocusMinutes";
            this.numAutoFocusMinutes.Size = new System.Drawing.Size(55, 22);
            this.numAutoFocusMinutes.TabIndex = 27;
            this.numAutoFocusMinutes.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numAutoFocusMinutes.ValueChanged += new System.EventHandler(this.numAutoFocusMinutes_ValueChanged);
            // 
            // cbAutoFocusTime
            // 
            this.cbAutoFocusTime.AutoSize = true;
            this.cbAutoFocusTime.Location = new System.Drawing.Point(11, 69);
            this.cbAutoFocusTime.Name = "cbAutoFocusTime";
            this.cbAutoFocusTime.Size = new System.Drawing.Size(82, 17);
            this.cbAutoFocusTime.TabIndex = 26;
            this.cbAutoFocusTime.Text = "AF after min";
            this.cbAutoFocusTime.UseVisualStyleBackColor = true;
            this.cbAutoFocusTime.CheckedChanged += new System.EventHandler(this.cbAutoFocusTime_CheckedChanged);
            // 
            // lFocuserTemp
            // 
            this.lFocuserTemp.AutoSize = true;
            this.lFocuserTemp.Location = new System.Drawing.Point(119, 49);
            this.lFocuserTemp.Name = "lFocuserTemp";
            this.lFocuserTemp.Size = new System.Drawing.Size(34, 13);
            this.lFocuserTemp.TabIndex = 24;
            this.lFocuserTemp.Text = "Temp";
            // 
            // rbFocusLow
            // 
            this.rbFocusLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFocusLow.AutoSize = true;
            this.rbFocusLow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusLow.Location = new System.Drawing.Point(250, 41);
            this.rbFocusLow.Name = "rbFocusLow";
            this.rbFocusLow.Size = new System.Drawing.Size(45, 17);
            this.rbFocusLow.TabIndex = 23;
            this.rbFocusLow.TabStop = true;
            this.rbFocusLow.Text = "Low";
            this.rbFocusLow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusLow.UseVisualStyleBackColor = true;
            this.rbFocusLow.CheckedChanged += new System.EventHandler(this.rbFocusLow_CheckedChanged);
            // 
            // rbFocusMiddle
            // 
            this.rbFocusMiddle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFocusMiddle.AutoSize = true;
            this.rbFocusMiddle.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusMiddle.Location = new System.Drawing.Point(239, 24);
            this.rbFocusMiddle.Name = "rbFocusMiddle";
            this.rbFocusMiddle.Size = new System.Drawing.Size(56, 17);
            this.rbFocusMiddle.TabIndex = 22;
            this.rbFocusMiddle.TabStop = true;
            this.rbFocusMiddle.Text = "Middle";
            this.rbFocusMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusMiddle.UseVisualStyleBackColor = true;
            this.rbFocusMiddle.CheckedChanged += new System.EventHandler(this.rbFocusMiddle_CheckedChanged);
            // 
            // rbFocusHigh
            // 
            this.rbFocusHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rbFocusHigh.AutoSize = true;
            this.rbFocusHigh.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusHigh.Location = new System.Drawing.Point(248, 7);
            this.rbFocusHigh.Name = "rbFocusHigh";
            this.rbFocusHigh.Size = new System.Drawing.Size(47, 17);
            this.rbFocusHigh.TabIndex = 21;
            this.rbFocusHigh.TabStop = true;
            this.rbFocusHigh.Text = "High";
            this.rbFocusHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbFocusHigh.UseVisualStyleBackColor = true;
            this.rbFocusHigh.CheckedChanged += new System.EventHandler(this.rbFocusHigh_CheckedChanged);
            // 
            // bConnectFocuser
            // 
            this.bConnectFocuser.Location = new System.Drawing.Point(11, 92);
            this.bConnectFocuser.Name = "bConnectFocuser";
            this.bConnectFocuser.Size = new System.Drawing.Size(75, 23);
            this.bConnectFocuser.TabIndex = 20;
            this.bConnectFocuser.Text = "Connect";
            this.bConnectFocuser.UseVisualStyleBackColor = true;
            this.bConnectFocuser.Click += new System.EventHandler(this.bConnectFocuser_Click);
            // 
            // bGotoFocusPos
            // 
            this.bGotoFocusPos.Location = new System.Drawing.Point(145, 22);
            this.bGotoFocusPos.Name = "bGotoFocusPos";
            this.bGotoFocusPos.Size = new System.Drawing.Size(42, 23);
            this.bGotoFocusPos.TabIndex = 19;
            this.bGotoFocusPos.Text = "Goto";
            this.bGotoFocusPos.UseVisualStyleBackColor = true;
            this.bGotoFocusPos.Click += new System.EventHandler(this.bGotoFocusPos_Click);
            // 
            // numFocusPos
            // 
            this.numFocusPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numFocusPos.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numFocusPos.Location = new System.Drawing.Point(73, 22);
            this.numFocusPos.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.numFocusPos.Name = "numFocusPos";
            this.numFocusPos.Size = new System.Drawing.Size(66, 22);
            this.numFocusPos.TabIndex = 18;
            // 
            // lFocusPos
            // 
            this.lFocusPos.AutoSize = true;
            this.lFocusPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFocusPos.Location = new System.Drawing.Point(8, 24);
            this.lFocusPos.Name = "lFocusPos";
            this.lFocusPos.Size = new System.Drawing.Size(56, 16);
            this.lFocusPos.TabIndex = 17;
            this.lFocusPos.Text = "Position";
            // 
            // lFocuser
            // 
            this.lFocuser.AutoSize = true;
            this.lFocuser.Location = new System.Drawing.Point(70, 5);
            this.lFocuser.Name = "lFocuser";
            this.lFocuser.Size = new System.Drawing.Size(10, 13);
            this.lFocuser.TabIndex = 1;
            this.lFocuser.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Focuser:";
            // 
            // bSettings
            // 
            this.bSettings.Location = new System.Drawing.Point(12, 448);
            this.bSettings.Name = "bSettings";
            this.bSettings.Size = new System.Drawing.Size(98, 23);
            this.bSettings.TabIndex = 21;
            this.bSettings.Text = "Ascom Settings";
            this.bSettings.UseVisualStyleBackColor = true;
            this.bSettings.Click += new System.EventHandler(this.bSettings_Click);
            // 
            // timer500ms
            // 
            this.timer500ms.Interval = 500;
            this.timer500ms.Tick += new System.EventHandler(this.timer500ms_Tick);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(163, 448);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 22;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // pRotator
            // 
            this.pRotator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pRotator.Controls.Add(this.lRotatorPosInternal);
            this.pRotator.Controls.Add(this.bCorrRotatorPos);
            this.pRotator.Controls.Add(this.numRotatorCorrPos);
            this.pRotator.Controls.Add(this.bGotoRotatorPos);
            this.pRotator.Controls.Add(this.numRotatorPos);
            this.pRotator.Controls.Add(this.lRotatorPos);
            this.pRotator.Controls.Add(this.bConnectRotator);
            this.pRotator.Controls.Add(this.lRotator);
            this.pRotator.Controls.Add(this.label2);
            this.pRotator.Location = new System.Drawing.Point(3, 131);
            this.pRotator.Name = "pRotator";
            this.pRotator.Size = new System.Drawing.Size(305, 109);
            this.pRotator.TabIndex = 23;
            // 
            // lRotatorPosInternal
            // 
            this.lRotatorPosInternal.AutoSize = true;
            this.lRotatorPosInternal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lRotatorPosInternal.ForeColor = System.Drawing.Color.Navy;
            this.lRotatorPosInternal.Location = new System.Drawing.Point(10, 54);
            this.lRotatorPosInternal.Name = "lRotatorPosInternal";
            this.lRotatorPosInternal.Size = new System.Drawing.Size(15, 16);
            this.lRotatorPosInternal.TabIndex = 26;
            this.lRotatorPosInternal.Text = "?";
            this.lRotatorPosInternal.Visible = false;
            // 
            // bCorrRotatorPos
            // 
            this.bCorrRotatorPos.Enabled = false;
            this.bCorrRotatorPos.Location = new System.Drawing.Point(156, 52);
            this.bCorrRotatorPos.Name = "bCorrRotatorPos";
            this.bCorrRotatorPos.Size = new System.Drawing.Size(75, 23);
            this.bCorrRotatorPos.TabIndex = 22;
            this.bCorrRotatorPos.Text = "Correct";
            this.bCorrRotatorPos.UseVisualStyleBackColor = true;
            this.bCorrRotatorPos.Click += new System.EventHandler(this.bCorrRotatorPos_Click);
            // 
            // numRotatorCorrPos
            // 
            this.numRotatorCorrPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numRotatorCorrPos.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRotatorCorrPos.Location = new System.Drawing.Point(73, 52);
            this.numRotatorCorrPos.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numRotatorCorrPos.Name = "numRotatorCorrPos";
            this.numRotatorCorrPos.Size = new System.Drawing.Size(77, 22);
            this.numRotatorCorrPos.TabIndex = 21;
            // 
            // bGotoRotatorPos
            // 
            this.bGotoRotatorPos.Enabled = false;
            this.bGotoRotatorPos.Location = new System.Drawing.Point(156, 22);
            this.bGotoRotatorPos.Name = "bGotoRotatorPos";
            this.bGotoRotatorPos.Size = new System.Drawing.Size(75, 23);
            this.bGotoRotatorPos.TabIndex = 20;
            this.bGotoRotatorPos.Text = "Goto";
            this.bGotoRotatorPos.UseVisualStyleBackColor = true;
            this.bGotoRotatorPos.Click += new System.EventHandler(this.bGotoRotatorPos_Click);
            // 
            // numRotatorPos
            // 
            this.numRotatorPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numRotatorPos.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numRotatorPos.Location = new System.Drawing.Point(73, 23);
            this.numRotatorPos.Maximum = new decimal(new int[] {
            359,
            0,
            0,
            0});
            this.numRotatorPos.Name = "numRotatorPos";
            this.numRotatorPos.Size = new System.Drawing.Size(77, 22);
            this.numRotatorPos.TabIndex = 19;
            // 
            // lRotatorPos
            // 
            this.lRotatorPos.AutoSize = true;
            this.lRotatorPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lRotatorPos.Location = new System.Drawing.Point(8, 25);
            this.lRotatorPos.Name = "lRotatorPos";
            this.lRotatorPos.Size = new System.Drawing.Size(56, 16);
            this.lRotatorPos.TabIndex = 18;
            this.lRotatorPos.Text = "Position";
            this.lRotatorPos.Visible = false;
            // 
            // bConnectRotator
            // 
            this.bConnectRotator.Location = new System.Drawing.Point(11, 76);
            this.bConnectRotator.Name = "bConnectRotator";
            this.bConnectRotator.Size = new System.Drawing.Size(75, 23);
            this.bConnectRotator.TabIndex = 11;
            this.bConnectRotator.Text = "Connect";
            this.bConnectRotator.UseVisualStyleBackColor = true;
            this.bConnectRotator.Click += new System.EventHandler(this.bConnectRotator_Click);
            // 
            // lRotator
            // 
            this.lRotator.AutoSize = true;
            this.lRotator.Location = new System.Drawing.Point(70, 5);
            this.lRotator.Name = "lRotator";
            this.lRotator.Size = new System.Drawing.Size(10, 13);
            this.lRotator.TabIndex = 2;
            this.lRotator.Text = "-";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Rotator:";
            // 
            // pTelescope
            // 
            this.pTelescope.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pTelescope.Controls.Add(this.bGetLastCoordinates);
            this.pTelescope.Controls.Add(this.label6);
            this.pTelescope.Controls.Add(this.label7);
            this.pTelescope.Controls.Add(this.lLong);
            this.pTelescope.Controls.Add(this.lLat);
            this.pTelescope.Controls.Add(this.rbStsci);
            this.pTelescope.Controls.Add(this.rbDSS);
            this.pTelescope.Controls.Add(this.bGetActualImage);
            this.pTelescope.Controls.Add(this.lObjectDec);
            this.pTelescope.Controls.Add(this.lObjectRa);
            this.pTelescope.Controls.Add(this.bGetImage);
            this.pTelescope.Controls.Add(this.label4);
            this.pTelescope.Controls.Add(this.label3);
            this.pTelescope.Controls.Add(this.lDec);
            this.pTelescope.Controls.Add(this.cbGuide);
            this.pTelescope.Controls.Add(this.lRa);
            this.pTelescope.Controls.Add(this.bQueryTelescope);
            this.pTelescope.Controls.Add(this.bGotoTelescope);
            this.pTelescope.Controls.Add(this.tObject);
            this.pTelescope.Controls.Add(this.bConnectTelescope);
            this.pTelescope.Controls.Add(this.lTelescope);
            this.pTelescope.Controls.Add(this.label5);
            this.pTelescope.Location = new System.Drawing.Point(3, 246);
            this.pTelescope.Name = "pTelescope";
            this.pTelescope.Size = new System.Drawing.Size(305, 196);
            this.pTelescope.TabIndex = 24;
            // 
            // bGetLastCoordinates
            // 
            this.bGetLastCoordinates.Enabled = false;
            this.bGetLastCoordinates.Location = new System.Drawing.Point(168, 124);
            this.bGetLastCoordinates.Name = "bGetLastCoordinates";
            this.bGetLastCoordinates.Size = new System.Drawing.Size(75, 23);
            this.bGetLastCoordinates.TabIndex = 39;
            this.bGetLastCoordinates.Text = "Last Coord.";
            this.bGetLastCoordinates.UseVisualStyleBackColor = true;
            this.bGetLastCoordinates.Click += new System.EventHandler(this.bGetLastCoordinates_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 142);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 16);
            this.label6.TabIndex = 38;
            this.label6.Text = "Long:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(10, 124);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 16);
            this.label7.TabIndex = 37;
            this.label7.Text = "Lat:";
            // 
            // lLong
            // 
            this.lLong.AutoSize = true;
            this.lLong.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLong.Location = new System.Drawing.Point(51, 142);
            this.lLong.Name = "lLong";
            this.lLong.Size = new System.Drawing.Size(15, 16);
            this.lLong.TabIndex = 36;
            this.lLong.Text = "?";
            // 
            // lLat
            // 
            this.lLat.AutoSize = true;
            this.lLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lLat.Location = new System.Drawing.Point(51, 123);
            this.lLat.Name = "lLat";
            this.lLat.Size = new System.Drawing.Size(15, 16);
            this.lLat.TabIndex = 35;
            this.lLat.Text = "?";
            // 
            // rbStsci
            // 
            this.rbStsci.AutoSize = true;
            this.rbStsci.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbStsci.Checked = true;
            this.rbStsci.Location = new System.Drawing.Point(248, 104);
            this.rbStsci.Name = "rbStsci";
            this.rbStsci.Size = new System.Drawing.Size(48, 17);
            this.rbStsci.TabIndex = 34;
            this.rbStsci.TabStop = true;
            this.rbStsci.Text = "Stsci";
            this.rbStsci.UseVisualStyleBackColor = true;
            // 
            // rbDSS
            // 
            this.rbDSS.AutoSize = true;
            this.rbDSS.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbDSS.Location = new System.Drawing.Point(249, 81);
            this.rbDSS.Name = "rbDSS";
            this.rbDSS.Size = new System.Drawing.Size(47, 17);
            this.rbDSS.TabIndex = 33;
            this.rbDSS.Text = "DSS";
            this.rbDSS.UseVisualStyleBackColor = true;
            this.rbDSS.CheckedChanged += new System.EventHandler(this.rbDSS_CheckedChanged);
            // 
            // bGetActualImage
            // 
            this.bGetActualImage.Enabled = false;
            this.bGetActualImage.Location = new System.Drawing.Point(54, 91);
            this.bGetActualImage.Name = "bGetActualImage";
            this.bGetActualImage.Size = new System.Drawing.Size(75, 23);
            this.bGetActualImage.TabIndex = 32;
            this.bGetActualImage.Text = "Get Image";
            this.bGetActualImage.UseVisualStyleBackColor = true;
            this.bGetActualImage.Click += new System.EventHandler(this.bGetActualImage_Click);
            // 
            // lObjectDec
            // 
            this.lObjectDec.AutoSize = true;
            this.lObjectDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lObjectDec.ForeColor = System.Drawing.Color.Maroon;
            this.lObjectDec.Location = new System.Drawing.Point(165, 72);
            this.lObjectDec.Name = "lObjectDec";
            this.lObjectDec.Size = new System.Drawing.Size(15, 16);
            this.lObjectDec.TabIndex = 31;
            this.lObjectDec.Text = "?";
            // 
            // lObjectRa
            // 
            this.lObjectRa.AutoSize = true;
            this.lObjectRa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lObjectRa.ForeColor = System.Drawing.Color.Maroon;
            this.lObjectRa.Location = new System.Drawing.Point(165, 53);
            this.lObjectRa.Name = "lObjectRa";
            this.lObjectRa.Size = new System.Drawing.Size(15, 16);
            this.lObjectRa.TabIndex = 30;
            this.lObjectRa.Text = "?";
            // 
            // bGetImage
            // 
            this.bGetImage.Enabled = false;
            this.bGetImage.Location = new System.Drawing.Point(168, 91);
            this.bGetImage.Name = "bGetImage";
            this.bGetImage.Size = new System.Drawing.Size(75, 23);
            this.bGetImage.TabIndex = 29;
            this.bGetImage.Text = "Get Image";
            this.bGetImage.UseVisualStyleBackColor = true;
            this.bGetImage.Click += new System.EventHandler(this.bGetImage_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "DEC:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(10, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 16);
            this.label3.TabIndex = 27;
            this.label3.Text = "RA:";
            // 
            // lDec
            // 
            this.lDec.AutoSize = true;
            this.lDec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDec.Location = new System.Drawing.Point(51, 72);
            this.lDec.Name = "lDec";
            this.lDec.Size = new System.Drawing.Size(15, 16);
            this.lDec.TabIndex = 26;
            this.lDec.Text = "?";
            // 
            // cbGuide
            // 
            this.cbGuide.AutoSize = true;
            this.cbGuide.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbGuide.Location = new System.Drawing.Point(168, 167);
            this.cbGuide.Name = "cbGuide";
            this.cbGuide.Size = new System.Drawing.Size(113, 17);
            this.cbGuide.TabIndex = 25;
            this.cbGuide.Text = "Guide over Ascom";
            this.cbGuide.UseVisualStyleBackColor = true;
            this.cbGuide.CheckedChanged += new System.EventHandler(this.cbGuide_CheckedChanged);
            // 
            // lRa
            // 
            this.lRa.AutoSize = true;
            this.lRa.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lRa.Location = new System.Drawing.Point(51, 53);
            this.lRa.Name = "lRa";
            this.lRa.Size = new System.Drawing.Size(15, 16);
            this.lRa.TabIndex = 24;
            this.lRa.Text = "?";
            // 
            // bQueryTelescope
            // 
            this.bQueryTelescope.Enabled = false;
            this.bQueryTelescope.Location = new System.Drawing.Point(219, 22);
            this.bQueryTelescope.Name = "bQueryTelescope";
            this.bQueryTelescope.Size = new System.Drawing.Size(75, 23);
            this.bQueryTelescope.TabIndex = 22;
            this.bQueryTelescope.Text = "Query";
            this.bQueryTelescope.UseVisualStyleBackColor = true;
            this.bQueryTelescope.Click += new System.EventHandler(this.bQueryTelescope_Click);
            // 
            // bGotoTelescope
            // 
            this.bGotoTelescope.Enabled = false;
            this.bGotoTelescope.Location = new System.Drawing.Point(138, 22);
            this.bGotoTelescope.Name = "bGotoTelescope";
            this.bGotoTelescope.Size = new System.Drawing.Size(75, 23);
            this.bGotoTelescope.TabIndex = 21;
            this.bGotoTelescope.Text = "Goto";
            this.bGotoTelescope.UseVisualStyleBackColor = true;
            this.bGotoTelescope.Click += new System.EventHandler(this.bGotoTelescope_Click);
            // 
            // tObject
            // 
            this.tObject.Location = new System.Drawing.Point(11, 24);
            this.tObject.Name = "tObject";
            this.tObject.Size = new System.Drawing.Size(121, 20);
            this.tObject.TabIndex = 13;
            // 
            // bConnectTelescope
            // 
            this.bConnectTelescope.Location = new System.Drawing.Point(10, 166);
            this.bConnectTelescope.Name = "bConnectTelescope";
            this.bConnectTelescope.Size = new System.Drawing.Size(75, 23);
            this.bConnectTelescope.TabIndex = 12;
            this.bConnectTelescope.Text = "Connect";
            this.bConnectTelescope.UseVisualStyleBackColor = true;
            this.bConnectTelescope.Click += new System.EventHandler(this.bConnectTelescope_Click);
            // 
            // lTelescope
            // 
            this.lTelescope.AutoSize = true;
            this.lTelescope.Location = new System.Drawing.Point(72, 6);
            this.lTelescope.Name = "lTelescope";
            this.lTelescope.Size = new System.Drawing.Size(10, 13);
            this.lTelescope.TabIndex = 4;
            this.lTelescope.Text = "-";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Mount:";
            // 
            // webSimbad
            // 
            this.webSimbad.Dock = System.Windows.Forms.DockStyle.Right;
            this.webSimbad.Location = new System.Drawing.Point(317, 0);
            this.webSimbad.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSimbad.Name = "webSimbad";
            this.webSimbad.Size = new System.Drawing.Size(287, 476);
            this.webSimbad.TabIndex = 29;
            this.webSimbad.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webSimbad_DocumentCompleted);
            // 
            // timer100ms
            // 
            this.timer100ms.Tick += new System.EventHandler(this.timer100ms_Tick);
            // 
            // bFocusPlus
            // 
            this.bFocusPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFocusPlus.Location = new System.Drawing.Point(204, 7);
            this.bFocusPlus.Name = "bFocusPlus";
            this.bFocusPlus.Size = new System.Drawing.Size(32, 23);
            this.bFocusPlus.TabIndex = 33;
            this.bFocusPlus.Text = "+";
            this.bFocusPlus.UseVisualStyleBackColor = true;
            this.bFocusPlus.Click += new System.EventHandler(this.bFocusPlus_Click);
            // 
            // bFocusMinus
            // 
            this.bFocusMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bFocusMinus.Location = new System.Drawing.Point(204, 36);
            this.bFocusMinus.Name = "bFocusMinus";
            this.bFocusMinus.Size = new System.Drawing.Size(32, 23);
            this.bFocusMinus.TabIndex = 34;
            this.bFocusMinus.Text = "-";
            this.bFocusMinus.UseVisualStyleBackColor = true;
            this.bFocusMinus.Click += new System.EventHandler(this.bFocusMinus_Click);
            // 
            // AscomWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 476);
            this.ControlBox = false;
            this.Controls.Add(this.webSimbad);
            this.Controls.Add(this.pTelescope);
            this.Controls.Add(this.pRotator);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bSettings);
            this.Controls.Add(this.pFocuser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AscomWin";
            this.Text = "SbigControl ASCOM ";
            this.SizeChanged += new System.EventHandler(this.AscomWin_SizeChanged);
            this.pFocuser.ResumeLayout(false);
            this.pFocuser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFocusDefaultFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoFocusMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFocusPos)).EndInit();
            this.pRotator.ResumeLayout(false);
            this.pRotator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numRotatorCorrPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRotatorPos)).EndInit();
            this.pTelescope.ResumeLayout(false);
            this.pTelescope.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer500ms;
        public System.Windows.Forms.Button bClose;
        private System.Windows.Forms.Panel pRotator;
        public System.Windows.Forms.Button bGotoRotatorPos;
        public System.Windows.Forms.NumericUpDown numRotatorPos;
        private System.Windows.Forms.Label lRotatorPos;
        public System.Windows.Forms.Button bConnectRotator;
        private System.Windows.Forms.Label lRotator;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lRotatorPosInternal;
        public System.Windows.Forms.Button bCorrRotatorPos;
        private System.Windows.Forms.Panel pTelescope;
        private System.Windows.Forms.Label lTelescope;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.NumericUpDown numAutoFocusMinutes;
        public System.Windows.Forms.CheckBox cbAutoFocusTime;
        public System.Windows.Forms.CheckBox cbAutoFocusCFW;
        public System.Windows.Forms.Button bAFstart;
        private System.Windows.Forms.Label lAfTime;
        private System.Windows.Forms.Label lFilter;
        public System.Windows.Forms.NumericUpDown numFocusDefaultFilter;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.Button bConnectTelescope;
        private System.Windows.Forms.Label lDec;
        public System.Windows.Forms.CheckBox cbGuide;
        private System.Windows.Forms.Label lRa;
        public System.Windows.Forms.Button bQueryTelescope;
        public System.Windows.Forms.Button bGotoTelescope;
        public System.Windows.Forms.TextBox tObject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.WebBrowser webSimbad;
        public System.Windows.Forms.Button bGetImage;
        private System.Windows.Forms.Label lObjectDec;
        private System.Windows.Forms.Label lObjectRa;
        public System.Windows.Forms.Button bGetActualImage;
        private System.Windows.Forms.RadioButton rbStsci;
        private System.Windows.Forms.RadioButton rbDSS;
        private System.Windows.Forms.Timer timer100ms;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lLong;
        private System.Windows.Forms.Label lLat;
        public System.Windows.Forms.Button bGetLastCoordinates;
        public System.Windows.Forms.Button bFocusPlus;
        public System.Windows.Forms.Button bFocusMinus;
        public System.Windows.Forms.NumericUpDown numRotatorCorrPos;
        private System.Windows.Forms.Panel pFocuser;
        private System.Windows.Forms.Label lFocuserTemp;
        private System.Windows.Forms.RadioButton rbFocusLow;
        private System.Windows.Forms.RadioButton rbFocusMiddle;
        private System.Windows.Forms.RadioButton rbFocusHigh;
        public System.Windows.Forms.Button bConnectFocuser;
        public System.Windows.Forms.Button bGotoFocusPos;
        public System.Windows.Forms.NumericUpDown numFocusPos;
        private System.Windows.Forms.Label lFocusPos;
        private System.Windows.Forms.Label lFocuser;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button bSettings;

    }
}
