/*
 * Lets the user choose, for each emulated system, which media sets to sync, and stores those
 * choices as keys in a Systems.ini section named after the system. On load, PopulateLocal fills
 * the linked-database list from the submenu XML. PopulateOnline then downloads the remote system
 * list and adds one clickable tile per system. Clicking a tile runs LoadSystemMedia, which loads
 * that system's media names into the combo boxes, restores or creates its section, and lists the
 * linked database's games for per-game exclusions kept in Exclusion.xml. Control handlers write
 * back through UpdateSettings, which the shared Loading flag silences while the form fills itself;
 * LoadingGame does the same for the exclusion toggles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using AxWMPLib;
using Download_Service_API;
using EncryptStringSample;
using Gurock.SmartInspect;
using HyperSync.Forms.Secondary;
using HyperSync.Methods;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WMPLib;

namespace HyperSync.Forms.Primary
{
    /// <summary>
    /// Per-system media settings form. Each system is a section in Systems.ini named after it.
    /// Per-game media exclusions live in Exclusion.xml, and application.ini supplies the HyperSpin
    /// directory and account.
    /// </summary>
    public class MediaInformation : MetroForm
    {
        /// <summary>
        /// Owning main window. The load handler copies its Theme and Style, and the sync and
        /// database checks call into it, so it must be set before the form is shown.
        /// </summary>
        public MainWindow MainWindow;
        public MemberShipType MemberShipType;
        /// <summary>
        /// Name of the Systems.ini section being edited. It stays empty until a tile is opened, and
        /// the write, sync and reset handlers do nothing while it is empty.
        /// </summary>
        public string WorkingSystem;
        /// <summary>
        /// While true, UpdateSettings discards writes, so filling the combo boxes and toggles from
        /// Systems.ini does not write the same values straight back.
        /// </summary>
        public bool Loading;
        /// <summary>
        /// Set before every Close the form makes on its own; FormClosing lets the form close only
        /// when this is true or DialogResult is OK.
        /// </summary>
        public bool ForceClose;
        /// <summary>
        /// While true, ProcessMedia ignores calls, so setting the exclusion toggles for a newly
        /// selected game does not rewrite Exclusion.xml.
        /// </summary>
        public bool LoadingGame;
        /// <summary>
        /// Read for its preferences section, whose syncallsinglefolder key is the root of the
        /// Settings and Databases folders, and for the video service credentials in its settings
        /// section.
        /// </summary>
        private readonly string _settingsFile;
        private readonly string _systemsFile;
        private readonly string _exclusionFile;
        /// <summary>
        /// Inserted as a path segment in every remote media lookup and added as the key query
        /// parameter of the download URLs those lookups return.
        /// </summary>
        public string ApiKey;
        /// <summary>
        /// Download URLs of the videos PlayRandomVideo has played, oldest first; the previous
        /// button walks it backwards.
        /// </summary>
        private readonly List<string> _lastUrl;
        /// <summary>
        /// One name per downloaded system, with the path prefix removed, appended by
        /// PopulateOnline.
        /// </summary>
        public List<string> Systems;

        /// <summary>
        /// Sets the three file paths, all under a HyperSync folder in roaming application data,
        /// before InitializeComponent builds the controls. No file is read until the Load event.
        /// </summary>
        public MediaInformation()
        {
            WorkingSystem = string.Empty;
            Loading = false;
            LoadingGame = false;
            _settingsFile = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "HyperSync", "application.ini");
            _systemsFile = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "HyperSync", "Systems.ini");
            _exclusionFile = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "HyperSync", "Exclusion.xml");
            ApiKey = "vMX3x96ULjC3to2Q";
            _lastUrl = new List<string>();
            Systems = new List<string>();
            components = null;
            InitializeComponent();
        }

        /// <summary>
        /// Sends the exception to the SmartInspect log, prefixed with a bracketed context such as
        /// [LoadSystemMedia].
        /// </summary>
        private void ProcessError(string s, Exception e)
        {
            SiAuto.Main.LogError("[" + s + "]: " + e);
        }

        /// <summary>
        /// Runs once when the form is first shown. PopulateLocal must run before any tile can be
        /// clicked, because LoadSystemMedia checks saved and default linked names against
        /// boxLinked's items.
        /// </summary>
        private void MediaInformation_Load(object sender, EventArgs e)
        {
            // The player and the volume track bar both start at 50, so the bar matches the
            // player's real level.
            axWindowsMediaPlayer2.settings.volume = 50;
            metroTrackBar1.Value = 50;
            axWindowsMediaPlayer2.PlayStateChange += axWindowsMediaPlayer2_PlayStateChange;
            SiAuto.Main.LogMessage("Starting application");

            PopulateLocal();

            Theme = MainWindow.Theme;
            Style = MainWindow.Style;
            metroStyleManager1.Theme = MainWindow.Theme;
            metroStyleManager1.Style = MainWindow.Style;
            metroStyleExtender1.Theme = MainWindow.Theme;
            metroStyleExtender1.Style = MainWindow.Style;
            // The designer's icons are the dark-theme set. The light theme swaps in the b-prefixed
            // images, and the play/pause handler picks between the same pairs.
            if (Theme == MetroThemeStyle.Light)
            {
                pictureBoxNext.Image = Properties.Resources.bnext;
                pictureBoxPlayPause.Image = Properties.Resources.bplay;
                pictureBoxPrevious.Image = Properties.Resources.bback;
            }
            // Tiles are built last, after the theme is applied, because each configured tile
            // copies the form's Theme and Style when it is created.
            PopulateOnline();
        }

        /// <summary>
        /// Downloads a JSON array of system names and adds one 240-pixel tile per entry to
        /// metroPanel2, stacked in download order. A tile looks configured when Systems.ini already
        /// has a section with that name. A failure in the download, in parsing or in reading
        /// es_systems.xml shows a message and closes the form.
        /// </summary>
        private void PopulateOnline()
        {
            SiAuto.Main.LogMessage("Populating tiles");
            try
            {
                var systemsResult = new WebClient().DownloadString("https://nexus-mm.github.io/systems-full-info.json");
                // The string form of each array element, with the Main/Systems/ prefix removed, is
                // the system name used for the tile text, for Systems and as the Systems.ini
                // section name.
                JArray onlineSystems = JArray.Parse(systemsResult);
                // top is where the next tile goes, so tile n sits at y = 24*n. The third tile goes
                // at 48.
                int top = 0;
                int count = 0;
                // Loaded once and reused for every entry. If the file is missing, the configured
                // check below is skipped and every tile is unconfigured.
                var systemsIni = new IniFile();
                if (File.Exists(_systemsFile))
                {
                    systemsIni.Load(_systemsFile);
                }
                var doc = new XmlDocument();
                // es_systems.xml is read from the process's working directory. If it is missing,
                // the load throws and the outer catch closes the form.
                doc.Load("es_systems.xml");
                var nodes = doc.SelectNodes("/systemList/system/platform");
                SiAuto.Main.LogMessage("Loading systems.");
                // Collects the name attribute of each platform element; platform nodes without
                // attributes are skipped.
                var platforms = nodes?.Cast<XmlNode>()
                    .Select(node => new {node, xmlAttributeCollection = node.Attributes})
                    .Where(e => e.xmlAttributeCollection != null)
                    .Select(e => e.xmlAttributeCollection["name"].InnerText).ToList();

                foreach (var item in onlineSystems)
                {
                    var configured = false;
                    string textColor = string.Empty;
                    // The tile's Tag records white when the name is among the local platform names
                    // and black otherwise. It stays empty when es_systems.xml gives no node list.
                    if (platforms != null && platforms.Any(n => n == item.ToString().Replace("Main/Systems/", "")))
                    {
                        textColor = "white";
                    }
                    if (platforms != null && !platforms.Any(n => n == item.ToString().Replace("Main/Systems/", "")))
                    {
                        textColor = "black";
                    }
                    // configured means Systems.ini already has a section with this exact name, which
                    // is case-sensitive.
                    if (File.Exists(_systemsFile))
                    {
                        foreach (IniFile.IniSection sect in systemsIni.Sections)
                        {
                            if (item.ToString().Replace("Main/Systems/", "") == sect.Name)
                            {
                                configured = true;
                            }
                        }
                    }
                    // count only feeds the log line after the loop.
                    count++;
                    // Systems is not cleared in this method, so a second call, such as the one
                    // after a system reset, appends every name again.
                    Systems.Add(item.ToString().Replace("Main/Systems/", ""));
                    if (configured)
                    {
                        try
                        {
                            // Configured tiles take the form's Theme and Style, so they share the
                            // window's accent colour.
                            var tile = new MetroTile
                            {
                                Text = item.ToString().Replace("Main/Systems/", ""),
                                Width = 240,
                                TileTextFontWeight = MetroTileTextWeight.Bold,
                                Cursor = Cursors.Hand,
                                Theme = Theme,
                                Style = Style,
                                Tag = textColor
                            };
                            tile.Click += tile_Click;
                            tile.Location = new Point(0, top);
                            metroPanel2.Controls.Add(tile);
                            top += 24;
                        }
                        catch (Exception ex)
                        {
                            ProcessError("metroPanel1", ex);
                        }
                    }
                    else
                    {
                        try
                        {
                            // Unconfigured tiles get a style that differs from the main window's:
                            // Silver normally, Black when the main window itself uses Silver.
                            var tile = new MetroTile
                            {
                                Text = item.ToString().Replace("Main/Systems/", ""),
                                Width = 240,
                                TileTextFontWeight = MetroTileTextWeight.Bold,
                                Cursor = Cursors.Hand,
                                Style = MetroColorStyle.Silver,
                                Tag = textColor
                            };
                            tile.Style = MainWindow.Style == MetroColorStyle.Silver
                                ? MetroColorStyle.Black
                                : MetroColorStyle.Silver;
                            tile.Click += tile_Click;
                            tile.Location = new Point(0, top);
                            metroPanel2.Controls.Add(tile);
                            top += 24;
                        }
                        catch (Exception ex)
                        {
                            // A failure while building an unconfigured tile closes the form. A
                            // failure in the configured branch above is only logged.
                            SiAuto.Main.LogFatal("Error loading media. Killing application", ex);
                            MessageBox.Show("Nexus is not in a valid state, closing.");
                            ForceClose = true;
                            Close();
                        }
                    }
                }
                SiAuto.Main.LogMessage($"Loaded {count} systems");
            }
            catch (Exception ex)
            {
                // ForceClose is set so that FormClosing accepts this close.
                ProcessError("metroPanel1", ex);
                MessageBox.Show("There was an error connecting to Nexus. Closing.");
                ForceClose = true;
                Close();
            }
        }

        /// <summary>
        /// Writes one key of a system's section by loading, changing and saving the whole of
        /// Systems.ini. It does nothing for an empty section name, while Loading is set, or when
        /// Systems.ini does not exist, so it never creates the file; LoadSystemMedia does that.
        /// </summary>
        private void UpdateSettings(string section, string key, string value)
        {
            if (section == "")
            {
                SiAuto.Main.LogError("Can't write to systems, working system is empty.");
                return;
            }
            if (Loading)
            {
                return;
            }
            SiAuto.Main.LogMessage($"Modifying {section} under {key}. New value: {value}");
            if (File.Exists(_systemsFile))
            {
                var systems = new IniFile();
                systems.Load(_systemsFile);
                systems.SetKeyValue(section, key, value);
                systems.Save(_systemsFile);
            }
        }

        /// <summary>
        /// Downloads the media names for one system and resets every media combo box to (None)
        /// followed by those names. It then restores the system's saved choices from Systems.ini.
        /// When the system has no section, or the file is missing, it writes a section of defaults.
        /// Loading is set on entry so the change events raised here do not write back.
        /// </summary>
        private void LoadSystemMedia(string system)
        {
            Loading = true;
            SystemMedia media;
            try
            {
                var webClient = new WebClient();
                var systemResult = webClient.DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey + "/" + system);
                media = JsonConvert.DeserializeObject<SystemMedia>(systemResult);
            }
            catch (Exception ex)
            {
                ProcessError("LoadSystemMedia", ex);
                MessageBox.Show("There was an error connecting to Nexus.");
                // Returns before any control is touched, so the previous system's lists stay on
                // screen.
                return;
            }
            boxMenuThemes.Items.Clear();
            boxMenuWheels.Items.Clear();
            boxBoxArt.Items.Clear();
            boxCartArt.Items.Clear();
            boxSystemTheme.Items.Clear();
            boxWheelArt.Items.Clear();
            boxGameThemes.Items.Clear();
            boxLetters.Items.Clear();
            boxPointers.Items.Clear();
            boxSounds.Items.Clear();
            // Toggles are cleared and boxLinked is reset before saved values are applied, so
            // nothing from the previously opened system carries over.
            metroToggleSyncIntros.Checked = false;
            metroToggleSyncSystem.Checked = false;
            metroToggleSyncVideos.Checked = false;
            boxLinked.Text = "(None)";
            boxMenuThemes.Items.Add("(None)");
            boxMenuWheels.Items.Add("(None)");
            boxBoxArt.Items.Add("(None)");
            boxCartArt.Items.Add("(None)");
            boxSystemTheme.Items.Add("(None)");
            boxWheelArt.Items.Add("(None)");
            boxGameThemes.Items.Add("(None)");
            boxLetters.Items.Add("(None)");
            boxPointers.Items.Add("(None)");
            boxSounds.Items.Add("(None)");
            // Game themes get a Random entry and no downloaded names, because SystemMedia has no
            // game theme list.
            boxGameThemes.Items.Add("Random");
            if (media != null)
            {
                boxMenuThemes.Items.AddRange(media.MainMenuThemes.ToArray());
                boxMenuWheels.Items.AddRange(media.MainMenuWheels.ToArray());
                boxBoxArt.Items.AddRange(media.Boxes.ToArray());
                boxCartArt.Items.AddRange(media.Carts.ToArray());
                boxSystemTheme.Items.AddRange(media.SystemTheme.ToArray());
                boxWheelArt.Items.AddRange(media.Wheels.ToArray());
                boxLetters.Items.AddRange(media.Letters.ToArray());
                boxPointers.Items.AddRange(media.Pointers.ToArray());
                boxSounds.Items.AddRange(media.Sounds.ToArray());
                // Index 0 is (None) in every box, so each box starts on no choice until the saved
                // value is applied below.
                boxMenuThemes.SelectedIndex = 0;
                boxMenuWheels.SelectedIndex = 0;
                boxBoxArt.SelectedIndex = 0;
                boxCartArt.SelectedIndex = 0;
                boxSystemTheme.SelectedIndex = 0;
                boxWheelArt.SelectedIndex = 0;
                boxGameThemes.SelectedIndex = 0;
                boxLetters.SelectedIndex = 0;
                boxPointers.SelectedIndex = 0;
                boxSounds.SelectedIndex = 0;
            }
            var iniFile = new IniFile();
            if (File.Exists(_systemsFile))
            {
                var found = false;
                iniFile.Load(_systemsFile);
                // Sections are matched on the exact, case-sensitive system name.
                foreach (IniFile.IniSection section in iniFile.Sections.Cast<IniFile.IniSection>().Where(s => s.Name == system))
                {
                    found = true;
                    // Each value is the text the matching control handler last saved, such as a
                    // chosen file name, Random or (None).
                    boxMenuThemes.Text = iniFile.GetKeyValue(system, "menuThemes");
                    boxMenuWheels.Text = iniFile.GetKeyValue(system, "menuWheels");
                    boxBoxArt.Text = iniFile.GetKeyValue(system, "boxes");
                    boxCartArt.Text = iniFile.GetKeyValue(system, "carts");
                    boxSystemTheme.Text = iniFile.GetKeyValue(system, "systemTheme");
                    boxWheelArt.Text = iniFile.GetKeyValue(system, "wheels");
                    boxGameThemes.Text = iniFile.GetKeyValue(system, "gameThemes");
                    boxLetters.Text = iniFile.GetKeyValue(system, "letters");
                    boxPointers.Text = iniFile.GetKeyValue(system, "pointers");
                    boxSounds.Text = iniFile.GetKeyValue(system, "sounds");
                    boxBoxArtFolder.Text = iniFile.GetKeyValue(system, "boxesFolder");
                    boxCartArtFolder.Text = iniFile.GetKeyValue(system, "cartsFolder");
                    // Boolean keys hold True or False from bool.ToString, or lowercase true from
                    // the defaults below; Convert.ToBoolean accepts both spellings.
                    metroToggleSyncVideos.Checked = Convert.ToBoolean(iniFile.GetKeyValue(system, "syncVideos"));
                    try
                    {
                        // If the stored syncIntros value does not parse, it is rewritten as false
                        // and saved, and the toggle keeps the false it was given above.
                        metroToggleSyncIntros.Checked = Convert.ToBoolean(iniFile.GetKeyValue(system, "syncIntros"));
                    }
                    catch (Exception)
                    {
                        iniFile.SetKeyValue(system, "syncIntros", "false");
                        iniFile.Save(_systemsFile);
                    }
                    // The saved linked name is shown only if it is still one of the submenu
                    // entries PopulateLocal loaded. Otherwise the box shows (None) and the file is
                    // left unchanged.
                    if (boxLinked.Items.Contains(iniFile.GetKeyValue(section.Name, "linkedName")))
                    {
                        boxLinked.Text = iniFile.GetKeyValue(section.Name, "linkedName");
                    }
                    else
                    {
                        boxLinked.Text = "(None)";
                    }
                    metroToggleSyncSystem.Checked = Convert.ToBoolean(iniFile.GetKeyValue(system, "isSyncing"));
                    // Cleared here and after the defaults are written. tile_Click also clears the
                    // flag once this method returns.
                    Loading = false;
                }
                if (!found)
                {
                    // Defaults for a new section: no media chosen, syncing on, box art in Primary,
                    // carts in Secondary, and videos and intros on.
                    iniFile.SetKeyValue(system, "menuThemes", "(None)");
                    iniFile.SetKeyValue(system, "menuWheels", "(None)");
                    iniFile.SetKeyValue(system, "boxes", "(None)");
                    iniFile.SetKeyValue(system, "carts", "(None)");
                    iniFile.SetKeyValue(system, "systemTheme", "(None)");
                    iniFile.SetKeyValue(system, "wheels", "(None)");
                    iniFile.SetKeyValue(system, "gameThemes", "(None)");
                    iniFile.SetKeyValue(system, "letters", "(None)");
                    iniFile.SetKeyValue(system, "pointers", "(None)");
                    iniFile.SetKeyValue(system, "sounds", "(None)");
                    iniFile.SetKeyValue(system, "isSyncing", "true");
                    iniFile.SetKeyValue(system, "boxesFolder", "Primary");
                    iniFile.SetKeyValue(system, "cartsFolder", "Secondary");
                    iniFile.SetKeyValue(system, "syncVideos", "true");
                    iniFile.SetKeyValue(system, "syncIntros", "true");
                    // The system is linked to the submenu entry with the same name when one
                    // exists. For example, opening MAME when the submenu list has a MAME entry
                    // stores linkedName MAME.
                    if (boxLinked.Items.Contains(system))
                    {
                        iniFile.SetKeyValue(system, "linkedName", system);
                        boxLinked.Text = system;
                    }
                    else
                    {
                        iniFile.SetKeyValue(system, "linkedName", "(None)");
                        boxLinked.Text = "(None)";
                    }
                    iniFile.Save(_systemsFile);
                    Loading = false;
                }
            }
            else
            {
                // Systems.ini does not exist yet, so saving here creates it with this first
                // section. After that, UpdateSettings can write to it.
                iniFile.SetKeyValue(system, "menuThemes", "(None)");
                iniFile.SetKeyValue(system, "menuWheels", "(None)");
                iniFile.SetKeyValue(system, "boxes", "(None)");
                iniFile.SetKeyValue(system, "carts", "(None)");
                iniFile.SetKeyValue(system, "systemTheme", "(None)");
                iniFile.SetKeyValue(system, "wheels", "(None)");
                iniFile.SetKeyValue(system, "gameThemes", "(None)");
                iniFile.SetKeyValue(system, "letters", "(None)");
                iniFile.SetKeyValue(system, "pointers", "(None)");
                iniFile.SetKeyValue(system, "sounds", "(None)");
                iniFile.SetKeyValue(system, "isSyncing", "true");
                iniFile.SetKeyValue(system, "boxesFolder", "Primary");
                iniFile.SetKeyValue(system, "cartsFolder", "Secondary");
                iniFile.SetKeyValue(system, "syncVideos", "true");
                iniFile.SetKeyValue(system, "syncIntros", "true");
                if (boxLinked.Items.Contains(system))
                {
                    iniFile.SetKeyValue(system, "linkedName", system);
                    boxLinked.Text = system;
                }
                else
                {
                    iniFile.SetKeyValue(system, "linkedName", "(None)");
                    boxLinked.Text = "(None)";
                }
                iniFile.Save(_systemsFile);
                Loading = false;
            }
        }

        /// <summary>
        /// Opens the clicked system for editing. A configured system loads directly. An
        /// unconfigured one opens only if the user agrees, which also restyles its tile to look
        /// configured. Afterwards the games of the linked database are listed for the exclusion
        /// tab.
        /// </summary>
        private void tile_Click(object sender, EventArgs e)
        {
            // The game list is cleared first, so it ends empty when no database is found below.
            listBox1.Items.Clear();
            Loading = true;
            var tile = (MetroTile)sender;
            var iniFile = new IniFile();
            if (File.Exists(_systemsFile))
            {
                iniFile.Load(_systemsFile);
            }
            var configured = false;
            if (File.Exists(_systemsFile))
            {
                foreach (IniFile.IniSection section in iniFile.Sections)
                {
                    if (tile.Text == section.Name)
                    {
                        configured = true;
                    }
                }
            }
            if (configured)
            {
                metroLabel7.Text = tile.Text;
                WorkingSystem = tile.Text;
                LoadSystemMedia(tile.Text);
                Loading = false;
            }
            if (!configured)
            {
                if (MessageBox.Show(@"It seems this system has never been used before. Would you like to start syncing " + tile.Text + "?", @"Hyperspin Sync Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    foreach (var item in metroPanel2.Controls)
                    {
                        if (item is MetroTile)
                        {
                            // Finds this system's tile by its text and gives it the form's style,
                            // the look PopulateOnline gives configured tiles.
                            if (((MetroTile)item).Text == tile.Text)
                            {
                                ((MetroTile)item).Style = Style;
                            }

                        }
                    }
                    metroLabel7.Text = tile.Text;
                    WorkingSystem = tile.Text;
                    LoadSystemMedia(tile.Text);
                }
                // Cleared whether or not the user agreed, so later control changes are saved
                // again.
                Loading = false;
            }
            var settings = new IniFile();
            settings.Load(_settingsFile);
            // The syncallsinglefolder preference is the root under which the Databases folder is
            // looked up.
            var hsPath = settings.GetKeyValue("preferences", "syncallsinglefolder");
            // If the user declined, this tile has no section, so either this return or the name
            // test below leaves the game list empty.
            if (!File.Exists(_systemsFile))
            {
                return;
            }
            // Read again, so a section that LoadSystemMedia has just written is in this copy.
            iniFile.Load(_systemsFile);
            foreach (IniFile.IniSection section in iniFile.Sections)
            {
                if (tile.Text != section.Name)
                {
                    continue;
                }
                // The database path is
                // <syncallsinglefolder>/Databases/<linkedName>/<linkedName>.xml. A linkedName of
                // "MAME" reads Databases/MAME/MAME.xml.
                if (!File.Exists(hsPath + "/Databases/" + section.GetKey("linkedName").Value + "/" +
                                 section.GetKey("linkedName").Value + ".xml"))
                {
                    continue;
                }
                var database = new XmlDocument();
                // A database that MainWindow.GoodDatabase rejects for this system and link is
                // skipped, and no games are listed for it.
                if (!MainWindow.GoodDatabase(tile.Text, section.GetKey("linkedName").Value))
                {
                    continue;
                }
                database.Load(hsPath + "/Databases/" + section.GetKey("linkedName").Value + "/" +
                          section.GetKey("linkedName").Value + ".xml");
                // Each game element's name attribute becomes one list entry. These names are the
                // keys ProcessMedia uses in Exclusion.xml.
                var games = database.SelectNodes("/menu/game");
                if (games == null)
                {
                    continue;
                }
                foreach (var item in games.Cast<XmlNode>().Where(item => item.Attributes != null))
                {
                    listBox1.Items.Add(item.Attributes["name"].InnerText);
                }
            }
        }

        /// <summary>
        /// Fills boxLinked with (None) followed by the name of every game element in Settings/Main
        /// Menu - Submenu Menus.xml under the configured folder. If application.ini or that XML is
        /// missing, it shows a message and closes the form with ForceClose set.
        /// </summary>
        private void PopulateLocal()
        {
            var iniFile = new IniFile();
            boxLinked.Items.Add("(None)");
            if (File.Exists(_settingsFile))
            {
                iniFile.Load(_settingsFile);
                var hsPath = iniFile.GetKeyValue("preferences", "syncallsinglefolder");
                if (File.Exists(hsPath + "/Settings/Main Menu - Submenu Menus.xml"))
                {
                    var doc = new XmlDocument();
                    doc.Load(hsPath + "/Settings/Main Menu - Submenu Menus.xml");
                    var nodes = doc.SelectNodes("/menu/game");
                    if (nodes != null)
                    {
                        foreach (var item in nodes.Cast<XmlNode>().Where(item => item.Attributes != null))
                        {
                            boxLinked.Items.Add(item.Attributes["name"].InnerText);
                        }
                    }
                    // Count is at least 1 because of the (None) entry added first, so (None)
                    // becomes the initial choice.
                    if (boxLinked.Items.Count > 0)
                        boxLinked.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show(@"Can not find ""Main Menu - Submenu Menus.xml"". You may have an incorrect or missing file/directory. Please setup your Nexus Launcher in settings.");
                    ForceClose = true;
                    Close();
                }
            }
            else
            {
                MessageBox.Show(@"Missing Nexus Launcher file. Please put this executable into the directory of your choice.");
                ForceClose = true;
                Close();
            }
        }

        #region Controls
        /// <summary>
        /// Each handler in this group saves its control's current text or state under a fixed key
        /// of the working system's section. UpdateSettings drops the write while Loading is set.
        /// </summary>
        private void boxMenuThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "menuThemes", boxMenuThemes.Text);
        }

        private void boxMenuWheels_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "menuWheels", boxMenuWheels.Text);
        }

        private void boxBoxArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "boxes", boxBoxArt.Text);
        }

        private void boxBoxArtFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "boxesFolder", boxBoxArtFolder.Text);
        }

        private void boxCartArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "carts", boxCartArt.Text);
        }

        private void boxCartArtFolder_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "cartsFolder", boxCartArtFolder.Text);
        }

        private void boxSystemTheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "systemTheme", boxSystemTheme.Text);
        }

        private void boxWheelArt_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "wheels", boxWheelArt.Text);
        }

        private void boxGameThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "gameThemes", boxGameThemes.Text);
        }

        private void boxLetters_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "letters", boxLetters.Text);
        }

        private void boxPointers_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "pointers", boxPointers.Text);
        }

        private void boxSounds_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "sounds", boxSounds.Text);
        }

        /// <summary>
        /// Checked.ToString writes True or False, which LoadSystemMedia reads back with
        /// Convert.ToBoolean.
        /// </summary>
        private void metroToggleSyncSystem_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "isSyncing", metroToggleSyncSystem.Checked.ToString());
        }

        private void metroToggleSyncVideos_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "syncVideos", metroToggleSyncVideos.Checked.ToString());
        }

        /// <summary>
        /// The linked name is saved only by this Set button; choosing an entry in boxLinked writes
        /// nothing by itself.
        /// </summary>
        private void metroButton1_Click(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "linkedName", boxLinked.Text);
        }

        /// <summary>
        /// Highlights the box art Preview button while the pointer is over it; MouseLeave removes
        /// the highlight.
        /// </summary>
        private void metroButton9_MouseEnter(object sender, EventArgs e)
        {
            metroButton9.Highlight = true;
        }

        private void metroButton9_MouseLeave(object sender, EventArgs e)
        {
            metroButton9.Highlight = false;
        }

        /// <summary>
        /// Fills every media box with Random and restores the default folders and sync toggles.
        /// Nothing here calls UpdateSettings directly.
        /// </summary>
        private void metroButton11_Click(object sender, EventArgs e)
        {
            boxMenuThemes.Text = "Random";
            boxMenuWheels.Text = "Random";
            boxBoxArt.Text = "Random";
            boxCartArt.Text = "Random";
            boxSystemTheme.Text = "Random";
            boxWheelArt.Text = "Random";
            boxGameThemes.Text = "Random";
            boxLetters.Text = "Random";
            boxPointers.Text = "Random";
            boxSounds.Text = "Random";
            boxBoxArtFolder.Text = "Primary";
            boxCartArtFolder.Text = "Secondary";
            metroToggleSyncSystem.Checked = true;
            metroToggleSyncVideos.Checked = true;
        }

        /// <summary>
        /// Runs the same tile build as the load handler whenever backgroundWorker1 is started.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            PopulateOnline();
        }

        /// <summary>
        /// Cancels any close that was neither forced nor made by the Done button, whose
        /// DialogResult is OK. Both players are stopped even when the close is cancelled.
        /// </summary>
        private void MediaInformation_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ForceClose)
            {
                if (DialogResult != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
            axWindowsMediaPlayer1.Ctlcontrols.stop();
            axWindowsMediaPlayer2.Ctlcontrols.stop();
        }

        /// <summary>
        /// After checking that a system is open, Systems.ini exists and a link is chosen, asks
        /// MainWindow to download and update the working system's database. The link passed on is
        /// the linkedName stored in Systems.ini, not boxLinked's current text, so a choice that was
        /// not saved with Set is ignored.
        /// </summary>
        private void metroButton14_Click(object sender, EventArgs e)
        {
            if (WorkingSystem == "")
            {
                SiAuto.Main.LogWarning("Attempting to sync media without a system specified.");
                return;
            }

            if (!File.Exists(_systemsFile))
            {
                SiAuto.Main.LogWarning("Unable to process media. Systems.ini doesn't exist.");
                return;
            }
            if (boxLinked.Text == "(None)")
            {
                SiAuto.Main.LogWarning("Not updating the database of the selected system. No connected database was found to update.");
                return;
            }
            var inis = new IniFile();
            inis.Load(_systemsFile);
            var link = string.Empty;
            foreach (IniFile.IniSection section in inis.Sections)
            {
                if (section.Name == WorkingSystem)
                {
                    link = inis.GetKeyValue(section.Name, "linkedName");
                }
            }
            // An empty link means no section matched the working system or the stored value is
            // empty.
            if (link == "")
            {
                return;
            }
            if (MessageBox.Show("This action will update the xml database of the connected Hyperspin system \"" + WorkingSystem + "\". \r\n\r\nIt's highly recommended you backup your Databases folder beforehand. Continue?", "Hyperspin Sync Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                MainWindow.DownloadDatabase(WorkingSystem, link);
            }
        }

        /// <summary>
        /// Box art preview. The remote lookup under the system's Boxarts folder returns either the
        /// literal text File not found! or a URL. A URL opens in a PreviewMedia dialog with the key
        /// added as a query parameter. The other preview handlers repeat this with their own folder
        /// and combo box.
        /// </summary>
        private void metroButton9_Click(object sender, EventArgs e)
        {
            try
            {
                var boxartResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                  "/" + WorkingSystem + "/Boxarts/" + boxBoxArt.Text);
                if (boxartResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl =
                        boxartResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                // ShowDialog blocks until the preview window is closed.
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Boxart from Github", ex);
            }
        }

        /// <summary>
        /// Cart preview: the same lookup under the Carts folder, using the cart art box's name.
        /// </summary>
        private void metroButton4_Click(object sender, EventArgs e)
        {
            try
            {
                var cartResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                "/" + WorkingSystem + "/Carts/" + boxCartArt.Text);
                if (cartResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl = cartResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Cart from Github", ex);
            }
        }

        /// <summary>
        /// Wheel preview: the same lookup under the Wheels folder, using the wheel art box's name.
        /// </summary>
        private void metroButton3_Click(object sender, EventArgs e)
        {
            try
            {
                var wheelResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                 "/" + WorkingSystem + "/Wheels/" + boxWheelArt.Text);
                if (wheelResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl =
                        wheelResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Wheel from Github", ex);
            }
        }

        /// <summary>
        /// Letter preview: the same lookup under the Letters folder, using the letters box's name.
        /// </summary>
        private void metroButton8_Click(object sender, EventArgs e)
        {
            try
            {
                var letterResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                  "/" + WorkingSystem + "/Letters/" + boxLetters.Text);
                if (letterResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl =
                        letterResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Letter from Github", ex);
            }
        }

        /// <summary>
        /// Pointer preview: the same lookup under the Pointers folder, using the pointers box's
        /// name.
        /// </summary>
        private void metroButton10_Click(object sender, EventArgs e)
        {
            try
            {
                var pointerResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                   "/" + WorkingSystem + "/Pointers/" + boxPointers.Text);
                if (pointerResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl = pointerResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Pointer from Github", ex);
            }
        }

        /// <summary>
        /// Sounds open no dialog. The returned URL plays in axWindowsMediaPlayer1, which the
        /// designer hides.
        /// </summary>
        private void metroButton12_Click(object sender, EventArgs e)
        {
            try
            {
                var soundResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                 "/" + WorkingSystem + "/Sounds/" + boxSounds.Text);
                if (soundResult == "File not found!")
                    return;
                axWindowsMediaPlayer1.URL = soundResult + "?key=" + ApiKey + "&download";
                axWindowsMediaPlayer1.Ctlcontrols.play();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Sound from Github", ex);
            }
        }

        /// <summary>
        /// Play/pause control for the video player. It pauses while playing, resumes while paused,
        /// and in any other state, such as stopped or nothing loaded, starts a new random video.
        /// The icon it sets shows the action the next click will take.
        /// </summary>
        private void metroButton15_Click(object sender, EventArgs e)
        {
            if (axWindowsMediaPlayer2.playState == WMPPlayState.wmppsPlaying)
            {
                axWindowsMediaPlayer2.Ctlcontrols.pause();
                pictureBoxPlayPause.Image = Theme == MetroThemeStyle.Light ? Properties.Resources.bplay : Properties.Resources.play;
            }
            else if (axWindowsMediaPlayer2.playState == WMPPlayState.wmppsPaused)
            {
                axWindowsMediaPlayer2.Ctlcontrols.play();
                pictureBoxPlayPause.Image = Theme == MetroThemeStyle.Light ? Properties.Resources.bpause : Properties.Resources.pause;
            }
            else
                PlayRandomVideo();
        }

        /// <summary>
        /// Logs in to the video download service with the user name and decrypted password from
        /// application.ini, picks one game at random from the working system's linked database, and
        /// plays the search result for it. It returns silently when no user name is stored or the
        /// login fails. Errors after login are logged under Loading videos.
        /// </summary>
        private void PlayRandomVideo()
        {
            var iniFile = new IniFile();
            iniFile.Load(_settingsFile);
            if (iniFile.GetKeyValue("settings", "EmuMoviesUser") == "")
                return;
            SiAuto.Main.LogMessage("Searching for video");
            var emumovies = new DownloadServiceAPI();
            var providerName = iniFile.GetKeyValue("settings", "EmuMoviesUser");
            // The password is stored encrypted and is decrypted with the passphrase kept in the
            // project's string resources.
            var password = MainClass.DecryptString(iniFile.GetKeyValue("settings", "EmuMoviesPass"), Properties.Strings.MyPassPhrase);
            var auth = emumovies.Login(DownloadServiceAPI.Service.ClickToHost, providerName, password);
            if (auth)
            {
                SiAuto.Main.LogMessage("We are logged in. Searching database.");
                var inis = new IniFile();
                inis.Load(_systemsFile);
                foreach (IniFile.IniSection section in inis.Sections)
                {
                    if (section.Name != WorkingSystem)
                    {
                        continue;
                    }
                    // The database path is the same as in tile_Click, built with backslashes:
                    // folder\Databases\link\link.xml.
                    if (!File.Exists(iniFile.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + inis.GetKeyValue(section.Name, "linkedName") + @"\" + inis.GetKeyValue(section.Name, "linkedName") + ".xml"))
                    {
                        continue;
                    }
                    try
                    {
                        var dbDoc = new XmlDocument();
                        dbDoc.Load(iniFile.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + inis.GetKeyValue(section.Name, "linkedName") + @"\" + inis.GetKeyValue(section.Name, "linkedName") + ".xml");
                        var games = dbDoc.SelectNodes("/menu/game");
                        var randomGen = new Random();
                        // Random.Next has an exclusive upper bound, so this picks a 1-based
                        // position from 1 to Count, matching the 1-based position below. With no
                        // games it gives 1, and no game matches.
                        var selected = randomGen.Next(1, games.Count + 1);
                        var position = 0;
                        foreach (XmlNode game in games)
                        {
                            position++;
                            if (position != selected)
                            {
                                continue;
                            }
                            var doc = new XmlDocument();
                            // The remote video system list is fetched only when the chosen game is
                            // reached, so it loads once per call.
                            doc.Load(@"http://nexus-mm.github.io/systems-videos.xml");
                            var nodes = doc.SelectNodes("/systemList/system");
                            var system = string.Empty;
                            var listed = false;
                            if (nodes != null)
                            {
                                // A system listed there, compared without regard to case, is
                                // searched under that entry's nicknames attribute. A system that
                                // is not listed is searched under its own section name.
                                foreach (XmlNode item in nodes)
                                {
                                    if (item.Attributes == null || item.Attributes["name"].InnerText.ToLower() !=
                                        section.Name.ToLower())
                                    {
                                        continue;
                                    }
                                    listed = true;
                                    system = item.Attributes["nicknames"].InnerText;
                                }
                            }
                            if (!listed)
                                system = section.Name;
                            var search = emumovies.Search(game.Attributes?["name"].InnerText, "Videos", system);
                            // When the search finds nothing, no video plays and no other game is
                            // tried.
                            if (!search.Found)
                            {
                                continue;
                            }
                            SiAuto.Main.LogMessage($"Found {game.Attributes?["name"].InnerText}");
                            pictureBoxPlayPause.Image = Theme == MetroThemeStyle.Light ? Properties.Resources.bpause : Properties.Resources.pause;
                            // Each played URL is added to the history that pictureBoxPrevious
                            // walks backwards.
                            _lastUrl.Add(search.DownloadURL);
                            axWindowsMediaPlayer2.URL = search.DownloadURL;
                            axWindowsMediaPlayer2.Ctlcontrols.play();
                        }
                    }
                    catch (Exception ex)
                    {
                        ProcessError("Loading videos", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Attached in the load handler, not in the designer.
        /// </summary>
        private void axWindowsMediaPlayer2_PlayStateChange(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            // When playback stops, the icon goes back to play, using the
            // dark or light variant that matches the theme.
            if (e.newState == (int)WMPPlayState.wmppsStopped)
            {
                if (pictureBoxPlayPause != null) pictureBoxPlayPause.Image = Theme == MetroThemeStyle.Dark ? Properties.Resources.play : Properties.Resources.bplay;
            }
        }

        /// <summary>
        /// Saves the intro toggle under syncIntros, the key LoadSystemMedia rewrites when it cannot
        /// be read.
        /// </summary>
        private void metroToggleSyncIntros_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSettings(WorkingSystem, "syncIntros", metroToggleSyncIntros.Checked.ToString());
        }

        /// <summary>
        /// Menu wheel preview: the same lookup under the MainMenuWheels folder, using the menu
        /// wheel box's name. Errors are logged under the same context as the wheel art preview.
        /// </summary>
        private void metroButton13_Click(object sender, EventArgs e)
        {
            try
            {
                var wheelResult = new WebClient().DownloadString("https://nexus-mm.github.io/all-files/" + ApiKey +
                                                                 "/" + WorkingSystem + "/MainMenuWheels/" + boxMenuWheels.Text);
                if (wheelResult == "File not found!")
                    return;
                var preview = new PreviewMedia
                {
                    DownloadUrl =
                        wheelResult + "?key=" + ApiKey + "&download",
                    MainWindow = MainWindow
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                ProcessError("Loading Wheel from Github", ex);
            }
        }

        /// <summary>
        /// After confirmation, deletes the working system's section from Systems.ini and rebuilds
        /// every tile, so this system shows as unconfigured again. WorkingSystem and the combo
        /// boxes keep their current values.
        /// </summary>
        private void metroButton16_Click(object sender, EventArgs e)
        {
            try
            {
                if (WorkingSystem == "")
                    return;
                if (MessageBox.Show(@"This action will remove all files and folders from " + WorkingSystem + ". Continue?", @"Hyperspin Sync Tool", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SiAuto.Main.LogMessage($"System {WorkingSystem} being reset.");
                    if (File.Exists(_systemsFile))
                    {
                        var inis = new IniFile();
                        inis.Load(_systemsFile);
                        var found = false;
                        foreach (IniFile.IniSection section in inis.Sections)
                        {
                            if (section.Name == WorkingSystem)
                            {
                                found = true;
                            }
                        }
                        if (found)
                        {
                            inis.RemoveSection(WorkingSystem);
                            inis.Save(_systemsFile);
                            // The old tiles are removed first, because PopulateOnline adds tiles
                            // without clearing the panel.
                            metroPanel2.Controls.Clear();
                            PopulateOnline();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessError("Resetting System", ex);
            }
        }

        /// <summary>
        /// Next starts another random video; there is no forward history.
        /// </summary>
        private void pictureBoxNext_Click(object sender, EventArgs e)
        {
            PlayRandomVideo();
        }

        /// <summary>
        /// Searches the history from the newest entry for the URL now in the player and switches to
        /// the entry before it. Example: with history A, B, C while C plays, i = 3 matches and the
        /// URL becomes B. When the match is the first entry, index -1 throws, the catch ignores it,
        /// and the video keeps playing. If the current URL is not in the history, nothing happens.
        /// </summary>
        private void pictureBoxPrevious_Click(object sender, EventArgs e)
        {
            for (var i = _lastUrl.Count; i > 0; i--)
            {
                if (_lastUrl[i - 1] != axWindowsMediaPlayer2.URL)
                {
                    continue;
                }
                try
                {
                    axWindowsMediaPlayer2.URL = _lastUrl[i - 2];
                }
                catch (Exception)
                {
                    // ignored
                }
                return;
            }
        }

        /// <summary>
        /// The track bar value goes straight to the player's volume; both start at 50 in the load
        /// handler.
        /// </summary>
        private void metroTrackBar1_Scroll(object sender, ScrollEventArgs e)
        {
            axWindowsMediaPlayer2.settings.volume = metroTrackBar1.Value;
        }

        /// <summary>
        /// Attached to boxLinked in the designer. A selection is stored only when the Set button is
        /// pressed.
        /// </summary>
        private void boxLinked_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets one flag of a game's entry in Exclusion.xml (boxart, cartart, wheelart or
        /// gameThemes) to True or False. When the file or the entry is missing, it first writes a
        /// new entry with all four flags True. It then calls itself again, so the entry that now
        /// exists is updated by the first branch. It does nothing when no system is open or while
        /// LoadingGame is set.
        /// </summary>
        private void ProcessMedia(string system, string game, string media, bool include)
        {
            // All callers return early when no game is selected, so SelectedItem is present here.
            if (WorkingSystem == "" || listBox1.SelectedItem.ToString() == "")
                return;
            if (LoadingGame)
                return;
            if (File.Exists(_exclusionFile))
            {
                var doc = new XmlDocument();
                doc.Load(_exclusionFile);
                var nodes = doc.SelectNodes("/exclusionList/exclusion");
                var found = false;
                if (nodes != null)
                {
                    foreach (XmlNode item in nodes)
                    {
                        // Entries match on both system and game name. Each match is updated, and
                        // the file is saved after each one.
                        if (item.Attributes == null || (item.Attributes["system"].InnerText != system ||
                                                        item.Attributes["name"].InnerText != game))
                        {
                            continue;
                        }
                        try
                        {
                            // include.ToString writes True or False, which
                            // listBox1_SelectedIndexChanged reads back with Convert.ToBoolean.
                            item.Attributes[media].InnerText = include.ToString();
                            doc.Save(_exclusionFile);
                            found = true;
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Saving Exclusion", ex);
                        }
                    }
                }
                if (found)
                {
                    return;
                }
                var root = doc.DocumentElement;
                var element = doc.CreateElement("exclusion");
                element.SetAttribute("name", game);
                element.SetAttribute("system", system);
                element.SetAttribute("boxart", "True");
                element.SetAttribute("cartart", "True");
                element.SetAttribute("wheelart", "True");
                element.SetAttribute("gameThemes", "True");
                if (root != null)
                {
                    root.AppendChild(element);
                    doc.AppendChild(root);
                }
                doc.Save(_exclusionFile);
                // The retry finds the entry just appended, so media must be one of the four
                // attribute names set on it.
                ProcessMedia(system, game, media, include);
            }
            else
            {
                // First use: creates Exclusion.xml with an XML declaration, an exclusionList root
                // and this game's entry. The retry then takes the file-exists branch.
                var doc = new XmlDocument();
                var docNode = doc.CreateXmlDeclaration("1.0", null, null);
                doc.AppendChild(docNode);
                var rootNode = doc.CreateElement("exclusionList");
                doc.AppendChild(rootNode);
                var childNode = doc.CreateElement("exclusion");
                childNode.SetAttribute("name", game);
                childNode.SetAttribute("system", system);
                childNode.SetAttribute("boxart", "True");
                childNode.SetAttribute("cartart", "True");
                childNode.SetAttribute("wheelart", "True");
                childNode.SetAttribute("gameThemes", "True");
                rootNode.AppendChild(childNode);
                doc.AppendChild(rootNode);
                doc.Save(_exclusionFile);
                ProcessMedia(system, game, media, include);
            }
        }

        /// <summary>
        /// metroToggle1 to metroToggle4 map to boxart, cartart, wheelart and gameThemes for the
        /// game selected in listBox1. Each handler returns when no game is selected.
        /// </summary>
        private void metroToggle1_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count == 0)
                return;
            ProcessMedia(WorkingSystem, listBox1.SelectedItem.ToString(), "boxart", metroToggle1.Checked);
        }

        private void metroToggle2_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count == 0)
                return;
            ProcessMedia(WorkingSystem, listBox1.SelectedItem.ToString(), "cartart", metroToggle2.Checked);
        }

        /// <summary>
        /// Attached to the Exclude Media tab in the designer; clicking the tab has no effect.
        /// </summary>
        private void metroTabPage4_Click(object sender, EventArgs e)
        {

        }

        private void metroToggle3_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count == 0)
                return;
            ProcessMedia(WorkingSystem, listBox1.SelectedItem.ToString(), "wheelart", metroToggle3.Checked);
        }

        private void metroToggle4_CheckedChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count == 0)
                return;
            ProcessMedia(WorkingSystem, listBox1.SelectedItem.ToString(), "gameThemes", metroToggle4.Checked);
        }

        /// <summary>
        /// Shows the selected game's four exclusion flags. LoadingGame stays true while the toggles
        /// are set, so their handlers return before touching Exclusion.xml. A game with no entry,
        /// or no file, shows all four on. If several entries match, the last one wins.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WorkingSystem == "" || listBox1.SelectedItem == null || listBox1.SelectedItem.ToString() == "")
                return;
            LoadingGame = true;
            if (File.Exists(_exclusionFile))
            {
                try
                {
                    var gamefound = false;
                    var doc = new XmlDocument();
                    doc.Load(_exclusionFile);
                    var nodes = doc.SelectNodes("/exclusionList/exclusion");
                    if (nodes != null)
                        foreach (XmlNode item in nodes)
                        {
                            if (item.Attributes == null || (item.Attributes["system"].InnerText != WorkingSystem ||
                                                            item.Attributes["name"].InnerText !=
                                                            listBox1.SelectedItem.ToString()))
                            {
                                continue;
                            }
                            metroToggle1.Checked = Convert.ToBoolean(item.Attributes["boxart"].InnerText);
                            metroToggle2.Checked = Convert.ToBoolean(item.Attributes["cartart"].InnerText);
                            metroToggle3.Checked = Convert.ToBoolean(item.Attributes["wheelart"].InnerText);
                            metroToggle4.Checked = Convert.ToBoolean(item.Attributes["gameThemes"].InnerText);
                            gamefound = true;
                        }
                    if (!gamefound)
                    {
                        metroToggle1.Checked = true;
                        metroToggle2.Checked = true;
                        metroToggle3.Checked = true;
                        metroToggle4.Checked = true;
                    }
                }
                catch (Exception ex)
                {
                    // If reading or parsing fails, the error is logged and the toggles keep their
                    // previous states.
                    ProcessError("Loading Exclusion list", ex);
                }
            }
            else
            {
                metroToggle1.Checked = true;
                metroToggle2.Checked = true;
                metroToggle3.Checked = true;
                metroToggle4.Checked = true;
            }
            LoadingGame = false;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the style manager and style extender created in
            // InitializeComponent, so disposing it releases them before the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaInformation));
            this.metroToolTip1 = new MetroFramework.Components.MetroToolTip();
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroStyleExtender1 = new MetroFramework.Components.MetroStyleExtender(this.components);
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.metroButton2 = new MetroFramework.Controls.MetroButton();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.metroButton9 = new MetroFramework.Controls.MetroButton();
            this.metroButton7 = new MetroFramework.Controls.MetroButton();
            this.metroButton6 = new MetroFramework.Controls.MetroButton();
            this.metroButton5 = new MetroFramework.Controls.MetroButton();
            this.metroButton4 = new MetroFramework.Controls.MetroButton();
            this.metroToggleSyncVideos = new MetroFramework.Controls.MetroToggle();
            this.metroLabel20 = new MetroFramework.Controls.MetroLabel();
            this.boxSounds = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel18 = new MetroFramework.Controls.MetroLabel();
            this.boxPointers = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel17 = new MetroFramework.Controls.MetroLabel();
            this.boxMenuWheels = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel16 = new MetroFramework.Controls.MetroLabel();
            this.boxMenuThemes = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel15 = new MetroFramework.Controls.MetroLabel();
            this.boxLetters = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel14 = new MetroFramework.Controls.MetroLabel();
            this.boxGameThemes = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel12 = new MetroFramework.Controls.MetroLabel();
            this.boxWheelArt = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel11 = new MetroFramework.Controls.MetroLabel();
            this.boxCartArtFolder = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.boxCartArt = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel10 = new MetroFramework.Controls.MetroLabel();
            this.boxBoxArtFolder = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.boxBoxArt = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.boxLinked = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroButton11 = new MetroFramework.Controls.MetroButton();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleSyncSystem = new MetroFramework.Controls.MetroToggle();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.metroButton13 = new MetroFramework.Controls.MetroButton();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.boxSystemTheme = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel19 = new MetroFramework.Controls.MetroLabel();
            this.metroButton12 = new MetroFramework.Controls.MetroButton();
            this.metroButton10 = new MetroFramework.Controls.MetroButton();
            this.metroButton8 = new MetroFramework.Controls.MetroButton();
            this.metroButton3 = new MetroFramework.Controls.MetroButton();
            this.metroTabPage3 = new MetroFramework.Controls.MetroTabPage();
            this.metroTrackBar1 = new MetroFramework.Controls.MetroTrackBar();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.pictureBoxPrevious = new System.Windows.Forms.PictureBox();
            this.pictureBoxNext = new System.Windows.Forms.PictureBox();
            this.pictureBoxPlayPause = new System.Windows.Forms.PictureBox();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleSyncIntros = new MetroFramework.Controls.MetroToggle();
            this.axWindowsMediaPlayer2 = new AxWMPLib.AxWindowsMediaPlayer();
            this.metroTabPage4 = new MetroFramework.Controls.MetroTabPage();
            this.metroToggle4 = new MetroFramework.Controls.MetroToggle();
            this.metroToggle3 = new MetroFramework.Controls.MetroToggle();
            this.metroToggle2 = new MetroFramework.Controls.MetroToggle();
            this.metroToggle1 = new MetroFramework.Controls.MetroToggle();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel13 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel21 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel22 = new MetroFramework.Controls.MetroLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.metroPanel2 = new System.Windows.Forms.Panel();
            this.metroButton14 = new MetroFramework.Controls.MetroButton();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            this.metroButton16 = new MetroFramework.Controls.MetroButton();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.metroTabControl1.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.metroTabPage3.SuspendLayout();
            this.metroPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlayPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer2)).BeginInit();
            this.metroTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // metroToolTip1
            // 
            this.metroToolTip1.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroToolTip1.StyleManager = null;
            this.metroToolTip1.Theme = MetroFramework.MetroThemeStyle.Light;
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = this;
            // 
            // metroStyleExtender1
            // 
            this.metroStyleExtender1.SetApplyMetroTheme(this.listBox1, true);
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(3, 3);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(502, 286);
            this.listBox1.TabIndex = 39;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // metroButton2
            // 
            this.metroButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.metroButton2.Highlight = true;
            this.metroButton2.Location = new System.Drawing.Point(695, 571);
            this.metroButton2.Name = "metroButton2";
            this.metroButton2.Size = new System.Drawing.Size(105, 32);
            this.metroButton2.TabIndex = 9;
            this.metroButton2.Text = "Done";
            this.metroButton2.UseSelectable = true;
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.Location = new System.Drawing.Point(23, 66);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(126, 19);
            this.metroLabel2.TabIndex = 12;
            this.metroLabel2.Text = "Hyperspin Systems";
            // 
            // metroButton1
            // 
            this.metroButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton1.Location = new System.Drawing.Point(714, 104);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(80, 29);
            this.metroButton1.TabIndex = 62;
            this.metroButton1.Text = "Set";
            this.metroButton1.UseSelectable = true;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // metroButton9
            // 
            this.metroButton9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton9.Location = new System.Drawing.Point(410, 8);
            this.metroButton9.Name = "metroButton9";
            this.metroButton9.Size = new System.Drawing.Size(80, 29);
            this.metroButton9.TabIndex = 59;
            this.metroButton9.Text = "Preview";
            this.metroButton9.UseSelectable = true;
            this.metroButton9.Click += new System.EventHandler(this.metroButton9_Click);
            this.metroButton9.MouseEnter += new System.EventHandler(this.metroButton9_MouseEnter);
            this.metroButton9.MouseLeave += new System.EventHandler(this.metroButton9_MouseLeave);
            // 
            // metroButton7
            // 
            this.metroButton7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroButton7.Location = new System.Drawing.Point(989, 466);
            this.metroButton7.Name = "metroButton7";
            this.metroButton7.Size = new System.Drawing.Size(80, 29);
            this.metroButton7.TabIndex = 57;
            this.metroButton7.Text = "Preview";
            this.metroButton7.UseSelectable = true;
            // 
            // metroButton6
            // 
            this.metroButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroButton6.Location = new System.Drawing.Point(989, 384);
            this.metroButton6.Name = "metroButton6";
            this.metroButton6.Size = new System.Drawing.Size(80, 29);
            this.metroButton6.TabIndex = 56;
            this.metroButton6.Text = "Preview";
            this.metroButton6.UseSelectable = true;
            // 
            // metroButton5
            // 
            this.metroButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroButton5.Location = new System.Drawing.Point(989, 302);
            this.metroButton5.Name = "metroButton5";
            this.metroButton5.Size = new System.Drawing.Size(80, 29);
            this.metroButton5.TabIndex = 55;
            this.metroButton5.Text = "Preview";
            this.metroButton5.UseSelectable = true;
            // 
            // metroButton4
            // 
            this.metroButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton4.Location = new System.Drawing.Point(410, 78);
            this.metroButton4.Name = "metroButton4";
            this.metroButton4.Size = new System.Drawing.Size(80, 29);
            this.metroButton4.TabIndex = 54;
            this.metroButton4.Text = "Preview";
            this.metroButton4.UseSelectable = true;
            this.metroButton4.Click += new System.EventHandler(this.metroButton4_Click);
            // 
            // metroToggleSyncVideos
            // 
            this.metroToggleSyncVideos.AutoSize = true;
            this.metroToggleSyncVideos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleSyncVideos.Location = new System.Drawing.Point(101, 10);
            this.metroToggleSyncVideos.Name = "metroToggleSyncVideos";
            this.metroToggleSyncVideos.Size = new System.Drawing.Size(80, 17);
            this.metroToggleSyncVideos.TabIndex = 53;
            this.metroToggleSyncVideos.Text = "On";
            this.metroToggleSyncVideos.UseSelectable = true;
            this.metroToggleSyncVideos.CheckedChanged += new System.EventHandler(this.metroToggleSyncVideos_CheckedChanged);
            // 
            // metroLabel20
            // 
            this.metroLabel20.AutoSize = true;
            this.metroLabel20.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel20.Location = new System.Drawing.Point(3, 10);
            this.metroLabel20.Name = "metroLabel20";
            this.metroLabel20.Size = new System.Drawing.Size(86, 19);
            this.metroLabel20.TabIndex = 52;
            this.metroLabel20.Text = "Sync Videos";
            // 
            // boxSounds
            // 
            this.boxSounds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxSounds.FormattingEnabled = true;
            this.boxSounds.ItemHeight = 23;
            this.boxSounds.Location = new System.Drawing.Point(138, 323);
            this.boxSounds.Name = "boxSounds";
            this.boxSounds.Size = new System.Drawing.Size(266, 29);
            this.boxSounds.TabIndex = 47;
            this.boxSounds.UseSelectable = true;
            this.boxSounds.SelectedIndexChanged += new System.EventHandler(this.boxSounds_SelectedIndexChanged);
            // 
            // metroLabel18
            // 
            this.metroLabel18.AutoSize = true;
            this.metroLabel18.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel18.Location = new System.Drawing.Point(3, 328);
            this.metroLabel18.Name = "metroLabel18";
            this.metroLabel18.Size = new System.Drawing.Size(55, 19);
            this.metroLabel18.TabIndex = 46;
            this.metroLabel18.Text = "Sounds";
            // 
            // boxPointers
            // 
            this.boxPointers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxPointers.FormattingEnabled = true;
            this.boxPointers.ItemHeight = 23;
            this.boxPointers.Location = new System.Drawing.Point(138, 288);
            this.boxPointers.Name = "boxPointers";
            this.boxPointers.Size = new System.Drawing.Size(266, 29);
            this.boxPointers.TabIndex = 45;
            this.boxPointers.UseSelectable = true;
            this.boxPointers.SelectedIndexChanged += new System.EventHandler(this.boxPointers_SelectedIndexChanged);
            // 
            // metroLabel17
            // 
            this.metroLabel17.AutoSize = true;
            this.metroLabel17.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel17.Location = new System.Drawing.Point(0, 298);
            this.metroLabel17.Name = "metroLabel17";
            this.metroLabel17.Size = new System.Drawing.Size(58, 19);
            this.metroLabel17.TabIndex = 44;
            this.metroLabel17.Text = "Pointers";
            // 
            // boxMenuWheels
            // 
            this.boxMenuWheels.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxMenuWheels.FormattingEnabled = true;
            this.boxMenuWheels.ItemHeight = 23;
            this.boxMenuWheels.Location = new System.Drawing.Point(141, 49);
            this.boxMenuWheels.Name = "boxMenuWheels";
            this.boxMenuWheels.Size = new System.Drawing.Size(266, 29);
            this.boxMenuWheels.TabIndex = 43;
            this.boxMenuWheels.UseSelectable = true;
            this.boxMenuWheels.SelectedIndexChanged += new System.EventHandler(this.boxMenuWheels_SelectedIndexChanged);
            // 
            // metroLabel16
            // 
            this.metroLabel16.AutoSize = true;
            this.metroLabel16.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel16.Location = new System.Drawing.Point(3, 59);
            this.metroLabel16.Name = "metroLabel16";
            this.metroLabel16.Size = new System.Drawing.Size(126, 19);
            this.metroLabel16.TabIndex = 42;
            this.metroLabel16.Text = "Menu Wheel Art";
            // 
            // boxMenuThemes
            // 
            this.boxMenuThemes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxMenuThemes.FormattingEnabled = true;
            this.boxMenuThemes.ItemHeight = 23;
            this.boxMenuThemes.Location = new System.Drawing.Point(141, 8);
            this.boxMenuThemes.Name = "boxMenuThemes";
            this.boxMenuThemes.Size = new System.Drawing.Size(266, 29);
            this.boxMenuThemes.TabIndex = 41;
            this.boxMenuThemes.UseSelectable = true;
            this.boxMenuThemes.SelectedIndexChanged += new System.EventHandler(this.boxMenuThemes_SelectedIndexChanged);
            // 
            // metroLabel15
            // 
            this.metroLabel15.AutoSize = true;
            this.metroLabel15.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel15.Location = new System.Drawing.Point(3, 18);
            this.metroLabel15.Name = "metroLabel15";
            this.metroLabel15.Size = new System.Drawing.Size(129, 19);
            this.metroLabel15.TabIndex = 40;
            this.metroLabel15.Text = "Menu Theme Art";
            // 
            // boxLetters
            // 
            this.boxLetters.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxLetters.FormattingEnabled = true;
            this.boxLetters.ItemHeight = 23;
            this.boxLetters.Location = new System.Drawing.Point(138, 253);
            this.boxLetters.Name = "boxLetters";
            this.boxLetters.Size = new System.Drawing.Size(266, 29);
            this.boxLetters.TabIndex = 39;
            this.boxLetters.UseSelectable = true;
            this.boxLetters.SelectedIndexChanged += new System.EventHandler(this.boxLetters_SelectedIndexChanged);
            // 
            // metroLabel14
            // 
            this.metroLabel14.AutoSize = true;
            this.metroLabel14.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel14.Location = new System.Drawing.Point(3, 263);
            this.metroLabel14.Name = "metroLabel14";
            this.metroLabel14.Size = new System.Drawing.Size(51, 19);
            this.metroLabel14.TabIndex = 38;
            this.metroLabel14.Text = "Letters";
            // 
            // boxGameThemes
            // 
            this.boxGameThemes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxGameThemes.FormattingEnabled = true;
            this.boxGameThemes.ItemHeight = 23;
            this.boxGameThemes.Location = new System.Drawing.Point(138, 218);
            this.boxGameThemes.Name = "boxGameThemes";
            this.boxGameThemes.Size = new System.Drawing.Size(266, 29);
            this.boxGameThemes.TabIndex = 35;
            this.boxGameThemes.UseSelectable = true;
            this.boxGameThemes.SelectedIndexChanged += new System.EventHandler(this.boxGameThemes_SelectedIndexChanged);
            // 
            // metroLabel12
            // 
            this.metroLabel12.AutoSize = true;
            this.metroLabel12.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel12.Location = new System.Drawing.Point(3, 228);
            this.metroLabel12.Name = "metroLabel12";
            this.metroLabel12.Size = new System.Drawing.Size(57, 19);
            this.metroLabel12.TabIndex = 34;
            this.metroLabel12.Text = "Themes";
            // 
            // boxWheelArt
            // 
            this.boxWheelArt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxWheelArt.FormattingEnabled = true;
            this.boxWheelArt.ItemHeight = 23;
            this.boxWheelArt.Location = new System.Drawing.Point(138, 183);
            this.boxWheelArt.Name = "boxWheelArt";
            this.boxWheelArt.Size = new System.Drawing.Size(266, 29);
            this.boxWheelArt.TabIndex = 33;
            this.boxWheelArt.UseSelectable = true;
            this.boxWheelArt.SelectedIndexChanged += new System.EventHandler(this.boxWheelArt_SelectedIndexChanged);
            // 
            // metroLabel11
            // 
            this.metroLabel11.AutoSize = true;
            this.metroLabel11.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel11.Location = new System.Drawing.Point(3, 193);
            this.metroLabel11.Name = "metroLabel11";
            this.metroLabel11.Size = new System.Drawing.Size(71, 19);
            this.metroLabel11.TabIndex = 32;
            this.metroLabel11.Text = "Wheel Art";
            // 
            // boxCartArtFolder
            // 
            this.boxCartArtFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxCartArtFolder.FormattingEnabled = true;
            this.boxCartArtFolder.ItemHeight = 23;
            this.boxCartArtFolder.Items.AddRange(new object[] {
            "Primary",
            "Secondary",
            "(None)",
            "Random"});
            this.boxCartArtFolder.Location = new System.Drawing.Point(218, 113);
            this.boxCartArtFolder.Name = "boxCartArtFolder";
            this.boxCartArtFolder.Size = new System.Drawing.Size(186, 29);
            this.boxCartArtFolder.TabIndex = 31;
            this.boxCartArtFolder.UseSelectable = true;
            this.boxCartArtFolder.SelectedIndexChanged += new System.EventHandler(this.boxCartArtFolder_SelectedIndexChanged);
            // 
            // metroLabel9
            // 
            this.metroLabel9.AutoSize = true;
            this.metroLabel9.FontWeight = MetroFramework.MetroLabelWeight.Regular;
            this.metroLabel9.Location = new System.Drawing.Point(3, 123);
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(44, 19);
            this.metroLabel9.TabIndex = 30;
            this.metroLabel9.Text = "Folder";
            // 
            // boxCartArt
            // 
            this.boxCartArt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxCartArt.FormattingEnabled = true;
            this.boxCartArt.ItemHeight = 23;
            this.boxCartArt.Location = new System.Drawing.Point(138, 78);
            this.boxCartArt.Name = "boxCartArt";
            this.boxCartArt.Size = new System.Drawing.Size(266, 29);
            this.boxCartArt.TabIndex = 29;
            this.boxCartArt.UseSelectable = true;
            this.boxCartArt.SelectedIndexChanged += new System.EventHandler(this.boxCartArt_SelectedIndexChanged);
            // 
            // metroLabel10
            // 
            this.metroLabel10.AutoSize = true;
            this.metroLabel10.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel10.Location = new System.Drawing.Point(3, 88);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(58, 19);
            this.metroLabel10.TabIndex = 28;
            this.metroLabel10.Text = "Cart Art";
            // 
            // boxBoxArtFolder
            // 
            this.boxBoxArtFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxBoxArtFolder.FormattingEnabled = true;
            this.boxBoxArtFolder.ItemHeight = 23;
            this.boxBoxArtFolder.Items.AddRange(new object[] {
            "Primary",
            "Secondary",
            "(None)",
            "Random"});
            this.boxBoxArtFolder.Location = new System.Drawing.Point(218, 43);
            this.boxBoxArtFolder.Name = "boxBoxArtFolder";
            this.boxBoxArtFolder.Size = new System.Drawing.Size(186, 29);
            this.boxBoxArtFolder.TabIndex = 27;
            this.boxBoxArtFolder.UseSelectable = true;
            this.boxBoxArtFolder.SelectedIndexChanged += new System.EventHandler(this.boxBoxArtFolder_SelectedIndexChanged);
            // 
            // metroLabel8
            // 
            this.metroLabel8.AutoSize = true;
            this.metroLabel8.Location = new System.Drawing.Point(3, 53);
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(44, 19);
            this.metroLabel8.TabIndex = 26;
            this.metroLabel8.Text = "Folder";
            // 
            // boxBoxArt
            // 
            this.boxBoxArt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxBoxArt.FormattingEnabled = true;
            this.boxBoxArt.ItemHeight = 23;
            this.boxBoxArt.Location = new System.Drawing.Point(138, 8);
            this.boxBoxArt.Name = "boxBoxArt";
            this.boxBoxArt.Size = new System.Drawing.Size(266, 29);
            this.boxBoxArt.TabIndex = 24;
            this.boxBoxArt.UseSelectable = true;
            this.boxBoxArt.SelectedIndexChanged += new System.EventHandler(this.boxBoxArt_SelectedIndexChanged);
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel6.Location = new System.Drawing.Point(3, 18);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(58, 19);
            this.metroLabel6.TabIndex = 23;
            this.metroLabel6.Text = "Box Art";
            // 
            // boxLinked
            // 
            this.boxLinked.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxLinked.FormattingEnabled = true;
            this.boxLinked.ItemHeight = 23;
            this.boxLinked.Location = new System.Drawing.Point(432, 104);
            this.boxLinked.Name = "boxLinked";
            this.boxLinked.Size = new System.Drawing.Size(276, 29);
            this.boxLinked.TabIndex = 22;
            this.boxLinked.UseSelectable = true;
            this.boxLinked.SelectedIndexChanged += new System.EventHandler(this.boxLinked_SelectedIndexChanged);
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(304, 114);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(75, 19);
            this.metroLabel5.TabIndex = 21;
            this.metroLabel5.Text = "Linked To:";
            // 
            // metroButton11
            // 
            this.metroButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton11.Location = new System.Drawing.Point(584, 571);
            this.metroButton11.Name = "metroButton11";
            this.metroButton11.Size = new System.Drawing.Size(105, 32);
            this.metroButton11.TabIndex = 22;
            this.metroButton11.Text = "Reset System";
            this.metroButton11.UseSelectable = true;
            this.metroButton11.Click += new System.EventHandler(this.metroButton11_Click);
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(23, 576);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(76, 19);
            this.metroLabel4.TabIndex = 25;
            this.metroLabel4.Text = "Sync On/Off";
            // 
            // metroToggleSyncSystem
            // 
            this.metroToggleSyncSystem.AutoSize = true;
            this.metroToggleSyncSystem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleSyncSystem.Location = new System.Drawing.Point(200, 578);
            this.metroToggleSyncSystem.Name = "metroToggleSyncSystem";
            this.metroToggleSyncSystem.Size = new System.Drawing.Size(80, 17);
            this.metroToggleSyncSystem.TabIndex = 26;
            this.metroToggleSyncSystem.Text = "On";
            this.metroToggleSyncSystem.UseSelectable = true;
            this.metroToggleSyncSystem.CheckedChanged += new System.EventHandler(this.metroToggleSyncSystem_CheckedChanged);
            // 
            // metroLabel7
            // 
            this.metroLabel7.AutoSize = true;
            this.metroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel7.Location = new System.Drawing.Point(293, 66);
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(105, 19);
            this.metroLabel7.TabIndex = 27;
            this.metroLabel7.Text = "Configure Tile";
            // 
            // metroTabControl1
            // 
            this.metroTabControl1.Controls.Add(this.metroTabPage1);
            this.metroTabControl1.Controls.Add(this.metroTabPage4);
            this.metroTabControl1.Controls.Add(this.metroTabPage2);
            this.metroTabControl1.Controls.Add(this.metroTabPage3);
            this.metroTabControl1.FontWeight = MetroFramework.MetroTabControlWeight.Bold;
            this.metroTabControl1.Location = new System.Drawing.Point(297, 149);
            this.metroTabControl1.Name = "metroTabControl1";
            this.metroTabControl1.SelectedIndex = 1;
            this.metroTabControl1.Size = new System.Drawing.Size(513, 417);
            this.metroTabControl1.TabIndex = 63;
            this.metroTabControl1.UseSelectable = true;
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.metroButton13);
            this.metroTabPage1.Controls.Add(this.metroLabel15);
            this.metroTabPage1.Controls.Add(this.boxMenuThemes);
            this.metroTabPage1.Controls.Add(this.metroLabel16);
            this.metroTabPage1.Controls.Add(this.boxMenuWheels);
            this.metroTabPage1.HorizontalScrollbarBarColor = true;
            this.metroTabPage1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.HorizontalScrollbarSize = 10;
            this.metroTabPage1.Location = new System.Drawing.Point(4, 35);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(505, 378);
            this.metroTabPage1.TabIndex = 0;
            this.metroTabPage1.Text = "Main Menu";
            this.metroTabPage1.VerticalScrollbarBarColor = true;
            this.metroTabPage1.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage1.VerticalScrollbarSize = 10;
            // 
            // metroButton13
            // 
            this.metroButton13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton13.Location = new System.Drawing.Point(413, 49);
            this.metroButton13.Name = "metroButton13";
            this.metroButton13.Size = new System.Drawing.Size(80, 29);
            this.metroButton13.TabIndex = 55;
            this.metroButton13.Text = "Preview";
            this.metroButton13.UseSelectable = true;
            this.metroButton13.Click += new System.EventHandler(this.metroButton13_Click);
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.boxSystemTheme);
            this.metroTabPage2.Controls.Add(this.metroLabel19);
            this.metroTabPage2.Controls.Add(this.metroButton12);
            this.metroTabPage2.Controls.Add(this.metroButton10);
            this.metroTabPage2.Controls.Add(this.metroButton8);
            this.metroTabPage2.Controls.Add(this.metroButton3);
            this.metroTabPage2.Controls.Add(this.metroLabel6);
            this.metroTabPage2.Controls.Add(this.metroLabel9);
            this.metroTabPage2.Controls.Add(this.boxCartArtFolder);
            this.metroTabPage2.Controls.Add(this.boxCartArt);
            this.metroTabPage2.Controls.Add(this.metroLabel10);
            this.metroTabPage2.Controls.Add(this.metroLabel8);
            this.metroTabPage2.Controls.Add(this.metroButton9);
            this.metroTabPage2.Controls.Add(this.boxBoxArtFolder);
            this.metroTabPage2.Controls.Add(this.boxBoxArt);
            this.metroTabPage2.Controls.Add(this.metroButton4);
            this.metroTabPage2.Controls.Add(this.boxSounds);
            this.metroTabPage2.Controls.Add(this.metroLabel11);
            this.metroTabPage2.Controls.Add(this.metroLabel18);
            this.metroTabPage2.Controls.Add(this.boxWheelArt);
            this.metroTabPage2.Controls.Add(this.metroLabel12);
            this.metroTabPage2.Controls.Add(this.boxGameThemes);
            this.metroTabPage2.Controls.Add(this.metroLabel17);
            this.metroTabPage2.Controls.Add(this.boxPointers);
            this.metroTabPage2.Controls.Add(this.boxLetters);
            this.metroTabPage2.Controls.Add(this.metroLabel14);
            this.metroTabPage2.HorizontalScrollbarBarColor = true;
            this.metroTabPage2.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.HorizontalScrollbarSize = 10;
            this.metroTabPage2.Location = new System.Drawing.Point(4, 35);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Size = new System.Drawing.Size(505, 378);
            this.metroTabPage2.TabIndex = 1;
            this.metroTabPage2.Text = "Systems";
            this.metroTabPage2.VerticalScrollbarBarColor = true;
            this.metroTabPage2.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage2.VerticalScrollbarSize = 10;
            // 
            // boxSystemTheme
            // 
            this.boxSystemTheme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxSystemTheme.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxSystemTheme.FormattingEnabled = true;
            this.boxSystemTheme.ItemHeight = 23;
            this.boxSystemTheme.Location = new System.Drawing.Point(138, 148);
            this.boxSystemTheme.Name = "boxSystemTheme";
            this.boxSystemTheme.Size = new System.Drawing.Size(266, 29);
            this.boxSystemTheme.TabIndex = 65;
            this.boxSystemTheme.UseSelectable = true;
            this.boxSystemTheme.SelectedIndexChanged += new System.EventHandler(this.boxSystemTheme_SelectedIndexChanged);
            // 
            // metroLabel19
            // 
            this.metroLabel19.AutoSize = true;
            this.metroLabel19.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel19.Location = new System.Drawing.Point(0, 158);
            this.metroLabel19.Name = "metroLabel19";
            this.metroLabel19.Size = new System.Drawing.Size(101, 19);
            this.metroLabel19.TabIndex = 64;
            this.metroLabel19.Text = "System Theme";
            // 
            // metroButton12
            // 
            this.metroButton12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton12.Location = new System.Drawing.Point(410, 323);
            this.metroButton12.Name = "metroButton12";
            this.metroButton12.Size = new System.Drawing.Size(80, 29);
            this.metroButton12.TabIndex = 63;
            this.metroButton12.Text = "Preview";
            this.metroButton12.UseSelectable = true;
            this.metroButton12.Click += new System.EventHandler(this.metroButton12_Click);
            // 
            // metroButton10
            // 
            this.metroButton10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton10.Location = new System.Drawing.Point(410, 288);
            this.metroButton10.Name = "metroButton10";
            this.metroButton10.Size = new System.Drawing.Size(80, 29);
            this.metroButton10.TabIndex = 62;
            this.metroButton10.Text = "Preview";
            this.metroButton10.UseSelectable = true;
            this.metroButton10.Click += new System.EventHandler(this.metroButton10_Click);
            // 
            // metroButton8
            // 
            this.metroButton8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton8.Location = new System.Drawing.Point(410, 253);
            this.metroButton8.Name = "metroButton8";
            this.metroButton8.Size = new System.Drawing.Size(80, 29);
            this.metroButton8.TabIndex = 61;
            this.metroButton8.Text = "Preview";
            this.metroButton8.UseSelectable = true;
            this.metroButton8.Click += new System.EventHandler(this.metroButton8_Click);
            // 
            // metroButton3
            // 
            this.metroButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton3.Location = new System.Drawing.Point(410, 183);
            this.metroButton3.Name = "metroButton3";
            this.metroButton3.Size = new System.Drawing.Size(80, 29);
            this.metroButton3.TabIndex = 60;
            this.metroButton3.Text = "Preview";
            this.metroButton3.UseSelectable = true;
            this.metroButton3.Click += new System.EventHandler(this.metroButton3_Click);
            // 
            // metroTabPage3
            // 
            this.metroTabPage3.Controls.Add(this.metroTrackBar1);
            this.metroTabPage3.Controls.Add(this.metroPanel1);
            this.metroTabPage3.Controls.Add(this.metroLabel1);
            this.metroTabPage3.Controls.Add(this.metroToggleSyncIntros);
            this.metroTabPage3.Controls.Add(this.axWindowsMediaPlayer2);
            this.metroTabPage3.Controls.Add(this.metroLabel20);
            this.metroTabPage3.Controls.Add(this.metroToggleSyncVideos);
            this.metroTabPage3.HorizontalScrollbarBarColor = true;
            this.metroTabPage3.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage3.HorizontalScrollbarSize = 10;
            this.metroTabPage3.Location = new System.Drawing.Point(4, 35);
            this.metroTabPage3.Name = "metroTabPage3";
            this.metroTabPage3.Size = new System.Drawing.Size(505, 378);
            this.metroTabPage3.TabIndex = 2;
            this.metroTabPage3.Text = "Videos";
            this.metroTabPage3.VerticalScrollbarBarColor = true;
            this.metroTabPage3.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage3.VerticalScrollbarSize = 10;
            // 
            // metroTrackBar1
            // 
            this.metroTrackBar1.BackColor = System.Drawing.Color.Transparent;
            this.metroTrackBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTrackBar1.Location = new System.Drawing.Point(112, 273);
            this.metroTrackBar1.Name = "metroTrackBar1";
            this.metroTrackBar1.Size = new System.Drawing.Size(286, 23);
            this.metroTrackBar1.TabIndex = 58;
            this.metroTrackBar1.Text = "metroTrackBar1";
            this.metroTrackBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.metroTrackBar1_Scroll);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Controls.Add(this.pictureBoxPrevious);
            this.metroPanel1.Controls.Add(this.pictureBoxNext);
            this.metroPanel1.Controls.Add(this.pictureBoxPlayPause);
            this.metroPanel1.HorizontalScrollbarBarColor = true;
            this.metroPanel1.HorizontalScrollbarHighlightOnWheel = false;
            this.metroPanel1.HorizontalScrollbarSize = 10;
            this.metroPanel1.Location = new System.Drawing.Point(0, 294);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(505, 62);
            this.metroPanel1.TabIndex = 57;
            this.metroPanel1.VerticalScrollbarBarColor = true;
            this.metroPanel1.VerticalScrollbarHighlightOnWheel = false;
            this.metroPanel1.VerticalScrollbarSize = 10;
            // 
            // pictureBoxPrevious
            // 
            this.pictureBoxPrevious.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPrevious.Image = global::HyperSync.Properties.Resources.back;
            this.pictureBoxPrevious.Location = new System.Drawing.Point(112, 8);
            this.pictureBoxPrevious.Name = "pictureBoxPrevious";
            this.pictureBoxPrevious.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxPrevious.TabIndex = 3;
            this.pictureBoxPrevious.TabStop = false;
            this.pictureBoxPrevious.Click += new System.EventHandler(this.pictureBoxPrevious_Click);
            // 
            // pictureBoxNext
            // 
            this.pictureBoxNext.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxNext.Image = global::HyperSync.Properties.Resources.next;
            this.pictureBoxNext.Location = new System.Drawing.Point(350, 8);
            this.pictureBoxNext.Name = "pictureBoxNext";
            this.pictureBoxNext.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxNext.TabIndex = 2;
            this.pictureBoxNext.TabStop = false;
            this.pictureBoxNext.Click += new System.EventHandler(this.pictureBoxNext_Click);
            // 
            // pictureBoxPlayPause
            // 
            this.pictureBoxPlayPause.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPlayPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPlayPause.Image = global::HyperSync.Properties.Resources.play;
            this.pictureBoxPlayPause.Location = new System.Drawing.Point(231, 8);
            this.pictureBoxPlayPause.Name = "pictureBoxPlayPause";
            this.pictureBoxPlayPause.Size = new System.Drawing.Size(48, 48);
            this.pictureBoxPlayPause.TabIndex = 0;
            this.pictureBoxPlayPause.TabStop = false;
            this.pictureBoxPlayPause.Click += new System.EventHandler(this.metroButton15_Click);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel1.Location = new System.Drawing.Point(3, 33);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(80, 19);
            this.metroLabel1.TabIndex = 55;
            this.metroLabel1.Text = "Sync Intros";
            // 
            // metroToggleSyncIntros
            // 
            this.metroToggleSyncIntros.AutoSize = true;
            this.metroToggleSyncIntros.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleSyncIntros.Location = new System.Drawing.Point(101, 33);
            this.metroToggleSyncIntros.Name = "metroToggleSyncIntros";
            this.metroToggleSyncIntros.Size = new System.Drawing.Size(80, 17);
            this.metroToggleSyncIntros.TabIndex = 56;
            this.metroToggleSyncIntros.Text = "On";
            this.metroToggleSyncIntros.UseSelectable = true;
            this.metroToggleSyncIntros.CheckedChanged += new System.EventHandler(this.metroToggleSyncIntros_CheckedChanged);
            // 
            // axWindowsMediaPlayer2
            // 
            this.axWindowsMediaPlayer2.Enabled = true;
            this.axWindowsMediaPlayer2.Location = new System.Drawing.Point(112, 73);
            this.axWindowsMediaPlayer2.Name = "axWindowsMediaPlayer2";
            this.axWindowsMediaPlayer2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer2.OcxState")));
            this.axWindowsMediaPlayer2.Size = new System.Drawing.Size(286, 283);
            this.axWindowsMediaPlayer2.TabIndex = 54;
            // 
            // metroTabPage4
            // 
            this.metroTabPage4.Controls.Add(this.metroToggle4);
            this.metroTabPage4.Controls.Add(this.metroToggle3);
            this.metroTabPage4.Controls.Add(this.metroToggle2);
            this.metroTabPage4.Controls.Add(this.metroToggle1);
            this.metroTabPage4.Controls.Add(this.listBox1);
            this.metroTabPage4.Controls.Add(this.metroLabel3);
            this.metroTabPage4.Controls.Add(this.metroLabel13);
            this.metroTabPage4.Controls.Add(this.metroLabel21);
            this.metroTabPage4.Controls.Add(this.metroLabel22);
            this.metroTabPage4.HorizontalScrollbarBarColor = true;
            this.metroTabPage4.HorizontalScrollbarHighlightOnWheel = false;
            this.metroTabPage4.HorizontalScrollbarSize = 10;
            this.metroTabPage4.Location = new System.Drawing.Point(4, 35);
            this.metroTabPage4.Name = "metroTabPage4";
            this.metroTabPage4.Size = new System.Drawing.Size(505, 378);
            this.metroTabPage4.TabIndex = 3;
            this.metroTabPage4.Text = "Exclude Media";
            this.metroTabPage4.VerticalScrollbarBarColor = true;
            this.metroTabPage4.VerticalScrollbarHighlightOnWheel = false;
            this.metroTabPage4.VerticalScrollbarSize = 10;
            this.metroTabPage4.Click += new System.EventHandler(this.metroTabPage4_Click);
            // 
            // metroToggle4
            // 
            this.metroToggle4.AutoSize = true;
            this.metroToggle4.Location = new System.Drawing.Point(249, 335);
            this.metroToggle4.Name = "metroToggle4";
            this.metroToggle4.Size = new System.Drawing.Size(80, 17);
            this.metroToggle4.TabIndex = 43;
            this.metroToggle4.Text = "On";
            this.metroToggle4.UseSelectable = true;
            this.metroToggle4.CheckedChanged += new System.EventHandler(this.metroToggle4_CheckedChanged);
            // 
            // metroToggle3
            // 
            this.metroToggle3.AutoSize = true;
            this.metroToggle3.Location = new System.Drawing.Point(73, 333);
            this.metroToggle3.Name = "metroToggle3";
            this.metroToggle3.Size = new System.Drawing.Size(80, 17);
            this.metroToggle3.TabIndex = 42;
            this.metroToggle3.Text = "On";
            this.metroToggle3.UseSelectable = true;
            this.metroToggle3.CheckedChanged += new System.EventHandler(this.metroToggle3_CheckedChanged);
            // 
            // metroToggle2
            // 
            this.metroToggle2.AutoSize = true;
            this.metroToggle2.Location = new System.Drawing.Point(249, 307);
            this.metroToggle2.Name = "metroToggle2";
            this.metroToggle2.Size = new System.Drawing.Size(80, 17);
            this.metroToggle2.TabIndex = 41;
            this.metroToggle2.Text = "On";
            this.metroToggle2.UseSelectable = true;
            this.metroToggle2.CheckedChanged += new System.EventHandler(this.metroToggle2_CheckedChanged);
            // 
            // metroToggle1
            // 
            this.metroToggle1.AutoSize = true;
            this.metroToggle1.Location = new System.Drawing.Point(73, 305);
            this.metroToggle1.Name = "metroToggle1";
            this.metroToggle1.Size = new System.Drawing.Size(80, 17);
            this.metroToggle1.TabIndex = 40;
            this.metroToggle1.Text = "On";
            this.metroToggle1.UseSelectable = true;
            this.metroToggle1.CheckedChanged += new System.EventHandler(this.metroToggle1_CheckedChanged);
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel3.Location = new System.Drawing.Point(3, 303);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(58, 19);
            this.metroLabel3.TabIndex = 35;
            this.metroLabel3.Text = "Box Art";
            // 
            // metroLabel13
            // 
            this.metroLabel13.AutoSize = true;
            this.metroLabel13.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel13.Location = new System.Drawing.Point(179, 305);
            this.metroLabel13.Name = "metroLabel13";
            this.metroLabel13.Size = new System.Drawing.Size(58, 19);
            this.metroLabel13.TabIndex = 36;
            this.metroLabel13.Text = "Cart Art";
            // 
            // metroLabel21
            // 
            this.metroLabel21.AutoSize = true;
            this.metroLabel21.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel21.Location = new System.Drawing.Point(3, 331);
            this.metroLabel21.Name = "metroLabel21";
            this.metroLabel21.Size = new System.Drawing.Size(71, 19);
            this.metroLabel21.TabIndex = 37;
            this.metroLabel21.Text = "Wheel Art";
            // 
            // metroLabel22
            // 
            this.metroLabel22.AutoSize = true;
            this.metroLabel22.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel22.Location = new System.Drawing.Point(179, 333);
            this.metroLabel22.Name = "metroLabel22";
            this.metroLabel22.Size = new System.Drawing.Size(57, 19);
            this.metroLabel22.TabIndex = 38;
            this.metroLabel22.Text = "Themes";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            // 
            // metroPanel2
            // 
            this.metroPanel2.AutoScroll = true;
            this.metroPanel2.Location = new System.Drawing.Point(23, 88);
            this.metroPanel2.Name = "metroPanel2";
            this.metroPanel2.Size = new System.Drawing.Size(258, 446);
            this.metroPanel2.TabIndex = 68;
            // 
            // metroButton14
            // 
            this.metroButton14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton14.Location = new System.Drawing.Point(23, 540);
            this.metroButton14.Name = "metroButton14";
            this.metroButton14.Size = new System.Drawing.Size(126, 32);
            this.metroButton14.TabIndex = 54;
            this.metroButton14.Text = "Sync Database";
            this.metroButton14.UseSelectable = true;
            this.metroButton14.Click += new System.EventHandler(this.metroButton14_Click);
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(297, 564);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(254, 45);
            this.axWindowsMediaPlayer1.TabIndex = 69;
            this.axWindowsMediaPlayer1.Visible = false;
            // 
            // metroButton16
            // 
            this.metroButton16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton16.Location = new System.Drawing.Point(155, 540);
            this.metroButton16.Name = "metroButton16";
            this.metroButton16.Size = new System.Drawing.Size(126, 32);
            this.metroButton16.TabIndex = 70;
            this.metroButton16.Text = "Reset System";
            this.metroButton16.UseSelectable = true;
            this.metroButton16.Click += new System.EventHandler(this.metroButton16_Click);
            // 
            // MediaInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Forms.MetroFormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(823, 626);
            this.ControlBox = false;
            this.Controls.Add(this.metroButton16);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.metroButton14);
            this.Controls.Add(this.metroPanel2);
            this.Controls.Add(this.metroTabControl1);
            this.Controls.Add(this.metroLabel7);
            this.Controls.Add(this.metroLabel4);
            this.Controls.Add(this.metroButton1);
            this.Controls.Add(this.metroButton7);
            this.Controls.Add(this.metroToggleSyncSystem);
            this.Controls.Add(this.metroButton6);
            this.Controls.Add(this.metroButton5);
            this.Controls.Add(this.metroButton11);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.metroButton2);
            this.Controls.Add(this.metroLabel5);
            this.Controls.Add(this.boxLinked);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MediaInformation";
            this.Resizable = false;
            this.ShadowType = MetroFramework.Forms.MetroFormShadowType.DropShadow;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nexus Media Management v2.2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MediaInformation_FormClosing);
            this.Load += new System.EventHandler(this.MediaInformation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.metroTabControl1.ResumeLayout(false);
            this.metroTabPage1.ResumeLayout(false);
            this.metroTabPage1.PerformLayout();
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage2.PerformLayout();
            this.metroTabPage3.ResumeLayout(false);
            this.metroTabPage3.PerformLayout();
            this.metroPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlayPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer2)).EndInit();
            this.metroTabPage4.ResumeLayout(false);
            this.metroTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Designer container; the style manager and the style extender are registered with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MetroFramework.Components.MetroToolTip metroToolTip1;
        private MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Components.MetroStyleExtender metroStyleExtender1;
        /// <summary>
        /// Done button. Its DialogResult of OK is what lets FormClosing accept a normal close.
        /// </summary>
        private MetroFramework.Controls.MetroButton metroButton2;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        /// <summary>
        /// Submenu entries from PopulateLocal, starting with (None); holds the linked database
        /// choice.
        /// </summary>
        private MetroFramework.Controls.MetroComboBox boxLinked;
        private MetroFramework.Controls.MetroComboBox boxBoxArt;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroComboBox boxBoxArtFolder;
        private MetroFramework.Controls.MetroLabel metroLabel8;
        private MetroFramework.Controls.MetroComboBox boxCartArtFolder;
        private MetroFramework.Controls.MetroLabel metroLabel9;
        private MetroFramework.Controls.MetroComboBox boxCartArt;
        private MetroFramework.Controls.MetroLabel metroLabel10;
        private MetroFramework.Controls.MetroComboBox boxWheelArt;
        private MetroFramework.Controls.MetroLabel metroLabel11;
        private MetroFramework.Controls.MetroComboBox boxGameThemes;
        private MetroFramework.Controls.MetroLabel metroLabel12;
        private MetroFramework.Controls.MetroComboBox boxMenuThemes;
        private MetroFramework.Controls.MetroLabel metroLabel15;
        private MetroFramework.Controls.MetroComboBox boxLetters;
        private MetroFramework.Controls.MetroLabel metroLabel14;
        private MetroFramework.Controls.MetroComboBox boxMenuWheels;
        private MetroFramework.Controls.MetroLabel metroLabel16;
        private MetroFramework.Controls.MetroComboBox boxPointers;
        private MetroFramework.Controls.MetroLabel metroLabel17;
        private MetroFramework.Controls.MetroComboBox boxSounds;
        private MetroFramework.Controls.MetroLabel metroLabel18;
        private MetroFramework.Controls.MetroToggle metroToggleSyncVideos;
        private MetroFramework.Controls.MetroLabel metroLabel20;
        private MetroFramework.Controls.MetroButton metroButton4;
        private MetroFramework.Controls.MetroButton metroButton9;
        private MetroFramework.Controls.MetroButton metroButton7;
        private MetroFramework.Controls.MetroButton metroButton6;
        private MetroFramework.Controls.MetroButton metroButton5;
        private MetroFramework.Controls.MetroButton metroButton11;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroToggle metroToggleSyncSystem;
        /// <summary>
        /// Shows the name of the system opened by tile_Click.
        /// </summary>
        private MetroFramework.Controls.MetroLabel metroLabel7;
        private MetroFramework.Controls.MetroButton metroButton1;
        private MetroFramework.Controls.MetroTabControl metroTabControl1;
        private MetroFramework.Controls.MetroTabPage metroTabPage1;
        private MetroFramework.Controls.MetroTabPage metroTabPage2;
        private MetroFramework.Controls.MetroTabPage metroTabPage3;
        private MetroFramework.Controls.MetroButton metroButton12;
        private MetroFramework.Controls.MetroButton metroButton10;
        private MetroFramework.Controls.MetroButton metroButton8;
        private MetroFramework.Controls.MetroButton metroButton3;
        private MetroFramework.Controls.MetroButton metroButton13;
        private MetroFramework.Controls.MetroComboBox boxSystemTheme;
        private MetroFramework.Controls.MetroLabel metroLabel19;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        /// <summary>
        /// Holds the system tiles; PopulateOnline adds them and the system reset clears them.
        /// </summary>
        private System.Windows.Forms.Panel metroPanel2;
        private MetroFramework.Controls.MetroButton metroButton14;
        /// <summary>
        /// Hidden player used only for sound previews.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
        /// <summary>
        /// Video player on the Videos tab, driven by PlayRandomVideo and the play, next and
        /// previous picture boxes.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroToggle metroToggleSyncIntros;
        private MetroFramework.Controls.MetroPanel metroPanel1;
        private MetroFramework.Controls.MetroButton metroButton16;
        private System.Windows.Forms.PictureBox pictureBoxPlayPause;
        private System.Windows.Forms.PictureBox pictureBoxPrevious;
        private System.Windows.Forms.PictureBox pictureBoxNext;
        private MetroFramework.Controls.MetroTrackBar metroTrackBar1;
        private MetroFramework.Controls.MetroTabPage metroTabPage4;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroLabel metroLabel13;
        private MetroFramework.Controls.MetroLabel metroLabel21;
        private MetroFramework.Controls.MetroLabel metroLabel22;
        /// <summary>
        /// Game names from the linked database, shown on the Exclude Media tab.
        /// </summary>
        private System.Windows.Forms.ListBox listBox1;
        private MetroFramework.Controls.MetroToggle metroToggle4;
        private MetroFramework.Controls.MetroToggle metroToggle3;
        private MetroFramework.Controls.MetroToggle metroToggle2;
        private MetroFramework.Controls.MetroToggle metroToggle1;

        /// <summary>
        /// Shape of the per-system media listing read in LoadSystemMedia. Json.NET fills each list
        /// from the JSON property with the same name, matching without regard to case. It has no
        /// game theme list.
        /// </summary>
        private class SystemMedia
        {
            public List<string> Boxes { get; set; }
            public List<string> Carts { get; set; }
            public List<string> Letters { get; set; }
            public List<string> MainMenuThemes { get; set; }
            public List<string> MainMenuWheels { get; set; }
            public List<string> Pointers { get; set; }
            public List<string> Sounds { get; set; }
            public List<string> SystemTheme { get; set; }
            public List<string> Wheels { get; set; }
        }
    }
}
