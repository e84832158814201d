namespace SC11
{
    partial class mainWin
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainWin));
            this.pSetup = new System.Windows.Forms.Panel();
            this.bAscom = new System.Windows.Forms.Button();
            this.ipLabel = new System.Windows.Forms.Label();
            this.cbEthernet = new System.Windows.Forms.CheckBox();
            this.tabCooler = new System.Windows.Forms.TabControl();
            this.tabMainCooler = new System.Windows.Forms.TabPage();
            this.label15 = new System.Windows.Forms.Label();
            this.lChipTemp_1 = new System.Windows.Forms.Label();
            this.cbLeaveCoolerOn1 = new System.Windows.Forms.CheckBox();
            this.lChipTemp1 = new System.Windows.Forms.Label();
            this.cbCoolerAutoOn1 = new System.Windows.Forms.CheckBox();
            this.lSetTemp1 = new System.Windows.Forms.Label();
            this.bSetTemp1 = new System.Windows.Forms.Button();
            this.lCooler_1 = new System.Windows.Forms.Label();
            this.lCooler1 = new System.Windows.Forms.Label();
            this.bCooler1 = new System.Windows.Forms.Button();
            this.tabGuiderCooler = new System.Windows.Forms.TabPage();
            this.label14 = new System.Windows.Forms.Label();
            this.lChipTemp_2 = new System.Windows.Forms.Label();
            this.cbLeaveCoolerOn2 = new System.Windows.Forms.CheckBox();
            this.lChipTemp2 = new System.Windows.Forms.Label();
            this.cbCoolerAutoOn2 = new System.Windows.Forms.CheckBox();
            this.lSetTemp2 = new System.Windows.Forms.Label();
            this.bSetTemp2 = new System.Windows.Forms.Button();
            this.lCooler_2 = new System.Windows.Forms.Label();
            this.lCooler2 = new System.Windows.Forms.Label();
            this.bCooler2 = new System.Windows.Forms.Button();
            this.rbSeperateGuideCamera = new System.Windows.Forms.RadioButton();
            this.cbLogFile = new System.Windows.Forms.CheckBox();
            this.cbSimulate = new System.Windows.Forms.CheckBox();
            this.bSettings = new System.Windows.Forms.Button();
            this.bFilterSet = new System.Windows.Forms.Button();
            this.bOptions = new System.Windows.Forms.Button();
            this.lFilterWheel = new System.Windows.Forms.Label();
            this.cbFilterWheel = new System.Windows.Forms.ComboBox();
            this.rbWithoutGuide = new System.Windows.Forms.RadioButton();
            this.rbExternalGuide = new System.Windows.Forms.RadioButton();
            this.rbInternalGuide = new System.Windows.Forms.RadioButton();
            this.bConnect = new System.Windows.Forms.Button();
            this.pMainCamera = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tPosGuide = new System.Windows.Forms.TextBox();
            this.tPosMain = new System.Windows.Forms.TextBox();
            this.bPos = new System.Windows.Forms.Button();
            this.tName = new System.Windows.Forms.TextBox();
            this.pbFilterImage = new System.Windows.Forms.PictureBox();
            this.cbSequence = new System.Windows.Forms.CheckBox();
            this.lSequence = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbBias = new System.Windows.Forms.RadioButton();
            this.cbFlatAuto = new System.Windows.Forms.CheckBox();
            this.rbDark = new System.Windows.Forms.RadioButton();
            this.rbFlat = new System.Windows.Forms.RadioButton();
            this.rbLight = new System.Windows.Forms.RadioButton();
            this.lRestTime = new System.Windows.Forms.Label();
            this.progbPercent = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.tExposure = new System.Windows.Forms.TextBox();
            this.bSetSequence = new System.Windows.Forms.Button();
            this.rb2x2 = new System.Windows.Forms.RadioButton();
            this.rb1x1 = new System.Windows.Forms.RadioButton();
            this.bFocus = new System.Windows.Forms.Button();
            this.bColor = new System.Windows.Forms.Button();
            this.bExposure = new System.Windows.Forms.Button();
            this.pGuideCamera = new System.Windows.Forms.Panel();
            this.cbTarget = new System.Windows.Forms.CheckBox();
            this.bTarget = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.numCorr = new System.Windows.Forms.NumericUpDown();
            this.cbFixGuideExposure = new System.Windows.Forms.CheckBox();
            this.cbXY = new System.Windows.Forms.CheckBox();
            this.lRelX = new System.Windows.Forms.Label();
            this.numRelayAggressX = new System.Windows.Forms.NumericUpDown();
            this.lRemoveHotpixel = new System.Windows.Forms.Label();
            this.cbNewGuideExpTime = new System.Windows.Forms.CheckBox();
            this.bRepos = new System.Windows.Forms.Button();
            this.cbGuiderBin = new System.Windows.Forms.CheckBox();
            this.cbDither = new System.Windows.Forms.CheckBox();
            this.cbAutoRefind = new System.Windows.Forms.CheckBox();
            this.cbAO = new System.Windows.Forms.CheckBox();
            this.lGuideStarPosition = new System.Windows.Forms.Label();
            this.bSelectGuideStar = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.numAverage = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tMinExpTime = new System.Windows.Forms.TextBox();
            this.lRelY = new System.Windows.Forms.Label();
            this.bGuide = new System.Windows.Forms.Button();
            this.numRelayAggress = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numAoAggress = new System.Windows.Forms.NumericUpDown();
            this.bFocusGuider = new System.Windows.Forms.Button();
            this.pGuideError = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tObject = new System.Windows.Forms.TextBox();
            this.lWorkingPath = new System.Windows.Forms.Label();
            this.bSetWorkingPath = new System.Windows.Forms.Button();
            this.pRightSide = new System.Windows.Forms.Panel();
            this.bOut2 = new System.Windows.Forms.Button();
            this.bOut1 = new System.Windows.Forms.Button();
            this.cbNightView = new System.Windows.Forms.CheckBox();
            this.cbSuspendGuiding = new System.Windows.Forms.CheckBox();
            this.pGuideDisplay = new System.Windows.Forms.Panel();
            this.lGuideBrightness = new System.Windows.Forms.Label();
            this.bGuiderBrightnessMinus = new System.Windows.Forms.Button();
            this.bGuiderBrightnessPlus = new System.Windows.Forms.Button();
            this.lMaxCorrY = new System.Windows.Forms.Label();
            this.lActualCorrY = new System.Windows.Forms.Label();
            this.bClrMax = new System.Windows.Forms.Button();
            this.lAvgY = new System.Windows.Forms.Label();
            this.lAvgX = new System.Windows.Forms.Label();
            this.bYm = new System.Windows.Forms.Button();
            this.bYp = new System.Windows.Forms.Button();
            this.bXm = new System.Windows.Forms.Button();
            this.bXp = new System.Windows.Forms.Button();
            this.lAoY = new System.Windows.Forms.Label();
            this.lAoX = new System.Windows.Forms.Label();
            this.lActualCorrX = new System.Windows.Forms.Label();
            this.lMaxCorrX = new System.Windows.Forms.Label();
            this.lExpTime = new System.Windows.Forms.Label();
            this.lHz = new System.Windows.Forms.Label();
            this.lGuideValue = new System.Windows.Forms.Label();
            this.rbG32 = new System.Windows.Forms.RadioButton();
            this.rbG24 = new System.Windows.Forms.RadioButton();
            this.rbG16 = new System.Windows.Forms.RadioButton();
            this.rbG12 = new System.Windows.Forms.RadioButton();
            this.pbGuideDisplay = new System.Windows.Forms.PictureBox();
            this.bOpenImage = new System.Windows.Forms.Button();
            this.pCalibrate = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.numCalExpTime = new System.Windows.Forms.NumericUpDown();
            this.cbMeridianFlip = new System.Windows.Forms.CheckBox();
            this.cbManual = new System.Windows.Forms.CheckBox();
            this.bCalibrate = new System.Windows.Forms.Button();
            this.bCalibrateAO = new System.Windows.Forms.Button();
            this.numCalY = new System.Windows.Forms.NumericUpDown();
            this.numCalX = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbAudioAlarm = new System.Windows.Forms.CheckBox();
            this.bCCDInfo = new System.Windows.Forms.Button();
            this.cbAlarmImage = new System.Windows.Forms.CheckBox();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer1s = new System.Windows.Forms.Timer(this.components);
            this.timerTemp = new System.Windows.Forms.Timer(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.bUserManual = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.bSpectro = new System.Windows.Forms.Button();
            this.pSetup.SuspendLayout();
            this.tabCooler.SuspendLayout();
            this.tabMainCooler.SuspendLayout();
            this.tabGuiderCooler.SuspendLayout();
            this.pMainCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage)).BeginInit();
            this.panel1.SuspendLayout();
            this.pGuideCamera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCorr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayAggressX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAverage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayAggress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAoAggress)).BeginInit();
            this.pGuideError.SuspendLayout();
            this.pRightSide.SuspendLayout();
            this.pGuideDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGuideDisplay)).BeginInit();
            this.pCalibrate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCalExpTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCalY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCalX)).BeginInit();
            this.SuspendLayout();
            // 
            // pSetup
            // 
            this.pSetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pSetup.Controls.Add(this.bSpectro);
            this.pSetup.Controls.Add(this.bAscom);
            this.pSetup.Controls.Add(this.ipLabel);
            this.pSetup.Controls.Add(this.cbEthernet);
            this.pSetup.Controls.Add(this.tabCooler);
            this.pSetup.Controls.Add(this.rbSeperateGuideCamera);
            this.pSetup.Controls.Add(this.cbLogFile);
            this.pSetup.Controls.Add(this.cbSimulate);
            this.pSetup.Controls.Add(this.bSettings);
            this.pSetup.Controls.Add(this.bFilterSet);
            this.pSetup.Controls.Add(this.bOptions);
            this.pSetup.Controls.Add(this.lFilterWheel);
            this.pSetup.Controls.Add(this.cbFilterWheel);
            this.pSetup.Controls.Add(this.rbWithoutGuide);
            this.pSetup.Controls.Add(this.rbExternalGuide);
            this.pSetup.Controls.Add(this.rbInternalGuide);
            this.pSetup.Controls.Add(this.bConnect);
            this.pSetup.Location = new System.Drawing.Point(9, 9);
            this.pSetup.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pSetup.Name = "pSetup";
            this.pSetup.Size = new System.Drawing.Size(367, 530);
            this.pSetup.TabIndex = 0;
            // 
            // bAscom
            // 
            this.bAscom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bAscom.Location = new System.Drawing.Point(140, 445);
            this.bAscom.Name = "bAscom";
            this.bAscom.Size = new System.Drawing.Size(84, 37);
            this.bAscom.TabIndex = 13;
            this.bAscom.Text = "ASCOM";
            this.bAscom.UseVisualStyleBackColor = true;
            this.bAscom.Click += new System.EventHandler(this.bAscom_Click);
            // 
            // ipLabel
            // 
            this.ipLabel.ForeColor = System.Drawing.Color.Olive;
            this.ipLabel.Location = new System.Drawing.Point(188, 112);
            this.ipLabel.Name = "lIp";
            this.ipLabel.Size = new System.Drawing.Size(165, 22);
            this.ipLabel.TabIndex = 72;
            this.ipLabel.Text = "IP";
            this.ipLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ipLabel.Visible = false;
            // 
            // cbEthernet
            // 
            this.cbEthernet.AutoSize = true;
            this.cbEthernet.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEthernet.Location = new System.Drawing.Point(250, 86);
            this.cbEthernet.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbEthernet.Name = "cbEthernet";
            this.cbEthernet.Size = new System.Drawing.Size(97, 24);
            this.cbEthernet.TabIndex = 4;
            this.cbEthernet.Text = "Ethernet";
            this.cbEthernet.UseVisualStyleBackColor = true;
            this.cbEthernet.CheckedChanged += new System.EventHandler(this.cbEthernet_CheckedChanged);
            // 
            // tabCooler
            // 
            this.tabCooler.Controls.Add(this.tabMainCooler);
            this.tabCooler.Controls.Add(this.tabGuiderCooler);
            this.tabCooler.Location = new System.Drawing.Point(2, 168);
            this.tabCooler.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabCooler.Name = "tabCooler";
            this.tabCooler.SelectedIndex = 0;
            this.tabCooler.Size = new System.Drawing.Size(364, 177);
            this.tabCooler.TabIndex = 48;
            // 
            // tabMainCooler
            // 
            this.tabMainCooler.Controls.Add(this.label15);
            this.tabMainCooler.Controls.Add(this.lChipTemp_1);
            this.tabMainCooler.Controls.Add(this.cbLeaveCoolerOn1);
            this.tabMainCooler.Controls.Add(this.lChipTemp1);
            this.tabMainCooler.Controls.Add(this.cbCoolerAutoOn1);
            this.tabMainCooler.Controls.Add(this.lSetTemp1);
            this.tabMainCooler.Controls.Add(this.bSetTemp1);
            this.tabMainCooler.Controls.Add(this.lCooler_1);
            this.tabMainCooler.Controls.Add(this.lCooler1);
            this.tabMainCooler.Controls.Add(this.bCooler1);
            this.tabMainCooler.Location = new System.Drawing.Point(4, 29);
            this.tabMainCooler.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabMainCooler.Name = "tabMainCooler";
            this.tabMainCooler.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabMainCooler.Size = new System.Drawing.Size(356, 144);
            this.tabMainCooler.TabIndex = 0;
            this.tabMainCooler.Text = "Main";
            this.tabMainCooler.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(8, 108);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(52, 22);
            this.label15.TabIndex = 70;
            this.label15.Text = "Main";
            // 
            // lChipTemp_1
            // 
            this.lChipTemp_1.AutoSize = true;
            this.lChipTemp_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lChipTemp_1.Location = new System.Drawing.Point(8, 8);
            this.lChipTemp_1.Name = "lChipTemp_1";
            this.lChipTemp_1.Size = new System.Drawing.Size(120, 25);
            this.lChipTemp_1.TabIndex = 53;
            this.lChipTemp_1.Text = "Chip Temp.:";
            // 
            // cbLeaveCoolerOn1
            // 
            this.cbLeaveCoolerOn1.AutoSize = true;
            this.cbLeaveCoolerOn1.Location = new System.Drawing.Point(135, 108);
            this.cbLeaveCoolerOn1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbLeaveCoolerOn1.Name = "cbLeaveCoolerOn1";
            this.cbLeaveCoolerOn1.Size = new System.Drawing.Size(112, 24);
            this.cbLeaveCoolerOn1.TabIndex = 8;
            this.cbLeaveCoolerOn1.Text = "Leave it on";
            this.cbLeaveCoolerOn1.UseVisualStyleBackColor = true;
            this.cbLeaveCoolerOn1.CheckedChanged += new System.EventHandler(this.cbLeaveCoolerOn1_CheckedChanged);
            // 
            // lChipTemp1
            // 
            this.lChipTemp1.AutoSize = true;
            this.lChipTemp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lChipTemp1.Location = new System.Drawing.Point(134, 8);
            this.lChipTemp1.Name = "lChipTemp1";
            this.lChipTemp1.Size = new System.Drawing.Size(24, 25);
            this.lChipTemp1.TabIndex = 55;
            this.lChipTemp1.Text = "?";
            // 
            // cbCoolerAutoOn1
            // 
            this.cbCoolerAutoOn1.AutoSize = true;
            this.cbCoolerAutoOn1.Location = new System.Drawing.Point(255, 108);
            this.cbCoolerAutoOn1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbCoolerAutoOn1.Name = "cbCoolerAutoOn1";
            this.cbCoolerAutoOn1.Size = new System.Drawing.Size(95, 24);
            this.cbCoolerAutoOn1.TabIndex = 9;
            this.cbCoolerAutoOn1.Text = "Auto-On";
            this.cbCoolerAutoOn1.UseVisualStyleBackColor = true;
            this.cbCoolerAutoOn1.CheckedChanged += new System.EventHandler(this.cbCoolerAutoOn1_CheckedChanged);
            // 
            // lSetTemp1
            // 
            this.lSetTemp1.AutoSize = true;
            this.lSetTemp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lSetTemp1.Location = new System.Drawing.Point(134, 43);
            this.lSetTemp1.Name = "lSetTemp1";
            this.lSetTemp1.Size = new System.Drawing.Size(23, 25);
            this.lSetTemp1.TabIndex = 56;
            this.lSetTemp1.Text = "?";
            // 
            // bSetTemp1
            // 
            this.bSetTemp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bSetTemp1.Location = new System.Drawing.Point(12, 35);
            this.bSetTemp1.Name = "bSetTemp1";
            this.bSetTemp1.Size = new System.Drawing.Size(116, 37);
            this.bSetTemp1.TabIndex = 6;
            this.bSetTemp1.Text = "Set Temp.";
            this.bSetTemp1.UseVisualStyleBackColor = true;
            this.bSetTemp1.Click += new System.EventHandler(this.bSetTemp1_Click);
            // 
            // lCooler_1
            // 
            this.lCooler_1.AutoSize = true;
            this.lCooler_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lCooler_1.Location = new System.Drawing.Point(51, 75);
            this.lCooler_1.Name = "lCooler_1";
            this.lCooler_1.Size = new System.Drawing.Size(76, 25);
            this.lCooler_1.TabIndex = 58;
            this.lCooler_1.Text = "Cooler:";
            // 
            // lCooler1
            // 
            this.lCooler1.AutoSize = true;
            this.lCooler1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lCooler1.Location = new System.Drawing.Point(134, 75);
            this.lCooler1.Name = "lCooler1";
            this.lCooler1.Size = new System.Drawing.Size(24, 25);
            this.lCooler1.TabIndex = 59;
            this.lCooler1.Text = "?";
            // 
            // bCooler1
            // 
            this.bCooler1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bCooler1.Location = new System.Drawing.Point(268, 12);
            this.bCooler1.Name = "bCooler1";
            this.bCooler1.Size = new System.Drawing.Size(74, 63);
            this.bCooler1.TabIndex = 7;
            this.bCooler1.Text = "Cooler";
            this.bCooler1.UseVisualStyleBackColor = true;
            this.bCooler1.Click += new System.EventHandler(this.bCooler1_Click);
            // 
            // tabGuiderCooler
            // 
            this.tabGuiderCooler.Controls.Add(this.label14);
            this.tabGuiderCooler.Controls.Add(this.lChipTemp_2);
            this.tabGuiderCooler.Controls.Add(this.cbLeaveCoolerOn2);
            this.tabGuiderCooler.Controls.Add(this.lChipTemp2);
            this.tabGuiderCooler.Controls.Add(this.cbCoolerAutoOn2);
            this.tabGuiderCooler.Controls.Add(this.lSetTemp2);
            this.tabGuiderCooler.Controls.Add(this.bSetTemp2);
            this.tabGuiderCooler.Controls.Add(this.lCooler_2);
            this.tabGuiderCooler.Controls.Add(this.lCooler2);
            this.tabGuiderCooler.Controls.Add(this.bCooler2);
            this.tabGuiderCooler.Location = new System.Drawing.Point(4, 29);
            this.tabGuiderCooler.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabGuiderCooler.Name = "tabGuiderCooler";
            this.tabGuiderCooler.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tabGuiderCooler.Size = new System.Drawing.Size(356, 144);
            this.tabGuiderCooler.TabIndex = 1;
            this.tabGuiderCooler.Text = "Guider";
            this.tabGuiderCooler.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(8, 108);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(70, 22);
            this.label14.TabIndex = 79;
            this.label14.Text = "Guider";
            // 
            // lChipTemp_2
            // 
            this.lChipTemp_2.AutoSize = true;
            this.lChipTemp_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lChipTemp_2.Location = new System.Drawing.Point(8, 8);
            this.lChipTemp_2.Name = "lChipTemp_2";
            this.lChipTemp_2.Size = new System.Drawing.Size(120, 25);
            this.lChipTemp_2.TabIndex = 70;
            this.lChipTemp_2.Text = "Chip Temp.:";
            // 
            // cbLeaveCoolerOn2
            // 
            this.cbLeaveCoolerOn2.AutoSize = true;
            this.cbLeaveCoolerOn2.Location = new System.Drawing.Point(135, 108);
            this.cbLeaveCoolerOn2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbLeaveCoolerOn2.Name = "cbLeaveCoolerOn2";
            this.cbLeaveCoolerOn2.Size = new System.Drawing.Size(112, 24);
            this.cbLeaveCoolerOn2.TabIndex = 78;
            this.cbLeaveCoolerOn2.Text = "Leave it on";
            this.cbLeaveCoolerOn2.UseVisualStyleBackColor = true;
            this.cbLeaveCoolerOn2.CheckedChanged += new System.EventHandler(this.cbLeaveCoolerOn2_CheckedChanged);
            // 
            // lChipTemp2
            // 
            this.lChipTemp2.AutoSize = true;
            this.lChipTemp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lChipTemp2.Location = new System.Drawing.Point(134, 8);
            this.lChipTemp2.Name = "lChipTemp2";
            this.lChipTemp2.Size = new System.Drawing.Size(24, 25);
            this.lChipTemp2.TabIndex = 71;
            this.lChipTemp2.Text = "?";
            // 
            // cbCoolerAutoOn2
            // 
            this.cbCoolerAutoOn2.AutoSize = true;
            this.cbCoolerAutoOn2.Location = new System.Drawing.Point(255, 108);
            this.cbCoolerAutoOn2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbCoolerAutoOn2.Name = "cbCoolerAutoOn2";
            this.cbCoolerAutoOn2.Size = new System.Drawing.Size(95, 24);
            this.cbCoolerAutoOn2.TabIndex = 77;
            this.cbCoolerAutoOn2.Text = "Auto-On";
            this.cbCoolerAutoOn2.UseVisualStyleBackColor = true;
            this.cbCoolerAutoOn2.CheckedChanged += new System.EventHandler(this.cbCoolerAutoOn2_CheckedChanged);
            // 
            // lSetTemp2
            // 
            this.lSetTemp2.AutoSize = true;
            this.lSetTemp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lSetTemp2.Location = new System.Drawing.Point(134, 43);
            this.lSetTemp2.Name = "lSetTemp2";
            this.lSetTemp2.Size = new System.Drawing.Size(23, 25);
            this.lSetTemp2.TabIndex = 72;
            this.lSetTemp2.Text = "?";
            // 
            // bSetTemp2
            // 
            this.bSetTemp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bSetTemp2.Location = new System.Drawing.Point(12, 35);
            this.bSetTemp2.Name = "bSetTemp2";
            this.bSetTemp2.Size = new System.Drawing.Size(116, 37);
            this.bSetTemp2.TabIndex = 73;
            this.bSetTemp2.Text = "Set Temp.";
            this.bSetTemp2.UseVisualStyleBackColor = true;
            this.bSetTemp2.Click += new System.EventHandler(this.bSetTemp2_Click);
            // 
            // lCooler_2
            // 
            this.lCooler_2.AutoSize = true;
            this.lCooler_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lCooler_2.Location = new System.Drawing.Point(51, 75);
            this.lCooler_2.Name = "lCooler_2";
            this.lCooler_2.Size = new System.Drawing.Size(76, 25);
            this.lCooler_2.TabIndex = 74;
            this.lCooler_2.Text = "Cooler:";
            // 
            // lCooler2
            // 
            this.lCooler2.AutoSize = true;
            this.lCooler2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lCooler2.Location = new System.Drawing.Point(134, 75);
            this.lCooler2.Name = "lCooler2";
            this.lCooler2.Size = new System.Drawing.Size(24, 25);
            this.lCooler2.TabIndex = 75;
            this.lCooler2.Text = "?";
            // 
            // bCooler2
            // 
            this.bCooler2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bCooler2.Location = new System.Drawing.Point(268, 12);
            this.bCooler2.Name = "bCooler2";
            this.bCooler2.Size = new System.Drawing.Size(74, 63);
            this.bCooler2.TabIndex = 76;
            this.bCooler2.Text = "Cooler";
            this.bCooler2.UseVisualStyleBackColor = true;
            this.bCooler2.Click += new System.EventHandler(this.bCooler2_Click);
            // 
            // rbSeperateGuideCamera
            // 
            this.rbSeperateGuideCamera.AutoSize = true;
            this.rbSeperateGuideCamera.Location = new System.Drawing.Point(10, 134);
            this.rbSeperateGuideCamera.Name = "rbSeperateGuideCamera";
            this.rbSeperateGuideCamera.Size = new System.Drawing.Size(203, 24);
            this.rbSeperateGuideCamera.TabIndex = 2;
            this.rbSeperateGuideCamera.TabStop = true;
            this.rbSeperateGuideCamera.Text = "2nd Camera for Guiding";
            this.rbSeperateGuideCamera.UseVisualStyleBackColor = true;
            this.rbSeperateGuideCamera.CheckedChanged += new System.EventHandler(this.rbSeperateGuideCamera_CheckedChanged);
            // 
            // cbLogFile
            // 
            this.cbLogFile.AutoSize = true;
            this.cbLogFile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbLogFile.Location = new System.Drawing.Point(256, 145);
            this.cbLogFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbLogFile.Name = "cbLogFile";
            this.cbLogFile.Size = new System.Drawing.Size(91, 24);
            this.cbLogFile.TabIndex = 5;
            this.cbLogFile.Text = "Log File";
            this.cbLogFile.UseVisualStyleBackColor = true;
            // 
            // cbSimulate
            // 
            this.cbSimulate.AutoSize = true;
            this.cbSimulate.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbSimulate.Location = new System.Drawing.Point(250, 48);
            this.cbSimulate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSimulate.Name = "cbSimulate";
            this.cbSimulate.Size = new System.Drawing.Size(97, 24);
            this.cbSimulate.TabIndex = 3;
            this.cbSimulate.Text = "Simulate";
            this.cbSimulate.UseVisualStyleBackColor = true;
            // 
            // bSettings
            // 
            this.bSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bSettings.Location = new System.Drawing.Point(237, 446);
            this.bSettings.Name = "bSettings";
            this.bSettings.Size = new System.Drawing.Size(116, 37);
            this.bSettings.TabIndex = 14;
            this.bSettings.Text = "Settings";
            this.bSettings.UseVisualStyleBackColor = true;
            this.bSettings.Click += new System.EventHandler(this.bSettings_Click);
            // 
            // bFilterSet
            // 
            this.bFilterSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bFilterSet.Location = new System.Drawing.Point(123, 397);
            this.bFilterSet.Name = "bFilterSet";
            this.bFilterSet.Size = new System.Drawing.Size(116, 37);
            this.bFilterSet.TabIndex = 11;
            this.bFilterSet.Text = "Set Filters";
            this.bFilterSet.UseVisualStyleBackColor = true;
            this.bFilterSet.Click += new System.EventHandler(this.bFilterSet_Click);
            // 
            // bOptions
            // 
            this.bOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bOptions.Location = new System.Drawing.Point(9, 445);
            this.bOptions.Name = "bOptions";
            this.bOptions.Size = new System.Drawing.Size(116, 37);
            this.bOptions.TabIndex = 12;
            this.bOptions.Text = "Options";
            this.bOptions.UseVisualStyleBackColor = true;
            this.bOptions.Click += new System.EventHandler(this.bOptions_Click);
            // 
            // lFilterWheel
            // 
            this.lFilterWheel.AutoSize = true;
            this.lFilterWheel.Location = new System.Drawing.Point(12, 400);
            this.lFilterWheel.Name = "lFilterWheel";
            this.lFilterWheel.Size = new System.Drawing.Size(93, 20);
            this.lFilterWheel.TabIndex = 62;
            this.lFilterWheel.Text = "Filter Wheel";
            // 
            // cbFilterWheel
            // 
            this.cbFilterWheel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilterWheel.FormattingEnabled = true;
            this.cbFilterWheel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbFilterWheel.Location = new System.Drawing.Point(10, 358);
            this.cbFilterWheel.Name = "cbFilterWheel";
            this.cbFilterWheel.Size = new System.Drawing.Size(340, 28);
            this.cbFilterWheel.TabIndex = 10;
            this.cbFilterWheel.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel_SelectedIndexChanged);
            // 
            // rbWithoutGuide
            // 
            this.rbWithoutGuide.AutoSize = true;
            this.rbWithoutGuide.Location = new System.Drawing.Point(10, 105);
            this.rbWithoutGuide.Name = "rbWithoutGuide";
            this.rbWithoutGuide.Size = new System.Drawing.Size(168, 24);
            this.rbWithoutGuide.TabIndex = 2;
            this.rbWithoutGuide.TabStop = true;
            this.rbWithoutGuide.Text = "without Guide Chip";
            this.rbWithoutGuide.UseVisualStyleBackColor = true;
            this.rbWithoutGuide.CheckedChanged += new System.EventHandler(this.rbWithoutGuide_CheckedChanged);
            // 
            // rbExternalGuide
            // 
            this.rbExternalGuide.AutoSize = true;
            this.rbExternalGuide.Location = new System.Drawing.Point(10, 75);
            this.rbExternalGuide.Name = "rbExternalGuide";
            this.rbExternalGuide.Size = new System.Drawing.Size(205, 24);
            this.rbExternalGuide.TabIndex = 2;
            this.rbExternalGuide.TabStop = true;
            this.rbExternalGuide.Text = "with external Guide Chip";
            this.rbExternalGuide.UseVisualStyleBackColor = true;
            this.rbExternalGuide.CheckedChanged += new System.EventHandler(this.rbExternalGuide_CheckedChanged);
            // 
            // rbInternalGuide
            // 
            this.rbInternalGuide.AutoSize = true;
            this.rbInternalGuide.Location = new System.Drawing.Point(10, 48);
            this.rbInternalGuide.Name = "rbInternalGuide";
            this.rbInternalGuide.Size = new System.Drawing.Size(201, 24);
            this.rbInternalGuide.TabIndex = 2;
            this.rbInternalGuide.TabStop = true;
            this.rbInternalGuide.Text = "with internal Guide Chip";
            this.rbInternalGuide.UseVisualStyleBackColor = true;
            this.rbInternalGuide.CheckedChanged += new System.EventHandler(this.rbInternalGuide_CheckedChanged);
            // 
            // bConnect
            // 
            this.bConnect.Location = new System.Drawing.Point(10, 5);
            this.bConnect.Name = "bConnect";
            this.bConnect.Size = new System.Drawing.Size(338, 37);
            this.bConnect.TabIndex = 1;
            this.bConnect.Text = "Connect Sbig Camera";
            this.bConnect.UseVisualStyleBackColor = true;
            this.bConnect.Click += new System.EventHandler(this.bConnect_Click);
            // 
            // pMainCamera
            // 
            this.pMainCamera.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pMainCamera.Controls.Add(this.label17);
            this.pMainCamera.Controls.Add(this.label16);
            this.pMainCamera.Controls.Add(this.tPosGuide);
            this.pMainCamera.Controls.Add(this.tPosMain);
            this.pMainCamera.Controls.Add(this.bPos);
            this.pMainCamera.Controls.Add(this.tName);
            this.pMainCamera.Controls.Add(this.pbFilterImage);
            this.pMainCamera.Controls.Add(this.cbSequence);
            this.pMainCamera.Controls.Add(this.lSequence);
            this.pMainCamera.Controls.Add(this.label3);
            this.pMainCamera.Controls.Add(this.panel1);
            this.pMainCamera.Controls.Add(this.lRestTime);
            this.pMainCamera.Controls.Add(this.progbPercent);
            this.pMainCamera.Controls.Add(this.label1);
            this.pMainCamera.Controls.Add(this.tExposure);
            this.pMainCamera.Controls.Add(this.bSetSequence);
            this.pMainCamera.Controls.Add(this.rb2x2);
            this.pMainCamera.Controls.Add(this.rb1x1);
            this.pMainCamera.Controls.Add(this.bFocus);
            this.pMainCamera.Controls.Add(this.bColor);
            this.pMainCamera.Controls.Add(this.bExposure);
            this.pMainCamera.Location = new System.Drawing.Point(381, 9);
            this.pMainCamera.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pMainCamera.Name = "pMainCamera";
            this.pMainCamera.Size = new System.Drawing.Size(416, 236);
            this.pMainCamera.TabIndex = 39;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label17.Location = new System.Drawing.Point(368, 177);
            this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(22, 20);
            this.label17.TabIndex = 43;
            this.label17.Text = "G";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label16.Location = new System.Drawing.Point(296, 177);
            this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 20);
            this.label16.TabIndex = 42;
            this.label16.Text = "M";
            // 
            // tPosGuide
            // 
            this.tPosGuide.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tPosGuide.Location = new System.Drawing.Point(345, 197);
            this.tPosGuide.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tPosGuide.Name = "tPosGuide";
            this.tPosGuide.Size = new System.Drawing.Size(64, 30);
            this.tPosGuide.TabIndex = 41;
            this.tPosGuide.Leave += new System.EventHandler(this.tPosGuide_Leave);
            // 
            // tPosMain
            // 
            this.tPosMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tPosMain.Location = new System.Drawing.Point(270, 197);
            this.tPosMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tPosMain.Name = "tPosMain";
            this.tPosMain.Size = new System.Drawing.Size(64, 30);
            this.tPosMain.TabIndex = 40;
            this.tPosMain.Leave += new System.EventHandler(this.tPosMain_Leave);
            // 
            // bPos
            // 
            this.bPos.Enabled = false;
            this.bPos.Location = new System.Drawing.Point(314, 138);
            this.bPos.Name = "bPos";
            this.bPos.Size = new System.Drawing.Size(96, 37);
            this.bPos.TabIndex = 39;
            this.bPos.Text = "Pos.";
            this.bPos.UseVisualStyleBackColor = true;
            this.bPos.Click += new System.EventHandler(this.bPos_Click);
            // 
            // tName
            // 
            this.tName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tName.Location = new System.Drawing.Point(148, 97);
            this.tName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tName.Name = "tName";
            this.tName.Size = new System.Drawing.Size(116, 30);
            this.tName.TabIndex = 38;
            // 
            // pbFilterImage
            // 
            this.pbFilterImage.Location = new System.Drawing.Point(178, 11);
            this.pbFilterImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbFilterImage.Name = "pbFilterImage";
            this.pbFilterImage.Size = new System.Drawing.Size(26, 26);
            this.pbFilterImage.TabIndex = 37;
            this.pbFilterImage.TabStop = false;
            // 
            // cbSequence
            // 
            this.cbSequence.AutoSize = true;
            this.cbSequence.Location = new System.Drawing.Point(148, 202);
            this.cbSequence.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSequence.Name = "cbSequence";
            this.cbSequence.Size = new System.Drawing.Size(108, 24);
            this.cbSequence.TabIndex = 23;
            this.cbSequence.Text = "Sequence";
            this.cbSequence.UseVisualStyleBackColor = true;
            this.cbSequence.CheckedChanged += new System.EventHandler(this.cbSequence_CheckedChanged);
            // 
            // lSequence
            // 
            this.lSequence.AutoSize = true;
            this.lSequence.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lSequence.Location = new System.Drawing.Point(9, 166);
            this.lSequence.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lSequence.Name = "lSequence";
            this.lSequence.Size = new System.Drawing.Size(19, 25);
            this.lSequence.TabIndex = 19;
            this.lSequence.Text = "-";
            this.lSequence.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(216, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 22);
            this.label3.TabIndex = 18;
            this.label3.Text = "Main";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbBias);
            this.panel1.Controls.Add(this.cbFlatAuto);
            this.panel1.Controls.Add(this.rbDark);
            this.panel1.Controls.Add(this.rbFlat);
            this.panel1.Controls.Add(this.rbLight);
            this.panel1.Location = new System.Drawing.Point(4, 46);
            this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(410, 45);
            this.panel1.TabIndex = 14;
            // 
            // rbBias
            // 
            this.rbBias.AutoSize = true;
            this.rbBias.Location = new System.Drawing.Point(159, 14);
            this.rbBias.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbBias.Name = "rbBias";
            this.rbBias.Size = new System.Drawing.Size(65, 24);
            this.rbBias.TabIndex = 17;
            this.rbBias.TabStop = true;
            this.rbBias.Text = "Bias";
            this.rbBias.UseVisualStyleBackColor = true;
            this.rbBias.CheckedChanged += new System.EventHandler(this.rbBias_CheckedChanged);
            // 
            // cbFlatAuto
            // 
            this.cbFlatAuto.AutoSize = true;
            this.cbFlatAuto.Location = new System.Drawing.Point(309, 15);
            this.cbFlatAuto.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbFlatAuto.Name = "cbFlatAuto";
            this.cbFlatAuto.Size = new System.Drawing.Size(101, 24);
            this.cbFlatAuto.TabIndex = 18;
            this.cbFlatAuto.Text = "Flat-Auto";
            this.cbFlatAuto.UseVisualStyleBackColor = true;
            // 
            // rbDark
            // 
            this.rbDark.AutoSize = true;
            this.rbDark.Location = new System.Drawing.Point(84, 14);
            this.rbDark.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbDark.Name = "rbDark";
            this.rbDark.Size = new System.Drawing.Size(68, 24);
            this.rbDark.TabIndex = 17;
            this.rbDark.TabStop = true;
            this.rbDark.Text = "Dark";
            this.rbDark.UseVisualStyleBackColor = true;
            // 
            // rbFlat
            // 
            this.rbFlat.AutoSize = true;
            this.rbFlat.Location = new System.Drawing.Point(240, 14);
            this.rbFlat.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbFlat.Name = "rbFlat";
            this.rbFlat.Size = new System.Drawing.Size(61, 24);
            this.rbFlat.TabIndex = 17;
            this.rbFlat.TabStop = true;
            this.rbFlat.Text = "Flat";
            this.rbFlat.UseVisualStyleBackColor = true;
            // 
            // rbLight
            // 
            this.rbLight.AutoSize = true;
            this.rbLight.Location = new System.Drawing.Point(4, 14);
            this.rbLight.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbLight.Name = "rbLight";
            this.rbLight.Size = new System.Drawing.Size(69, 24);
            this.rbLight.TabIndex = 17;
            this.rbLight.TabStop = true;
            this.rbLight.Text = "Light";
            this.rbLight.UseVisualStyleBackColor = true;
            // 
            // lRestTime
            // 
            this.lRestTime.AutoSize = true;
            this.lRestTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lRestTime.Location = new System.Drawing.Point(141, 143);
            this.lRestTime.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRestTime.Name = "lRestTime";
            this.lRestTime.Size = new System.Drawing.Size(19, 25);
            this.lRestTime.TabIndex = 12;
            this.lRestTime.Text = "-";
            this.lRestTime.Visible = false;
            // 
            // progbPercent
            // 
            this.progbPercent.Location = new System.Drawing.Point(4, 143);
            this.progbPercent.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.progbPercent.Name = "progbPercent";
            this.progbPercent.Size = new System.Drawing.Size(128, 22);
            this.progbPercent.TabIndex = 11;
            this.progbPercent.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label1.Location = new System.Drawing.Point(368, 102);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 25);
            this.label1.TabIndex = 9;
            this.label1.Text = "sec";
            // 
            // tExposure
            // 
            this.tExposure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tExposure.Location = new System.Drawing.Point(276, 97);
            this.tExposure.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tExposure.Name = "tExposure";
            this.tExposure.Size = new System.Drawing.Size(90, 30);
            this.tExposure.TabIndex = 20;
            // 
            // bSetSequence
            // 
            this.bSetSequence.Location = new System.Drawing.Point(3, 194);
            this.bSetSequence.Name = "bSetSequence";
            this.bSetSequence.Size = new System.Drawing.Size(129, 37);
            this.bSetSequence.TabIndex = 22;
            this.bSetSequence.Text = "Set Sequence";
            this.bSetSequence.UseVisualStyleBackColor = true;
            this.bSetSequence.Click += new System.EventHandler(this.bSetSequence_Click);
            // 
            // rb2x2
            // 
            this.rb2x2.AutoSize = true;
            this.rb2x2.Location = new System.Drawing.Point(222, 166);
            this.rb2x2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rb2x2.Name = "rb2x2";
            this.rb2x2.Size = new System.Drawing.Size(67, 24);
            this.rb2x2.TabIndex = 21;
            this.rb2x2.TabStop = true;
            this.rb2x2.Text = "2 x 2";
            this.rb2x2.UseVisualStyleBackColor = true;
            // 
            // rb1x1
            // 
            this.rb1x1.AutoSize = true;
            this.rb1x1.Location = new System.Drawing.Point(222, 138);
            this.rb1x1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rb1x1.Name = "rb1x1";
            this.rb1x1.Size = new System.Drawing.Size(67, 24);
            this.rb1x1.TabIndex = 21;
            this.rb1x1.TabStop = true;
            this.rb1x1.Text = "1 x 1";
            this.rb1x1.UseVisualStyleBackColor = true;
            // 
            // bFocus
            // 
            this.bFocus.Location = new System.Drawing.Point(286, 6);
            this.bFocus.Name = "bFocus";
            this.bFocus.Size = new System.Drawing.Size(111, 37);
            this.bFocus.TabIndex = 16;
            this.bFocus.Text = "Focus";
            this.bFocus.UseVisualStyleBackColor = true;
            this.bFocus.Click += new System.EventHandler(this.bFocus_Click);
            // 
            // bColor
            // 
            this.bColor.Location = new System.Drawing.Point(3, 6);
            this.bColor.Name = "bColor";
            this.bColor.Size = new System.Drawing.Size(171, 37);
            this.bColor.TabIndex = 15;
            this.bColor.Text = "Color";
            this.bColor.UseVisualStyleBackColor = true;
            this.bColor.Click += new System.EventHandler(this.bColor_Click);
            // 
            // bExposure
            // 
            this.bExposure.Location = new System.Drawing.Point(3, 97);
            this.bExposure.Name = "bExposure";
            this.bExposure.Size = new System.Drawing.Size(129, 37);
            this.bExposure.TabIndex = 19;
            this.bExposure.Text = "Exposure";
            this.bExposure.UseVisualStyleBackColor = true;
            this.bExposure.Click += new System.EventHandler(this.bExposure_Click);
            // 
            // pGuideCamera
            // 
            this.pGuideCamera.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pGuideCamera.Controls.Add(this.cbTarget);
            this.pGuideCamera.Controls.Add(this.bTarget);
            this.pGuideCamera.Controls.Add(this.label19);
            this.pGuideCamera.Controls.Add(this.numCorr);
            this.pGuideCamera.Controls.Add(this.cbFixGuideExposure);
            this.pGuideCamera.Controls.Add(this.cbXY);
            this.pGuideCamera.Controls.Add(this.lRelX);
            this.pGuideCamera.Controls.Add(this.numRelayAggressX);
            this.pGuideCamera.Controls.Add(this.lRemoveHotpixel);
            this.pGuideCamera.Controls.Add(this.cbNewGuideExpTime);
            this.pGuideCamera.Controls.Add(this.bRepos);
            this.pGuideCamera.Controls.Add(this.cbGuiderBin);
            this.pGuideCamera.Controls.Add(this.cbDither);
            this.pGuideCamera.Controls.Add(this.cbAutoRefind);
            this.pGuideCamera.Controls.Add(this.cbAO);
            this.pGuideCamera.Controls.Add(this.lGuideStarPosition);
            this.pGuideCamera.Controls.Add(this.bSelectGuideStar);
            this.pGuideCamera.Controls.Add(this.label18);
            this.pGuideCamera.Controls.Add(this.label8);
            this.pGuideCamera.Controls.Add(this.numAverage);
            this.pGuideCamera.Controls.Add(this.label7);
            this.pGuideCamera.Controls.Add(this.label11);
            this.pGuideCamera.Controls.Add(this.label10);
            this.pGuideCamera.Controls.Add(this.tMinExpTime);
            this.pGuideCamera.Controls.Add(this.lRelY);
            this.pGuideCamera.Controls.Add(this.bGuide);
            this.pGuideCamera.Controls.Add(this.numRelayAggress);
            this.pGuideCamera.Controls.Add(this.label4);
            this.pGuideCamera.Controls.Add(this.numAoAggress);
            this.pGuideCamera.Controls.Add(this.bFocusGuider);
            this.pGuideCamera.Location = new System.Drawing.Point(381, 257);
            this.pGuideCamera.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pGuideCamera.Name = "pGuideCamera";
            this.pGuideCamera.Size = new System.Drawing.Size(416, 282);
            this.pGuideCamera.TabIndex = 40;
            // 
            // cbTarget
            // 
            this.cbTarget.AutoSize = true;
            this.cbTarget.Location = new System.Drawing.Point(14, 191);
            this.cbTarget.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbTarget.Name = "cbTarget";
            this.cbTarget.Size = new System.Drawing.Size(22, 21);
            this.cbTarget.TabIndex = 46;
            this.cbTarget.UseVisualStyleBackColor = true;
            this.cbTarget.CheckedChanged += new System.EventHandler(this.cbTarget_CheckedChanged);
            // 
            // bTarget
            // 
            this.bTarget.Location = new System.Drawing.Point(42, 180);
            this.bTarget.Name = "bTarget";
            this.bTarget.Size = new System.Drawing.Size(87, 37);
            this.bTarget.TabIndex = 45;
            this.bTarget.Text = "Target";
            this.bTarget.UseVisualStyleBackColor = true;
            this.bTarget.Click += new System.EventHandler(this.bTarget_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label19.Location = new System.Drawing.Point(334, 172);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(87, 20);
            this.label19.TabIndex = 44;
            this.label19.Text = "Correction";
            // 
            // numCorr
            // 
            this.numCorr.Location = new System.Drawing.Point(352, 195);
            this.numCorr.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numCorr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCorr.Name = "numCorr";
            this.numCorr.Size = new System.Drawing.Size(57, 26);
            this.numCorr.TabIndex = 43;
            this.numCorr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCorr.ValueChanged += new System.EventHandler(this.numCorr_ValueChanged);
            // 
            // cbFixGuideExposure
            // 
            this.cbFixGuideExposure.AutoSize = true;
            this.cbFixGuideExposure.Location = new System.Drawing.Point(134, 75);
            this.cbFixGuideExposure.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbFixGuideExposure.Name = "cbFixGuideExposure";
            this.cbFixGuideExposure.Size = new System.Drawing.Size(55, 24);
            this.cbFixGuideExposure.TabIndex = 42;
            this.cbFixGuideExposure.Text = "Fix";
            this.cbFixGuideExposure.UseVisualStyleBackColor = true;
            this.cbFixGuideExposure.CheckedChanged += new System.EventHandler(this.cbFixGuideExposure_CheckedChanged);
            // 
            // cbXY
            // 
            this.cbXY.AutoSize = true;
            this.cbXY.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbXY.Location = new System.Drawing.Point(240, 71);
            this.cbXY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbXY.Name = "cbXY";
            this.cbXY.Size = new System.Drawing.Size(57, 24);
            this.cbXY.TabIndex = 41;
            this.cbXY.Text = "XY";
            this.cbXY.UseVisualStyleBackColor = true;
            this.cbXY.CheckedChanged += new System.EventHandler(this.cbXY_CheckedChanged);
            // 
            // lRelX
            // 
            this.lRelX.AutoSize = true;
            this.lRelX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lRelX.Location = new System.Drawing.Point(302, 71);
            this.lRelX.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRelX.Name = "lRelX";
            this.lRelX.Size = new System.Drawing.Size(49, 20);
            this.lRelX.TabIndex = 40;
            this.lRelX.Text = "Rel.X";
            // 
            // numRelayAggressX
            // 
            this.numRelayAggressX.Location = new System.Drawing.Point(354, 68);
            this.numRelayAggressX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numRelayAggressX.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numRelayAggressX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRelayAggressX.Name = "numRelayAggressX";
            this.numRelayAggressX.Size = new System.Drawing.Size(57, 26);
            this.numRelayAggressX.TabIndex = 39;
            this.numRelayAggressX.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numRelayAggressX.ValueChanged += new System.EventHandler(this.numRelayAggressX_ValueChanged);
            // 
            // lRemoveHotpixel
            // 
            this.lRemoveHotpixel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lRemoveHotpixel.ForeColor = System.Drawing.Color.DarkGreen;
            this.lRemoveHotpixel.Location = new System.Drawing.Point(328, 231);
            this.lRemoveHotpixel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRemoveHotpixel.Name = "lRemoveHotpixel";
            this.lRemoveHotpixel.Size = new System.Drawing.Size(86, 43);
            this.lRemoveHotpixel.TabIndex = 38;
            this.lRemoveHotpixel.Text = "Remove Hotpixel";
            // 
            // cbNewGuideExpTime
            // 
            this.cbNewGuideExpTime.AutoSize = true;
            this.cbNewGuideExpTime.Location = new System.Drawing.Point(14, 249);
            this.cbNewGuideExpTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbNewGuideExpTime.Name = "cbNewGuideExpTime";
            this.cbNewGuideExpTime.Size = new System.Drawing.Size(313, 24);
            this.cbNewGuideExpTime.TabIndex = 36;
            this.cbNewGuideExpTime.Text = "New Guide-Exp.time after CFW change";
            this.cbNewGuideExpTime.UseVisualStyleBackColor = true;
            // 
            // bRepos
            // 
            this.bRepos.Location = new System.Drawing.Point(148, 180);
            this.bRepos.Name = "bRepos";
            this.bRepos.Size = new System.Drawing.Size(87, 37);
            this.bRepos.TabIndex = 29;
            this.bRepos.Text = "Repos.";
            this.bRepos.UseVisualStyleBackColor = true;
            this.bRepos.Click += new System.EventHandler(this.bRepos_Click);
            // 
            // cbGuiderBin
            // 
            this.cbGuiderBin.AutoSize = true;
            this.cbGuiderBin.Location = new System.Drawing.Point(141, 222);
            this.cbGuiderBin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbGuiderBin.Name = "cbGuiderBin";
            this.cbGuiderBin.Size = new System.Drawing.Size(85, 24);
            this.cbGuiderBin.TabIndex = 34;
            this.cbGuiderBin.Text = "2x2 bin";
            this.cbGuiderBin.UseVisualStyleBackColor = true;
            this.cbGuiderBin.CheckedChanged += new System.EventHandler(this.cbGuiderBin_CheckedChanged);
            // 
            // cbDither
            // 
            this.cbDither.AutoSize = true;
            this.cbDither.Location = new System.Drawing.Point(246, 222);
            this.cbDither.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbDither.Name = "cbDither";
            this.cbDither.Size = new System.Drawing.Size(78, 24);
            this.cbDither.TabIndex = 35;
            this.cbDither.Text = "Dither";
            this.cbDither.UseVisualStyleBackColor = true;
            this.cbDither.CheckedChanged += new System.EventHandler(this.cbDither_CheckedChanged);
            // 
            // cbAutoRefind
            // 
            this.cbAutoRefind.AutoSize = true;
            this.cbAutoRefind.Location = new System.Drawing.Point(14, 222);
            this.cbAutoRefind.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbAutoRefind.Name = "cbAutoRefind";
            this.cbAutoRefind.Size = new System.Drawing.Size(121, 24);
            this.cbAutoRefind.TabIndex = 33;
            this.cbAutoRefind.Text = "Auto-Refind";
            this.cbAutoRefind.UseVisualStyleBackColor = true;
            this.cbAutoRefind.CheckedChanged += new System.EventHandler(this.cbAutoRefind_CheckedChanged);
            // 
            // cbAO
            // 
            this.cbAO.AutoSize = true;
            this.cbAO.BackColor = System.Drawing.SystemColors.Control;
            this.cbAO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.cbAO.Location = new System.Drawing.Point(176, 32);
            this.cbAO.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbAO.Name = "cbAO";
            this.cbAO.Size = new System.Drawing.Size(70, 29);
            this.cbAO.TabIndex = 26;
            this.cbAO.Text = "AO";
            this.cbAO.UseVisualStyleBackColor = false;
            this.cbAO.CheckedChanged += new System.EventHandler(this.cbAO_CheckedChanged);
            // 
            // lGuideStarPosition
            // 
            this.lGuideStarPosition.AutoSize = true;
            this.lGuideStarPosition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lGuideStarPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.lGuideStarPosition.ForeColor = System.Drawing.Color.Blue;
            this.lGuideStarPosition.Location = new System.Drawing.Point(8, 154);
            this.lGuideStarPosition.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lGuideStarPosition.Name = "lGuideStarPosition";
            this.lGuideStarPosition.Size = new System.Drawing.Size(124, 25);
            this.lGuideStarPosition.TabIndex = 32;
            this.lGuideStarPosition.Text = "Star-Position";
            this.lGuideStarPosition.Click += new System.EventHandler(this.lGuideStarPosition_Click);
            // 
            // bSelectGuideStar
            // 
            this.bSelectGuideStar.Location = new System.Drawing.Point(4, 112);
            this.bSelectGuideStar.Name = "bSelectGuideStar";
            this.bSelectGuideStar.Size = new System.Drawing.Size(124, 37);
            this.bSelectGuideStar.TabIndex = 28;
            this.bSelectGuideStar.Text = "Select Star";
            this.bSelectGuideStar.UseVisualStyleBackColor = true;
            this.bSelectGuideStar.Click += new System.EventHandler(this.bSelectGuideStar_Click);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(226, 142);
            this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(123, 20);
            this.label18.TabIndex = 34;
            this.label18.Text = "Images average";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label8.Location = new System.Drawing.Point(9, 51);
            this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 20);
            this.label8.TabIndex = 30;
            this.label8.Text = "Min.Exp.T.";
            // 
            // numAverage
            // 
            this.numAverage.Location = new System.Drawing.Point(354, 138);
            this.numAverage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numAverage.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numAverage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAverage.Name = "numAverage";
            this.numAverage.Size = new System.Drawing.Size(57, 26);
            this.numAverage.TabIndex = 32;
            this.numAverage.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numAverage.ValueChanged += new System.EventHandler(this.numAverage_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label7.Location = new System.Drawing.Point(82, 74);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 25);
            this.label7.TabIndex = 29;
            this.label7.Text = "sec";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label11.Location = new System.Drawing.Point(266, 48);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(128, 20);
            this.label11.TabIndex = 32;
            this.label11.Text = "Aggressiveness";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label10.Location = new System.Drawing.Point(210, 105);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(33, 20);
            this.label10.TabIndex = 31;
            this.label10.Text = "AO";
            // 
            // tMinExpTime
            // 
            this.tMinExpTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tMinExpTime.Location = new System.Drawing.Point(9, 74);
            this.tMinExpTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tMinExpTime.Name = "tMinExpTime";
            this.tMinExpTime.Size = new System.Drawing.Size(70, 30);
            this.tMinExpTime.TabIndex = 27;
            this.tMinExpTime.TextChanged += new System.EventHandler(this.tMinExpTime_TextChanged);
            this.tMinExpTime.Leave += new System.EventHandler(this.tMinExpTime_Leave);
            // 
            // lRelY
            // 
            this.lRelY.AutoSize = true;
            this.lRelY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lRelY.Location = new System.Drawing.Point(303, 103);
            this.lRelY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lRelY.Name = "lRelY";
            this.lRelY.Size = new System.Drawing.Size(48, 20);
            this.lRelY.TabIndex = 30;
            this.lRelY.Text = "Rel.Y";
            // 
            // bGuide
            // 
            this.bGuide.Location = new System.Drawing.Point(4, 6);
            this.bGuide.Name = "bGuide";
            this.bGuide.Size = new System.Drawing.Size(128, 37);
            this.bGuide.TabIndex = 24;
            this.bGuide.Text = "Guide";
            this.bGuide.UseVisualStyleBackColor = true;
            this.bGuide.Click += new System.EventHandler(this.bGuide_Click);
            // 
            // numRelayAggress
            // 
            this.numRelayAggress.Location = new System.Drawing.Point(354, 102);
            this.numRelayAggress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numRelayAggress.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numRelayAggress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRelayAggress.Name = "numRelayAggress";
            this.numRelayAggress.Size = new System.Drawing.Size(57, 26);
            this.numRelayAggress.TabIndex = 31;
            this.numRelayAggress.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numRelayAggress.ValueChanged += new System.EventHandler(this.numRelayAggress_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(176, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 22);
            this.label4.TabIndex = 19;
            this.label4.Text = "Guider";
            // 
            // numAoAggress
            // 
            this.numAoAggress.Location = new System.Drawing.Point(243, 102);
            this.numAoAggress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numAoAggress.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numAoAggress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numAoAggress.Name = "numAoAggress";
            this.numAoAggress.Size = new System.Drawing.Size(57, 26);
            this.numAoAggress.TabIndex = 30;
            this.numAoAggress.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numAoAggress.ValueChanged += new System.EventHandler(this.numAoAggress_ValueChanged);
            // 
            // bFocusGuider
            // 
            this.bFocusGuider.Location = new System.Drawing.Point(288, 6);
            this.bFocusGuider.Name = "bFocusGuider";
            this.bFocusGuider.Size = new System.Drawing.Size(111, 37);
            this.bFocusGuider.TabIndex = 25;
            this.bFocusGuider.Text = "Focus";
            this.bFocusGuider.UseVisualStyleBackColor = true;
            this.bFocusGuider.Click += new System.EventHandler(this.bFocusGuider_Click);
            // 
            // pGuideError
            // 
            this.pGuideError.BackColor = System.Drawing.Color.Black;
            this.pGuideError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pGuideError.Controls.Add(this.label13);
            this.pGuideError.Controls.Add(this.label12);
            this.pGuideError.Location = new System.Drawing.Point(9, 549);
            this.pGuideError.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pGuideError.Name = "pGuideError";
            this.pGuideError.Size = new System.Drawing.Size(1240, 170);
            this.pGuideError.TabIndex = 47;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label13.Location = new System.Drawing.Point(3, 109);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(25, 25);
            this.label13.TabIndex = 8;
            this.label13.Text = "Y";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.label12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label12.Location = new System.Drawing.Point(3, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 25);
            this.label12.TabIndex = 7;
            this.label12.Text = "X";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label2.Location = new System.Drawing.Point(10, 734);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 25);
            this.label2.TabIndex = 45;
            this.label2.Text = "Object";
            // 
            // tObject
            // 
            this.tObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.tObject.Location = new System.Drawing.Point(90, 728);
            this.tObject.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tObject.Name = "tObject";
            this.tObject.Size = new System.Drawing.Size(140, 30);
            this.tObject.TabIndex = 57;
            this.tObject.TextChanged += new System.EventHandler(this.tObject_TextChanged);
            // 
            // lWorkingPath
            // 
            this.lWorkingPath.AutoSize = true;
            this.lWorkingPath.Location = new System.Drawing.Point(430, 737);
            this.lWorkingPath.Name = "lWorkingPath";
            this.lWorkingPath.Size = new System.Drawing.Size(18, 20);
            this.lWorkingPath.TabIndex = 43;
            this.lWorkingPath.Text = "?";
            // 
            // bSetWorkingPath
            // 
            this.bSetWorkingPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bSetWorkingPath.Location = new System.Drawing.Point(250, 728);
            this.bSetWorkingPath.Name = "bSetWorkingPath";
            this.bSetWorkingPath.Size = new System.Drawing.Size(160, 37);
            this.bSetWorkingPath.TabIndex = 56;
            this.bSetWorkingPath.Text = "Set Working Path";
            this.bSetWorkingPath.UseVisualStyleBackColor = true;
            this.bSetWorkingPath.Click += new System.EventHandler(this.bSetWorkingPath_Click);
            // 
            // pRightSide
            // 
            this.pRightSide.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pRightSide.Controls.Add(this.bOut2);
            this.pRightSide.Controls.Add(this.bOut1);
            this.pRightSide.Controls.Add(this.cbNightView);
            this.pRightSide.Controls.Add(this.cbSuspendGuiding);
            this.pRightSide.Controls.Add(this.pGuideDisplay);
            this.pRightSide.Controls.Add(this.bOpenImage);
            this.pRightSide.Controls.Add(this.pCalibrate);
            this.pRightSide.Controls.Add(this.cbAudioAlarm);
            this.pRightSide.Controls.Add(this.bCCDInfo);
            this.pRightSide.Controls.Add(this.cbAlarmImage);
            this.pRightSide.Location = new System.Drawing.Point(807, 9);
            this.pRightSide.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pRightSide.Name = "pRightSide";
            this.pRightSide.Size = new System.Drawing.Size(430, 530);
            this.pRightSide.TabIndex = 41;
            // 
            // bOut2
            // 
            this.bOut2.Location = new System.Drawing.Point(334, 486);
            this.bOut2.Name = "bOut2";
            this.bOut2.Size = new System.Drawing.Size(78, 35);
            this.bOut2.TabIndex = 56;
            this.bOut2.Text = "Out2";
            this.bOut2.UseVisualStyleBackColor = true;
            this.bOut2.Click += new System.EventHandler(this.bOut2_Click);
            // 
            // bOut1
            // 
            this.bOut1.Location = new System.Drawing.Point(232, 488);
            this.bOut1.Name = "bOut1";
            this.bOut1.Size = new System.Drawing.Size(78, 35);
            this.bOut1.TabIndex = 55;
            this.bOut1.Text = "Out1";
            this.bOut1.UseVisualStyleBackColor = true;
            this.bOut1.Click += new System.EventHandler(this.bOut1_Click);
            // 
            // cbNightView
            // 
            this.cbNightView.AutoSize = true;
            this.cbNightView.Location = new System.Drawing.Point(20, 117);
            this.cbNightView.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbNightView.Name = "cbNightView";
            this.cbNightView.Size = new System.Drawing.Size(106, 24);
            this.cbNightView.TabIndex = 39;
            this.cbNightView.Text = "NightView";
            this.cbNightView.UseVisualStyleBackColor = true;
            this.cbNightView.CheckedChanged += new System.EventHandler(this.cbNightView_CheckedChanged);
            // 
            // cbSuspendGuiding
            // 
            this.cbSuspendGuiding.AutoSize = true;
            this.cbSuspendGuiding.BackColor = System.Drawing.SystemColors.Control;
            this.cbSuspendGuiding.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.cbSuspendGuiding.Location = new System.Drawing.Point(14, 502);
            this.cbSuspendGuiding.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbSuspendGuiding.Name = "cbSuspendGuiding";
            this.cbSuspendGuiding.Size = new System.Drawing.Size(177, 24);
            this.cbSuspendGuiding.TabIndex = 54;
            this.cbSuspendGuiding.Text = "Suspend Guiding";
            this.cbSuspendGuiding.UseVisualStyleBackColor = false;
            // 
            // pGuideDisplay
            // 
            this.pGuideDisplay.Controls.Add(this.lGuideBrightness);
            this.pGuideDisplay.Controls.Add(this.bGuiderBrightnessMinus);
            this.pGuideDisplay.Controls.Add(this.bGuiderBrightnessPlus);
            this.pGuideDisplay.Controls.Add(this.lMaxCorrY);
            this.pGuideDisplay.Controls.Add(this.lActualCorrY);
            this.pGuideDisplay.Controls.Add(this.bClrMax);
            this.pGuideDisplay.Controls.Add(this.lAvgY);
            this.pGuideDisplay.Controls.Add(this.lAvgX);
            this.pGuideDisplay.Controls.Add(this.bYm);
            this.pGuideDisplay.Controls.Add(this.bYp);
            this.pGuideDisplay.Controls.Add(this.bXm);
            this.pGuideDisplay.Controls.Add(this.bXp);
            this.pGuideDisplay.Controls.Add(this.lAoY);
            this.pGuideDisplay.Controls.Add(this.lAoX);
            this.pGuideDisplay.Controls.Add(this.lActualCorrX);
            this.pGuideDisplay.Controls.Add(this.lMaxCorrX);
            this.pGuideDisplay.Controls.Add(this.lExpTime);
            this.pGuideDisplay.Controls.Add(this.lHz);
            this.pGuideDisplay.Controls.Add(this.lGuideValue);
            this.pGuideDisplay.Controls.Add(this.rbG32);
            this.pGuideDisplay.Controls.Add(this.rbG24);
            this.pGuideDisplay.Controls.Add(this.rbG16);
            this.pGuideDisplay.Controls.Add(this.rbG12);
            this.pGuideDisplay.Controls.Add(this.pbGuideDisplay);
            this.pGuideDisplay.Location = new System.Drawing.Point(4, 152);
            this.pGuideDisplay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pGuideDisplay.Name = "pGuideDisplay";
            this.pGuideDisplay.Size = new System.Drawing.Size(422, 282);
            this.pGuideDisplay.TabIndex = 18;
            // 
            // lGuideBrightness
            // 
            this.lGuideBrightness.AutoSize = true;
            this.lGuideBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.lGuideBrightness.Location = new System.Drawing.Point(45, -3);
            this.lGuideBrightness.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lGuideBrightness.Name = "lGuideBrightness";
            this.lGuideBrightness.Size = new System.Drawing.Size(32, 17);
            this.lGuideBrightness.TabIndex = 54;
            this.lGuideBrightness.Text = "500";
            // 
            // bGuiderBrightnessMinus
            // 
            this.bGuiderBrightnessMinus.BackColor = System.Drawing.Color.MediumBlue;
            this.bGuiderBrightnessMinus.Location = new System.Drawing.Point(0, 66);
            this.bGuiderBrightnessMinus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bGuiderBrightnessMinus.Name = "bGuiderBrightnessMinus";
            this.bGuiderBrightnessMinus.Size = new System.Drawing.Size(20, 52);
            this.bGuiderBrightnessMinus.TabIndex = 53;
            this.bGuiderBrightnessMinus.UseVisualStyleBackColor = false;
            this.bGuiderBrightnessMinus.Click += new System.EventHandler(this.bGuiderBrightnessMinus_Click);
            // 
            // bGuiderBrightnessPlus
            // 
            this.bGuiderBrightnessPlus.BackColor = System.Drawing.Color.LightSteelBlue;
            this.bGuiderBrightnessPlus.Location = new System.Drawing.Point(0, 17);
            this.bGuiderBrightnessPlus.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.bGuiderBrightnessPlus.Name = "bGuiderBrightnessPlus";
            this.bGuiderBrightnessPlus.Size = new System.Drawing.Size(20, 52);
            this.bGuiderBrightnessPlus.TabIndex = 52;
            this.bGuiderBrightnessPlus.UseVisualStyleBackColor = false;
            this.bGuiderBrightnessPlus.Click += new System.EventHandler(this.bGuiderBrightnessPlus_Click);
            // 
            // lMaxCorrY
            // 
            this.lMaxCorrY.AutoSize = true;
            this.lMaxCorrY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lMaxCorrY.Location = new System.Drawing.Point(284, 185);
            this.lMaxCorrY.Name = "lMaxCorrY";
            this.lMaxCorrY.Size = new System.Drawing.Size(31, 25);
            this.lMaxCorrY.TabIndex = 46;
            this.lMaxCorrY.Text = "Y:";
            this.lMaxCorrY.Visible = false;
            // 
            // lActualCorrY
            // 
            this.lActualCorrY.AutoSize = true;
            this.lActualCorrY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lActualCorrY.Location = new System.Drawing.Point(282, 125);
            this.lActualCorrY.Name = "lActualCorrY";
            this.lActualCorrY.Size = new System.Drawing.Size(31, 25);
            this.lActualCorrY.TabIndex = 45;
            this.lActualCorrY.Text = "Y:";
            this.lActualCorrY.Visible = false;
            // 
            // bClrMax
            // 
            this.bClrMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bClrMax.Location = new System.Drawing.Point(3, 240);
            this.bClrMax.Name = "bClrMax";
            this.bClrMax.Size = new System.Drawing.Size(111, 37);
            this.bClrMax.TabIndex = 51;
            this.bClrMax.Text = "Clear Max.";
            this.bClrMax.UseVisualStyleBackColor = true;
            this.bClrMax.Click += new System.EventHandler(this.bClrMax_Click);
            // 
            // lAvgY
            // 
            this.lAvgY.AutoSize = true;
            this.lAvgY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lAvgY.Location = new System.Drawing.Point(282, 154);
            this.lAvgY.Name = "lAvgY";
            this.lAvgY.Size = new System.Drawing.Size(31, 25);
            this.lAvgY.TabIndex = 44;
            this.lAvgY.Text = "Y:";
            this.lAvgY.Visible = false;
            // 
            // lAvgX
            // 
            this.lAvgX.AutoSize = true;
            this.lAvgX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lAvgX.Location = new System.Drawing.Point(114, 154);
            this.lAvgX.Name = "lAvgX";
            this.lAvgX.Size = new System.Drawing.Size(89, 25);
            this.lAvgX.TabIndex = 43;
            this.lAvgX.Text = "Averg X:";
            this.lAvgX.Visible = false;
            // 
            // bYm
            // 
            this.bYm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bYm.Location = new System.Drawing.Point(318, 63);
            this.bYm.Name = "bYm";
            this.bYm.Size = new System.Drawing.Size(44, 37);
            this.bYm.TabIndex = 49;
            this.bYm.Text = "Y-";
            this.bYm.UseVisualStyleBackColor = true;
            this.bYm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bYm_MouseDown);
            this.bYm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bYm_MouseUp);
            // 
            // bYp
            // 
            this.bYp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bYp.Location = new System.Drawing.Point(318, 17);
            this.bYp.Name = "bYp";
            this.bYp.Size = new System.Drawing.Size(44, 37);
            this.bYp.TabIndex = 46;
            this.bYp.Text = "Y+";
            this.bYp.UseVisualStyleBackColor = true;
            this.bYp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bYp_MouseDown);
            this.bYp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bYp_MouseUp);
            // 
            // bXm
            // 
            this.bXm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bXm.Location = new System.Drawing.Point(272, 42);
            this.bXm.Name = "bXm";
            this.bXm.Size = new System.Drawing.Size(44, 37);
            this.bXm.TabIndex = 47;
            this.bXm.Text = "X-";
            this.bXm.UseVisualStyleBackColor = true;
            this.bXm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bXm_MouseDown);
            this.bXm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bXm_MouseUp);
            // 
            // bXp
            // 
            this.bXp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bXp.Location = new System.Drawing.Point(363, 38);
            this.bXp.Name = "bXp";
            this.bXp.Size = new System.Drawing.Size(44, 37);
            this.bXp.TabIndex = 48;
            this.bXp.Text = "X+";
            this.bXp.UseVisualStyleBackColor = true;
            this.bXp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bXp_MouseDown);
            this.bXp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bXp_MouseUp);
            // 
            // lAoY
            // 
            this.lAoY.AutoSize = true;
            this.lAoY.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lAoY.Location = new System.Drawing.Point(282, 240);
            this.lAoY.Name = "lAoY";
            this.lAoY.Size = new System.Drawing.Size(31, 25);
            this.lAoY.TabIndex = 15;
            this.lAoY.Text = "Y:";
            this.lAoY.Visible = false;
            // 
            // lAoX
            // 
            this.lAoX.AutoSize = true;
            this.lAoX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lAoX.Location = new System.Drawing.Point(138, 240);
            this.lAoX.Name = "lAoX";
            this.lAoX.Size = new System.Drawing.Size(69, 25);
            this.lAoX.TabIndex = 14;
            this.lAoX.Text = "AO-X:";
            this.lAoX.Visible = false;
            // 
            // lActualCorrX
            // 
            this.lActualCorrX.AutoSize = true;
            this.lActualCorrX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lActualCorrX.Location = new System.Drawing.Point(111, 125);
            this.lActualCorrX.Name = "lActualCorrX";
            this.lActualCorrX.Size = new System.Drawing.Size(92, 25);
            this.lActualCorrX.TabIndex = 13;
            this.lActualCorrX.Text = "Actual X:";
            this.lActualCorrX.Visible = false;
            // 
            // lMaxCorrX
            // 
            this.lMaxCorrX.AutoSize = true;
            this.lMaxCorrX.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lMaxCorrX.Location = new System.Drawing.Point(112, 183);
            this.lMaxCorrX.Name = "lMaxCorrX";
            this.lMaxCorrX.Size = new System.Drawing.Size(95, 25);
            this.lMaxCorrX.TabIndex = 12;
            this.lMaxCorrX.Text = "Maxim X:";
            this.lMaxCorrX.Visible = false;
            // 
            // lExpTime
            // 
            this.lExpTime.AutoSize = true;
            this.lExpTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lExpTime.Location = new System.Drawing.Point(122, 78);
            this.lExpTime.Name = "lExpTime";
            this.lExpTime.Size = new System.Drawing.Size(19, 25);
            this.lExpTime.TabIndex = 11;
            this.lExpTime.Text = "-";
            this.lExpTime.Visible = false;
            // 
            // lHz
            // 
            this.lHz.AutoSize = true;
            this.lHz.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lHz.Location = new System.Drawing.Point(122, 49);
            this.lHz.Name = "lHz";
            this.lHz.Size = new System.Drawing.Size(19, 25);
            this.lHz.TabIndex = 10;
            this.lHz.Text = "-";
            this.lHz.Visible = false;
            // 
            // lGuideValue
            // 
            this.lGuideValue.AutoSize = true;
            this.lGuideValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.lGuideValue.Location = new System.Drawing.Point(122, 20);
            this.lGuideValue.Name = "lGuideValue";
            this.lGuideValue.Size = new System.Drawing.Size(19, 25);
            this.lGuideValue.TabIndex = 9;
            this.lGuideValue.Text = "-";
            this.lGuideValue.Visible = false;
            // 
            // rbG32
            // 
            this.rbG32.AutoSize = true;
            this.rbG32.Location = new System.Drawing.Point(6, 208);
            this.rbG32.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbG32.Name = "rbG32";
            this.rbG32.Size = new System.Drawing.Size(85, 24);
            this.rbG32.TabIndex = 50;
            this.rbG32.TabStop = true;
            this.rbG32.Text = "32 x 32";
            this.rbG32.UseVisualStyleBackColor = true;
            this.rbG32.CheckedChanged += new System.EventHandler(this.rbG32_CheckedChanged);
            // 
            // rbG24
            // 
            this.rbG24.AutoSize = true;
            this.rbG24.Location = new System.Drawing.Point(6, 180);
            this.rbG24.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbG24.Name = "rbG24";
            this.rbG24.Size = new System.Drawing.Size(85, 24);
            this.rbG24.TabIndex = 50;
            this.rbG24.TabStop = true;
            this.rbG24.Text = "24 x 24";
            this.rbG24.UseVisualStyleBackColor = true;
            this.rbG24.CheckedChanged += new System.EventHandler(this.rbG24_CheckedChanged);
            // 
            // rbG16
            // 
            this.rbG16.AutoSize = true;
            this.rbG16.Location = new System.Drawing.Point(6, 152);
            this.rbG16.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbG16.Name = "rbG16";
            this.rbG16.Size = new System.Drawing.Size(85, 24);
            this.rbG16.TabIndex = 50;
            this.rbG16.TabStop = true;
            this.rbG16.Text = "16 x 16";
            this.rbG16.UseVisualStyleBackColor = true;
            this.rbG16.CheckedChanged += new System.EventHandler(this.rbG16_CheckedChanged);
            // 
            // rbG12
            // 
            this.rbG12.AutoSize = true;
            this.rbG12.Location = new System.Drawing.Point(6, 125);
            this.rbG12.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.rbG12.Name = "rbG12";
            this.rbG12.Size = new System.Drawing.Size(85, 24);
            this.rbG12.TabIndex = 50;
            this.rbG12.TabStop = true;
            this.rbG12.Text = "12 x 12";
            this.rbG12.UseVisualStyleBackColor = true;
            this.rbG12.CheckedChanged += new System.EventHandler(this.rbG12_CheckedChanged);
            // 
            // pbGuideDisplay
            // 
            this.pbGuideDisplay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbGuideDisplay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbGuideDisplay.Location = new System.Drawing.Point(18, 17);
            this.pbGuideDisplay.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbGuideDisplay.Name = "pbGuideDisplay";
            this.pbGuideDisplay.Size = new System.Drawing.Size(94, 96);
            this.pbGuideDisplay.TabIndex = 0;
            this.pbGuideDisplay.TabStop = false;
            this.pbGuideDisplay.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbGuideDisplay_MouseClick);
            // 
            // bOpenImage
            // 
            this.bOpenImage.Location = new System.Drawing.Point(18, 15);
            this.bOpenImage.Name = "bOpenImage";
            this.bOpenImage.Size = new System.Drawing.Size(122, 37);
            this.bOpenImage.TabIndex = 37;
            this.bOpenImage.Text = "Open Image";
            this.bOpenImage.UseVisualStyleBackColor = true;
            this.bOpenImage.Click += new System.EventHandler(this.bOpenImage_Click);
            // 
            // pCalibrate
            // 
            this.pCalibrate.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pCalibrate.Controls.Add(this.label9);
            this.pCalibrate.Controls.Add(this.numCalExpTime);
            this.pCalibrate.Controls.Add(this.cbMeridianFlip);
            this.pCalibrate.Controls.Add(this.cbManual);
            this.pCalibrate.Controls.Add(this.bCalibrate);
            this.pCalibrate.Controls.Add(this.bCalibrateAO);
            this.pCalibrate.Controls.Add(this.numCalY);
            this.pCalibrate.Controls.Add(this.numCalX);
            this.pCalibrate.Controls.Add(this.label5);
            this.pCalibrate.Controls.Add(this.label6);
            this.pCalibrate.Location = new System.Drawing.Point(170, 11);
            this.pCalibrate.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pCalibrate.Name = "pCalibrate";
            this.pCalibrate.Size = new System.Drawing.Size(246, 134);
            this.pCalibrate.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label9.Location = new System.Drawing.Point(68, 97);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 20);
            this.label9.TabIndex = 47;
            this.label9.Text = "exp.T.";
            // 
            // numCalExpTime
            // 
            this.numCalExpTime.Location = new System.Drawing.Point(8, 94);
            this.numCalExpTime.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numCalExpTime.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numCalExpTime.Name = "numCalExpTime";
            this.numCalExpTime.Size = new System.Drawing.Size(57, 26);
            this.numCalExpTime.TabIndex = 46;
            this.numCalExpTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCalExpTime.ValueChanged += new System.EventHandler(this.numCalExpTime_ValueChanged);
            // 
            // cbMeridianFlip
            // 
            this.cbMeridianFlip.AutoSize = true;
            this.cbMeridianFlip.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cbMeridianFlip.Location = new System.Drawing.Point(8, 66);
            this.cbMeridianFlip.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbMeridianFlip.Name = "cbMeridianFlip";
            this.cbMeridianFlip.Size = new System.Drawing.Size(125, 24);
            this.cbMeridianFlip.TabIndex = 42;
            this.cbMeridianFlip.Text = "Meridian-Flip";
            this.cbMeridianFlip.UseVisualStyleBackColor = false;
            this.cbMeridianFlip.CheckedChanged += new System.EventHandler(this.cbMeridianFlip_CheckedChanged);
            // 
            // cbManual
            // 
            this.cbManual.AutoSize = true;
            this.cbManual.BackColor = System.Drawing.SystemColors.ControlDark;
            this.cbManual.Location = new System.Drawing.Point(142, 63);
            this.cbManual.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbManual.Name = "cbManual";
            this.cbManual.Size = new System.Drawing.Size(87, 24);
            this.cbManual.TabIndex = 43;
            this.cbManual.Text = "manual";
            this.cbManual.UseVisualStyleBackColor = false;
            // 
            // bCalibrate
            // 
            this.bCalibrate.BackColor = System.Drawing.SystemColors.Control;
            this.bCalibrate.Location = new System.Drawing.Point(129, 22);
            this.bCalibrate.Name = "bCalibrate";
            this.bCalibrate.Size = new System.Drawing.Size(111, 37);
            this.bCalibrate.TabIndex = 44;
            this.bCalibrate.Text = "Calibrate";
            this.bCalibrate.UseVisualStyleBackColor = false;
            this.bCalibrate.Click += new System.EventHandler(this.bCalibrate_Click);
            // 
            // bCalibrateAO
            // 
            this.bCalibrateAO.Location = new System.Drawing.Point(129, 89);
            this.bCalibrateAO.Name = "bCalibrateAO";
            this.bCalibrateAO.Size = new System.Drawing.Size(111, 37);
            this.bCalibrateAO.TabIndex = 45;
            this.bCalibrateAO.Text = "Calibrate AO";
            this.bCalibrateAO.UseVisualStyleBackColor = true;
            this.bCalibrateAO.Click += new System.EventHandler(this.bCalibrateAO_Click);
            // 
            // numCalY
            // 
            this.numCalY.Location = new System.Drawing.Point(66, 28);
            this.numCalY.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numCalY.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numCalY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCalY.Name = "numCalY";
            this.numCalY.Size = new System.Drawing.Size(57, 26);
            this.numCalY.TabIndex = 41;
            this.numCalY.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numCalY.ValueChanged += new System.EventHandler(this.numCalY_ValueChanged);
            // 
            // numCalX
            // 
            this.numCalX.Location = new System.Drawing.Point(4, 28);
            this.numCalX.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numCalX.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numCalX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCalX.Name = "numCalX";
            this.numCalX.Size = new System.Drawing.Size(57, 26);
            this.numCalX.TabIndex = 40;
            this.numCalX.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numCalX.ValueChanged += new System.EventHandler(this.numCalX_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label5.Location = new System.Drawing.Point(3, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 20);
            this.label5.TabIndex = 26;
            this.label5.Text = "X(sec)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label6.Location = new System.Drawing.Point(62, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 20);
            this.label6.TabIndex = 27;
            this.label6.Text = "Y(sec)";
            // 
            // cbAudioAlarm
            // 
            this.cbAudioAlarm.AutoSize = true;
            this.cbAudioAlarm.Location = new System.Drawing.Point(14, 468);
            this.cbAudioAlarm.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbAudioAlarm.Name = "cbAudioAlarm";
            this.cbAudioAlarm.Size = new System.Drawing.Size(181, 24);
            this.cbAudioAlarm.TabIndex = 53;
            this.cbAudioAlarm.Text = "Alarm Seq.End/Error";
            this.cbAudioAlarm.UseVisualStyleBackColor = true;
            this.cbAudioAlarm.CheckedChanged += new System.EventHandler(this.cbAudioAlarm_CheckedChanged);
            // 
            // bCCDInfo
            // 
            this.bCCDInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bCCDInfo.Location = new System.Drawing.Point(18, 66);
            this.bCCDInfo.Name = "bCCDInfo";
            this.bCCDInfo.Size = new System.Drawing.Size(122, 37);
            this.bCCDInfo.TabIndex = 38;
            this.bCCDInfo.Text = "CCD Info";
            this.bCCDInfo.UseVisualStyleBackColor = true;
            this.bCCDInfo.Click += new System.EventHandler(this.bCCDInfo_Click);
            // 
            // cbAlarmImage
            // 
            this.cbAlarmImage.AutoSize = true;
            this.cbAlarmImage.Location = new System.Drawing.Point(14, 435);
            this.cbAlarmImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cbAlarmImage.Name = "cbAlarmImage";
            this.cbAlarmImage.Size = new System.Drawing.Size(158, 24);
            this.cbAlarmImage.TabIndex = 52;
            this.cbAlarmImage.Text = "Alarm Image End";
            this.cbAlarmImage.UseVisualStyleBackColor = true;
            // 
            // timer1s
            // 
            this.timer1s.Interval = 1000;
            this.timer1s.Tick += new System.EventHandler(this.timer1s_Tick);
            // 
            // timerTemp
            // 
            this.timerTemp.Interval = 200;
            this.timerTemp.Tick += new System.EventHandler(this.timerTemp_Tick);
            // 
            // bUserManual
            // 
            this.bUserManual.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bUserManual.Location = new System.Drawing.Point(1124, 726);
            this.bUserManual.Name = "bUserManual";
            this.bUserManual.Size = new System.Drawing.Size(114, 37);
            this.bUserManual.TabIndex = 55;
            this.bUserManual.Text = "User Manual";
            this.bUserManual.UseVisualStyleBackColor = true;
            this.bUserManual.Click += new System.EventHandler(this.bUserManual_Click);
            // 
            // bSpectro
            // 
            this.bSpectro.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.bSpectro.Location = new System.Drawing.Point(123, 493);
            this.bSpectro.Name = "bSpectro";
            this.bSpectro.Size = new System.Drawing.Size(122, 37);
            this.bSpectro.TabIndex = 57;
            this.bSpectro.Text = "Spectro";
            this.bSpectro.UseVisualStyleBackColor = true;
            this.bSpectro.Click += new System.EventHandler(this.bSpectro_Click);
            // 
            // mainWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1254, 771);
            this.Controls.Add(this.bUserManual);
            this.Controls.Add(this.pMainCamera);
            this.Controls.Add(this.pGuideCamera);
            this.Controls.Add(this.pGuideError);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tObject);
            this.Controls.Add(this.lWorkingPath);
            this.Controls.Add(this.bSetWorkingPath);
            this.Controls.Add(this.pRightSide);
            this.Controls.Add(this.pSetup);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "mainWin";
            this.Text = "mainWin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainWin_FormClosing);
            this.pSetup.ResumeLayout(false);
            this.pSetup.PerformLayout();
            this.tabCooler.ResumeLayout(false);
            this.tabMainCooler.ResumeLayout(false);
            this.tabMainCooler.PerformLayout();
            this.tabGuiderCooler.ResumeLayout(false);
            this.tabGuiderCooler.PerformLayout();
            this.pMainCamera.ResumeLayout(false);
            this.pMainCamera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFilterImage)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pGuideCamera.ResumeLayout(false);
            this.pGuideCamera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCorr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayAggressX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAverage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRelayAggress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAoAggress)).EndInit();
            this.pGuideError.ResumeLayout(false);
            this.pGuideError.PerformLayout();
            this.pRightSide.ResumeLayout(false);
            this.pRightSide.PerformLayout();
            this.pGuideDisplay.ResumeLayout(false);
            this.pGuideDisplay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGuideDisplay)).EndInit();
            this.pCalibrate.ResumeLayout(false);
            this.pCalibrate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCalExpTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCalY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCalX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
