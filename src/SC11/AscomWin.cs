/*
 * Controls ASCOM focuser, rotator and telescope-mount drivers from one window, keeps its settings
 * in an ini file, and looks up object coordinates online. The Connect buttons create the driver
 * objects and switch the related controls on or off. A 500 ms timer polls positions, movement and
 * the timed-autofocus countdown, while a 100 ms timer tracks the pulse-guide durations started by
 * guide() through the shared aGuide block. Object names are resolved by loading a SIMBAD page into
 * the embedded browser and parsing its text, and the resulting coordinates feed slews and STScI or
 * ESO sky-survey image requests. Settings are loaded once by openIni in the constructor, and most
 * later changes are written back through saveIni.
 */
using System;
using System.Windows.Forms;
using ASCOM.DeviceInterface;
using System.Net.NetworkInformation;
using System.Net;
using System.Drawing;

namespace SC11
{

public partial class AscomWin : System.Windows.Forms.Form
{
	/// <summary>
	/// Mount directions for the four guide corrections, assigned in the constructor; guide() picks
	/// between the two Y directions according to aGuide.meridianFlip.
	/// </summary>
	private GuideDirections guideXp;
	private GuideDirections guideXm;
	private GuideDirections guideYp;
	private GuideDirections guideYm;
	private AscomSettings ascomSettings;
	private bool initFinished;
	private MsgWin mw;
	private ImgWin iw;
	private ASCOM.DriverAccess.Focuser objFocuser;
	private ASCOM.DriverAccess.Rotator objRotator;
	private ASCOM.DriverAccess.Telescope objTelescope;
	/// <summary>
	/// Shared guide request block: guide() reads its four pulse times in seconds, zeroes each one
	/// it sends and sets the matching Active flag, and timer100ms_Tick clears those flags when the
	/// pulse ends.
	/// </summary>
	public _ascomGuide aGuide;
	public string ObjectName;
	public bool telescopeActive;
	public bool rotatorActive;
	public bool focuserActive;
	public bool telescopeSelected;
	public bool rotatorSelected;
	public bool focuserSelected;
	public bool autofocusActive;
	public int focuserPosition;
	public int maxBrightness;
	public int minBrightness;
	public int maxFocuser;
	public int minFocuser;
	public int focuserHigh;
	public int focuserMiddle;
	public int focuserLow;
	public int focuserAverageTime;
	public int focuserFilter;
	public bool focuserFilterChange;
	public int backlashFocuser;
	public bool backlashFocuserIn;
	public double Long;
	public double Lat;
	public double Ra;
	public double Dec;
	/// <summary>
	/// Target coordinates split into hours or degrees, minutes and seconds for the survey URLs;
	/// objectRa (hours) and objectDec (degrees) hold the decimal values used for slewing, and
	/// objectDec 100.0 marks that no target exists yet.
	/// </summary>
	public int objectRaH;
	public int objectRaM;
	public double objectRaS;
	public int objectDecH;
	public int objectDecM;
	public double objectDecS;
	public double objectRa;
	public double objectDec;
	/// <summary>
	/// The mount's current position converted to J2000 and split into parts; filled by
	/// timer500ms_Tick and read by bGetActualImage_Click.
	/// </summary>
	public int RaH;
	public int RaM;
	public int DecH;
	public int DecM;
	public double RaS;
	public double DecS;
	/// <summary>
	/// True while a pulse-guide command is in progress; set by guide() and kept up to date by
	/// timer100ms_Tick.
	/// </summary>
	public bool relActive;
	public string stringRa;
	public string stringDec;
	/// <summary>
	/// Ticks of the 500 ms timer left before the timed autofocus; 120 ticks make one minute, so 60
	/// minutes is 7200 ticks.
	/// </summary>
	public int autofocusCountdown;
	public bool focuserTempAvailable;
	public double rotatorOffset;
	public double rotatorPosition;
	public double internalRotatorPosition;
	public Color buttonBackColor;
	public bool internetActive;
	/// <summary>
	/// Timeout counter decremented once per 500 ms tick; getSimbad sets it to 10 and gives up at
	/// zero, which is about five seconds.
	/// </summary>
	public int toQuery;
	/// <summary>
	/// The decimal separator that double.Parse accepts under the current culture, and the one that
	/// must be replaced before parsing; chosen in the constructor.
	/// </summary>
	public string commaOk;
	public string commaWrong;
	/// <summary>
	/// Set by getSimbad before navigating and cleared by webSimbad_DocumentCompleted, so the wait
	/// loop can tell when the page has loaded.
	/// </summary>
	public bool webWait;
	/// <summary>
	/// Remaining 100 ms ticks of each pulse started by guide(); a 350 ms pulse gives 350/100 = 3
	/// ticks.
	/// </summary>
	public int pulseXpTicks;
	public int pulseYpTicks;
	public int pulseXmTicks;
	public int pulseYmTicks;

