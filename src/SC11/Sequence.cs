/*
 * Runs a dialog that edits up to six exposure lines and writes them into SequenceEntry memory
 * owned by the caller. The constructor takes a pointer to that entry block and a pointer to a wait
 * flag. It gathers the numbered designer controls into per-line arrays, so that loops can treat
 * line i as seqPt[i], and makes the repeat box follow the line-by-line box. defaultValues resets
 * both the controls and the entries, saveSequence copies the control state into the entries, and
 * the OK handler checks the active lines before saving, clearing the wait flag and hiding the
 * form. The filter combo handlers also write into the entries as soon as the selection changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace SC11
{
  /// <summary>
  /// Summary description for Sequence.
  /// </summary>
  public unsafe partial class Sequence : System.Windows.Forms.Form
  {
    /// <summary>
    /// Per-line control arrays, filled in the constructor; index 0 to 5 maps to the designer
    /// controls numbered 1 to 6 and to seqPt[0] to seqPt[5].
    /// </summary>
    private Panel[] pSequ;
    private CheckBox[] cbSequ;
    private Panel[] pSequSub;
    private RadioButton[] rbLight, rbFlat ,rbDark, rbBias;
    private RadioButton[] rb1x1, rb2x2;
    private NumericUpDown[] numNrOfImages;
    private TextBox[] tExposure;
    private TextBox[] tName;
    private CheckBox[] cbOut1;
    private CheckBox[] cbOut2;
    private CheckBox[] cbNoGuide;
    // other private variables
    private bool seqFinished; // intern variable for ok button clicked
    /// <summary>
    /// Points at six consecutive SequenceEntry structs that the caller provides; every loop here
    /// indexes 0 to 5, so that memory must stay valid and unmoved while this form can write to it.
    /// </summary>
    private SequenceEntry* seqPt; 
    /// <summary>
    /// Flag owned by the caller; bOk_Click sets it to false after a successful save, and that is
    /// the only write to it here.
    /// </summary>
    private bool* wait;
    // public variables
    public CheckBox cbLineByLine;
    /// <summary>
    /// Public so the caller can fill the filter lists; defaultValues sets SelectedIndex to 0, which
    /// throws on an empty ComboBox, so each list needs at least one item before that call.
    /// </summary>
    public ComboBox[] cbFilter;

    private RadioButton rbBias1;
    private RadioButton rbBias2;
    private RadioButton rbBias3;
    private RadioButton rbBias4;
    private RadioButton rbBias5;
    private RadioButton rbBias6;
    private ToolTip toolTip1;
    public NumericUpDown numRepeat;
    public TextBox tName1;
    public TextBox tName2;
    public TextBox tName3;
    public TextBox tName4;
    public TextBox tName5;
    public TextBox tName6;
    public CheckBox cbNoGuide1;
    public CheckBox cbOut2_1;
    public CheckBox cbOut1_1;
    private Label label8;
    private Label label9;
    private Label label10;
    private Label label11;
    private Label label12;
    private Label label13;
    public CheckBox cbNoGuide2;
    public CheckBox cbOut2_2;
    public CheckBox cbOut1_2;
    public CheckBox cbNoGuide3;
    public CheckBox cbOut2_3;
    public CheckBox cbOut1_3;
    public CheckBox cbNoGuide4;
    public CheckBox cbOut2_4;
    public CheckBox cbOut1_4;
    public CheckBox cbNoGuide5;
    public CheckBox cbOut2_5;
    public CheckBox cbOut1_5;
    public CheckBox cbNoGuide6;
    public CheckBox cbOut2_6;
    public CheckBox cbOut1_6;

    private Label label7;
    private CheckBox cbSequ1;
    private Panel pSequSub1;
    private Panel panel1;
    private RadioButton rbDark1;
    private RadioButton rbFlat1;
    private RadioButton rbLight1;
    private Panel panel2;
    private RadioButton rb2x2_1;
    private RadioButton rb1x1_1;
    public ComboBox cbFilterWheel1;
    public NumericUpDown numNrOfImages1;
    public TextBox tExposure1;
    private Label label1;
    private Panel pSequ1;
    private Panel pSequ2;
    private Panel panel3;
    private RadioButton rb2x2_2;
    private RadioButton rb1x1_2;
    private Panel pSequSub2;
    private Label label2;
    public TextBox tExposure2;
    public NumericUpDown numNrOfImages2;
    public ComboBox cbFilterWheel2;
    private Panel panel4;
    private RadioButton rbDark2;
    private RadioButton rbFlat2;
    private RadioButton rbLight2;
    private CheckBox cbSequ2;
    private Panel pSequ3;
    private Panel panel5;
    private RadioButton rb2x2_3;
    private RadioButton rb1x1_3;
    private Panel pSequSub3;
    private Label label3;
    public TextBox tExposure3;
    public NumericUpDown numNrOfImages3;
    public ComboBox cbFilterWheel3;
    private Panel panel6;
    private RadioButton rbDark3;
    private RadioButton rbFlat3;
    private RadioButton rbLight3;
    private CheckBox cbSequ3;
    private Panel pSequ4;
    private Panel panel7;
    private RadioButton rb2x2_4;
    private RadioButton rb1x1_4;
    private Panel pSequSub4;
    private Label label4;
    public TextBox tExposure4;
    public NumericUpDown numNrOfImages4;
    public ComboBox cbFilterWheel4;
    private Panel panel8;
    private RadioButton rbDark4;
    private RadioButton rbFlat4;
    private RadioButton rbLight4;
    private CheckBox cbSequ4;
    private Panel pSequ5;
    private Panel panel9;
    private RadioButton rb2x2_5;
    private RadioButton rb1x1_5;
    private Panel pSequSub5;
    private Label label5;
    public TextBox tExposure5;
    public NumericUpDown numNrOfImages5;
    public ComboBox cbFilterWheel5;
    private Panel panel10;
    private RadioButton rbDark5;
    private RadioButton rbFlat5;
    private RadioButton rbLight5;
    private CheckBox cbSequ5;
    private Panel pSequ6;
    private Panel panel11;
    private RadioButton rb2x2_6;
    private RadioButton rb1x1_6;
    private Panel pSequSub6;
    private Label label6;
    public TextBox tExposure6;
    public NumericUpDown numNrOfImages6;
    public ComboBox cbFilterWheel6;
    private Panel panel12;
    private RadioButton rbDark6;
    private RadioButton rbFlat6;
    private RadioButton rbLight6;
    private CheckBox cbSequ6;
    public Button OkButton;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Stores the pointers first; the constructor itself reads neither, but the handlers and
    /// methods below write through seqPt.
    /// </summary>
    public Sequence(SequenceEntry* _seqPt, bool* _wait)
    {
      //
      // Required for Windows Form Designer support
      //
      wait = _wait;
      
      seqFinished = false;
      seqPt = _seqPt;  // Pointer auf main seq structure

      // The controls exist only after this call, so the arrays below must be built after it.
      InitializeComponent();

      pSequ = new Panel[6];
      pSequ[0] = pSequ1;
      pSequ[1] = pSequ2;
      pSequ[2] = pSequ3;
      pSequ[3] = pSequ4;
      pSequ[4] = pSequ5;
      pSequ[5] = pSequ6;

      cbSequ = new CheckBox[6];
      cbSequ[0] = cbSequ1;
      cbSequ[1] = cbSequ2;
      cbSequ[2] = cbSequ3;
      cbSequ[3] = cbSequ4;
      cbSequ[4] = cbSequ5;
      cbSequ[5] = cbSequ6;

      pSequSub = new Panel[6];
      pSequSub[0] = pSequSub1;
      pSequSub[1] = pSequSub2;
      pSequSub[2] = pSequSub3;
      pSequSub[3] = pSequSub4;
      pSequSub[4] = pSequSub5;
      pSequSub[5] = pSequSub6;

      //--------------------------

      rbLight = new RadioButton[6];
      rbLight[0] = rbLight1;
      rbLight[1] = rbLight2;
      rbLight[2] = rbLight3;
      rbLight[3] = rbLight4;
      rbLight[4] = rbLight5;
      rbLight[5] = rbLight6;

      rbDark = new RadioButton[6];
      rbDark[0] = rbDark1;
      rbDark[1] = rbDark2;
      rbDark[2] = rbDark3;
      rbDark[3] = rbDark4;
      rbDark[4] = rbDark5;
      rbDark[5] = rbDark6;

      rbBias = new RadioButton[6];
      rbBias[0] = rbBias1;
      rbBias[1] = rbBias2;
      rbBias[2] = rbBias3;
      rbBias[3] = rbBias4;
      rbBias[4] = rbBias5;
      rbBias[5] = rbBias6;

      rbFlat = new RadioButton[6];
      rbFlat[0] = rbFlat1;
      rbFlat[1] = rbFlat2;
      rbFlat[2] = rbFlat3;
      rbFlat[3] = rbFlat4;
      rbFlat[4] = rbFlat5;
      rbFlat[5] = rbFlat6;

      //---------------------

      rb1x1 = new RadioButton[6];
      rb1x1[0] = rb1x1_1;
      rb1x1[1] = rb1x1_2;
      rb1x1[2] = rb1x1_3;
      rb1x1[3] = rb1x1_4;
      rb1x1[4] = rb1x1_5;
      rb1x1[5] = rb1x1_6;

      rb2x2 = new RadioButton[6];
      rb2x2[0] = rb2x2_1;
      rb2x2[1] = rb2x2_2;
      rb2x2[2] = rb2x2_3;
      rb2x2[3] = rb2x2_4;
      rb2x2[4] = rb2x2_5;
      rb2x2[5] = rb2x2_6;

      //-------------------------

      cbFilter = new ComboBox[6];
      cbFilter[0] = cbFilterWheel1;
      cbFilter[1] = cbFilterWheel2;
      cbFilter[2] = cbFilterWheel3;
      cbFilter[3] = cbFilterWheel4;
      cbFilter[4] = cbFilterWheel5;
      cbFilter[5] = cbFilterWheel6;

      //-----------------------

      numNrOfImages = new NumericUpDown[6];
      numNrOfImages[0] = numNrOfImages1;
      numNrOfImages[1] = numNrOfImages2;                 
      numNrOfImages[2] = numNrOfImages3;
      numNrOfImages[3] = numNrOfImages4;
      numNrOfImages[4] = numNrOfImages5;
      numNrOfImages[5] = numNrOfImages6;

      tExposure = new TextBox[6];
      tExposure[0] = tExposure1;
      tExposure[1] = tExposure2;
      tExposure[2] = tExposure3;
      tExposure[3] = tExposure4;
      tExposure[4] = tExposure5;
      tExposure[5] = tExposure6;

      //-------------------------
      tName = new TextBox[6];
      tName[0] = tName1;
      tName[1] = tName2;
      tName[2] = tName3;
      tName[3] = tName4;
      tName[4] = tName5;
      tName[5] = tName6;

      cbOut1 = new CheckBox[6];
      cbOut1[0] = cbOut1_1;
      cbOut1[1] = cbOut1_2;
      cbOut1[2] = cbOut1_3;
      cbOut1[3] = cbOut1_4;
      cbOut1[4] = cbOut1_5;
      cbOut1[5] = cbOut1_6;

      cbOut2 = new CheckBox[6];
      cbOut2[0] = cbOut2_1;
      cbOut2[1] = cbOut2_2;
      cbOut2[2] = cbOut2_3;
      cbOut2[3] = cbOut2_4;
      cbOut2[4] = cbOut2_5;
      cbOut2[5] = cbOut2_6;

      cbNoGuide = new CheckBox[6];
      cbNoGuide[0] = cbNoGuide1;
      cbNoGuide[1] = cbNoGuide2;
      cbNoGuide[2] = cbNoGuide3;
      cbNoGuide[3] = cbNoGuide4;
      cbNoGuide[4] = cbNoGuide5;
      cbNoGuide[5] = cbNoGuide6;
      //--------------------
      
      if (cbLineByLine.Checked == true)
        numRepeat.Enabled = true;
      else
        numRepeat.Enabled = false;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool _disposing)
    {
      try 
      {
        // toolTip1 was created inside components, so disposing components also releases the
        // tooltip.
        if( _disposing )
        {
          if(components != null)
          {
            components.Dispose();
          }
        }
      }
      finally
      { base.Dispose(_disposing); }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.cbSequ1 = new System.Windows.Forms.CheckBox();
      this.pSequSub1 = new System.Windows.Forms.Panel();
      this.cbNoGuide1 = new System.Windows.Forms.CheckBox();
      this.cbOut2_1 = new System.Windows.Forms.CheckBox();
      this.cbOut1_1 = new System.Windows.Forms.CheckBox();
      this.label8 = new System.Windows.Forms.Label();
      this.tName1 = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.tExposure1 = new System.Windows.Forms.TextBox();
      this.numNrOfImages1 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel1 = new System.Windows.Forms.ComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.rbBias1 = new System.Windows.Forms.RadioButton();
      this.rbDark1 = new System.Windows.Forms.RadioButton();
      this.rbFlat1 = new System.Windows.Forms.RadioButton();
      this.rbLight1 = new System.Windows.Forms.RadioButton();
      this.panel2 = new System.Windows.Forms.Panel();
      this.rb2x2_1 = new System.Windows.Forms.RadioButton();
      this.rb1x1_1 = new System.Windows.Forms.RadioButton();
      this.pSequ1 = new System.Windows.Forms.Panel();
      this.pSequ2 = new System.Windows.Forms.Panel();
      this.pSequSub2 = new System.Windows.Forms.Panel();
      this.label9 = new System.Windows.Forms.Label();
      this.tName2 = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.tExposure2 = new System.Windows.Forms.TextBox();
      this.numNrOfImages2 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel2 = new System.Windows.Forms.ComboBox();
      this.panel3 = new System.Windows.Forms.Panel();
      this.rb2x2_2 = new System.Windows.Forms.RadioButton();
      this.rb1x1_2 = new System.Windows.Forms.RadioButton();
      this.panel4 = new System.Windows.Forms.Panel();
      this.rbBias2 = new System.Windows.Forms.RadioButton();
      this.rbDark2 = new System.Windows.Forms.RadioButton();
      this.rbFlat2 = new System.Windows.Forms.RadioButton();
      this.rbLight2 = new System.Windows.Forms.RadioButton();
      this.cbSequ2 = new System.Windows.Forms.CheckBox();
      this.pSequ3 = new System.Windows.Forms.Panel();
      this.pSequSub3 = new System.Windows.Forms.Panel();
      this.label10 = new System.Windows.Forms.Label();
      this.tName3 = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.tExposure3 = new System.Windows.Forms.TextBox();
      this.numNrOfImages3 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel3 = new System.Windows.Forms.ComboBox();
      this.panel5 = new System.Windows.Forms.Panel();
      this.rb2x2_3 = new System.Windows.Forms.RadioButton();
      this.rb1x1_3 = new System.Windows.Forms.RadioButton();
      this.panel6 = new System.Windows.Forms.Panel();
      this.rbBias3 = new System.Windows.Forms.RadioButton();
      this.rbDark3 = new System.Windows.Forms.RadioButton();
      this.rbFlat3 = new System.Windows.Forms.RadioButton();
      this.rbLight3 = new System.Windows.Forms.RadioButton();
      this.cbSequ3 = new System.Windows.Forms.CheckBox();
      this.pSequ4 = new System.Windows.Forms.Panel();
      this.pSequSub4 = new System.Windows.Forms.Panel();
      this.label11 = new System.Windows.Forms.Label();
      this.tName4 = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.tExposure4 = new System.Windows.Forms.TextBox();
      this.numNrOfImages4 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel4 = new System.Windows.Forms.ComboBox();
      this.panel7 = new System.Windows.Forms.Panel();
      this.rb2x2_4 = new System.Windows.Forms.RadioButton();
      this.rb1x1_4 = new System.Windows.Forms.RadioButton();
      this.panel8 = new System.Windows.Forms.Panel();
      this.rbBias4 = new System.Windows.Forms.RadioButton();
      this.rbDark4 = new System.Windows.Forms.RadioButton();
      this.rbFlat4 = new System.Windows.Forms.RadioButton();
      this.rbLight4 = new System.Windows.Forms.RadioButton();
      this.cbSequ4 = new System.Windows.Forms.CheckBox();
      this.pSequ5 = new System.Windows.Forms.Panel();
      this.pSequSub5 = new System.Windows.Forms.Panel();
      this.label12 = new System.Windows.Forms.Label();
      this.tName5 = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.tExposure5 = new System.Windows.Forms.TextBox();
      this.numNrOfImages5 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel5 = new System.Windows.Forms.ComboBox();
      this.panel9 = new System.Windows.Forms.Panel();
      this.rb2x2_5 = new System.Windows.Forms.RadioButton();
      this.rb1x1_5 = new System.Windows.Forms.RadioButton();
      this.panel10 = new System.Windows.Forms.Panel();
      this.rbBias5 = new System.Windows.Forms.RadioButton();
      this.rbDark5 = new System.Windows.Forms.RadioButton();
      this.rbFlat5 = new System.Windows.Forms.RadioButton();
      this.rbLight5 = new System.Windows.Forms.RadioButton();
      this.cbSequ5 = new System.Windows.Forms.CheckBox();
      this.pSequ6 = new System.Windows.Forms.Panel();
      this.pSequSub6 = new System.Windows.Forms.Panel();
      this.label13 = new System.Windows.Forms.Label();
      this.tName6 = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.tExposure6 = new System.Windows.Forms.TextBox();
      this.numNrOfImages6 = new System.Windows.Forms.NumericUpDown();
      this.cbFilterWheel6 = new System.Windows.Forms.ComboBox();
      this.panel11 = new System.Windows.Forms.Panel();
      this.rb2x2_6 = new System.Windows.Forms.RadioButton();
      this.rb1x1_6 = new System.Windows.Forms.RadioButton();
      this.panel12 = new System.Windows.Forms.Panel();
      this.rbBias6 = new System.Windows.Forms.RadioButton();
      this.rbDark6 = new System.Windows.Forms.RadioButton();
      this.rbFlat6 = new System.Windows.Forms.RadioButton();
      this.rbLight6 = new System.Windows.Forms.RadioButton();
      this.cbSequ6 = new System.Windows.Forms.CheckBox();
      this.OkButton = new System.Windows.Forms.Button();
      this.cbLineByLine = new System.Windows.Forms.CheckBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.numRepeat = new System.Windows.Forms.NumericUpDown();
      this.label7 = new System.Windows.Forms.Label();
      this.cbNoGuide2 = new System.Windows.Forms.CheckBox();
      this.cbOut2_2 = new System.Windows.Forms.CheckBox();
      this.cbOut1_2 = new System.Windows.Forms.CheckBox();
      this.cbNoGuide3 = new System.Windows.Forms.CheckBox();
      this.cbOut2_3 = new System.Windows.Forms.CheckBox();
      this.cbOut1_3 = new System.Windows.Forms.CheckBox();
      this.cbNoGuide4 = new System.Windows.Forms.CheckBox();
      this.cbOut2_4 = new System.Windows.Forms.CheckBox();
      this.cbOut1_4 = new System.Windows.Forms.CheckBox();
      this.cbNoGuide5 = new System.Windows.Forms.CheckBox();
      this.cbOut2_5 = new System.Windows.Forms.CheckBox();
      this.cbOut1_5 = new System.Windows.Forms.CheckBox();
      this.cbNoGuide6 = new System.Windows.Forms.CheckBox();
      this.cbOut2_6 = new System.Windows.Forms.CheckBox();
      this.cbOut1_6 = new System.Windows.Forms.CheckBox();
      this.pSequSub1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages1)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.pSequ1.SuspendLayout();
      this.pSequ2.SuspendLayout();
      this.pSequSub2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages2)).BeginInit();
      this.panel3.SuspendLayout();
      this.panel4.SuspendLayout();
      this.pSequ3.SuspendLayout();
      this.pSequSub3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages3)).BeginInit();
      this.panel5.SuspendLayout();
      this.panel6.SuspendLayout();
      this.pSequ4.SuspendLayout();
      this.pSequSub4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages4)).BeginInit();
      this.panel7.SuspendLayout();
      this.panel8.SuspendLayout();
      this.pSequ5.SuspendLayout();
      this.pSequSub5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages5)).BeginInit();
      this.panel9.SuspendLayout();
      this.panel10.SuspendLayout();
      this.pSequ6.SuspendLayout();
      this.pSequSub6.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages6)).BeginInit();
      this.panel11.SuspendLayout();
      this.panel12.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).BeginInit();
      this.SuspendLayout();
      // 
      // cbSequ1
      // 
      this.cbSequ1.AutoSize = true;
      this.cbSequ1.Location = new System.Drawing.Point(11, 15);
      this.cbSequ1.Name = "cbSequ1";
      this.cbSequ1.Size = new System.Drawing.Size(15, 14);
      this.cbSequ1.TabIndex = 4;
      this.cbSequ1.UseVisualStyleBackColor = true;
      this.cbSequ1.CheckedChanged += new System.EventHandler(this.cbSequ1_CheckedChanged);
      // 
      // pSequSub1
      // 
      this.pSequSub1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub1.Controls.Add(this.cbNoGuide1);
      this.pSequSub1.Controls.Add(this.cbOut2_1);
      this.pSequSub1.Controls.Add(this.cbOut1_1);
      this.pSequSub1.Controls.Add(this.label8);
      this.pSequSub1.Controls.Add(this.tName1);
      this.pSequSub1.Controls.Add(this.label1);
      this.pSequSub1.Controls.Add(this.tExposure1);
      this.pSequSub1.Controls.Add(this.numNrOfImages1);
      this.pSequSub1.Controls.Add(this.cbFilterWheel1);
      this.pSequSub1.Controls.Add(this.panel1);
      this.pSequSub1.Controls.Add(this.panel2);
      this.pSequSub1.Location = new System.Drawing.Point(33, 3);
      this.pSequSub1.Name = "pSequSub1";
      this.pSequSub1.Size = new System.Drawing.Size(853, 40);
      this.pSequSub1.TabIndex = 3;
      // 
      // cbNoGuide1
      // 
      this.cbNoGuide1.Location = new System.Drawing.Point(710, 6);
      this.cbNoGuide1.Name = "cbNoGuide1";
      this.cbNoGuide1.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide1.TabIndex = 72;
      this.cbNoGuide1.Text = "no guide";
      this.cbNoGuide1.UseVisualStyleBackColor = true;
      // 
      // cbOut2_1
      // 
      this.cbOut2_1.AutoSize = true;
      this.cbOut2_1.Location = new System.Drawing.Point(654, 20);
      this.cbOut2_1.Name = "cbOut2_1";
      this.cbOut2_1.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_1.TabIndex = 71;
      this.cbOut2_1.Text = "Out2";
      this.cbOut2_1.UseVisualStyleBackColor = true;
      // 
      // cbOut1_1
      // 
      this.cbOut1_1.AutoSize = true;
      this.cbOut1_1.Location = new System.Drawing.Point(654, 3);
      this.cbOut1_1.Name = "cbOut1_1";
      this.cbOut1_1.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_1.TabIndex = 70;
      this.cbOut1_1.Text = "Out1";
      this.cbOut1_1.UseVisualStyleBackColor = true;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.Location = new System.Drawing.Point(582, 11);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(14, 16);
      this.label8.TabIndex = 30;
      this.label8.Text = "x";
      // 
      // tName1
      // 
      this.tName1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName1.Location = new System.Drawing.Point(769, 9);
      this.tName1.Name = "tName1";
      this.tName1.Size = new System.Drawing.Size(79, 22);
      this.tName1.TabIndex = 14;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(549, 11);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(30, 16);
      this.label1.TabIndex = 29;
      this.label1.Text = "sec";
      // 
      // tExposure1
      // 
      this.tExposure1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure1.Location = new System.Drawing.Point(486, 9);
      this.tExposure1.Name = "tExposure1";
      this.tExposure1.Size = new System.Drawing.Size(61, 22);
      this.tExposure1.TabIndex = 12;
      // 
      // numNrOfImages1
      // 
      this.numNrOfImages1.Location = new System.Drawing.Point(598, 10);
      this.numNrOfImages1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages1.Name = "numNrOfImages1";
      this.numNrOfImages1.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages1.TabIndex = 13;
      this.numNrOfImages1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel1
      // 
      this.cbFilterWheel1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel1.FormattingEnabled = true;
      this.cbFilterWheel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel1.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel1.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel1.Name = "cbFilterWheel1";
      this.cbFilterWheel1.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel1.TabIndex = 11;
      this.cbFilterWheel1.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel1_SelectedIndexChanged);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.rbBias1);
      this.panel1.Controls.Add(this.rbDark1);
      this.panel1.Controls.Add(this.rbFlat1);
      this.panel1.Controls.Add(this.rbLight1);
      this.panel1.Location = new System.Drawing.Point(3, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(191, 37);
      this.panel1.TabIndex = 1;
      // 
      // rbBias1
      // 
      this.rbBias1.AutoSize = true;
      this.rbBias1.Location = new System.Drawing.Point(142, 9);
      this.rbBias1.Name = "rbBias1";
      this.rbBias1.Size = new System.Drawing.Size(45, 17);
      this.rbBias1.TabIndex = 8;
      this.rbBias1.TabStop = true;
      this.rbBias1.Text = "Bias";
      this.rbBias1.UseVisualStyleBackColor = true;
      this.rbBias1.CheckedChanged += new System.EventHandler(this.rbBias1_CheckedChanged);
      // 
      // rbDark1
      // 
      this.rbDark1.AutoSize = true;
      this.rbDark1.Location = new System.Drawing.Point(95, 9);
      this.rbDark1.Name = "rbDark1";
      this.rbDark1.Size = new System.Drawing.Size(48, 17);
      this.rbDark1.TabIndex = 7;
      this.rbDark1.TabStop = true;
      this.rbDark1.Text = "Dark";
      this.rbDark1.UseVisualStyleBackColor = true;
      // 
      // rbFlat1
      // 
      this.rbFlat1.AutoSize = true;
      this.rbFlat1.Location = new System.Drawing.Point(51, 9);
      this.rbFlat1.Name = "rbFlat1";
      this.rbFlat1.Size = new System.Drawing.Size(42, 17);
      this.rbFlat1.TabIndex = 6;
      this.rbFlat1.TabStop = true;
      this.rbFlat1.Text = "Flat";
      this.rbFlat1.UseVisualStyleBackColor = true;
      // 
      // rbLight1
      // 
      this.rbLight1.AutoSize = true;
      this.rbLight1.Location = new System.Drawing.Point(3, 9);
      this.rbLight1.Name = "rbLight1";
      this.rbLight1.Size = new System.Drawing.Size(48, 17);
      this.rbLight1.TabIndex = 5;
      this.rbLight1.TabStop = true;
      this.rbLight1.Text = "Light";
      this.rbLight1.UseVisualStyleBackColor = true;
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel2.Controls.Add(this.rb2x2_1);
      this.panel2.Controls.Add(this.rb1x1_1);
      this.panel2.Location = new System.Drawing.Point(197, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(117, 37);
      this.panel2.TabIndex = 2;
      // 
      // rb2x2_1
      // 
      this.rb2x2_1.AutoSize = true;
      this.rb2x2_1.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_1.Name = "rb2x2_1";
      this.rb2x2_1.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_1.TabIndex = 10;
      this.rb2x2_1.TabStop = true;
      this.rb2x2_1.Text = "2 x 2";
      this.rb2x2_1.UseVisualStyleBackColor = true;
      // 
      // rb1x1_1
      // 
      this.rb1x1_1.AutoSize = true;
      this.rb1x1_1.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_1.Name = "rb1x1_1";
      this.rb1x1_1.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_1.TabIndex = 9;
      this.rb1x1_1.TabStop = true;
      this.rb1x1_1.Text = "1 x 1";
      this.rb1x1_1.UseVisualStyleBackColor = true;
      // 
      // pSequ1
      // 
      this.pSequ1.Controls.Add(this.pSequSub1);
      this.pSequ1.Controls.Add(this.cbSequ1);
      this.pSequ1.Location = new System.Drawing.Point(2, 12);
      this.pSequ1.Name = "pSequ1";
      this.pSequ1.Size = new System.Drawing.Size(889, 47);
      this.pSequ1.TabIndex = 0;
      // 
      // pSequ2
      // 
      this.pSequ2.Controls.Add(this.pSequSub2);
      this.pSequ2.Controls.Add(this.cbSequ2);
      this.pSequ2.Location = new System.Drawing.Point(2, 65);
      this.pSequ2.Name = "pSequ2";
      this.pSequ2.Size = new System.Drawing.Size(889, 47);
      this.pSequ2.TabIndex = 4;
      // 
      // pSequSub2
      // 
      this.pSequSub2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub2.Controls.Add(this.cbNoGuide2);
      this.pSequSub2.Controls.Add(this.cbOut2_2);
      this.pSequSub2.Controls.Add(this.cbOut1_2);
      this.pSequSub2.Controls.Add(this.label9);
      this.pSequSub2.Controls.Add(this.tName2);
      this.pSequSub2.Controls.Add(this.label2);
      this.pSequSub2.Controls.Add(this.tExposure2);
      this.pSequSub2.Controls.Add(this.numNrOfImages2);
      this.pSequSub2.Controls.Add(this.cbFilterWheel2);
      this.pSequSub2.Controls.Add(this.panel3);
      this.pSequSub2.Controls.Add(this.panel4);
      this.pSequSub2.Location = new System.Drawing.Point(33, 3);
      this.pSequSub2.Name = "pSequSub2";
      this.pSequSub2.Size = new System.Drawing.Size(853, 40);
      this.pSequSub2.TabIndex = 7;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label9.Location = new System.Drawing.Point(582, 10);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(14, 16);
      this.label9.TabIndex = 31;
      this.label9.Text = "x";
      // 
      // tName2
      // 
      this.tName2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName2.Location = new System.Drawing.Point(769, 9);
      this.tName2.Name = "tName2";
      this.tName2.Size = new System.Drawing.Size(79, 22);
      this.tName2.TabIndex = 27;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(549, 11);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(30, 16);
      this.label2.TabIndex = 29;
      this.label2.Text = "sec";
      // 
      // tExposure2
      // 
      this.tExposure2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure2.Location = new System.Drawing.Point(486, 9);
      this.tExposure2.Name = "tExposure2";
      this.tExposure2.Size = new System.Drawing.Size(61, 22);
      this.tExposure2.TabIndex = 25;
      // 
      // numNrOfImages2
      // 
      this.numNrOfImages2.Location = new System.Drawing.Point(598, 10);
      this.numNrOfImages2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages2.Name = "numNrOfImages2";
      this.numNrOfImages2.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages2.TabIndex = 26;
      this.numNrOfImages2.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel2
      // 
      this.cbFilterWheel2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel2.FormattingEnabled = true;
      this.cbFilterWheel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel2.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel2.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel2.Name = "cbFilterWheel2";
      this.cbFilterWheel2.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel2.TabIndex = 24;
      this.cbFilterWheel2.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel2_SelectedIndexChanged);
      // 
      // panel3
      // 
      this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel3.Controls.Add(this.rb2x2_2);
      this.panel3.Controls.Add(this.rb1x1_2);
      this.panel3.Location = new System.Drawing.Point(197, 0);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(117, 37);
      this.panel3.TabIndex = 6;
      // 
      // rb2x2_2
      // 
      this.rb2x2_2.AutoSize = true;
      this.rb2x2_2.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_2.Name = "rb2x2_2";
      this.rb2x2_2.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_2.TabIndex = 23;
      this.rb2x2_2.TabStop = true;
      this.rb2x2_2.Text = "2 x 2";
      this.rb2x2_2.UseVisualStyleBackColor = true;
      // 
      // rb1x1_2
      // 
      this.rb1x1_2.AutoSize = true;
      this.rb1x1_2.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_2.Name = "rb1x1_2";
      this.rb1x1_2.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_2.TabIndex = 22;
      this.rb1x1_2.TabStop = true;
      this.rb1x1_2.Text = "1 x 1";
      this.rb1x1_2.UseVisualStyleBackColor = true;
      // 
      // panel4
      // 
      this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel4.Controls.Add(this.rbBias2);
      this.panel4.Controls.Add(this.rbDark2);
      this.panel4.Controls.Add(this.rbFlat2);
      this.panel4.Controls.Add(this.rbLight2);
      this.panel4.Location = new System.Drawing.Point(3, 0);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(191, 37);
      this.panel4.TabIndex = 5;
      // 
      // rbBias2
      // 
      this.rbBias2.AutoSize = true;
      this.rbBias2.Location = new System.Drawing.Point(141, 9);
      this.rbBias2.Name = "rbBias2";
      this.rbBias2.Size = new System.Drawing.Size(45, 17);
      this.rbBias2.TabIndex = 21;
      this.rbBias2.TabStop = true;
      this.rbBias2.Text = "Bias";
      this.rbBias2.UseVisualStyleBackColor = true;
      this.rbBias2.CheckedChanged += new System.EventHandler(this.rbBias2_CheckedChanged);
      // 
      // rbDark2
      // 
      this.rbDark2.AutoSize = true;
      this.rbDark2.Location = new System.Drawing.Point(95, 9);
      this.rbDark2.Name = "rbDark2";
      this.rbDark2.Size = new System.Drawing.Size(48, 17);
      this.rbDark2.TabIndex = 20;
      this.rbDark2.TabStop = true;
      this.rbDark2.Text = "Dark";
      this.rbDark2.UseVisualStyleBackColor = true;
      // 
      // rbFlat2
      // 
      this.rbFlat2.AutoSize = true;
      this.rbFlat2.Location = new System.Drawing.Point(51, 9);
      this.rbFlat2.Name = "rbFlat2";
      this.rbFlat2.Size = new System.Drawing.Size(42, 17);
      this.rbFlat2.TabIndex = 19;
      this.rbFlat2.TabStop = true;
      this.rbFlat2.Text = "Flat";
      this.rbFlat2.UseVisualStyleBackColor = true;
      // 
      // rbLight2
      // 
      this.rbLight2.AutoSize = true;
      this.rbLight2.Location = new System.Drawing.Point(3, 9);
      this.rbLight2.Name = "rbLight2";
      this.rbLight2.Size = new System.Drawing.Size(48, 17);
      this.rbLight2.TabIndex = 18;
      this.rbLight2.TabStop = true;
      this.rbLight2.Text = "Light";
      this.rbLight2.UseVisualStyleBackColor = true;
      // 
      // cbSequ2
      // 
      this.cbSequ2.AutoSize = true;
      this.cbSequ2.Location = new System.Drawing.Point(11, 15);
      this.cbSequ2.Name = "cbSequ2";
      this.cbSequ2.Size = new System.Drawing.Size(15, 14);
      this.cbSequ2.TabIndex = 0;
      this.cbSequ2.UseVisualStyleBackColor = true;
      this.cbSequ2.CheckedChanged += new System.EventHandler(this.cbSequ2_CheckedChanged);
      // 
      // pSequ3
      // 
      this.pSequ3.Controls.Add(this.pSequSub3);
      this.pSequ3.Controls.Add(this.cbSequ3);
      this.pSequ3.Location = new System.Drawing.Point(2, 118);
      this.pSequ3.Name = "pSequ3";
      this.pSequ3.Size = new System.Drawing.Size(889, 47);
      this.pSequ3.TabIndex = 8;
      // 
      // pSequSub3
      // 
      this.pSequSub3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub3.Controls.Add(this.cbNoGuide3);
      this.pSequSub3.Controls.Add(this.cbOut2_3);
      this.pSequSub3.Controls.Add(this.cbOut1_3);
      this.pSequSub3.Controls.Add(this.label10);
      this.pSequSub3.Controls.Add(this.tName3);
      this.pSequSub3.Controls.Add(this.label3);
      this.pSequSub3.Controls.Add(this.tExposure3);
      this.pSequSub3.Controls.Add(this.numNrOfImages3);
      this.pSequSub3.Controls.Add(this.cbFilterWheel3);
      this.pSequSub3.Controls.Add(this.panel5);
      this.pSequSub3.Controls.Add(this.panel6);
      this.pSequSub3.Location = new System.Drawing.Point(33, 3);
      this.pSequSub3.Name = "pSequSub3";
      this.pSequSub3.Size = new System.Drawing.Size(853, 40);
      this.pSequSub3.TabIndex = 11;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label10.Location = new System.Drawing.Point(582, 11);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(14, 16);
      this.label10.TabIndex = 42;
      this.label10.Text = "x";
      // 
      // tName3
      // 
      this.tName3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName3.Location = new System.Drawing.Point(769, 9);
      this.tName3.Name = "tName3";
      this.tName3.Size = new System.Drawing.Size(79, 22);
      this.tName3.TabIndex = 41;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.Location = new System.Drawing.Point(549, 11);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(30, 16);
      this.label3.TabIndex = 29;
      this.label3.Text = "sec";
      // 
      // tExposure3
      // 
      this.tExposure3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure3.Location = new System.Drawing.Point(486, 9);
      this.tExposure3.Name = "tExposure3";
      this.tExposure3.Size = new System.Drawing.Size(61, 22);
      this.tExposure3.TabIndex = 39;
      // 
      // numNrOfImages3
      // 
      this.numNrOfImages3.Location = new System.Drawing.Point(600, 10);
      this.numNrOfImages3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages3.Name = "numNrOfImages3";
      this.numNrOfImages3.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages3.TabIndex = 40;
      this.numNrOfImages3.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel3
      // 
      this.cbFilterWheel3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel3.FormattingEnabled = true;
      this.cbFilterWheel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel3.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel3.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel3.Name = "cbFilterWheel3";
      this.cbFilterWheel3.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel3.TabIndex = 38;
      this.cbFilterWheel3.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel3_SelectedIndexChanged);
      // 
      // panel5
      // 
      this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel5.Controls.Add(this.rb2x2_3);
      this.panel5.Controls.Add(this.rb1x1_3);
      this.panel5.Location = new System.Drawing.Point(197, 0);
      this.panel5.Name = "panel5";
      this.panel5.Size = new System.Drawing.Size(117, 37);
      this.panel5.TabIndex = 10;
      // 
      // rb2x2_3
      // 
      this.rb2x2_3.AutoSize = true;
      this.rb2x2_3.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_3.Name = "rb2x2_3";
      this.rb2x2_3.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_3.TabIndex = 37;
      this.rb2x2_3.TabStop = true;
      this.rb2x2_3.Text = "2 x 2";
      this.rb2x2_3.UseVisualStyleBackColor = true;
      // 
      // rb1x1_3
      // 
      this.rb1x1_3.AutoSize = true;
      this.rb1x1_3.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_3.Name = "rb1x1_3";
      this.rb1x1_3.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_3.TabIndex = 36;
      this.rb1x1_3.TabStop = true;
      this.rb1x1_3.Text = "1 x 1";
      this.rb1x1_3.UseVisualStyleBackColor = true;
      // 
      // panel6
      // 
      this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel6.Controls.Add(this.rbBias3);
      this.panel6.Controls.Add(this.rbDark3);
      this.panel6.Controls.Add(this.rbFlat3);
      this.panel6.Controls.Add(this.rbLight3);
      this.panel6.Location = new System.Drawing.Point(3, 0);
      this.panel6.Name = "panel6";
      this.panel6.Size = new System.Drawing.Size(191, 37);
      this.panel6.TabIndex = 9;
      // 
      // rbBias3
      // 
      this.rbBias3.AutoSize = true;
      this.rbBias3.Location = new System.Drawing.Point(141, 8);
      this.rbBias3.Name = "rbBias3";
      this.rbBias3.Size = new System.Drawing.Size(45, 17);
      this.rbBias3.TabIndex = 35;
      this.rbBias3.TabStop = true;
      this.rbBias3.Text = "Bias";
      this.rbBias3.UseVisualStyleBackColor = true;
      this.rbBias3.CheckedChanged += new System.EventHandler(this.rbBias3_CheckedChanged);
      // 
      // rbDark3
      // 
      this.rbDark3.AutoSize = true;
      this.rbDark3.Location = new System.Drawing.Point(95, 8);
      this.rbDark3.Name = "rbDark3";
      this.rbDark3.Size = new System.Drawing.Size(48, 17);
      this.rbDark3.TabIndex = 34;
      this.rbDark3.TabStop = true;
      this.rbDark3.Text = "Dark";
      this.rbDark3.UseVisualStyleBackColor = true;
      // 
      // rbFlat3
      // 
      this.rbFlat3.AutoSize = true;
      this.rbFlat3.Location = new System.Drawing.Point(51, 9);
      this.rbFlat3.Name = "rbFlat3";
      this.rbFlat3.Size = new System.Drawing.Size(42, 17);
      this.rbFlat3.TabIndex = 33;
      this.rbFlat3.TabStop = true;
      this.rbFlat3.Text = "Flat";
      this.rbFlat3.UseVisualStyleBackColor = true;
      // 
      // rbLight3
      // 
      this.rbLight3.AutoSize = true;
      this.rbLight3.Location = new System.Drawing.Point(3, 9);
      this.rbLight3.Name = "rbLight3";
      this.rbLight3.Size = new System.Drawing.Size(48, 17);
      this.rbLight3.TabIndex = 32;
      this.rbLight3.TabStop = true;
      this.rbLight3.Text = "Light";
      this.rbLight3.UseVisualStyleBackColor = true;
      // 
      // cbSequ3
      // 
      this.cbSequ3.AutoSize = true;
      this.cbSequ3.Location = new System.Drawing.Point(11, 15);
      this.cbSequ3.Name = "cbSequ3";
      this.cbSequ3.Size = new System.Drawing.Size(15, 14);
      this.cbSequ3.TabIndex = 31;
      this.cbSequ3.UseVisualStyleBackColor = true;
      this.cbSequ3.CheckedChanged += new System.EventHandler(this.cbSequ3_CheckedChanged);
      // 
      // pSequ4
      // 
      this.pSequ4.Controls.Add(this.pSequSub4);
      this.pSequ4.Controls.Add(this.cbSequ4);
      this.pSequ4.Location = new System.Drawing.Point(2, 171);
      this.pSequ4.Name = "pSequ4";
      this.pSequ4.Size = new System.Drawing.Size(889, 47);
      this.pSequ4.TabIndex = 12;
      // 
      // pSequSub4
      // 
      this.pSequSub4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub4.Controls.Add(this.cbNoGuide4);
      this.pSequSub4.Controls.Add(this.cbOut2_4);
      this.pSequSub4.Controls.Add(this.cbOut1_4);
      this.pSequSub4.Controls.Add(this.label11);
      this.pSequSub4.Controls.Add(this.tName4);
      this.pSequSub4.Controls.Add(this.label4);
      this.pSequSub4.Controls.Add(this.tExposure4);
      this.pSequSub4.Controls.Add(this.numNrOfImages4);
      this.pSequSub4.Controls.Add(this.cbFilterWheel4);
      this.pSequSub4.Controls.Add(this.panel7);
      this.pSequSub4.Controls.Add(this.panel8);
      this.pSequSub4.Location = new System.Drawing.Point(33, 3);
      this.pSequSub4.Name = "pSequSub4";
      this.pSequSub4.Size = new System.Drawing.Size(853, 40);
      this.pSequSub4.TabIndex = 15;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label11.Location = new System.Drawing.Point(582, 10);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(14, 16);
      this.label11.TabIndex = 42;
      this.label11.Text = "x";
      // 
      // tName4
      // 
      this.tName4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName4.Location = new System.Drawing.Point(769, 9);
      this.tName4.Name = "tName4";
      this.tName4.Size = new System.Drawing.Size(79, 22);
      this.tName4.TabIndex = 41;
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label4.Location = new System.Drawing.Point(549, 11);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(30, 16);
      this.label4.TabIndex = 29;
      this.label4.Text = "sec";
      // 
      // tExposure4
      // 
      this.tExposure4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure4.Location = new System.Drawing.Point(486, 9);
      this.tExposure4.Name = "tExposure4";
      this.tExposure4.Size = new System.Drawing.Size(61, 22);
      this.tExposure4.TabIndex = 39;
      // 
      // numNrOfImages4
      // 
      this.numNrOfImages4.Location = new System.Drawing.Point(600, 10);
      this.numNrOfImages4.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages4.Name = "numNrOfImages4";
      this.numNrOfImages4.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages4.TabIndex = 40;
      this.numNrOfImages4.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel4
      // 
      this.cbFilterWheel4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel4.FormattingEnabled = true;
      this.cbFilterWheel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel4.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel4.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel4.Name = "cbFilterWheel4";
      this.cbFilterWheel4.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel4.TabIndex = 38;
      this.cbFilterWheel4.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel4_SelectedIndexChanged);
      // 
      // panel7
      // 
      this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel7.Controls.Add(this.rb2x2_4);
      this.panel7.Controls.Add(this.rb1x1_4);
      this.panel7.Location = new System.Drawing.Point(197, 0);
      this.panel7.Name = "panel7";
      this.panel7.Size = new System.Drawing.Size(117, 37);
      this.panel7.TabIndex = 14;
      // 
      // rb2x2_4
      // 
      this.rb2x2_4.AutoSize = true;
      this.rb2x2_4.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_4.Name = "rb2x2_4";
      this.rb2x2_4.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_4.TabIndex = 37;
      this.rb2x2_4.TabStop = true;
      this.rb2x2_4.Text = "2 x 2";
      this.rb2x2_4.UseVisualStyleBackColor = true;
      // 
      // rb1x1_4
      // 
      this.rb1x1_4.AutoSize = true;
      this.rb1x1_4.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_4.Name = "rb1x1_4";
      this.rb1x1_4.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_4.TabIndex = 36;
      this.rb1x1_4.TabStop = true;
      this.rb1x1_4.Text = "1 x 1";
      this.rb1x1_4.UseVisualStyleBackColor = true;
      // 
      // panel8
      // 
      this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel8.Controls.Add(this.rbBias4);
      this.panel8.Controls.Add(this.rbDark4);
      this.panel8.Controls.Add(this.rbFlat4);
      this.panel8.Controls.Add(this.rbLight4);
      this.panel8.Location = new System.Drawing.Point(3, 0);
      this.panel8.Name = "panel8";
      this.panel8.Size = new System.Drawing.Size(191, 37);
      this.panel8.TabIndex = 13;
      // 
      // rbBias4
      // 
      this.rbBias4.AutoSize = true;
      this.rbBias4.Location = new System.Drawing.Point(141, 9);
      this.rbBias4.Name = "rbBias4";
      this.rbBias4.Size = new System.Drawing.Size(45, 17);
      this.rbBias4.TabIndex = 35;
      this.rbBias4.TabStop = true;
      this.rbBias4.Text = "Bias";
      this.rbBias4.UseVisualStyleBackColor = true;
      this.rbBias4.CheckedChanged += new System.EventHandler(this.rbBias4_CheckedChanged);
      // 
      // rbDark4
      // 
      this.rbDark4.AutoSize = true;
      this.rbDark4.Location = new System.Drawing.Point(95, 10);
      this.rbDark4.Name = "rbDark4";
      this.rbDark4.Size = new System.Drawing.Size(48, 17);
      this.rbDark4.TabIndex = 34;
      this.rbDark4.TabStop = true;
      this.rbDark4.Text = "Dark";
      this.rbDark4.UseVisualStyleBackColor = true;
      // 
      // rbFlat4
      // 
      this.rbFlat4.AutoSize = true;
      this.rbFlat4.Location = new System.Drawing.Point(51, 9);
      this.rbFlat4.Name = "rbFlat4";
      this.rbFlat4.Size = new System.Drawing.Size(42, 17);
      this.rbFlat4.TabIndex = 33;
      this.rbFlat4.TabStop = true;
      this.rbFlat4.Text = "Flat";
      this.rbFlat4.UseVisualStyleBackColor = true;
      // 
      // rbLight4
      // 
      this.rbLight4.AutoSize = true;
      this.rbLight4.Location = new System.Drawing.Point(3, 9);
      this.rbLight4.Name = "rbLight4";
      this.rbLight4.Size = new System.Drawing.Size(48, 17);
      this.rbLight4.TabIndex = 32;
      this.rbLight4.TabStop = true;
      this.rbLight4.Text = "Light";
      this.rbLight4.UseVisualStyleBackColor = true;
      // 
      // cbSequ4
      // 
      this.cbSequ4.AutoSize = true;
      this.cbSequ4.Location = new System.Drawing.Point(11, 15);
      this.cbSequ4.Name = "cbSequ4";
      this.cbSequ4.Size = new System.Drawing.Size(15, 14);
      this.cbSequ4.TabIndex = 32;
      this.cbSequ4.UseVisualStyleBackColor = true;
      this.cbSequ4.CheckedChanged += new System.EventHandler(this.cbSequ4_CheckedChanged);
      // 
      // pSequ5
      // 
      this.pSequ5.Controls.Add(this.pSequSub5);
      this.pSequ5.Controls.Add(this.cbSequ5);
      this.pSequ5.Location = new System.Drawing.Point(2, 224);
      this.pSequ5.Name = "pSequ5";
      this.pSequ5.Size = new System.Drawing.Size(889, 47);
      this.pSequ5.TabIndex = 16;
      // 
      // pSequSub5
      // 
      this.pSequSub5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub5.Controls.Add(this.cbNoGuide5);
      this.pSequSub5.Controls.Add(this.cbOut2_5);
      this.pSequSub5.Controls.Add(this.cbOut1_5);
      this.pSequSub5.Controls.Add(this.label12);
      this.pSequSub5.Controls.Add(this.tName5);
      this.pSequSub5.Controls.Add(this.label5);
      this.pSequSub5.Controls.Add(this.tExposure5);
      this.pSequSub5.Controls.Add(this.numNrOfImages5);
      this.pSequSub5.Controls.Add(this.cbFilterWheel5);
      this.pSequSub5.Controls.Add(this.panel9);
      this.pSequSub5.Controls.Add(this.panel10);
      this.pSequSub5.Location = new System.Drawing.Point(33, 3);
      this.pSequSub5.Name = "pSequSub5";
      this.pSequSub5.Size = new System.Drawing.Size(853, 40);
      this.pSequSub5.TabIndex = 19;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label12.Location = new System.Drawing.Point(582, 10);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(14, 16);
      this.label12.TabIndex = 56;
      this.label12.Text = "x";
      // 
      // tName5
      // 
      this.tName5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName5.Location = new System.Drawing.Point(769, 9);
      this.tName5.Name = "tName5";
      this.tName5.Size = new System.Drawing.Size(79, 22);
      this.tName5.TabIndex = 55;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label5.Location = new System.Drawing.Point(549, 11);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(30, 16);
      this.label5.TabIndex = 29;
      this.label5.Text = "sec";
      // 
      // tExposure5
      // 
      this.tExposure5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure5.Location = new System.Drawing.Point(486, 9);
      this.tExposure5.Name = "tExposure5";
      this.tExposure5.Size = new System.Drawing.Size(61, 22);
      this.tExposure5.TabIndex = 53;
      // 
      // numNrOfImages5
      // 
      this.numNrOfImages5.Location = new System.Drawing.Point(600, 10);
      this.numNrOfImages5.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages5.Name = "numNrOfImages5";
      this.numNrOfImages5.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages5.TabIndex = 54;
      this.numNrOfImages5.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel5
      // 
      this.cbFilterWheel5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel5.FormattingEnabled = true;
      this.cbFilterWheel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel5.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel5.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel5.Name = "cbFilterWheel5";
      this.cbFilterWheel5.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel5.TabIndex = 52;
      this.cbFilterWheel5.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel5_SelectedIndexChanged);
      // 
      // panel9
      // 
      this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel9.Controls.Add(this.rb2x2_5);
      this.panel9.Controls.Add(this.rb1x1_5);
      this.panel9.Location = new System.Drawing.Point(197, 0);
      this.panel9.Name = "panel9";
      this.panel9.Size = new System.Drawing.Size(117, 37);
      this.panel9.TabIndex = 18;
      // 
      // rb2x2_5
      // 
      this.rb2x2_5.AutoSize = true;
      this.rb2x2_5.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_5.Name = "rb2x2_5";
      this.rb2x2_5.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_5.TabIndex = 51;
      this.rb2x2_5.TabStop = true;
      this.rb2x2_5.Text = "2 x 2";
      this.rb2x2_5.UseVisualStyleBackColor = true;
      // 
      // rb1x1_5
      // 
      this.rb1x1_5.AutoSize = true;
      this.rb1x1_5.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_5.Name = "rb1x1_5";
      this.rb1x1_5.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_5.TabIndex = 50;
      this.rb1x1_5.TabStop = true;
      this.rb1x1_5.Text = "1 x 1";
      this.rb1x1_5.UseVisualStyleBackColor = true;
      // 
      // panel10
      // 
      this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel10.Controls.Add(this.rbBias5);
      this.panel10.Controls.Add(this.rbDark5);
      this.panel10.Controls.Add(this.rbFlat5);
      this.panel10.Controls.Add(this.rbLight5);
      this.panel10.Location = new System.Drawing.Point(3, 0);
      this.panel10.Name = "panel10";
      this.panel10.Size = new System.Drawing.Size(191, 37);
      this.panel10.TabIndex = 17;
      // 
      // rbBias5
      // 
      this.rbBias5.AutoSize = true;
      this.rbBias5.Location = new System.Drawing.Point(142, 9);
      this.rbBias5.Name = "rbBias5";
      this.rbBias5.Size = new System.Drawing.Size(45, 17);
      this.rbBias5.TabIndex = 49;
      this.rbBias5.TabStop = true;
      this.rbBias5.Text = "Bias";
      this.rbBias5.UseVisualStyleBackColor = true;
      this.rbBias5.CheckedChanged += new System.EventHandler(this.rbBias5_CheckedChanged);
      // 
      // rbDark5
      // 
      this.rbDark5.AutoSize = true;
      this.rbDark5.Location = new System.Drawing.Point(95, 8);
      this.rbDark5.Name = "rbDark5";
      this.rbDark5.Size = new System.Drawing.Size(48, 17);
      this.rbDark5.TabIndex = 48;
      this.rbDark5.TabStop = true;
      this.rbDark5.Text = "Dark";
      this.rbDark5.UseVisualStyleBackColor = true;
      // 
      // rbFlat5
      // 
      this.rbFlat5.AutoSize = true;
      this.rbFlat5.Location = new System.Drawing.Point(51, 9);
      this.rbFlat5.Name = "rbFlat5";
      this.rbFlat5.Size = new System.Drawing.Size(42, 17);
      this.rbFlat5.TabIndex = 47;
      this.rbFlat5.TabStop = true;
      this.rbFlat5.Text = "Flat";
      this.rbFlat5.UseVisualStyleBackColor = true;
      // 
      // rbLight5
      // 
      this.rbLight5.AutoSize = true;
      this.rbLight5.Location = new System.Drawing.Point(3, 9);
      this.rbLight5.Name = "rbLight5";
      this.rbLight5.Size = new System.Drawing.Size(48, 17);
      this.rbLight5.TabIndex = 46;
      this.rbLight5.TabStop = true;
      this.rbLight5.Text = "Light";
      this.rbLight5.UseVisualStyleBackColor = true;
      // 
      // cbSequ5
      // 
      this.cbSequ5.AutoSize = true;
      this.cbSequ5.Location = new System.Drawing.Point(11, 15);
      this.cbSequ5.Name = "cbSequ5";
      this.cbSequ5.Size = new System.Drawing.Size(15, 14);
      this.cbSequ5.TabIndex = 45;
      this.cbSequ5.UseVisualStyleBackColor = true;
      this.cbSequ5.CheckedChanged += new System.EventHandler(this.cbSequ5_CheckedChanged);
      // 
      // pSequ6
      // 
      this.pSequ6.Controls.Add(this.pSequSub6);
      this.pSequ6.Controls.Add(this.cbSequ6);
      this.pSequ6.Location = new System.Drawing.Point(2, 277);
      this.pSequ6.Name = "pSequ6";
      this.pSequ6.Size = new System.Drawing.Size(889, 47);
      this.pSequ6.TabIndex = 20;
      // 
      // pSequSub6
      // 
      this.pSequSub6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pSequSub6.Controls.Add(this.cbNoGuide6);
      this.pSequSub6.Controls.Add(this.cbOut2_6);
      this.pSequSub6.Controls.Add(this.cbOut1_6);
      this.pSequSub6.Controls.Add(this.label13);
      this.pSequSub6.Controls.Add(this.tName6);
      this.pSequSub6.Controls.Add(this.label6);
      this.pSequSub6.Controls.Add(this.tExposure6);
      this.pSequSub6.Controls.Add(this.numNrOfImages6);
      this.pSequSub6.Controls.Add(this.cbFilterWheel6);
      this.pSequSub6.Controls.Add(this.panel11);
      this.pSequSub6.Controls.Add(this.panel12);
      this.pSequSub6.Location = new System.Drawing.Point(33, 3);
      this.pSequSub6.Name = "pSequSub6";
      this.pSequSub6.Size = new System.Drawing.Size(853, 40);
      this.pSequSub6.TabIndex = 23;
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label13.Location = new System.Drawing.Point(582, 10);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(14, 16);
      this.label13.TabIndex = 70;
      this.label13.Text = "x";
      // 
      // tName6
      // 
      this.tName6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tName6.Location = new System.Drawing.Point(769, 9);
      this.tName6.Name = "tName6";
      this.tName6.Size = new System.Drawing.Size(79, 22);
      this.tName6.TabIndex = 69;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label6.Location = new System.Drawing.Point(549, 11);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(30, 16);
      this.label6.TabIndex = 29;
      this.label6.Text = "sec";
      // 
      // tExposure6
      // 
      this.tExposure6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tExposure6.Location = new System.Drawing.Point(486, 9);
      this.tExposure6.Name = "tExposure6";
      this.tExposure6.Size = new System.Drawing.Size(61, 22);
      this.tExposure6.TabIndex = 67;
      // 
      // numNrOfImages6
      // 
      this.numNrOfImages6.Location = new System.Drawing.Point(600, 10);
      this.numNrOfImages6.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numNrOfImages6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numNrOfImages6.Name = "numNrOfImages6";
      this.numNrOfImages6.Size = new System.Drawing.Size(50, 20);
      this.numNrOfImages6.TabIndex = 68;
      this.numNrOfImages6.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      // 
      // cbFilterWheel6
      // 
      this.cbFilterWheel6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFilterWheel6.FormattingEnabled = true;
      this.cbFilterWheel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cbFilterWheel6.Location = new System.Drawing.Point(318, 9);
      this.cbFilterWheel6.Margin = new System.Windows.Forms.Padding(2);
      this.cbFilterWheel6.Name = "cbFilterWheel6";
      this.cbFilterWheel6.Size = new System.Drawing.Size(160, 21);
      this.cbFilterWheel6.TabIndex = 66;
      this.cbFilterWheel6.SelectedIndexChanged += new System.EventHandler(this.cbFilterWheel6_SelectedIndexChanged);
      // 
      // panel11
      // 
      this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel11.Controls.Add(this.rb2x2_6);
      this.panel11.Controls.Add(this.rb1x1_6);
      this.panel11.Location = new System.Drawing.Point(197, 0);
      this.panel11.Name = "panel11";
      this.panel11.Size = new System.Drawing.Size(117, 37);
      this.panel11.TabIndex = 22;
      // 
      // rb2x2_6
      // 
      this.rb2x2_6.AutoSize = true;
      this.rb2x2_6.Location = new System.Drawing.Point(57, 9);
      this.rb2x2_6.Name = "rb2x2_6";
      this.rb2x2_6.Size = new System.Drawing.Size(48, 17);
      this.rb2x2_6.TabIndex = 65;
      this.rb2x2_6.TabStop = true;
      this.rb2x2_6.Text = "2 x 2";
      this.rb2x2_6.UseVisualStyleBackColor = true;
      // 
      // rb1x1_6
      // 
      this.rb1x1_6.AutoSize = true;
      this.rb1x1_6.Location = new System.Drawing.Point(3, 9);
      this.rb1x1_6.Name = "rb1x1_6";
      this.rb1x1_6.Size = new System.Drawing.Size(48, 17);
      this.rb1x1_6.TabIndex = 64;
      this.rb1x1_6.TabStop = true;
      this.rb1x1_6.Text = "1 x 1";
      this.rb1x1_6.UseVisualStyleBackColor = true;
      // 
      // panel12
      // 
      this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel12.Controls.Add(this.rbBias6);
      this.panel12.Controls.Add(this.rbDark6);
      this.panel12.Controls.Add(this.rbFlat6);
      this.panel12.Controls.Add(this.rbLight6);
      this.panel12.Location = new System.Drawing.Point(3, 0);
      this.panel12.Name = "panel12";
      this.panel12.Size = new System.Drawing.Size(191, 37);
      this.panel12.TabIndex = 21;
      // 
      // rbBias6
      // 
      this.rbBias6.AutoSize = true;
      this.rbBias6.Location = new System.Drawing.Point(141, 8);
      this.rbBias6.Name = "rbBias6";
      this.rbBias6.Size = new System.Drawing.Size(45, 17);
      this.rbBias6.TabIndex = 63;
      this.rbBias6.TabStop = true;
      this.rbBias6.Text = "Bias";
      this.rbBias6.UseVisualStyleBackColor = true;
      this.rbBias6.CheckedChanged += new System.EventHandler(this.rbBias6_CheckedChanged);
      // 
      // rbDark6
      // 
      this.rbDark6.AutoSize = true;
      this.rbDark6.Location = new System.Drawing.Point(95, 9);
      this.rbDark6.Name = "rbDark6";
      this.rbDark6.Size = new System.Drawing.Size(48, 17);
      this.rbDark6.TabIndex = 62;
      this.rbDark6.TabStop = true;
      this.rbDark6.Text = "Dark";
      this.rbDark6.UseVisualStyleBackColor = true;
      // 
      // rbFlat6
      // 
      this.rbFlat6.AutoSize = true;
      this.rbFlat6.Location = new System.Drawing.Point(51, 9);
      this.rbFlat6.Name = "rbFlat6";
      this.rbFlat6.Size = new System.Drawing.Size(42, 17);
      this.rbFlat6.TabIndex = 61;
      this.rbFlat6.TabStop = true;
      this.rbFlat6.Text = "Flat";
      this.rbFlat6.UseVisualStyleBackColor = true;
      // 
      // rbLight6
      // 
      this.rbLight6.AutoSize = true;
      this.rbLight6.Location = new System.Drawing.Point(3, 9);
      this.rbLight6.Name = "rbLight6";
      this.rbLight6.Size = new System.Drawing.Size(48, 17);
      this.rbLight6.TabIndex = 60;
      this.rbLight6.TabStop = true;
      this.rbLight6.Text = "Light";
      this.rbLight6.UseVisualStyleBackColor = true;
      // 
      // cbSequ6
      // 
      this.cbSequ6.AutoSize = true;
      this.cbSequ6.Location = new System.Drawing.Point(11, 15);
      this.cbSequ6.Name = "cbSequ6";
      this.cbSequ6.Size = new System.Drawing.Size(15, 14);
      this.cbSequ6.TabIndex = 59;
      this.cbSequ6.UseVisualStyleBackColor = true;
      this.cbSequ6.CheckedChanged += new System.EventHandler(this.cbSequ6_CheckedChanged);
      // 
      // OkButton
      // 
      this.OkButton.Location = new System.Drawing.Point(665, 330);
      this.OkButton.Name = "bOk";
      this.OkButton.Size = new System.Drawing.Size(75, 23);
      this.OkButton.TabIndex = 71;
      this.OkButton.Text = "Ok";
      this.OkButton.UseVisualStyleBackColor = true;
      this.OkButton.Click += new System.EventHandler(this.bOk_Click);
      // 
      // cbLineByLine
      // 
      this.cbLineByLine.AutoSize = true;
      this.cbLineByLine.Location = new System.Drawing.Point(13, 332);
      this.cbLineByLine.Name = "cbLineByLine";
      this.cbLineByLine.Size = new System.Drawing.Size(83, 17);
      this.cbLineByLine.TabIndex = 69;
      this.cbLineByLine.Text = "Line by Line";
      this.cbLineByLine.UseVisualStyleBackColor = true;
      this.cbLineByLine.CheckedChanged += new System.EventHandler(this.cbLineByLine_CheckedChanged);
      // 
      // numRepeat
      // 
      this.numRepeat.Location = new System.Drawing.Point(124, 331);
      this.numRepeat.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.numRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.numRepeat.Name = "numRepeat";
      this.numRepeat.Size = new System.Drawing.Size(50, 20);
      this.numRepeat.TabIndex = 70;
      this.numRepeat.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label7.Location = new System.Drawing.Point(178, 333);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(60, 13);
      this.label7.TabIndex = 30;
      this.label7.Text = "Repetitions";
      // 
      // cbNoGuide2
      // 
      this.cbNoGuide2.Location = new System.Drawing.Point(710, 5);
      this.cbNoGuide2.Name = "cbNoGuide2";
      this.cbNoGuide2.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide2.TabIndex = 75;
      this.cbNoGuide2.Text = "no guide";
      this.cbNoGuide2.UseVisualStyleBackColor = true;
      // 
      // cbOut2_2
      // 
      this.cbOut2_2.AutoSize = true;
      this.cbOut2_2.Location = new System.Drawing.Point(654, 19);
      this.cbOut2_2.Name = "cbOut2_2";
      this.cbOut2_2.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_2.TabIndex = 74;
      this.cbOut2_2.Text = "Out2";
      this.cbOut2_2.UseVisualStyleBackColor = true;
      // 
      // cbOut1_2
      // 
      this.cbOut1_2.AutoSize = true;
      this.cbOut1_2.Location = new System.Drawing.Point(654, 2);
      this.cbOut1_2.Name = "cbOut1_2";
      this.cbOut1_2.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_2.TabIndex = 73;
      this.cbOut1_2.Text = "Out1";
      this.cbOut1_2.UseVisualStyleBackColor = true;
      // 
      // cbNoGuide3
      // 
      this.cbNoGuide3.Location = new System.Drawing.Point(710, 6);
      this.cbNoGuide3.Name = "cbNoGuide3";
      this.cbNoGuide3.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide3.TabIndex = 75;
      this.cbNoGuide3.Text = "no guide";
      this.cbNoGuide3.UseVisualStyleBackColor = true;
      // 
      // cbOut2_3
      // 
      this.cbOut2_3.AutoSize = true;
      this.cbOut2_3.Location = new System.Drawing.Point(654, 20);
      this.cbOut2_3.Name = "cbOut2_3";
      this.cbOut2_3.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_3.TabIndex = 74;
      this.cbOut2_3.Text = "Out2";
      this.cbOut2_3.UseVisualStyleBackColor = true;
      // 
      // cbOut1_3
      // 
      this.cbOut1_3.AutoSize = true;
      this.cbOut1_3.Location = new System.Drawing.Point(654, 3);
      this.cbOut1_3.Name = "cbOut1_3";
      this.cbOut1_3.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_3.TabIndex = 73;
      this.cbOut1_3.Text = "Out1";
      this.cbOut1_3.UseVisualStyleBackColor = true;
      // 
      // cbNoGuide4
      // 
      this.cbNoGuide4.Location = new System.Drawing.Point(710, 6);
      this.cbNoGuide4.Name = "cbNoGuide4";
      this.cbNoGuide4.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide4.TabIndex = 75;
      this.cbNoGuide4.Text = "no guide";
      this.cbNoGuide4.UseVisualStyleBackColor = true;
      // 
      // cbOut2_4
      // 
      this.cbOut2_4.AutoSize = true;
      this.cbOut2_4.Location = new System.Drawing.Point(654, 20);
      this.cbOut2_4.Name = "cbOut2_4";
      this.cbOut2_4.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_4.TabIndex = 74;
      this.cbOut2_4.Text = "Out2";
      this.cbOut2_4.UseVisualStyleBackColor = true;
      // 
      // cbOut1_4
      // 
      this.cbOut1_4.AutoSize = true;
      this.cbOut1_4.Location = new System.Drawing.Point(654, 3);
      this.cbOut1_4.Name = "cbOut1_4";
      this.cbOut1_4.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_4.TabIndex = 73;
      this.cbOut1_4.Text = "Out1";
      this.cbOut1_4.UseVisualStyleBackColor = true;
      // 
      // cbNoGuide5
      // 
      this.cbNoGuide5.Location = new System.Drawing.Point(710, 6);
      this.cbNoGuide5.Name = "cbNoGuide5";
      this.cbNoGuide5.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide5.TabIndex = 75;
      this.cbNoGuide5.Text = "no guide";
      this.cbNoGuide5.UseVisualStyleBackColor = true;
      // 
      // cbOut2_5
      // 
      this.cbOut2_5.AutoSize = true;
      this.cbOut2_5.Location = new System.Drawing.Point(654, 20);
      this.cbOut2_5.Name = "cbOut2_5";
      this.cbOut2_5.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_5.TabIndex = 74;
      this.cbOut2_5.Text = "Out2";
      this.cbOut2_5.UseVisualStyleBackColor = true;
      // 
      // cbOut1_5
      // 
      this.cbOut1_5.AutoSize = true;
      this.cbOut1_5.Location = new System.Drawing.Point(654, 3);
      this.cbOut1_5.Name = "cbOut1_5";
      this.cbOut1_5.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_5.TabIndex = 73;
      this.cbOut1_5.Text = "Out1";
      this.cbOut1_5.UseVisualStyleBackColor = true;
      // 
      // cbNoGuide6
      // 
      this.cbNoGuide6.Location = new System.Drawing.Point(710, 6);
      this.cbNoGuide6.Name = "cbNoGuide6";
      this.cbNoGuide6.Size = new System.Drawing.Size(56, 31);
      this.cbNoGuide6.TabIndex = 75;
      this.cbNoGuide6.Text = "no guide";
      this.cbNoGuide6.UseVisualStyleBackColor = true;
      // 
      // cbOut2_6
      // 
      this.cbOut2_6.AutoSize = true;
      this.cbOut2_6.Location = new System.Drawing.Point(654, 20);
      this.cbOut2_6.Name = "cbOut2_6";
      this.cbOut2_6.Size = new System.Drawing.Size(49, 17);
      this.cbOut2_6.TabIndex = 74;
      this.cbOut2_6.Text = "Out2";
      this.cbOut2_6.UseVisualStyleBackColor = true;
      // 
      // cbOut1_6
      // 
      this.cbOut1_6.AutoSize = true;
      this.cbOut1_6.Location = new System.Drawing.Point(654, 3);
      this.cbOut1_6.Name = "cbOut1_6";
      this.cbOut1_6.Size = new System.Drawing.Size(49, 17);
      this.cbOut1_6.TabIndex = 73;
      this.cbOut1_6.Text = "Out1";
      this.cbOut1_6.UseVisualStyleBackColor = true;
      // 
      // Sequence
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(891, 361);
      this.ControlBox = false;
      this.Controls.Add(this.label7);
      this.Controls.Add(this.numRepeat);
      this.Controls.Add(this.cbLineByLine);
      this.Controls.Add(this.OkButton);
      this.Controls.Add(this.pSequ6);
      this.Controls.Add(this.pSequ5);
      this.Controls.Add(this.pSequ4);
      this.Controls.Add(this.pSequ3);
      this.Controls.Add(this.pSequ2);
      this.Controls.Add(this.pSequ1);
      this.Name = "Sequence";
      this.Text = "Sequence";
      this.pSequSub1.ResumeLayout(false);
      this.pSequSub1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.pSequ1.ResumeLayout(false);
      this.pSequ1.PerformLayout();
      this.pSequ2.ResumeLayout(false);
      this.pSequ2.PerformLayout();
      this.pSequSub2.ResumeLayout(false);
      this.pSequSub2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages2)).EndInit();
      this.panel3.ResumeLayout(false);
      this.panel3.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      this.pSequ3.ResumeLayout(false);
      this.pSequ3.PerformLayout();
      this.pSequSub3.ResumeLayout(false);
      this.pSequSub3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages3)).EndInit();
      this.panel5.ResumeLayout(false);
      this.panel5.PerformLayout();
      this.panel6.ResumeLayout(false);
      this.panel6.PerformLayout();
      this.pSequ4.ResumeLayout(false);
      this.pSequ4.PerformLayout();
      this.pSequSub4.ResumeLayout(false);
      this.pSequSub4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages4)).EndInit();
      this.panel7.ResumeLayout(false);
      this.panel7.PerformLayout();
      this.panel8.ResumeLayout(false);
      this.panel8.PerformLayout();
      this.pSequ5.ResumeLayout(false);
      this.pSequ5.PerformLayout();
      this.pSequSub5.ResumeLayout(false);
      this.pSequSub5.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages5)).EndInit();
      this.panel9.ResumeLayout(false);
      this.panel9.PerformLayout();
      this.panel10.ResumeLayout(false);
      this.panel10.PerformLayout();
      this.pSequ6.ResumeLayout(false);
      this.pSequ6.PerformLayout();
      this.pSequSub6.ResumeLayout(false);
      this.pSequSub6.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numNrOfImages6)).EndInit();
      this.panel11.ResumeLayout(false);
      this.panel11.PerformLayout();
      this.panel12.ResumeLayout(false);
      this.panel12.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numRepeat)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #region default values
    /// <summary>
    /// Resets all six lines to an unused 1x1 light frame with filter 0, 1 s and one image, and
    /// writes the same values into the entries. It then saves from the controls so the entries end
    /// up matching what the dialog shows.
    /// </summary>
    public void defaultValues()
    {
    	for (int i = 0; i<6 ; i++)
      {
        // Unchecking raises cbSequN_CheckedChanged, which disables the sub-panel. A line that was
        // already unchecked raises no event, so the explicit disable on the next line is still
        // needed.
        cbSequ[i].Checked = false;
        seqPt[i]._use = 0;
        pSequSub[i].Enabled = false;
        // Checking Light clears the other type buttons in the same panel. If Bias was checked, its
        // handler then re-enables the exposure box.
        rbLight[i].Checked = true;
        seqPt[i]._light = 1;
        rbFlat[i].Checked = false;
        seqPt[i]._flat = 0;
        rbDark[i].Checked = false;
        seqPt[i]._dark = 0;
        rbBias[i].Checked = false;
        seqPt[i]._bias = 0;
        rb1x1[i].Checked = true;
        seqPt[i]._X1 = 1;
        rb2x2[i].Checked = false;
        seqPt[i]._X2 = 0;
        // Raises the matching cbFilterWheelN_SelectedIndexChanged, which also writes 0 into the
        // entry.
        cbFilter[i].SelectedIndex = 0;
        seqPt[i]._filter = 0;
        // The text "1" parses back to 1.0 in saveSequence, so the control and the entry agree.
        tExposure[i].Text = "1";
        seqPt[i]._exposure = 1.0;
        numNrOfImages[i].Value = 1;
        seqPt[i]._nrOfImages = 1;
        // A zero first element ends the name at once.
        seqPt[i]._name[0] = 0;
        cbOut1[i].Checked = false;
        seqPt[i]._out1 = 0;
        cbOut2[i].Checked = false;
        seqPt[i]._out2 = 0;
        cbNoGuide[i].Checked = false;
        seqPt[i]._st7noGuide = 0;
      }
      cbLineByLine.Checked = false;
      numRepeat.Value = 1;
      seqFinished = true;
      // saveSequence reads the controls again, so the entries reflect any changes that events made
      // during the reset.
      saveSequence(); // save values to backuparray
    }
    #endregion

    #region save values
    /// <summary>
    /// Copies the six lines into the shared SequenceEntry slots.
    /// </summary>
    public void saveSequence()
    {
      for (int i = 0; i < 6; i++)
      {
        double exposure;
        // TryParse leaves exposure at 0 when the text doesn't parse, and that 0 is stored.
        // bOk_Click rejects such text before it calls this method, but defaultValues does not
        // check.
        Double.TryParse(tExposure[i].Text, out exposure);
        // Each flag is stored as 1 or 0; the four type buttons share one panel, so at most one of
        // _light, _flat, _dark and _bias is 1.
        seqPt[i]._use = cbSequ[i].Checked ? 1 : 0;
        seqPt[i]._light = rbLight[i].Checked ? 1 : 0;
        seqPt[i]._flat = rbFlat[i].Checked ? 1 : 0;
        seqPt[i]._dark = rbDark[i].Checked ? 1 : 0;
        seqPt[i]._bias = rbBias[i].Checked ? 1 : 0;
        seqPt[i]._X1 = rb1x1[i].Checked ? 1 : 0;
        seqPt[i]._X2 = rb2x2[i].Checked ? 1 : 0;
        // SelectedIndex is -1 when nothing is selected; Math.Max stores filter 0 in that case.
        seqPt[i]._filter = Math.Max(0, cbFilter[i].SelectedIndex);
        seqPt[i]._exposure = exposure;
        // The designer limits keep Value between 1 and 1000, so the int cast keeps the number
        // intact.
        seqPt[i]._nrOfImages = (int)numNrOfImages[i].Value;
        string name = tName[i].Text;
        // At most 63 characters are copied and a 0 is written right after them, so _name must hold
        // at least 64 elements. For example, a 70-character name keeps its first 63 characters
        // with a 0 at index 63, and "M31" fills indexes 0 to 2 with a 0 at index 3.
        int n = Math.Min(name.Length, 63);
        // Each char is cast to sbyte, which keeps only its low 8 bits in the default unchecked
        // context; for example, 'é' (233) is stored as -23.
        for (int k = 0; k < n; k++) seqPt[i]._name[k] = (sbyte)name[k];
        seqPt[i]._name[n] = 0;
        seqPt[i]._out1 = cbOut1[i].Checked ? 1 : 0;
        seqPt[i]._out2 = cbOut2[i].Checked ? 1 : 0;
        seqPt[i]._st7noGuide = cbNoGuide[i].Checked ? 1 : 0;
      }
    }
    #endregion

    #region button OK
    /// <summary>
    /// Checks every active line, warns about mixing light and non-light frames, and on success
    /// saves, releases the waiting loop and hides the dialog.
    /// </summary>
    private void bOk_Click(object sender, System.EventArgs e)
    {
      bool ok_entry = true;
      double exposure = 0;

      bool lightFrames = false;
      bool nonLightFrames = false;
      // Only checked lines are checked. The first bad line shows a message and breaks the loop,
      // which leaves ok_entry false and the dialog open.
      for (int i=0 ; i<6 ; i++)
       if (cbSequ[i].Checked == true)
       {
         // Double.TryParse uses the current culture, so the decimal separator must match it; where
         // the comma is the separator, "1.5" does not parse as 1.5.
         if (Double.TryParse(tExposure[i].Text, out exposure) == false)
         {
           MessageBox.Show("Illegal exposure time entry (" + (i + 1).ToString() + "(! Check comma format!");
           ok_entry = false;
           break;
         }
         // For example, 0.005 or 4000 is rejected, while 0.01 (the bias value) and 3600 pass.
         if (exposure < 0.01 || exposure > 3600)
         {
           MessageBox.Show("Illegal exposure time entry" + (i + 1).ToString() + "(! Check range 0.01 to 3600");
           ok_entry = false;
           break;
         }
         // Flat, Dark and Bias all count as non-light frames.
         if (rbLight[i].Checked)
         {
           lightFrames = true;
         }
         else
         {
           nonLightFrames = true;
         }
       } // for i
      
      // This is only a warning and does not block the save. It can still appear after a break,
      // because flags set by earlier lines remain.
      if (lightFrames && nonLightFrames)
      {
        MessageBox.Show("Attention: Flat/Dark mixed with light frames! No guiding is possible!");
      }
      
      if (ok_entry)
      {
        // The entries are written before the flag is cleared, so the waiting side sees the
        // finished values.
        saveSequence(); // save values to backuparray
        *wait = false;   // to end "wait" loop in new thread
        // Hide rather than Close keeps the form and its controls alive, so the caller can show the
        // same dialog again.
        this.Hide();
      }
    }
    #endregion

    #region CheckEvents
    private void cbSequ1_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ1.Checked == true)
      {
        pSequSub1.Enabled = true;
      }
      else
      {
        pSequSub1.Enabled = false;
      }
    }

    private void cbSequ2_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ2.Checked == true)
      {
        pSequSub2.Enabled = true;
      }
      else
      {
        pSequSub2.Enabled = false;
      }
    }

    private void cbSequ3_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ3.Checked == true)
      {
        pSequSub3.Enabled = true;
      }
      else
      {
        pSequSub3.Enabled = false;
      }
    }

    private void cbSequ4_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ4.Checked == true)
      {
        pSequSub4.Enabled = true;
      }
      else
      {
        pSequSub4.Enabled = false;
      }
    }

    private void cbSequ5_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ5.Checked == true)
      {
        pSequSub5.Enabled = true;
      }
      else
      {
        pSequSub5.Enabled = false;
      }
    }

    private void cbSequ6_CheckedChanged(object sender, System.EventArgs e)
    {
      if (cbSequ6.Checked == true)
      {
        pSequSub6.Enabled = true;
      }
      else
      {
        pSequSub6.Enabled = false;
      }
    }
    #endregion

    private void cbFilterWheel1_SelectedIndexChanged(object sender, EventArgs e)
    {
       // Writes the raw index straight into entry 0 on each change, before OK is pressed;
       // saveSequence later stores it again, clamped at 0.
       seqPt[0]._filter = cbFilterWheel1.SelectedIndex;
    }

    private void cbFilterWheel2_SelectedIndexChanged(object sender, EventArgs e)
    {
      seqPt[1]._filter = cbFilterWheel2.SelectedIndex;
    }

    private void cbFilterWheel3_SelectedIndexChanged(object sender, EventArgs e)
    {
      seqPt[2]._filter = cbFilterWheel3.SelectedIndex;
    }

    private void cbFilterWheel4_SelectedIndexChanged(object sender, EventArgs e)
    {
      seqPt[3]._filter = cbFilterWheel4.SelectedIndex;
    }

    private void cbFilterWheel5_SelectedIndexChanged(object sender, EventArgs e)
    {
      seqPt[4]._filter = cbFilterWheel5.SelectedIndex;
    }

    private void cbFilterWheel6_SelectedIndexChanged(object sender, EventArgs e)
    {
      seqPt[5]._filter = cbFilterWheel6.SelectedIndex;
    }

    private void cbLineByLine_CheckedChanged(object sender, EventArgs e)
    {
      // numRepeat can be edited only while line-by-line is checked; the constructor applies the
      // same rule at startup.
      if (cbLineByLine.Checked == true)
        numRepeat.Enabled = true;
      else
        numRepeat.Enabled = false;
    }

    #region BiasEvents
    /// <summary>
    /// A bias line gets a fixed 0.01 s exposure, the lowest value bOk_Click accepts, and its box is
    /// locked. The "0.##" format uses the current culture, giving "0.01" or "0,01", which matches
    /// the culture-based parsing in bOk_Click and saveSequence. Choosing another type unlocks the
    /// box but leaves the 0.01 text in it.
    /// </summary>
    private void rbBias1_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias1.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure1.Text = biasExposure.ToString("0.##");
        tExposure1.Enabled = false;
      }
      else
      {
        tExposure1.Enabled = true;
      }
    }

    private void rbBias2_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias2.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure2.Text = biasExposure.ToString("0.##");
        tExposure2.Enabled = false;
      }
      else
      {
        tExposure2.Enabled = true;
      }
    }

    private void rbBias3_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias3.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure3.Text = biasExposure.ToString("0.##");
        tExposure3.Enabled = false;
      }
      else
      {
        tExposure3.Enabled = true;
      }
    }

    private void rbBias4_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias4.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure4.Text = biasExposure.ToString("0.##");
        tExposure4.Enabled = false;
      }
      else
      {
        tExposure4.Enabled = true;
      }
    }

    private void rbBias5_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias5.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure5.Text = biasExposure.ToString("0.##");
        tExposure5.Enabled = false;
      }
      else
      {
        tExposure5.Enabled = true;
      }
    }

    private void rbBias6_CheckedChanged(object sender, EventArgs e)
    {
      if (rbBias6.Checked == true)
      {
        double biasExposure = 0.01;
        tExposure6.Text = biasExposure.ToString("0.##");
        tExposure6.Enabled = false;
      }
      else
      {
        tExposure6.Enabled = true;
      }
    }
    #endregion

    #region makeTooltips
    /// <summary>
    /// When Help is true, sets the delays in milliseconds and the help texts for all six lines and
    /// the shared controls; when it is false, RemoveAll clears every text registered on toolTip1.
    /// </summary>
    public void initToolTip(bool Help)
    {
      if (Help)
      {
        // Setting AutomaticDelay also resets the related delays, so it must come before
        // AutoPopDelay and ReshowDelay, or it would overwrite them.
        toolTip1.AutomaticDelay = 1000;
        toolTip1.AutoPopDelay = 10000;
        toolTip1.ReshowDelay = 500;

        // The range 0 to 5 inclusive covers all six lines.
        for (int i=0 ; i<=5 ; i++)
        {
          toolTip1.SetToolTip(cbSequ[i], "Select it to activate sequence line");
          toolTip1.SetToolTip(rb1x1[i], "1x1 binning");
          toolTip1.SetToolTip(rb2x2[i], "2x2 binning");
          toolTip1.SetToolTip(rbBias[i], "Bias Frame");
          toolTip1.SetToolTip(rbDark[i], "Dark Frame");
          toolTip1.SetToolTip(rbFlat[i], "Flat-Field");
          toolTip1.SetToolTip(rbLight[i], "Light Frame");
          toolTip1.SetToolTip(cbFilter[i], "Select color filter");
          toolTip1.SetToolTip(tExposure[i], "Enter exposure time. If you use a comma, use the country specific type '.' or ','");
          toolTip1.SetToolTip(numNrOfImages[i], "Number of images");
          toolTip1.SetToolTip(tName[i], "Enter a prefix of the file name. Leave it blank for No Prefix.");
          toolTip1.SetToolTip(cbOut1[i], "Output 1 should be on during exposure");
          toolTip1.SetToolTip(cbOut2[i], "Output 2 should be on during exposure");
          toolTip1.SetToolTip(cbNoGuide[i], "exposure without guiding");
        }
          toolTip1.SetToolTip(cbLineByLine, "Selected: take all images of one line, then all images of next line, ...(f.e. useful for flat field)\nNot Selected: take one image of one line, then one image of next line, ...");
          toolTip1.SetToolTip(OkButton, "Close the window");
          toolTip1.SetToolTip(numRepeat, "Number of cycles of complete sequence passes");
      }
      else
      {
        toolTip1.RemoveAll();
      }
    }
    #endregion
  }
}
