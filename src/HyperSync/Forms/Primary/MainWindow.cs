/*
 * Keeps the main sync window's settings, system list, exclusion checks and error reporting, all
 * stored in files under the user's roaming AppData HyperSync folder. MainWindow_Load turns on
 * SmartInspect logging, makes sure that folder exists, then calls LoadSettings. LoadSettings
 * writes a default application.ini if none exists, fills the systems box through PopulateSystems
 * and copies each stored value into its control. While the Loading or _loading flag is set,
 * SaveSettings writes nothing, so values being filled in are not written back. Any failure goes to
 * ProcessError, which logs it and, if the user has opted in, posts it to a web endpoint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using AxWMPLib;
using Gurock.SmartInspect;
using HyperSync.Forms.Secondary;
using HyperSync.Properties;
using Microsoft.Win32;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Application = System.Windows.Forms.Application;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using Timer = System.Windows.Forms.Timer;

namespace HyperSync.Forms.Primary
{
    /// <summary>
    ///     HyperSync Cloud Sync Tool
    /// </summary>
    public partial class MainWindow : MetroForm
    {
        #region Variables

        public Methods.MemberShipType MemberLevel;

        /// <summary>
        /// Path to application.ini. LoadSettings reads it once at startup, and every SaveSettings
        /// call loads and rewrites the whole file.
        /// </summary>
        private readonly string _settingsFile;
        /// <summary>
        /// Exclusion XML read by SyncFile on every call. If it is absent, every game and media type
        /// counts as syncable.
        /// </summary>
        private readonly string _exclusionFile;

        /// <summary>
        /// Set to true at the start of MainWindow_Load. While it is true, SaveSettings returns
        /// before even logging.
        /// </summary>
        public bool Loading;
        /// <summary>
        /// True only while LoadSettings fills the controls, and cleared on both its success and
        /// failure paths. SaveSettings still logs values in this window but does not write them.
        /// </summary>
        private bool _loading;
        private bool _hyperbase, _emumovies, _isInternetConnected, _stop, _pause, _canShow;
        public string UserId;
        public int NagScreen;

        private readonly Subscribe _subscribe;

        private WebClient _client;
        private int _clientOut;
        private readonly Stopwatch _sw;
        /// <summary>
        /// Systems.ini, where each section names one system and holds the "Enabled" and "url" keys
        /// that PopulateSystems checks.
        /// </summary>
        private readonly string _systemsFile;
        private readonly List<string> _mediaToSync;
        private int _totalDownloads;
        private bool _fileCopyMode;
        private readonly string _xORKey = string.Empty;
        private const string YesNoButton = "Yes / No";
        private const string CloseButton = "Close";

        #endregion

        #region Controls

        private IContainer components = null;
        private MetroStyleExtender metroStyleExtender1;
        private MetroComboBox boxSystems;
        private MetroLabel metroLabel2;
        private MetroComboBox boxMedia;
        private MetroLabel metroLabel3;
        private MetroButton metroButtonBeginSync;
        private MetroTabControl metroTabControl1;
        private MetroTabPage metroTabPage1;
        private MetroTabPage metroTabPage2;
        private MetroTabPage metroTabPage3;
        private MetroButton metroButton2;
        private MetroTile metroTile1;
        private MetroTabPage metroTabPage4;
        private MetroTile metroTile3;
        private MetroToolTip metroToolTip1;
        private MetroProgressBar totalProgress;
        private MetroLabel metroLabel6;
        private MetroLabel metroLabel7;
        private MetroLabel metroLabel9;
        private MetroLabel metroLabel8;
        private MetroLabel labelCurrentAction;
        private MetroLabel labelCurrentSet;
        private MetroLabel labelCurrentSystem;
        private MetroLabel labelCurrentFile;
        private MetroProgressBar progressFile;
        private MetroLabel labelCurrentNetwork;
        private MetroToggle metroToggleAdaptivePush;
        private MetroLabel metroLabel15;
        private MetroToggle metroToggleErrorSubmission;
        private MetroLabel metroLabel16;
        private MetroToggle metroToggleBandwidthThrottle;
        private MetroLabel metroLabel17;
        private MetroLabel metroLabel18;
        private MetroTrackBar metroTrackBarThrottleSpeed;
        private MetroLabel metroLabelNetworkSpeed;
        private MetroComboBox comboBoxStyles;
        private MetroLabel metroLabel20;
        private MetroToggle metroToggle4;
        private MetroLabel metroLabel22;
        public MetroStyleManager metroStyleManager;
        private BackgroundWorker backgroundWorkerStartup;
        private MetroProgressSpinner metroProgressSpinner1;
        private MetroLink metroLink3;
        private MetroLink metroLink1;
        private TableLayoutPanel tableLayoutPanel1;
        private MetroPanel metroPanel1;
        private MetroButton metroButton4;
        private MetroButton metroButton5;
        private PictureBox metroTile5;
        private MetroTabPage metroTabPage5;
        private MetroToggle metroToggleAlternateVideos;
        private MetroLabel metroLabel1;
        private MetroButton metroButtonButtonBrowseDownloadFolder;
        private MetroTextBox metroTextBoxHyperSpinDownload;
        private MetroLabel metroLabel5;
        private MetroButton metroButtonButtonBrowseHyperSpinFolder;
        private MetroTextBox metroTextBoxHyperSpinRoot;
        private MetroLabel metroLabel19;
        private BackgroundWorker backgroundWorkerRunSync;
        private MetroTile metroTile6;
        private NotifyIcon notifyIcon1;
        private Timer timerDownload;
        private Label metroLabelStatus;
        private MetroButton metroButton1;
        private Label metroLabelUsername;
        private MetroLabel labelVersion;
        private MetroLink metroLink2;
        private PictureBox pictureBox1;
        private MetroLink metroLink6;
        private MetroLink metroLink5;
        private MetroLink metroLink4;
        private MetroLabel metroLabel10;
        private MetroTabControl metroTabControl2;
        private MetroTabPage metroTabPage6;
        private MetroTabPage metroTabPage7;
        private Label labelHB;
        private Label labelEM;
        private RichTextBox richTextBox1;
        private Label label1;
        private RichTextBox metroTextBox1;
        private MetroButton metroButton3;
        private MetroButton metroButton6;
        private MetroTile metroTile2;
        private AxWindowsMediaPlayer axWindowsMediaPlayer1;
        private MetroLabel metroLabel13;
        private MetroLabel metroLabel4;

        #endregion

        #region Constructors

        /// <summary>
        /// All three file paths point into AppData\HyperSync. The constructor only builds the
        /// paths; the folder itself is created later in MainWindow_Load.
        /// </summary>
        public MainWindow()
        {
            _settingsFile = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"HyperSync", @"application.ini");
            _exclusionFile = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"HyperSync", @"Exclusion.xml");
            NagScreen = 0;
            _subscribe = new Subscribe();
            _sw = new Stopwatch();
            _systemsFile = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"HyperSync", @"Systems.ini");
            _mediaToSync = new List<string>();
            // Builds the designer controls. Every control field is null until this has run.
            InitializeComponent();

            // A relative path, so it resolves against the process's current working directory,
            // which may differ from the application folder.
            if (File.Exists(@"DownloadAssist.exe"))
            {
                try
                {
                    File.Delete(@"DownloadAssist.exe");
                }
                catch (Exception)
                {

                    // A failed delete is signalled only by a short 1000 Hz, 100 ms beep, and
                    // construction carries on.
                    Console.Beep(1000, 100);
                }
            }

        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns whether one media type for one game should sync. For example, with the node
        /// &lt;exclusion system="MAME" name="pacman" video="false"/&gt;, the call
        /// SyncFile("MAME","pacman","video") returns false. A matching node without a "video"
        /// attribute also returns false, while a game with no matching node returns true.
        /// </summary>
        public bool SyncFile(string system, string game,string media)
        {
            if (File.Exists(_exclusionFile))
            {
                try
                {
                    var xmlData = new XmlDocument();
                    // The file is parsed again on each call, so edits take effect without a
                    // restart.
                    xmlData.Load(_exclusionFile);
                    // The XPath "//exclusion" matches exclusion elements at any depth in the
                    // document.
                    var list = xmlData.SelectNodes("//exclusion");

                    if (list != null)
                        foreach (XmlNode xNode in list)
                        {
                            // The first node matching both system and game decides the result;
                            // later duplicates for the same game are never read. A node without a
                            // system or name attribute throws here, and the outer catch then
                            // treats the whole file as if no exclusion applied.
                            if (xNode.Attributes != null && (xNode.Attributes["system"].InnerText == system &&
                                xNode.Attributes["name"].InnerText == game))
                            {
                                // Convert.ToBoolean accepts only "true" or "false", in any case
                                // and with surrounding whitespace. Text such as "0" or "yes", or a
                                // missing attribute, throws and is caught below as false.
                                try
                                {
                                    return Convert.ToBoolean(xNode.Attributes[media].InnerText);
                                }
                                catch (Exception)
                                {

                                    return false;
                                }
                            
                            }
                        }
                    // Reached when no node matched both the system and the game, so the item is
                    // synced.
                    return true;

                }
                catch (Exception ex)
                {
                    // A load or parse error is reported and then falls through to true, so a
                    // broken exclusions file excludes nothing.
                    ProcessError("Error checking exclusions.", ex);
                }

                return true;
            }
            return true;
        }


        /// <summary>
        ///     Process any errors that occur and report to server
        /// </summary>
        /// <param name="s">Descriptive Message</param>
        /// <param name="e">Exception</param>
        private void ProcessError(string s, Exception e)
        {
            // Every error is logged locally first, whatever the connectivity or the submission
            // toggle.
            SiAuto.Main.LogError($"Error Processing: {s} - {e}");
            // Uploading is attempted only when CheckInternet returns true and the error-submission
            // toggle is checked.
            if (CheckInternet())
            {
                if (metroToggleErrorSubmission.Checked)
                {
                    try
                    {
                        string api;
                        // The key text is taken from the application's startup folder and sent
                        // exactly as read, including any trailing newline.
                        if (File.Exists(Application.StartupPath + @"\webserver_api.txt"))
                        {
                            api = File.ReadAllText(Application.StartupPath + @"\webserver_api.txt");
                        }
                        else
                        {
                            // When no key file exists, this fixed literal is sent in its place.
                            api = "YOUR_API_KEY";
                        }


                        // Each value is JSON-serialized on its own, so the strings arrive wrapped
                        // in quotes and the exception arrives as a JSON object, each in its own
                        // form field.
                        var error = JsonConvert.SerializeObject(e);
                        var stackTrace = JsonConvert.SerializeObject(e.StackTrace);
                        var sent = JsonConvert.SerializeObject(s);
                        var apiKey = JsonConvert.SerializeObject(api);


                        // The username comes from the label's current text and is appended to the
                        // query string.
                        var URI = @"https://errors.example/error.php?username=" + metroLabelUsername.Text;
                        var myParameters = new System.Collections.Specialized.NameValueCollection {{"status", "error"}, {"error", error}, {"stackTrace", stackTrace}, {"sent", sent}, {"api", apiKey}};
                        using (var wc = new WebClient())
                        {
                            // UploadValues sends the collection as a form-encoded POST and blocks
                            // the calling thread until the server replies.
                            var HtmlResult = wc.UploadValues(URI, "POST", myParameters);
                            var result = System.Text.Encoding.UTF8.GetString(HtmlResult);
                            SiAuto.Main.LogError("UPLOAD STATUS: " + result);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures here are only logged and never passed back to ProcessError, so
                        // a failed report cannot trigger another report.
                        SiAuto.Main.LogError($"Error connecting to server. - {ex.Message}");
                    }
                }
            }
        }
   
        
        
        /// <summary>
        ///     Save a section value
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private void SaveSettings(string section, string key, string value)
        {
            // Two separate flags guard writes. Loading is checked before logging, and _loading is
            // checked after it.
            if (Loading) return;
            try
            {
                SiAuto.Main.LogMessage($"Setting: {section} : {key} : {value}");
                if (_loading) return;
                // Each call is a full load, change one key and save of the whole INI file.
                var iSetting = new IniFile();
                iSetting.Load(_settingsFile);
                iSetting.SetKeyValue(section, key, value);
                iSetting.Save(_settingsFile);
                SiAuto.Main.LogMessage("Saved");
            }
            catch (Exception ex)
            {
                // If saving fails, for example because the file is locked, the new value stays
                // only in the control and is lost on the next load.
                ProcessError("Error saving settings.", ex);
            }
        }

        /// <summary>
        ///     Update username
        /// </summary>
        /// <param name="value"></param>
        private void UpdateName(string value)
        {
            try
            {
                SiAuto.Main.LogMessage($"Set Name: {value}");
                // Lets a background worker call this method too. Invoke runs the update
                // synchronously, so the "Done" log line comes after the label has changed.
                if (metroLabelUsername.InvokeRequired)
                {
                    metroLabelUsername.Invoke(new ThreadStart(delegate
                    {
                        metroLabelUsername.Text = value;
                    }));
                }
                else
                {
                    metroLabelUsername.Text = value;
                }
                SiAuto.Main.LogMessage($"Set Name: {value} -- Done.");
            }
            catch (Exception ex)
            {
                ProcessError("Error updating username", ex);
            }
        }

        /// <summary>
        ///     Load the current settings
        /// </summary>
        private void LoadSettings()
        {
            try
            {
                SiAuto.Main.LogMessage("LoadSettings");
                // Set before anything touches a control, so SaveSettings skips writes during the
                // whole load.
                _loading = true;

                if (!File.Exists(_settingsFile))
                {
                    SiAuto.Main.LogMessage("Creating settings file");
                    try
                    { 
                        // Writes the embedded default settings resource to the same path held in
                        // _settingsFile.
                        File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"HyperSync", @"application.ini"), Resources.application);
                        SiAuto.Main.LogMessage("Wrote File");
                    }
                    catch (Exception ex)
                    {
                        SiAuto.Main.LogError($"Unable to create settings file.  Fatal! - {ex.Message}");
                        // The modal box is shown before Exit, so the user sees the message before
                        // the application closes.
                        ShowBox("Exit", "", "", "Fatal Error", "Error: Cannot set user settings. Restart as Administrator.");
                        SiAuto.Main.LogMessage("Exiting.");
                        Application.Exit();
                        return;
                    }
                }

                // Systems are loaded before the settings file is read. An exception from
                // PopulateSystems skips every setting below and jumps to the catch.
                PopulateSystems();

                var iSetting = new IniFile();

                iSetting.Load(_settingsFile);

                SiAuto.Main.LogMessage("Settings Loaded");

                #region User Settings

                // The stored style name must match a MetroColorStyle member. An unknown name
                // throws, so every later setting keeps its designer default.
                Style = (MetroColorStyle)Enum.Parse(typeof(MetroColorStyle), iSetting.GetKeyValue("application", "style"));
                metroStyleManager.Style = Style;

                UpdateTexts();
                UpdateEmuMoviesColor();
                UpdateHyperBaseColor();
                SetLogoColor();


                // The toggle is reversed from the stored flag: dark_mode true leaves metroToggle4
                // unchecked, and a checked toggle means the Light theme.
                if (Convert.ToBoolean(iSetting.GetKeyValue("application", "dark_mode")))
                {
                    Theme = MetroThemeStyle.Dark;
                    metroStyleManager.Theme = Theme;
                    metroToggle4.Checked = false;
                }
                else
                {
                    Theme = MetroThemeStyle.Light;
                    metroStyleManager.Theme = Theme;
                    metroToggle4.Checked = true;
                }

                SiAuto.Main.LogMessage("Style Loaded");

                metroToggleAdaptivePush.Checked = Convert.ToBoolean(iSetting.GetKeyValue("application", "adaptive_uploads"));
                metroToggleErrorSubmission.Checked = Convert.ToBoolean(iSetting.GetKeyValue("application", "auto_error_submit"));
                metroToggleBandwidthThrottle.Checked = Convert.ToBoolean(iSetting.GetKeyValue("application", "bandwidth_throttle"));
                // A stored speed outside the trackbar's Minimum to Maximum range throws
                // ArgumentOutOfRangeException, which ends the load at the catch.
                metroTrackBarThrottleSpeed.Value = Convert.ToInt32(iSetting.GetKeyValue("application", "bandwidth_throttle_speed"));
                // The key "syncallsinglefolder" fills the HyperSpin root box and
                // "syncallmediafolder" fills the download folder box.
                metroTextBoxHyperSpinRoot.Text = iSetting.GetKeyValue("preferences", "syncallsinglefolder");
                metroTextBoxHyperSpinDownload.Text = iSetting.GetKeyValue("preferences", "syncallmediafolder");
                metroToggleAlternateVideos.Checked = Convert.ToBoolean(iSetting.GetKeyValue("preferences", "alternate_videos"));

                // Cleared only after every control has been filled.
                _loading = false;

            }
            catch (Exception ex)
            {
                ProcessError("Error loading settings.", ex);
                // Also cleared on failure, so changes the user makes after a partial load are
                // still saved.
                _loading = false;
            }

            #endregion
        }

        /// <summary>
        ///     Populate the systems box.
        /// </summary>
        private void PopulateSystems()
        {
            SiAuto.Main.LogMessage("PopulateSystems()");
            // With no systems file, only a warning is logged and the systems box keeps whatever
            // items it already had.
            if (!File.Exists(_systemsFile))
            {
                SiAuto.Main.LogWarning("PopulateSystems: Systems file not found.");
            }
            else
            {
                var iSystems = new IniFile();
                // Loading happens outside the try block, so a read or parse error here goes up to
                // LoadSettings' catch instead of the one below.
                iSystems.Load(_systemsFile);

                try
                {
                    foreach (var section in iSystems.Sections)
                    {
                        // An Enabled value that does not parse as a boolean throws and ends the
                        // loop. Systems added before it stay in the box.
                        if (Convert.ToBoolean(iSystems.GetKeyValue(section.Name, "Enabled")))
                        {
                            // Sections whose url is "orphans" are never listed, even when they are
                            // enabled.
                            if (iSystems.GetKeyValue(section.Name, "url") != "orphans")
                            {
                                SiAuto.Main.LogMessage($"Adding: {section.Name}");
                                boxSystems.Items.Add(section.Name);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    ProcessError("Error populating sync section.", ex);
                }

                // If no item was added, setting index 0 throws ArgumentOutOfRangeException, which
                // goes up to LoadSettings' catch.
                boxSystems.SelectedIndex = 0;
            }
        }

        #endregion

        #region Logic

        /// <summary>
        ///     Main method that runs when the application loads.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_Load(object sender, EventArgs e)
        {

            
            // Logging is configured first so every later startup step is recorded. The connection
            // writes to a fixed file path with daily rotation, compression and append turned off.
            SiAuto.Si.Enabled = true;
            SiAuto.Si.Connections = "file(filename=\"D:\\HyperSync.sil\",rotate=daily,reconnect=true," +
                                    "reconnect.interval=5,backlog.enabled=true,backlog.flushon=debug,backlog.keepopen=false," +
                                    "backlog.queue=2048,caption.enabled=true,append=false,buffer=8192,keepopen=true,flushon=warning," +
                                    "flushinterval=0,revision=1,encrypt.enabled=false,compressionlevel=9,compress=true,archive.enabled=true," +
                                    "archive.filename=\"archive_%d.sil\",archive.maxsize=-1,archive.maxdays=-1)";
            SiAuto.Main.LogMessage($"HyperSync Logging Has Started. App Version: {Application.ProductVersion}");
            SiAuto.Main.LogMessage("Startup");
            // Set before any control is filled, so SaveSettings is blocked through the whole
            // startup sequence.
            Loading = true;


            SiAuto.Main.LogMessage("Check directory");
            // The folder must exist before LoadSettings can write a default application.ini into
            // it.
            if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"HyperSync")))
            {
                SiAuto.Main.LogMessage("Folder Missing!");

                try
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HyperSync"));
                    SiAuto.Main.LogMessage("Created Apps Folder");
                }
                catch (Exception ex)
                {
                    SiAuto.Main.LogError($"Unable To Create Apps Folder. Fatal! - {ex.Message}");
                    ShowBox("Retry", "", "", "Fatal Error", "Unable To Create Apps Folder. HyperSync cannot continue. Restart as Administrator and try again.");
                    // Exit starts the shutdown, and the return stops the rest of Load from
                    // running.
                    Application.Exit();
                    return;
                }
            }


            labelVersion.Text = Application.ProductVersion;
            
            try
            { 

                SiAuto.Main.LogMessage("Adding systems items");

                // Runs before LoadSettings and so before PopulateSystems adds any items. If the
                // box has no items yet, this throws into the catch and LoadSettings is never
                // called.
                boxSystems.SelectedIndex = 0;
                boxMedia.SelectedIndex = 0;

                LoadSettings();

                // Style names are added after LoadSettings, so the combo box text reflects the
                // style just loaded into the style manager.
                comboBoxStyles.Items.AddRange(Enum.GetNames(typeof(MetroColorStyle)));
                comboBoxStyles.Text = metroStyleManager.Style.ToString();

                // These three names are removed only after the text has been set, so they cannot
                // be chosen from the list afterwards.
                comboBoxStyles.Items.Remove("Black");
                comboBoxStyles.Items.Remove("Silver");
                comboBoxStyles.Items.Remove("White");

                //Reset Index
                metroTabControl1.SelectedIndex = 0;

                SiAuto.Main.LogMessage("MainWindow Loaded");


                // In the Light theme, the picture box shows the camera image resource in place of
                // its designer image.
                if (Theme == MetroThemeStyle.Light)
                {
                    metroTile5.Image = Resources.bcamera;
                }

            }
            catch (Exception ex)
            {
                ProcessError("Error during MainWindow_Load", ex);

            }
        }

        /// <summary>
        ///     Show a box with 3 options.
        /// </summary>
        /// <param name="button1"></param>
        /// <param name="button2"></param>
        /// <param name="button3"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public DialogResult ShowBox(string button1, string button2, string button3, string title, string content)
        {
            // Shows a modal MBox that holds a back-reference to this window. Empty button strings
            // are passed through to MBox unchanged.
            try
            {

                var box = new MBox
                {
                    MainWindow = this,
                    button1 = button1,
                    button2 = button2,
                    button3 = button3,
                    title = title,
                    content = content
                };

                // ShowDialog blocks until the box closes and returns the result chosen there.
                return box.ShowDialog();

            }
            catch (Exception ex)
            {
                ProcessError("Error showing infobox.", ex);
                // A failure to show the box is reported as Cancel, so callers treat it as a
                // dismissal.
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Puts the status panel back to its idle state: every status label reads "Idle", the total
        /// progress bar is zeroed and hidden, and the file progress is reset to zero.
        /// </summary>
        private void SanitizeForm()
        {
            SiAuto.Main.LogMessage("SanitizeForm");
            UpdateAction("Idle");
            UpdateSet("Idle");
            UpdateSystem("Idle");
            UpdateNetwork("Idle");
            UpdateFile("Idle");
            SetTotalProgressValue(0);
            ShowTotalProgress(false);
            UpdateDownloadProgress(0);

        }
        #endregion

    }

}