	/// <summary>
	/// The two pointers are only handed on to the message and image windows; ascomActive decides
	/// whether the 500 ms polling timer starts.
	/// </summary>
	public unsafe AscomWin(bool ascomActive, bool* _exitFlag, DisplaySettings* _setPt)
	{
	guideXp = GuideDirections.guideEast;
	guideXm = GuideDirections.guideWest;
	guideYp = GuideDirections.guideNorth;
	guideYm = GuideDirections.guideSouth;
	initFinished = false;
	InitializeComponent();
	// Probes the culture's decimal separator. Where it is a dot, "3.5" parses to 3.5 and the dot
	// is kept. Otherwise the result differs or the parse throws, and the comma is chosen, so
	// numbers read from SIMBAD are rewritten to match before parsing.
	var cNumber = "3.5";
	try
		{
		if(double.Parse(cNumber) == 3.5)
			{
			commaOk = ".";
			commaWrong = ",";
			}
		else
			{
			commaOk = ",";
			commaWrong = ".";
			}
		}
	catch(Exception)
		{
		commaOk = ",";
		commaWrong = ".";
		}
	autofocusActive = false;
	mw = new MsgWin(_exitFlag);
	ascomSettings = new AscomSettings();
	iw = new ImgWin(_setPt, _exitFlag, 2);
	iw.initToolTip(true);
	// openIni has to run after the settings form exists and before the checkboxes are read below,
	// because it fills both from the ini file.
	openIni();
	if(cbAutoFocusTime.Checked)
		{
		lAfTime.Visible = true;
		numFocusDefaultFilter.Visible = true;
		}
	else
		{
		lAfTime.Visible = false;
		numFocusDefaultFilter.Visible = false;
		}
	focuserFilterChange = false;
	// Start the countdown at the full interval: the default 60 minutes times 120 ticks per minute
	// gives 7200 ticks of the 500 ms timer.
	autofocusCountdown = (int)numAutoFocusMinutes.Value * 120;
	telescopeActive = false;
	rotatorActive = false;
	focuserActive = false;
	// Keeps the normal button colour so that buttons highlighted in YellowGreen can be reset to it
	// later.
	buttonBackColor = bGotoFocusPos.BackColor;
	bGotoFocusPos.Enabled = false;
	bFocusMinus.Enabled = false;
	bFocusPlus.Enabled = false;
	bAFstart.Enabled = false;
	checkPanels();
	if(ascomActive)
		{
		timer500ms.Enabled = true;
		}
	lFocuserTemp.Visible = false;
	focuserTempAvailable = false;
	rbFocusHigh.Text = ascomSettings.numFocusHigh.Value.ToString();
	rbFocusMiddle.Text = ascomSettings.numFocusMiddle.Value.ToString();
	rbFocusLow.Text = ascomSettings.numFocusLow.Value.ToString();
	if(cbAutoFocusTime.Checked)
		{
		numAutoFocusMinutes.Enabled = true;
		numFocusDefaultFilter.Visible = true;
		}
	else
		{
		numAutoFocusMinutes.Enabled = false;
		numFocusDefaultFilter.Visible = false;
		}
	cbAutoFocusCFW.Enabled = true;
	cbAutoFocusTime.Enabled = true;
	bGotoTelescope.Enabled = false;
	bQueryTelescope.Enabled = false;
	bGetImage.Enabled = false;
	bGetActualImage.Enabled = false;
	cbGuide.Enabled = false;
	tObject.Enabled = false;
	bGetLastCoordinates.Enabled = false;
	// 100 degrees lies outside every declination, so bGetImage_Click reads this value as no target
	// yet.
	objectDec = 100.0;
	internetActive = false;
	webSimbad.Visible = false;
	// The narrow width shows only the device panels; getSimbad widens the form to uncover the
	// browser.
	Width = 328;
	relActive = false;
	pulseXpTicks = 0;
	pulseYpTicks = 0;
	pulseXmTicks = 0;
	pulseYmTicks = 0;
	toolTip1.SetToolTip(cbAutoFocusCFW, "Auto-fofus after filter change");
	toolTip1.SetToolTip(numFocusPos, "Enter the desired position and press Goto");
	toolTip1.SetToolTip(cbAutoFocusTime, "Auto-fofus after selected minutes");
	toolTip1.SetToolTip(rbFocusHigh, "Select this number of steps for using the arrows on position numeric box");
	toolTip1.SetToolTip(rbFocusMiddle, "Select this number of steps for using the arrows on position numeric box");
	toolTip1.SetToolTip(rbFocusLow, "Select this number of steps for using the arrows on position numeric box");
	toolTip1.SetToolTip(numAutoFocusMinutes, "Time in minutes to start the auto-fofus automatically");
	toolTip1.SetToolTip(numFocusDefaultFilter, "Change to this filter before start auto-fofus after the selected time");
	toolTip1.SetToolTip(bConnectFocuser, "Connect/Disconnect Focuser");
	toolTip1.SetToolTip(bAFstart, "Start auto-fofus immediately");
	toolTip1.SetToolTip(numRotatorPos, "Enter the desired position of the rotator in ° and press Goto");
	toolTip1.SetToolTip(numRotatorCorrPos, "Enter the correct value of the rotating angle in ° and press Correct");
	toolTip1.SetToolTip(bConnectRotator, "Connect/Disconnect Rotator");
	toolTip1.SetToolTip(bGotoRotatorPos, "Go to the entered focuser position");
	toolTip1.SetToolTip(bCorrRotatorPos, "Correct to focuser position to the entered value");
	toolTip1.SetToolTip(bConnectTelescope, "Connect/Disconnect Telescope-Mount");
	toolTip1.SetToolTip(bGotoTelescope, "Go to the entered object (SIMBAD)\nInternet connection necessary!");
	toolTip1.SetToolTip(bQueryTelescope, "Query the data of the object (SIMBAD) and display it\nInternet connection necessary!");
	toolTip1.SetToolTip(bGetImage, "Display an image of the queried object (brown coordinates)\nInternet connection necessary!");
	toolTip1.SetToolTip(bGetActualImage, "Display an image of the actual telescope position\nInternet connection necessary!");
	toolTip1.SetToolTip(cbGuide, "Guide over ASCOM driver, do not use the relay port of the camera");
	toolTip1.SetToolTip(rbDSS, "Download and display FITs from DSS2 data base\nIf you want to archieve the file, copy C:\\SbigControl\\DSS.fit to your desired place.");
	toolTip1.SetToolTip(rbStsci, "Display image from PoSS2 data base\nIf you want to save the GIF file, click with the right mouse key into the image and select 'save image as'");
	toolTip1.SetToolTip(lRa, "Telescope coordinates in topocentric format");
	toolTip1.SetToolTip(lDec, "Telescope coordinates in topocentric format");
	toolTip1.SetToolTip(bGetLastCoordinates, "Search for the last used coordinates of the imaging object.\nIf no object is defined or no data found about this object, last actual coordinates are used.");
	}

	private const string iniPath = "C:\\SbigControl\\Ascom.ini";
	/// <summary>
	/// Stays false until openIni finishes. saveIni refuses to write before then, because setting
	/// checkboxes and radio buttons during loading fires handlers that call saveIni, and those
	/// calls would store half-loaded values.
	/// </summary>
	private bool iniOpened;

	void openIni()
	{
	IniFile ini = new IniFile(iniPath);
	// "-" is the default for a missing driver entry, and checkPanels later reads it as no driver
	// chosen.
	lTelescope.Text = ini.Get("Telescope", "-");
	lFocuser.Text = ini.Get("Focuser", "-");
	lRotator.Text = ini.Get("Rotator", "-");
	ascomSettings.selectDrivers(lTelescope.Text, lFocuser.Text, lRotator.Text);
	ascomSettings.numFocusHigh.Value = ini.Get("FocusHigh", ascomSettings.numFocusHigh);
	ascomSettings.numFocusMiddle.Value = ini.Get("FocusMiddle", ascomSettings.numFocusMiddle);
	ascomSettings.numFocusLow.Value = ini.Get("FocusLow", ascomSettings.numFocusLow);
	ascomSettings.numImageWidth.Value = ini.Get("ImageWidth", ascomSettings.numImageWidth);
	ascomSettings.numImageHeight.Value = ini.Get("ImageHeight", ascomSettings.numImageHeight);
	ascomSettings.cbConvertTopo.Checked = ini.Get("ConvertTopo", false);
	// FocusStep stores the chosen step size as 0 for High, 1 for Middle and 2 for Low; saveIni
	// writes the same mapping, and any other value leaves all three buttons unchecked.
	var step = ini.Get("FocusStep", 1);
	rbFocusHigh.Checked = step == 0;
	rbFocusMiddle.Checked = step == 1;
	rbFocusLow.Checked = step == 2;
	cbAutoFocusTime.Checked = ini.Get("AutoFocusTime", false);
	numAutoFocusMinutes.Value = ini.Get("AutoFocusMinutes", numAutoFocusMinutes);
	cbAutoFocusCFW.Checked = ini.Get("AutoFocusCFW", false);
	numFocusDefaultFilter.Value = ini.Get("FocusDefaultFilter", numFocusDefaultFilter);
	rotatorOffset = ini.Get("RotatorOffset", 0.0);
	cbGuide.Checked = ini.Get("Guide", false);
	rbDSS.Checked = ini.Get("DSS", false);
	// The two survey choices form a pair, so Stsci is set to the opposite of the stored DSS flag.
	rbStsci.Checked = !rbDSS.Checked;
	iniOpened = true;
	}

