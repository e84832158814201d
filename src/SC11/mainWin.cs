/*
 * Holds the main window's state: a GDI import, display colors, references to the helper windows,
 * unmanaged image pointers and managed pixel buffers, camera objects, many status counters and
 * flags, and the WinForms controls. It also has a helper that disposes the designer's component
 * container. Because the class is declared partial, the C# compiler merges these fields with every
 * other declaration of mainWin into one Form type, so all of them share one instance state. Every
 * field starts at its type's default (null, false, zero, IntPtr.Zero or Color.Empty) until code
 * assigns it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using ASCOM;
using ASCOM.DriverAccess;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;
using System.Media;
using System.IO.Ports;

namespace SC11
{
    public partial class mainWin : Form
    {
        /// <summary>
        /// Win32 DeleteObject frees a GDI object handle and returns false when the handle is
        /// invalid or still selected into a device context; each IntPtr handle, such as hBitmap,
        /// has to go through it once, because the garbage collector never releases GDI handles.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        /// <summary>
        /// Color is a value type, so these fields hold Color.Empty rather than null until they are
        /// set.
        /// </summary>
        private Color formBackColor;
        private Color buttonBackColor;
        private Color textForeColor;
        private Color textBackColor;
        private Color startFormBackColor;
        private Color startTextBackColor;
        private Color startTextForeColor;
        private Color startButtonBackColor;
        private Options options;
        private Sequence sequence;
        private GuideStarEnter guideStarEnter;
        private Settings settings;
        /// <summary>
        /// A pointer field like this needs the project built with unsafe code enabled, and DisFunc
        /// must be an unmanaged type; the garbage collector neither tracks nor moves what it points
        /// at.
        /// </summary>
        private unsafe DisFunc* dfunc;
        private SetFilterWin setFilterWindow;
        private CameraSelect cameraSelect;
        private InfoWin infoW;
        private SetTemp setTempWindow;
        private FocusWin focusWindowPoint;
        private FocusWin focusWindow;
        private FocusWin focusWindow1;
        private FocusWin fwTarget;
        private SelectColor selectColor;
        private Dump dump;
        private MsgWin msgWin;
        private ImgWin imageWindow;
        private ImgWin expWin;
        private Guide guideWin;
        private Guide reposWin;
        private AscomWin ascomWindow;
        private Spectro spec;


        /// <summary>
        /// These are raw pointers to CSBIGImg, so the runtime gives no lifetime guarantee for them:
        /// the memory behind each one must be allocated and freed by whatever code assigns it, and
        /// a pointer that is read after that memory is released is invalid.
        /// </summary>
        unsafe private CSBIGImg* iptRepos;
        unsafe private CSBIGImg* iptGuider;
        unsafe private CSBIGImg* iptMain;
        unsafe private CSBIGImg* iptTemp;

        /// <summary>
        /// These are ordinary managed references, unlike the CSBIGImg pointers above, and stay null
        /// until assigned.
        /// </summary>
        private ImageMemory memMain;
        private ImageMemory memGuider;
        private ImageMemory memTemp;
        /// <summary>
        /// The ushort element type limits each value in these arrays to 0..65535; every array stays
        /// null until it is allocated.
        /// </summary>
        private bool[] zoom2Mask;
        private ushort[] zoom2Mem;
        private ushort[] darkMemGuide0;
        private ushort[] darkMemGuide1;
        private ushort[] darkMemGuide2;
        private ushort[] darkMemGuide3;
        private ushort[] darkMemGuide4;
        private ushort[] focusDark;
        private bool flipHorizontalTemp;
        private bool flipVerticalTemp;
        private Bitmap bmp;
        /// <summary>
        /// IntPtr handles start as IntPtr.Zero, which lets code tell a handle that has not been
        /// created yet from one that needs DeleteObject.
        /// </summary>
        private IntPtr hBitmap;
        private int[] histo16bit;
        private Bitmap bmpGuide;
        private IntPtr hBitmapGuide;
        private int[] histo16bitGuide;
        private Rectangle recGuide;
        /// <summary>
        /// A BitmapData object is what Bitmap.LockBits returns; its Scan0 address, the kind of
        /// value ptrGuide can hold, is valid only until the matching UnlockBits call on the same
        /// bitmap.
        /// </summary>
        private System.Drawing.Imaging.BitmapData bmpDataGuide;
        private IntPtr ptrGuide;
        private int bytesGuide;
        private byte[] aptGuide;
        private int widthGuide;
        private int heightGuide;
        private Bitmap bmGraph;
        private Graphics gGraph;
        /// <summary>
        /// Each declaration here creates two separate fields of the same type.
        /// </summary>
        private Bitmap bmFgraph, bmFgraph1;
        private Graphics gFgraph, gFgraph1;
        private Color lastActualFilterColor;
        private int ScreenHeight;
        private int ScreenWidth;
        private Camera camMain;
        private Camera camGuider;
        private Camera cam1;
        private Camera cam2;
        private Camera camTemp;
        private double iniCalExpTimeDouble;
        private int cfwModel;
        /// <summary>
        /// This stays null until an array is assigned, so indexing it earlier throws
        /// NullReferenceException.
        /// </summary>
        private bool[] guiState;
        private bool graphBusy;
        private bool initFinished;
        private bool discon;
        private bool ascomAvailable;
        private bool relCalOk;
        private bool aoCalOk;
        private SoundPlayer alarmSound;
        private SoundPlayer alarmSound1;
        private SoundPlayer dingSound;
        private int dingCt;

        /// <summary>
        /// These bool flags default to false.
        /// </summary>
        private bool tempTimerTick;
        private bool buttonTimerTick;
        private bool exposureTimerTick;
        private bool guiderTimerTick;
        private bool sequenceTimerTick;
        private int timerCt;
        private int toDisconnect;
        private int toMaxWaitExpStart;
        private int toTest;
        private _calStruct calRelay;
        private _calStruct calAO;
        private _Vector vAverage;
        private _Vector vTemp;
        private _Vector[] vectors;
        /// <summary>
        /// These are rectangular two-dimensional arrays, indexed as [i, j], with one fixed length
        /// per dimension.
        /// </summary>
        private _PatternVector[,] pattern;
        private _PatternVector[,] patternNew;
        private bool patternLessStarsFound;
        private double startExpTime;
        private bool autoFlatCalcTime;
        private int toDelay200ms;
        private bool comActive;
        /// <summary>
        /// Two independent flags declared together; both start false.
        /// </summary>
        private bool out1Active, out2Active;
        private bool targetActive;
        private int nextStatus;
        private int camMainStatus;
        private int camGuiderStatus;
        private int camFocusStatus;
        private int camTargetStatus;
        private int camFilterStatus;
        private int camCalibrateStatus;
        private int camSelectStarStatus;
        private int camReposStatus;
        private int camPosStatus;
        private bool buttonGuide;
        private bool buttonImaging;
        private bool buttonFocus;
        private bool buttonTarget;
        private bool buttonCalibrate;
        private bool buttonCalibrateAo;
        private bool buttonSelectStar;
        private bool buttonRepos;
        private bool buttonPos;

        private int bgwCorrCt;
        private bool bgwButtonGuide;
        private int bgwOut1Timeout;
        private int bgwOut2Timeout;
        private bool bgwWaitOnOutTimeout;
        private bool bgwNoGuiding;
        private int bgwCount;
        private int bgwClk;
        private bool bgwActive;
        private int bgwStatus;
        private bool bgwGuiToggle;
        private bool bgwGuiBusy;
        private int bgwResMainIdx;
        private int bgwResGuiderIdx;
        private string gui_sbigDrvFunction;
        private bool imagingBreak;
        private bool guidingBreak;
        private int bgwBoxSize;
        private bool bgwGuideConditionChanged;
        private bool bgwfirstGuidingImage;
        private bool bgwfirstGuidingImageOver;
        private int bgwCt;
        private Point maxCenter;
        private int bgwT;
        private int bgwT1;
        private int simExp1;
        private int simExp2;
        private bool bgwGuideStarFound;
        private bool bgwAoCorrX;
        private bool bgwAoCorrY;
        private bool bgwRelStateXp;
        private bool bgwRelStateXm;
        private bool bgwRelStateYp;
        private bool bgwRelStateYm;
        private bool bgwRelXp;
        private bool bgwRelXm;
        private bool bgwRelYp;
        private bool bgwRelYm;
        private bool bgwCrossHair;
        private bool guiderReady;
        private bool sequenceActive;
        private bool graphImage;
        private bool graphImageStart;
        private bool graphImageStop;
        private bool bgwReposAlarm;
        private bool bgwAutoFokusBreak;
        private int sequenceRepetitionCt;
        private int sequenceFirstTimeCt;
        private int sequenceFirstTimeTime;
        private int afToAverage;
        private double afValAverage;
        private double afFwhmAverage;
        private double afFwhmXAverage;
        private double afFwhmYAverage;
        private int afValShow;
        private double afFwhmShow;
        private int afStep;
        private int afAverageCt;
        private int afMode;
        private _afVector afV1;
        private _afVector afV2;
        private bool afImagingWait;
        private bool afGuidingWait;
        private int calStarValue;
        private bool objectChanged;
        private double guideStarExpTime;
        private bool guideStar2x2;
        private bool fileAutoSave;
        private Panel pSetup;
        private RadioButton rbSeperateGuideCamera;
        private CheckBox cbLeaveCoolerOn1;
        private CheckBox cbCoolerAutoOn1;
        private CheckBox cbLogFile;
        private CheckBox cbSimulate;
        private Button bSettings;
        private Button bFilterSet;
        private Button bOptions;
        private Label lFilterWheel;
        private ComboBox cbFilterWheel;
        private Button bCooler1;
        private Label lCooler1;
        private Label lCooler_1;
        private Button bSetTemp1;
        private Label lSetTemp1;
        private Label lChipTemp1;
        private RadioButton rbWithoutGuide;
        private Label lChipTemp_1;
        private RadioButton rbExternalGuide;
        private RadioButton rbInternalGuide;
        private Panel pMainCamera;
        private CheckBox cbSequence;
        private Label lSequence;
        private Label label3;
        private Panel panel1;
        private CheckBox cbFlatAuto;
        private RadioButton rbDark;
        private RadioButton rbFlat;
        private RadioButton rbLight;
        private Label lRestTime;
        private ProgressBar progbPercent;
        private Label label1;
        private TextBox tExposure;
        private Button bSetSequence;
        private RadioButton rb2x2;
        private RadioButton rb1x1;
        private Button bFocus;
        private Button bColor;
        private Button bExposure;
        private Panel pGuideCamera;
        private Button bRepos;
        private CheckBox cbGuiderBin;
        private CheckBox cbDither;
        private CheckBox cbAutoRefind;
        private CheckBox cbAO;
        private Label lGuideStarPosition;
        private Button bSelectGuideStar;
        private Label label18;
        private Label label8;
        private NumericUpDown numAverage;
        private Label label7;
        private Label label11;
        private Label label10;
        private TextBox tMinExpTime;
        private Label lRelY;
        private Button bGuide;
        private NumericUpDown numRelayAggress;
        private Label label4;
        private NumericUpDown numAoAggress;
        private Button bFocusGuider;
        private Panel pGuideError;
        private Label label13;
        private Label label12;
        private Label label2;
        private TextBox tObject;
        private Label lWorkingPath;
        private Button bSetWorkingPath;
        private Panel pRightSide;
        private CheckBox cbNightView;
        private CheckBox cbSuspendGuiding;
        private Panel pGuideDisplay;
        private Button bClrMax;
        private Label lAvgY;
        private Label lAvgX;
        private Button bYm;
        private Button bYp;
        private Button bXm;
        private Button bXp;
        private Label lAoY;
        private Label lAoX;
        private Label lActualCorrX;
        private Label lMaxCorrX;
        private Label lExpTime;
        private Label lHz;
        private Label lGuideValue;
        private RadioButton rbG32;
        private RadioButton rbG24;
        private RadioButton rbG16;
        private RadioButton rbG12;
        private PictureBox pbGuideDisplay;
        private Button bOpenImage;
        private Panel pCalibrate;
        private CheckBox cbManual;
        private Button bCalibrate;
        private Button bCalibrateAO;
        private NumericUpDown numCalY;
        private NumericUpDown numCalX;
        private Label label5;
        private Label label6;
        private CheckBox cbAudioAlarm;
        private Button bCCDInfo;
        private CheckBox cbAlarmImage;
        /// <summary>
        /// A BackgroundWorker runs DoWork on a thread-pool thread. ProgressChanged and
        /// RunWorkerCompleted come back on the UI thread only when RunWorkerAsync was called from
        /// that thread, so controls may be touched from those handlers but not from DoWork.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// The type is fully qualified because both System.Threading and System.Windows.Forms are
        /// imported and each defines a Timer, so the short name would not compile. This timer
        /// raises Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer1s;
        private TabControl tabCooler;
        private TabPage tabMainCooler;
        private TabPage tabGuiderCooler;
        private Label label15;
        private Label label14;
        private Label lChipTemp_2;
        private CheckBox cbLeaveCoolerOn2;
        private Label lChipTemp2;
        private CheckBox cbCoolerAutoOn2;
        private Label lSetTemp2;
        private Button bSetTemp2;
        private Label lCooler_2;
        private Label lCooler2;
        private Button bCooler2;
        private CheckBox cbEthernet;
        /// <summary>
        /// It is qualified for the same reason as timer1s, and its Tick also runs on the UI thread,
        /// so it never runs at the same time as other UI-thread handlers.
        /// </summary>
        private System.Windows.Forms.Timer timerTemp;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label lActualCorrY;
        private Label lMaxCorrY;
        private Label ipLabel;
        private CheckBox cbNewGuideExpTime;
        private Button bUserManual;
        private PictureBox pbFilterImage;
        private RadioButton rbBias;
        private CheckBox cbMeridianFlip;
        private ToolTip toolTip1;
        private Button bAscom;
        private Label lRemoveHotpixel;
        /// <summary>
        /// tName is the only control here that is public, so code outside this class can read or
        /// change it.
        /// </summary>
        public TextBox tName;
        private CheckBox cbXY;
        private Label lRelX;
        private NumericUpDown numRelayAggressX;
        private Label label9;
        private NumericUpDown numCalExpTime;
        private CheckBox cbFixGuideExposure;
        private Button bOut2;
        private Button bOut1;
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so a handler that updates controls
        /// has to marshal the call back to the UI thread.
        /// </summary>
        private SerialPort serialPort1;
        private Button bPos;
        private Label label17;
        private Label label16;
        private TextBox tPosGuide;
        private TextBox tPosMain;
        private Label label19;
        private NumericUpDown numCorr;
        private CheckBox cbTarget;
        private Button bTarget;
        private Button bGuiderBrightnessMinus;
        private Button bGuiderBrightnessPlus;
        private Label lGuideBrightness;
        private Button bSpectro;
        private Button bConnect;


        /// <summary>
        /// Designer-created components that need disposal are added to this container; it can
        /// remain null when none were created.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Disposing the container also disposes every component added to it, so after this runs,
        /// those components, such as the timers, cannot be used.
        /// </summary>
        private void DisposeComponents()
        {
            // The null check avoids a NullReferenceException when no container was ever created.
            if (this.components != null)
                this.components.Dispose();
        }
    }
}