	void saveIni()
	{
	if(!iniOpened)
		{
		return;
		}
	IniFile ini = new IniFile(iniPath);
	ini.Set("Telescope", lTelescope.Text);
	ini.Set("Focuser", lFocuser.Text);
	ini.Set("Rotator", lRotator.Text);
	ini.Set("FocusHigh", ascomSettings.numFocusHigh.Value);
	ini.Set("FocusMiddle", ascomSettings.numFocusMiddle.Value);
	ini.Set("FocusLow", ascomSettings.numFocusLow.Value);
	ini.Set("ImageWidth", ascomSettings.numImageWidth.Value);
	ini.Set("ImageHeight", ascomSettings.numImageHeight.Value);
	ini.Set("ConvertTopo", ascomSettings.cbConvertTopo.Checked);
	ini.Set("FocusStep", rbFocusHigh.Checked ? 0 : (rbFocusMiddle.Checked ? 1 : 2));
	ini.Set("AutoFocusTime", cbAutoFocusTime.Checked);
	ini.Set("AutoFocusMinutes", numAutoFocusMinutes.Value);
	ini.Set("AutoFocusCFW", cbAutoFocusCFW.Checked);
	ini.Set("FocusDefaultFilter", numFocusDefaultFilter.Value);
	ini.Set("RotatorOffset", rotatorOffset);
	ini.Set("Guide", cbGuide.Checked);
	ini.Set("DSS", rbDSS.Checked);
	ini.Save();
	}

	/// <summary>
	/// Keeps the mount's position as the last coordinates of the current object and as the last
	/// position; called when an image is taken with the mount connected.
	/// </summary>
	public void keepCoordinates()
	{
	if(!telescopeActive)
		{
		return;
		}
	IniFile ini = new IniFile(iniPath);
	Ra = objTelescope.RightAscension;
	Dec = objTelescope.Declination;
	// Without an object name, only the general last position is stored.
	if(ObjectName != null && ObjectName != "")
		{
		ini.Set("Object." + ObjectName + ".Ra", Ra);
		ini.Set("Object." + ObjectName + ".Dec", Dec);
		}
	ini.Set("LastRa", Ra);
	ini.Set("LastDec", Dec);
	ini.Save();
	}

	private void bGetLastCoordinates_Click(object sender, EventArgs e)
	{
	IniFile ini = new IniFile(iniPath);
	ASCOM.Utilities.Util util = new ASCOM.Utilities.Util();
	// Look up the per-object coordinates saved by keepCoordinates; NaN as the default marks a
	// missing entry.
	var ra = ini.Get("Object." + ObjectName + ".Ra", double.NaN);
	var dec = ini.Get("Object." + ObjectName + ".Dec", double.NaN);
	// Fall back to the last stored position, and if that is also missing, to where the mount
	// points now.
	if(ObjectName == null || ObjectName == "" || double.IsNaN(ra) || double.IsNaN(dec))
		{
		ra = ini.Get("LastRa", objTelescope.RightAscension);
		dec = ini.Get("LastDec", objTelescope.Declination);
		}
	objectRa = ra;
	objectDec = dec;
	// Split into parts: RA 5.5 hours gives 5h 30m 0s. Declination minutes and seconds come from
	// absolute values so they stay positive; -12.25 degrees gives -12, 15 and 0.
	objectRaH = (int)ra;
	objectRaM = (int)((ra - objectRaH) * 60.0);
	objectRaS = (ra - objectRaH) * 3600.0 - objectRaM * 60.0;
	objectDecH = (int)dec;
	objectDecM = (int)((Math.Abs(dec) - Math.Abs(objectDecH)) * 60.0);
	objectDecS = (Math.Abs(dec) - Math.Abs(objectDecH)) * 3600.0 - objectDecM * 60.0;
	lObjectRa.Text = util.HoursToHMS(objectRa, "h", "'", "s", 2);
	lObjectDec.Text = util.DegreesToDMS(objectDec, "°", "'", "s", 2);
	// This marker text tells bGotoTelescope_Click to slew to objectRa and objectDec without a
	// SIMBAD lookup.
	tObject.Text = "LAST POSITION";
	bGotoTelescope.Enabled = true;
	bGetImage.Enabled = true;
	}

	void connectTelescope()
	{
	System.Net.NetworkInformation.Ping ping = null;
	bConnectTelescope.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objTelescope = new ASCOM.DriverAccess.Telescope(lTelescope.Text);
		objTelescope.Connected = true;
		telescopeActive = true;
		bConnectTelescope.Text = "Disconnect";
		bConnectTelescope.BackColor = Color.YellowGreen;
		bGetLastCoordinates.Enabled = true;
		// The pulse timer and the Guide box work without the internet, so they are on before
		// the ping, which throws when no name server answers.
		timer100ms.Enabled = true;
		cbGuide.Enabled = true;
		if(NetworkInterface.GetIsNetworkAvailable())
			{
			ping = new Ping();
			// A reply from the SIMBAD host within 1000 ms decides whether the online functions are
			// enabled; status 0 is IPStatus.Success.
			if(ping.Send("simbad.u-strasbg.fr", 1000).Status == 0)
				{
				internetActive = true;
				bGotoTelescope.Enabled = true;
				bQueryTelescope.Enabled = true;
				tObject.Enabled = true;
				bGetActualImage.Enabled = true;
				}
			ping.Dispose();
			}
		}
	catch(Exception)
		{
		// The button text shows how far the connect got: if it already reads Disconnect, the mount
		// is connected and the exception came from the network check.
		if(bConnectTelescope.Text == "Disconnect")
			{
			mw.Display("No internet connection!\nGoto and Query are not possible!", true, false, true, 0);
			}
		else
			{
			mw.Display("Telescope mount not found!\nCheck COM/USB port setting.\nIs the mount powered and cable connected?", true, false, true, 0);
			}
		}
	Cursor = Cursors.Default;
	bConnectTelescope.Enabled = true;
	}

	void disconnectTelescope()
	{
	bConnectTelescope.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objTelescope.Connected = false;
		telescopeActive = false;
		bConnectTelescope.Text = "Connect";
		bConnectTelescope.BackColor = buttonBackColor;
		// The pulse timer stays enabled after a disconnect, but its tick handler does nothing
		// while telescopeActive is false.
		bGotoTelescope.Enabled = false;
		bQueryTelescope.Enabled = false;
		bGetImage.Enabled = false;
		bGetActualImage.Enabled = false;
		cbGuide.Enabled = false;
		tObject.Enabled = false;
		}
	catch(Exception)
		{
		mw.Display("Error on disconnect telescope mount!", true, false, true, 0);
		}
	Cursor = Cursors.Default;
	bConnectTelescope.Enabled = true;
	}

	void connectRotator()
	{
	bConnectRotator.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objRotator = new ASCOM.DriverAccess.Rotator(lRotator.Text);
		objRotator.Connected = true;
		rotatorActive = true;
		bConnectRotator.Text = "Disconnect";
		bConnectRotator.BackColor = Color.YellowGreen;
		bGotoRotatorPos.Enabled = true;
		bCorrRotatorPos.Enabled = true;
		lRotatorPos.Visible = true;
		lRotatorPosInternal.Visible = true;
		calculateRotator();
		// Preload the target box with the current user angle, truncated to whole degrees.
		numRotatorPos.Value = (int)rotatorPosition;
		}
	catch(Exception)
		{
		mw.Display("Rotator not found!\nCheck COM/USB port setting.\nIs the rotator powered and cable connected?", true, false, true, 0);		
		}
	Cursor = Cursors.Default;
	bConnectRotator.Enabled = true;
	}

	void disconnectRotator()
	{
	bConnectRotator.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objRotator.Connected = false;
		rotatorActive = false;
		bConnectRotator.Text = "Connect";
		bConnectRotator.BackColor = buttonBackColor;
		bGotoRotatorPos.Enabled = false;
		bCorrRotatorPos.Enabled = false;
		lRotatorPos.Visible = false;
		lRotatorPosInternal.Visible = false;
		}
	catch(Exception)
		{
		mw.Display("Error on disconnect rotator!", true, false, true, 0);
		}
	Cursor = Cursors.Default;
	bConnectRotator.Enabled = true;
	}

	void connectFocuser()
	{
	bConnectFocuser.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objFocuser = new ASCOM.DriverAccess.Focuser(lFocuser.Text);
		objFocuser.Connected = true;
		focuserActive = true;
		bConnectFocuser.Text = "Disconnect";
		bConnectFocuser.BackColor = Color.YellowGreen;
		bGotoFocusPos.Enabled = true;
		bFocusMinus.Enabled = true;
		bFocusPlus.Enabled = true;
		bAFstart.Enabled = true;
		// The numeric box maximum is taken from the driver's MaxStep so that the entered
		// targets stay within the range the driver accepts.
		numFocusPos.Maximum = objFocuser.MaxStep;
		numFocusPos.Value = objFocuser.Position;
		}
	catch(Exception)
		{
		mw.Display("Focuser not found!\nCheck COM/USB port setting.\nIs the focuser powered and cable connected?", true, false, true, 0);		
		}
	// Probe Temperature only after a successful connect; a driver that does not provide it throws,
	// and the temperature label then stays hidden.
	if(focuserActive)
		{
		try
			{
			var d = objFocuser.Temperature;
			focuserTempAvailable = true;
			lFocuserTemp.Visible = true;
			}
		catch(Exception)
			{
			focuserTempAvailable = false;
			lFocuserTemp.Visible = false;
			}
		}
	Cursor = Cursors.Default;
	bConnectFocuser.Enabled = true;
	}

	void disconnectFocuser()
	{
	bConnectFocuser.Enabled = false;
	Cursor = Cursors.WaitCursor;
	try
		{
		objFocuser.Connected = false;
		focuserActive = false;
		bConnectFocuser.Text = "Connect";
		bConnectFocuser.BackColor = buttonBackColor;
		bGotoFocusPos.Enabled = false;
		bFocusMinus.Enabled = false;
		bFocusPlus.Enabled = false;
		bAFstart.Enabled = false;
		lFocuserTemp.Visible = false;
		}
	catch(Exception)
		{
			mw.Display("Error on disconnect focuser!", true, false, true, 0);
		}
	Cursor = Cursors.Default;
	bConnectFocuser.Enabled = true;
	}

	/// <summary>
	/// Enables each device panel only when its driver name is something other than "-", and records
	/// the result in the matching Selected flag.
	/// </summary>
	void checkPanels()
	{
	if(lFocuser.Text == "-")
		{
		pFocuser.Enabled = false;
		focuserSelected = false;
		}
	else
		{
		pFocuser.Enabled = true;
		focuserSelected = true;
		}
	if(lRotator.Text == "-")
		{
		pRotator.Enabled = false;
		rotatorSelected = false;
		}
	else
		{
		pRotator.Enabled = true;
		rotatorSelected = true;
		}
	if(lTelescope.Text == "-")
		{
		pTelescope.Enabled = false;
		telescopeSelected = false;
		}
	else
		{
		pTelescope.Enabled = true;
		telescopeSelected = true;
		}
	}

	/// <summary>
	/// Converts the driver angle to the user angle by subtracting rotatorOffset and wrapping once
	/// into the 0 to 360 range; an internal 10° with offset 30° gives -20°, shown as 340°.
	/// </summary>
	void calculateRotator()
	{
	internalRotatorPosition = objRotator.Position;
	rotatorPosition = internalRotatorPosition - rotatorOffset;
	if(rotatorPosition < 0.0)
		{
		rotatorPosition += 360.0;
		}
	else if(rotatorPosition >= 360.0)
		{
		rotatorPosition -= 360.0;
		}
	lRotatorPos.Text = rotatorPosition.ToString("0.#") + "°";
	lRotatorPosInternal.Text = internalRotatorPosition.ToString("0.#") + "°";
	}

	/// <summary>
	/// Shows the settings form without blocking and pumps messages with DoEvents until the form
	/// clears its wait flag. After that it copies the driver names back, saves them, and refreshes
	/// the panels and the focus step sizes.
	/// </summary>
	private void bSettings_Click(object sender, EventArgs e)
	{
    ascomSettings.setWait() ;
    ascomSettings.Show() ;
    while(true)
		{
      if(!ascomSettings.getWait())
			{
			break;
			}
		System.Windows.Forms.Application.DoEvents();
		} 
	lFocuser.Text = ascomSettings.lFocuser.Text;
	lRotator.Text = ascomSettings.lRotator.Text;
	lTelescope.Text = ascomSettings.lTelescope.Text;
	saveIni();
	checkPanels();
	if(rbFocusHigh.Checked)
		{
		numFocusPos.Increment = ascomSettings.numFocusHigh.Value;
		}
	else if(rbFocusMiddle.Checked)
		{
		numFocusPos.Increment = ascomSettings.numFocusMiddle.Value;
		}
	else
		{
		numFocusPos.Increment = ascomSettings.numFocusLow.Value;
		}
	rbFocusHigh.Text = ascomSettings.numFocusHigh.Value.ToString();
	rbFocusMiddle.Text = ascomSettings.numFocusMiddle.Value.ToString();
	rbFocusLow.Text = ascomSettings.numFocusLow.Value.ToString();
	}

	private void rbFocusHigh_CheckedChanged(object sender, EventArgs e)
	{
	// Sets the arrow step of the position box to the High step size from the settings form, and
	// saves the choice.
	numFocusPos.Increment = ascomSettings.numFocusHigh.Value;
	saveIni();
	}

	private void rbFocusMiddle_CheckedChanged(object sender, EventArgs e)
	{
	numFocusPos.Increment = ascomSettings.numFocusMiddle.Value;
	saveIni();
	}

	private void rbFocusLow_CheckedChanged(object sender, EventArgs e)
	{
	numFocusPos.Increment = ascomSettings.numFocusLow.Value;
	saveIni();
	}

	private void bConnectFocuser_Click(object sender, EventArgs e)
	{
	if(!focuserActive)
		{
		connectFocuser();
		}
	else
		{
		disconnectFocuser();
		}
	}

	/// <summary>
	/// Polls every connected device twice a second, and also runs the SIMBAD timeout counter and
	/// the timed autofocus.
	/// </summary>
	private void timer500ms_Tick(object sender, EventArgs e)
	{
	string stm=null;
	ASCOM.Astrometry.Transform.Transform transformT=null;
	ASCOM.Utilities.Util util=null;
	util = new ASCOM.Utilities.Util();
	transformT = new ASCOM.Astrometry.Transform.Transform();
	if(toQuery > 0)
		{
		toQuery--;
		}
	if(telescopeActive)
		{
		Ra = objTelescope.RightAscension;
		Dec = objTelescope.Declination;
		// The mount reports topocentric coordinates. The transform uses the mount's site data to
		// get J2000 values, which are split into parts for bGetActualImage_Click, while the labels
		// show the raw mount values.
		transformT.SiteElevation = objTelescope.SiteElevation;
		transformT.SiteLatitude = objTelescope.SiteLatitude;
		transformT.SiteLongitude = objTelescope.SiteLongitude;
		transformT.SiteTemperature = 0.0;
		transformT.SetTopocentric(Ra, Dec);
		var J2DEC = transformT.DecJ2000;
		var J2RA = transformT.RAJ2000;
		RaH = (int)J2RA;
		RaM = (int)((J2RA-RaH)*60.0);
		RaS = (J2RA-RaH)*3600.0 - RaM * 60.0;
		DecH = (int)J2DEC;
		DecM = (int)((Math.Abs(J2DEC)-Math.Abs(DecH))*60.0);
		DecS = (Math.Abs(J2DEC)-Math.Abs(DecH))*3600.0 - DecM * 60.0;
		stm = util.DegreesToDMS(Dec, "°", "'", "s", 2);
		// stringRa and stringDec are space-separated forms with three decimals; a plus sign is
		// added to declinations that are not negative.
		stringDec = util.DegreesToDMS(Dec, " ", " ", "", 3);
		if(stringDec.Substring(0, 1) != "-")
			{
			stringDec = "+" + stringDec;
			}
		lDec.Text = stm;
		stm = util.HoursToHMS(Ra, "h", "'", "s", 2);
		stringRa = util.DegreesToDMS(Ra, " ", " ", "", 3);
		lRa.Text = stm;
		// Goto and Query need both a working network check and an object name.
		if(!internetActive | tObject.Text == "")
			{
			bGotoTelescope.Enabled = false;
			bQueryTelescope.Enabled = false;
			}
		else
			{
			bGotoTelescope.Enabled = true;
			bQueryTelescope.Enabled = true;
			}
		Long = objTelescope.SiteLongitude;
		Lat = objTelescope.SiteLatitude;
		stm = util.DegreesToDM(Long, "h", "'", 2);
		lLong.Text = stm;
		stm = util.HoursToHM(Lat, "°", "'", 2);
		lLat.Text = stm;
		}
	if(rotatorActive)
		{
		calculateRotator();
		if(objRotator.IsMoving)
			{
			bGotoRotatorPos.BackColor = Color.YellowGreen;
			bGotoRotatorPos.Text = "Abort";
			bCorrRotatorPos.Enabled = false;
			}
		else
			{
			bGotoRotatorPos.BackColor = buttonBackColor;
			bGotoRotatorPos.Text = "Goto";		
			bCorrRotatorPos.Enabled = true;
			}
		}
	else
		{
		bGotoRotatorPos.BackColor = buttonBackColor;
		}
	if(focuserActive)
		{
		if(focuserTempAvailable)
			{
			lFocuserTemp.Text = objFocuser.Temperature.ToString("0.##") + "°";
			}
		focuserPosition = objFocuser.Position;
		lFocusPos.Text = focuserPosition.ToString();
		if(objFocuser.IsMoving)
			{
			bGotoFocusPos.BackColor = Color.YellowGreen;
			bGotoFocusPos.Text = "Abort";
			}
		else
			{
			bGotoFocusPos.BackColor = buttonBackColor;
			bGotoFocusPos.Text = "Goto";
			}
		if(autofocusActive)
			{
			bAFstart.Enabled = false;
			bAFstart.BackColor = Color.YellowGreen;
			bAFstart.Text = "AF active";
			}
		else
			{
			bAFstart.Enabled = true;
			bAFstart.BackColor = buttonBackColor;
			bAFstart.Text = "Start AF";
			}
		if(cbAutoFocusTime.Checked == true)
			{
			var m = numAutoFocusMinutes.Value;
			// If the minutes were lowered below the remaining time, restart from the new full
			// interval. Otherwise count down, and at zero reload the interval and raise
			// autofocusActive and focuserFilterChange for the autofocus run.
			if(autofocusCountdown > (int)m*120)
				{
				autofocusCountdown = (int)numAutoFocusMinutes.Value*120;
				}
			else if(autofocusCountdown > 0)
				{
				autofocusCountdown--;
				}
			else
				{
				autofocusCountdown = (int)numAutoFocusMinutes.Value*120;
				autofocusActive = true;
				focuserFilterChange = true;
				}
			// Shown as minutes'seconds: 7139 ticks give 7139/120 = 59 minutes and (7139 % 120)/2 =
			// 29.5 seconds, displayed as 59'29.
			var t = autofocusCountdown % 120/2.0;
			var sec = (int)t;
			var min = autofocusCountdown/120;
			lAfTime.Text = min.ToString() + "'" + sec.ToString("00");
			 }
		}
	else
		{
		bGotoFocusPos.BackColor = buttonBackColor;
		bAFstart.BackColor = buttonBackColor;
		}
	}

	/// <summary>
	/// Works as Goto when the focuser is idle and as Abort while it moves, matching the button text
	/// set by timer500ms_Tick.
	/// </summary>
	private void bGotoFocusPos_Click(object sender, EventArgs e)
	{
	if(focuserActive)
		{
		if(!objFocuser.IsMoving)
			{
			focuserMove((int)numFocusPos.Value);
			}
		else
			{
			try
				{
				objFocuser.Halt();
				}
			catch (Exception)
				{
				mw.Display("Halt on focuser failed!", false, false, false, 2);
				}
			}
		}
	}

	/// <summary>
	/// Absolute focusers get the target position directly. Relative ones get the step difference,
	/// so moving from 1200 to 1500 sends 300.
	/// </summary>
	public void focuserMove(int position)
	{
	focuserPosition = objFocuser.Position;
	if(objFocuser.Absolute)
		{
		objFocuser.Move(position);
		}
	else
		{
		objFocuser.Move(position - focuserPosition);
		}
	}

	/// <summary>
	/// Also refreshes focuserPosition as a side effect, so a caller polling this method sees the
	/// current position.
	/// </summary>
	public bool isFocuserMoving()
	{
	focuserPosition = objFocuser.Position;
	return objFocuser.IsMoving;
	}

	private void bClose_Click(object sender, EventArgs e)
	{
	this.Hide();
	}

	private void bConnectRotator_Click(object sender, EventArgs e)
	{
	if(!rotatorActive)
		{
		connectRotator();
		}
	else
		{
		disconnectRotator();
		}
	}

	private void bGotoRotatorPos_Click(object sender, EventArgs e)
	{
	if(rotatorActive)
		{
		if(!objRotator.IsMoving)
			{
			bCorrRotatorPos.Enabled = false;
			// Converts the user angle back to the driver angle by adding rotatorOffset and
			// wrapping: 358° with offset 5.3° gives 363.3°, which is sent as 3.3°.
			var ro = (double)numRotatorPos.Value + rotatorOffset;
			if(ro < 0.0)
				{
				ro += 360.0;
				}
			else if(ro >= 360.0)
				{
				ro -= 360.0;
				}
			objRotator.MoveAbsolute((float)ro);
			}
		else
			{
			try
				{
				objRotator.Halt();
				}
			catch (Exception)
				{
				mw.Display("Halt on rotator failed!", false, false, false, 2);
				}
			}
		}
	}

	private void bCorrRotatorPos_Click(object sender, EventArgs e)
	{
	// Calibrates the offset as the driver angle minus the true angle entered. An internal 125.3°
	// and an entered 120° give 5.3°, after which the shown position reads 120°.
	rotatorOffset = internalRotatorPosition-(double)numRotatorCorrPos.Value;
	calculateRotator();
	numRotatorPos.Value = (int)rotatorPosition;
	saveIni();
	}

	private void cbAutoFocusTime_CheckedChanged(object sender, EventArgs e)
	{
	if(cbAutoFocusTime.Checked)
		{
		numAutoFocusMinutes.Enabled = true;
		numFocusDefaultFilter.Visible = true;
		lAfTime.Visible = true;
		// Switching the timed autofocus on restarts the countdown at the full interval.
		autofocusCountdown = (int)numAutoFocusMinutes.Value*120;
		}
	else
		{
		numAutoFocusMinutes.Enabled = false;
		numFocusDefaultFilter.Visible = false;
		lAfTime.Visible = false;
		}
	saveIni();
	}

	private void numAutoFocusMinutes_ValueChanged(object sender, EventArgs e)
	{
	saveIni();
	}

	private void cbAutoFocusCFW_CheckedChanged(object sender, EventArgs e)
	{
	saveIni();
	}

	private void bAFstart_Click(object sender, EventArgs e)
	{
	// Starts autofocus at once and resets the countdown, so the next timed run is a full interval
	// away.
	autofocusActive = true;
	autofocusCountdown = (int)numAutoFocusMinutes.Value*120;
	}

	private void numFocusDefaultFilter_ValueChanged(object sender, EventArgs e)
	{
	saveIni();
	}

	private void bConnectTelescope_Click(object sender, EventArgs e)
	{
	if(!telescopeActive)
		{
		connectTelescope();
		}
	else
		{
		disconnectTelescope();
		}
	}

	private void bQueryTelescope_Click(object sender, EventArgs e)
	{
    // The telescope panel is disabled while getSimbad pumps messages, so its buttons cannot start
    // another action in the meantime.
    pTelescope.Enabled = false ;
    getSimbad() ;
    pTelescope.Enabled = true ;
	}

	bool getSimbad()
	{	
	string stm=null;
	string stm1=null;
	int k;
	ASCOM.Astrometry.Transform.Transform transformT=null;
	ASCOM.Utilities.Util util=null;

	transformT = new ASCOM.Astrometry.Transform.Transform();
	util = new ASCOM.Utilities.Util();
	var functionReturnValue = false;
	// The object name is escaped so that it can be placed in the query string.
	stm = Uri.EscapeDataString(tObject.Text);
	stm = "simbad.u-strasbg.fr/simbad/sim-id?Ident=" + stm + "&output.format=ASCII&obj.bibsel=off&obj.notesel=off&obj.messel=off";
	// Clearing the old document and setting webWait before Navigate lets the loop below detect the
	// new page through webSimbad_DocumentCompleted.
	webSimbad.DocumentText = "";
	webWait = true;
	webSimbad.Navigate(stm);
	toQuery = 10;
	// Waits for the page while pumping messages, so the browser and the 500 ms timer keep running;
	// toQuery at 10 ticks allows about five seconds before the query gives up.
	while(true)
		{
		System.Windows.Forms.Application.DoEvents();
		if(toQuery == 0)
			{
			mw.Display("Cannot reach SIMBAD!\nPlease check internet connection!", true, false, true, 0);
			return functionReturnValue;
			}
		if(!webWait)
			{
			break;
			}
		}
	if(toQuery > 0)
		{
		toQuery = 10;
		k = -1;
		// Keep reading DocumentText until it contains Identifiers or another ten ticks pass; the
		// parsing below uses the last text read in either case.
		while(toQuery > 0)
			{
			System.Windows.Forms.Application.DoEvents();
			stm = webSimbad.DocumentText;
			k = stm.IndexOf("Identifiers");
			if(k > 0)
				{
				break;
				}
			}
		System.Windows.Forms.Application.DoEvents();
		k = stm.IndexOf("Coordinates");
		if(k > 0)
			{
			stm = stm.Substring(k);
			// After the J2000 marker, skip 7 characters (the marker and one space). The code
			// expects fixed columns: for "12 30 45.67  -05 10 20.3 ...", RA hours are at 0-1,
			// minutes at 3-4, and seconds run up to the double space. Declination sign and degrees
			// take 0-2, minutes 4-5, and seconds run from 7 to the next space.
			k = stm.IndexOf("2000):");
			if(k > 0)
				{
				functionReturnValue = true;
				stm = stm.Substring(k + 7);
				stm1 = stm.Substring(0, 2);
				objectRaH = int.Parse(stm1);
				stm1 = stm.Substring(3, 2);
				objectRaM = int.Parse(stm1);
				k = stm.IndexOf("  ");
				stm1 = stm.Substring(6, k - 6);
				stm1 = stm1.Replace(commaWrong, commaOk);
				objectRaS = double.Parse(stm1);
				stm = stm.Substring(k + 2);
				stm1 = stm.Substring(0, 3);
				objectDecH = int.Parse(stm1);
				// The sign is taken from the text because "-00" parses to 0 and would lose it. The
				// parts are combined as an absolute value and then negated: -05 10 20.3 gives -(5
				// + 10/60 + 20.3/3600) ≈ -5.1723.
				var decNegative = stm1.StartsWith("-");
				stm1 = stm.Substring(4, 2);
				objectDecM = int.Parse(stm1);
				stm1 = stm.Substring(7); 
				k = stm1.IndexOf(" ");
				stm1 = stm1.Substring(0, k);
				stm1 = stm1.Replace(commaWrong, commaOk);
				objectDecS = double.Parse(stm1);
				// RA in decimal hours: 12 30 45.67 gives 12 + 30/60 + 45.67/3600 ≈ 12.5127.
				objectRa = objectRaH + objectRaM / 60.0 + objectRaS / 3600.0;
				objectDec = Math.Abs(objectDecH) + objectDecM / 60.0 + objectDecS / 3600.0;
				if(decNegative)
					{
					objectDec = -objectDec;
					}
				// Optionally converts the J2000 target to topocentric coordinates for the mount's
				// site; the split parts keep their J2000 values for the survey URLs.
				if(ascomSettings.cbConvertTopo.Checked)
					{
					transformT.SiteElevation = objTelescope.SiteElevation;
					transformT.SiteLatitude = objTelescope.SiteLatitude;
					transformT.SiteLongitude = objTelescope.SiteLongitude;
					transformT.SiteTemperature = 0.0;
					transformT.SetJ2000(objectRa, objectDec);
					objectDec = transformT.DECTopocentric;
					objectRa = transformT.RATopocentric;
					}
				stm = util.DegreesToDMS(objectDec, "°", "'", "s", 2);
				lObjectDec.Text = stm;
				stm = util.HoursToHMS(objectRa, "h", "'", "s", 2);
				lObjectRa.Text = stm;
				// Shows the browser with the SIMBAD page; a width of 620 minus the 333 used by the
				// panels leaves 287 pixels for it.
				webSimbad.Visible = true;
				bGetImage.Enabled = true;
				Width = 620;
				}
			}
		else
			{
			mw.Display("Cannot find the object or the J2000 coordinates in SIMBAD data!\nPlease check the object name!", true, false, true, 0);
			}
		}
	return functionReturnValue;
	}

	private void bGotoTelescope_Click(object sender, EventArgs e)
	{
	var foundSimbad = false;
	// A target loaded by bGetLastCoordinates_Click needs no SIMBAD lookup.
	if(tObject.Text == "LAST POSITION")
		{
		foundSimbad = true;
		}
	else if(getSimbad())
		{
		foundSimbad = true;	
		}
	if(foundSimbad)
		{
		if(objTelescope.AtPark)
			{
			mw.Display("Telescope is on park position! Force an 'Unpark'", true, false, true, 0);
			return;
			}
		if(objTelescope.CanSlew)
			{
			if(objTelescope.CanSetTracking)
				{
				objTelescope.Tracking = true;
				}
			// SlewToCoordinates is the synchronous ASCOM slew, so the panel stays disabled until
			// the call returns.
			pTelescope.Enabled = false;
			objTelescope.SlewToCoordinates(objectRa, objectDec);
			pTelescope.Enabled = true;
			}
		else
			{
			mw.Display("Slewing is not supported by your mount!", true, false, true, 0);
			}
		}
	else
		{
		mw.Display("Object not found", true, false, true, 0);
		}
	}

	private void bGetImage_Click(object sender, EventArgs e)
	{
	string url=null;
	ObjectImage oi=null;
	WebClient wc = null;
	Uri uri = null;
	// Skipped until a target has been set, because 100.0 is the no-target value.
	if(objectDec != 100.0)
		{
		oi = new ObjectImage();
		if(rbStsci.Checked)
			{
			// Coordinates are sent as space-separated parts, with '+' standing for a space in the
			// URL; a positive declination sign is therefore sent as %2B so it is not read as a
			// space.
			url = "archive.stsci.edu/cgi-bin/dss_search?v=poss2ukstu_red&r=" + objectRaH.ToString("00") + "+";
			url = url + objectRaM.ToString("00") + "+";
			// Seconds are written with two truncated decimals: 45.678 gives k = 45 and j = 67, so
			// "45.67".
			var j = (int)((objectRaS-(int)objectRaS)*100.0);
			var k = (int)(objectRaS);
			url = url + k.ToString("00") + "." + j.ToString("00");
			url = url + "&d=";
			if(objectDecH < 0)
				{
				url = url + "-";
				}
			else
				{
				url = url + "%2B";
				}
			url = url + Math.Abs(objectDecH).ToString("00") + "+";
			url = url + objectDecM.ToString("00") + "+";
			j = (int)((objectDecS-(int)objectDecS)*100.0);
			k = (int)(objectDecS);
			url = url + k.ToString("00") + "." + j.ToString("00");
			// Image height and width come from the settings form.
			var fs = ascomSettings.numImageHeight.Value;
			var ws = ascomSettings.numImageWidth.Value;
			url = url + "&e=J2000&h="+fs.ToString()+".0&w="+ws.ToString()+".0&f=gif&c=none&fov=NONE&v=3&s=ON";
			oi.webStsci.Navigate(url);
			oi.Show();
			}
		else
			{
			var fs = (int)(ascomSettings.numImageHeight.Value);
			var ws = (int)(ascomSettings.numImageWidth.Value);
			url = "http://archive.eso.org/dss/dss?ra=" + objectRaH.ToString("00") + "+";
			url = url + objectRaM.ToString("00") + "+";
			var j = (int)((objectRaS-(int)objectRaS)*100.0);
			var k = (int)(objectRaS);
			url = url + k.ToString("00") + "." + j.ToString("00");
			url = url + "&dec=";
			if(objectDecH < 0)
				{
				url = url + "-";
				}
			else
				{
				url = url + "%2B";
				}
			url = url + Math.Abs(objectDecH).ToString("00") + "+";
			url = url + objectDecM.ToString("00") + "+";
			j = (int)((objectDecS-(int)objectDecS)*100.0);
			k = (int)(objectDecS);
			url = url + k.ToString("00") + "." + j.ToString("00");
			url = url + "&mime-type=download-fits&x=" + ws.ToString() + "&y=" + fs.ToString() + "&Sky-Survey=DSS2-red";
			uri = new Uri(url);
			wc = new WebClient();
			// The DSS FITS download is saved to a fixed file, replacing any earlier download, and
			// then opened in the image window.
			wc.DownloadFile(uri, "C:\\SbigControl\\DSS.fit");
			if(System.IO.File.Exists("C:\\SbigControl\\DSS.fit"))
				{
				iw.openImage("C:\\SbigControl\\DSS.fit", false);
				iw.Show();
				}
			else
				{
				mw.Display("Cannot open the DSS fits file!", true, false, true, 0);
				}
			}
		}
	}

	/// <summary>
	/// Builds the same survey requests as bGetImage_Click, but for the mount's current position,
	/// using the J2000 parts computed by timer500ms_Tick.
	/// </summary>
	private void bGetActualImage_Click(object sender, EventArgs e)
	{
	string url=null;
	ObjectImage oi=null;
	WebClient wc = null;
	Uri uri = null;
	if(rbStsci.Checked)
		{
		oi = new ObjectImage();
		url = "archive.stsci.edu/cgi-bin/dss_search?v=poss2ukstu_red&r=" + RaH.ToString("00") + "+";
		url = url + RaM.ToString("00") + "+";
		var j = (int)((RaS-(int)RaS)*100.0);
		var k = (int)(RaS);
		url = url + k.ToString("00") + "." + j.ToString("00");
		url = url + "&d=";
		if(DecH < 0)
			{
			url = url + "-";
			}
		else
			{
			url = url + "%2B";
			}
		url = url + Math.Abs(DecH).ToString("00") + "+";
		url = url + DecM.ToString("00") + "+";
		j = (int)((DecS-(int)DecS)*100.0);
		k = (int)(DecS);
		url = url + k.ToString("00") + "." + j.ToString("00");
		var fs = ascomSettings.numImageHeight.Value;
		var ws = ascomSettings.numImageWidth.Value;
		url = url + "&e=J2000&h="+fs.ToString()+".0&w="+ws.ToString()+".0&f=gif&c=none&fov=NONE&v=3&s=ON";
		oi.webStsci.Navigate(url);
		oi.Show();
		}
	else
		{
		var fs = (int)(ascomSettings.numImageHeight.Value);
		var ws = (int)(ascomSettings.numImageWidth.Value);
		url = "http://archive.eso.org/dss/dss?ra=" + RaH.ToString("00") + "+";
		url = url + RaM.ToString("00") + "+";
		var j = (int)((RaS-(int)RaS)*100.0);
		var k = (int)(RaS);
		url = url + k.ToString("00") + "." + j.ToString("00");
		url = url + "&dec=";
		if(DecH < 0)
			{
			url = url + "-";
			}
		else
			{
			url = url + "%2B";
			}
		url = url + Math.Abs(DecH).ToString("00") + "+";
		url = url + DecM.ToString("00") + "+";
		j = (int)((DecS-(int)DecS)*100.0);
		k = (int)(DecS);
		url = url + k.ToString("00") + "." + j.ToString("00");
		url = url + "&mime-type=download-fits&x=" + ws.ToString() + "&y=" + fs.ToString() + "&Sky-Survey=DSS2-red";
		uri = new Uri(url);
		wc = new WebClient();
		wc.DownloadFile(uri, "C:\\SbigControl\\DSS.fit");
		if(System.IO.File.Exists("C:\\SbigControl\\DSS.fit"))
			{
			iw.openImage("C:\\SbigControl\\DSS.fit", false);
			iw.Show();
			}
		else
			{
			mw.Display("Cannot open the DSS fits file!", true, false, true, 0);
			}
		}
	}

	private void webSimbad_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
	{
	webWait = false;
	}

	private void AscomWin_SizeChanged(object sender, EventArgs e)
	{
	// 333 pixels are kept for the device panels on the left, and the browser takes the remaining
	// width.
	var plus = 333;
	webSimbad.Width = this.Width - plus;
	}

	private void cbGuide_CheckedChanged(object sender, EventArgs e)
	{
	// Guiding cannot be switched on when the mount cannot pulse guide. Unchecking the box here
	// runs this handler again, and settings are saved only while the mount is connected.
	if(telescopeActive)
		{
		if(cbGuide.Checked && !objTelescope.CanPulseGuide)
			{
			mw.Display("Pulse guiding not supported by your mount!", true, false, true, 0);
			cbGuide.Checked = false;
			}
		saveIni();
		}
	}

	private void rbDSS_CheckedChanged(object sender, EventArgs e)
	{
	saveIni();
	}
		
	/// <summary>
	/// Sends at most one X pulse and one Y pulse per call, with X plus ahead of X minus and Y plus
	/// ahead of Y minus. Times in seconds become milliseconds, so 0.35 gives 350 ms and 3 ticks for
	/// timer100ms_Tick. Each time used is zeroed so it is sent only once, and when meridianFlip is
	/// set, north and south swap places.
	/// </summary>
	public void guide()
	{
	aGuide.startGuide = false;
	var to = (int)(aGuide.timeXp*1000.0);
	if(to > 0)
		{
		relActive = true;
		aGuide.timeXp = 0.0;
		pulseXpTicks = to/100;
		aGuide.XpActive = true;
		objTelescope.PulseGuide(guideXp, to);
		}
	else
		{
		to = (int)(aGuide.timeXm*1000.0);
		if(to > 0)
			{
			relActive = true;
			pulseXmTicks = to/100;
			aGuide.timeXm = 0.0;
			aGuide.XmActive = true;
			objTelescope.PulseGuide(guideXm, to);
			}
		}
	to = (int)(aGuide.timeYp*1000.0);
	if(to > 0)
		{
		relActive = true;
		aGuide.timeYp = 0.0;
		if(aGuide.meridianFlip)
			{
			pulseYmTicks = to/100;
			aGuide.YmActive = true;
			objTelescope.PulseGuide(guideYm, to);
			}
		else
			{
			pulseYpTicks = to/100;
			aGuide.YpActive = true;
			objTelescope.PulseGuide(guideYp, to);
			}
		}
	else
		{
		to = (int)(aGuide.timeYm*1000.0);
		if(to > 0)
			{
			relActive = true;
			aGuide.timeYm = 0.0;
			if(aGuide.meridianFlip)
				{
				pulseYpTicks = to/100;
				aGuide.YpActive = true;
				objTelescope.PulseGuide(guideYp, to);
				}
			else
				{
				pulseYmTicks = to/100;
				aGuide.YmActive = true;
				objTelescope.PulseGuide(guideYm, to);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs at the default 100 ms interval. When the mount reports no pulse in progress, all flags
	/// are cleared at once; otherwise each direction's flag is dropped when its tick count has run
	/// out.
	/// </summary>
	private void timer100ms_Tick(object sender, EventArgs e)
	{
	if(telescopeActive)
		{
		if(!objTelescope.IsPulseGuiding)
			{
			pulseXmTicks = 0;
			pulseYmTicks = 0;
			pulseXpTicks = 0;
			pulseYpTicks = 0;
			aGuide.XmActive = false;
			aGuide.XpActive = false;
			aGuide.YmActive = false;
			aGuide.YpActive = false;
			relActive = false;
			}
		else
			{
			if(pulseXmTicks > 0)
				{
				pulseXmTicks--;
				}
			else
				{
				aGuide.XmActive = false;
				}
			if(pulseYmTicks > 0)
				{
				pulseYmTicks--;
				}
			else
				{
				aGuide.YmActive = false;
				}
			if(pulseXpTicks > 0)
				{
				pulseXpTicks--;
				}
			else
				{
				aGuide.XpActive = false;
				}
			if(pulseYpTicks > 0)
				{
				pulseYpTicks--;
				}
			else
				{
				aGuide.YpActive = false;
				}
			relActive = true;
			}
		}
	} 

	/// <summary>
	/// Moves out by the current increment only if the target stays within the box's Maximum; at
	/// 49980 with step 50 and Maximum 50000, nothing moves. While the focuser moves, the button
	/// halts it instead.
	/// </summary>
	private void bFocusPlus_Click(object sender, EventArgs e)
	{
	if(focuserActive)
		{
		if(!objFocuser.IsMoving)
			{
			var i = objFocuser.Position;
			var m = numFocusPos.Maximum;
			var ni = numFocusPos.Increment;
			if(i+(int)ni <= (int)m)
				{
				i += (int)ni;
				focuserMove(i);
				numFocusPos.Value = i;
				}
			}
		else
			{
			try
				{
				objFocuser.Halt();
				}
			catch (Exception)
				{
				mw.Display("Halt on focuser failed!", false, false, false, 2);
				}
			}
		}
	}

	/// <summary>
	/// Works like the plus button in the other direction, limited by the box's Minimum.
	/// </summary>
	private void bFocusMinus_Click(object sender, EventArgs e)
	{
	if(focuserActive)
		{
		if(!objFocuser.IsMoving)
			{
			var i = objFocuser.Position;
			var m = numFocusPos.Minimum;
			var ni = numFocusPos.Increment;
			if(i-(int)ni >= (int)m)
				{
				i -= (int)ni;
				focuserMove(i);
				numFocusPos.Value = i;
				}
			}
		else
			{
			try
				{
				objFocuser.Halt();
				}
			catch (Exception)
				{
				mw.Display("Halt on focuser failed!", false, false, false, 2);
				}
			}
		}
	}
	}
}
