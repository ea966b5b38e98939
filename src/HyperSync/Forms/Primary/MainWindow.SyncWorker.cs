/*
 * Downloads per-system media (covers, videos, screenshots, wheels, title screens, themes,
 * backgrounds and main-menu art) into the configured media folders on a background worker. DoWork
 * reads the system's entry from the systems ini and preferences from the settings ini, then walks
 * _mediaToSync and handles each media kind in its own branch. Each branch compares local files
 * with what a remote search returns, and sends each file to fetch through DownloadFile. Most
 * targets are built by ResolveInFolder, which rejects names that resolve outside their folder. The
 * shared fields _stop, _emumovies and CheckPause let the loop stop or pause, and decide whether
 * the video service branches run at all.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Net;
using System.Security.Cryptography;
using System.Speech.Synthesis;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using AxWMPLib;
using Download_Service_API;
using EncryptStringSample;
using Gurock.SmartInspect;
using HyperSync.Forms.Secondary;
using HyperSync.Lib.Crypto;
using HyperSync.Properties;
using MetroFramework.Forms;
using Newtonsoft.Json;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroForm
    {
        #region BackgroundWorker

        /// <summary>
        ///     Performs sync tasks
        /// </summary>
        private void backgroundWorkerRunSync_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateAction("");
            // The worker must be started with the system id as a string argument. Any other type
            // makes this cast throw InvalidCastException, and BackgroundWorker then passes that
            // exception to its completed handler instead of syncing anything.
            var systemId = (string) e.Argument;

            // Both ini files are loaded again on every run, so edits made between runs take
            // effect. The systems ini holds the per-system keys (database, rootfolder, sync_*
            // switches); the settings ini holds preferences and the stored service credentials.
            var systemsDatabases = new IniFile();
            systemsDatabases.Load(_systemsFile);

            var settings = new IniFile();
            settings.Load(_settingsFile);

            var database = systemsDatabases.GetKeyValue(systemId, "database");
            var system = systemsDatabases.GetKeyValue(systemId, "system");
            // Convert.ToBoolean accepts only "true" or "false" in any letter case and turns null
            // into false. A value such as "yes" or "1" throws FormatException here, before any
            // media kind is processed, and ends the worker.
            var useAlternateMediaFolder = Convert.ToBoolean(systemsDatabases.GetKeyValue(systemId, "usealternatemediafolder"));
            var createFolderForRom = Convert.ToBoolean(systemsDatabases.GetKeyValue(systemId, "createFolderForRom"));
            var rootFolder = systemsDatabases.GetKeyValue(systemId, "rootfolder");
            // The multi-disk suffix is sent as the q value on every later download URL. With
            // multidiskfolder set to "true" the configured multidiskfoldersuffix is used. With
            // "false" or a missing key the fixed "-multidisk-files" is sent.
            var multiDiskFolder = Convert.ToBoolean(settings.GetKeyValue("preferences", "multidiskfolder")) ? settings.GetKeyValue("preferences", "multidiskfoldersuffix") : "-multidisk-files";

            // With the alternate media folder switched off, the worker returns at once and syncs
            // nothing for this system, whatever _mediaToSync holds.
            if (!useAlternateMediaFolder)
                return;


            // Each entry in _mediaToSync names one media kind. The blocks below compare it to
            // fixed strings, so at most one block runs per entry and an unknown name does nothing.
            // Inside a block, continue moves on to the next media kind, while return ends the
            // whole run for this system, skipping every kind still left in the list.
            foreach (var media in _mediaToSync)
            {
                // The total progress value and the action and file labels are reset for each media
                // kind, so progress from one kind does not carry into the next.
                SetTotalProgressValue(0);
                UpdateAction("");
                UpdateFile("Video - ");
                // The stop flag is tested before each media kind and again before each file in the
                // download loops below. A stop request therefore takes effect at the next kind or
                // file, never in the middle of a download.
                if (_stop)
                {
                    return;
                }

                CheckPause();

                // Text media has no branch in this worker. It is skipped before the system and set
                // labels are updated, so the display keeps the previous kind's labels.
                if (media == "text")
                    continue;

                UpdateSystem(systemId);
                UpdateSet(media);

                if (media == "cover")
                {
                    // Covers are processed only when _emumovies is already true on entry. A
                    // successful login below sets it to true again. A failed login leaves it as it
                    // was and skips covers for this system.
                    if (!_emumovies)
                        continue;

                    /*--------------------------------------------------------------------------------------------------------------------------
                     *  Cover
                     *------------------------------------------------------------------------------------------------------------------------*/
                    try
                    {
                        // Only the exact value "no" turns covers off; a missing or different value
                        // lets them run. If reading the key throws, the error is reported and only
                        // the cover step is skipped.
                        if (systemsDatabases.GetKeyValue(systemId, "sync_cover") == "no")
                            continue;
                    }
                    catch (Exception ex)
                    {
                        ProcessError("System file error.", ex);

                        continue;
                    }

                    // This API object is replaced when a login happens below. Without a login,
                    // this object, which has never logged in, is the one used for the search.
                    var emumovies = new DownloadServiceAPI();

                    // Covers from every system share one Covers folder directly under
                    // syncallmediafolder, each file named after the system's rootFolder. For
                    // example, rootFolder "Arcade" gives Covers\Arcade.mp4.
                    var coverOutputPath = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\Covers";

                    try
                    {
                        // A failure to create the Covers folder is reported but the step goes on.
                        // A later download into the missing folder then fails inside its own try
                        // and is reported there.
                        if (!Directory.Exists(coverOutputPath))
                            Directory.CreateDirectory(coverOutputPath);
                    }
                    catch (Exception ex)
                    {
                        ProcessError("System file error.", ex);
                    }

                    // The login switch is read from the preferences section of the systems ini,
                    // not the settings ini. Any value other than "no" forces a fresh login with a
                    // new API object. A failed login shows a warning and skips covers for this
                    // system only.
                    if (systemsDatabases.GetKeyValue("preferences", "syncallmovieuser") != "no")
                    {
                        emumovies = new DownloadServiceAPI();
                        // The password is kept encrypted in settings and is decrypted with
                        // the passphrase only for the login call.
                        var loggedIn = emumovies.Login(DownloadServiceAPI.Service.EmuMovies, settings.GetKeyValue("settings", "EmuMoviesUser"), MainClass.DecryptString(settings.GetKeyValue("settings", "EmuMoviesPass"), Strings.MyPassPhrase));
                        if (loggedIn)
                        {
                            _emumovies = true;
                        }
                        else
                        {
                            // show message if user and pass are correctly
                            ShowBox(MessageSyncForm.WarningIcon, "", "", "EmuMovies login error.", "Please make sure that your username and password are correct.");
                            continue;
                        }
                    }

                    /*---------------------------------------------------------------------------------
                    * Search for existing platform
                    * -------------------------------------------------------------------------------*/
                    // Get mame database
                    var mames = new XmlDocument();
                    // The XML database is loaded from a path relative to the current directory on
                    // every cover pass. This call is outside any try, so a missing or malformed
                    // file throws out of DoWork and ends the worker.
                    mames.Load(@"Databases\MAME.xml");
                    var mameNodes = mames.SelectNodes("menu/game");

                    /*---------------------------------------------------------------------------------
                    * Create platform list
                    * -------------------------------------------------------------------------------*/
                    // Get emumovies platform from system xml file.
                    var platformToDownload = String.Empty;
                    var hasMatchByName = false;
                    if (mameNodes != null)
                        foreach (XmlNode node in mameNodes)
                        {
                            // Matches the name attribute against systemId without regard to case.
                            // Every game node must carry a name attribute, and a matching one also
                            // an emumovies attribute. The loop does not stop at the first hit, so
                            // the last matching node wins.
                            if (node.Attributes == null || node.Attributes["name"].InnerText.ToLower() != systemId.ToLower())
                                continue;

                            hasMatchByName = true;
                            platformToDownload = node.Attributes["emumovies"].InnerText;
                        }

                    // With no match, systemId itself is used as the platform, e.g. "Nintendo 64"
                    // stays "Nintendo 64".
                    if (!hasMatchByName)
                        platformToDownload = systemId;

                    // The platform string found above is passed twice along with "grid". Only a
                    // result with Found set leads to a download; otherwise the cover step ends
                    // quietly.
                    var searchResult = emumovies.Search(platformToDownload, "grid", platformToDownload);

                    if (searchResult.Found)
                    {
                        // An existing cover is kept only when its CRC matches the one in the
                        // search result. A mismatch, or no file at all, leads to a download to the
                        // same path.
                        if (File.Exists(coverOutputPath + @"\" + rootFolder + ".mp4"))
                        {
                            // Calculate crc hash.
                            var crc32 = new Crc32();
                            var hashString = String.Empty;

                            using (var fs = File.Open(coverOutputPath + @"\" + rootFolder + ".mp4", FileMode.Open))
                            {
                                // Each hash byte becomes two lowercase hex digits, so bytes 0x0A,
                                // 0x1B, 0x2C, 0x3D give "0a1b2c3d". The file is opened with
                                // FileMode.Open and closed by the using block before any download
                                // replaces it.
                                foreach (var b in crc32.ComputeHash(fs)) hashString += b.ToString("x2");
                            }

                            // The remote CRC is lowercased to match the lowercase hex built above,
                            // so "0A1B2C3D" and "0a1b2c3d" count as equal and the file is kept.
                            if (hashString != searchResult.CRC.ToLower())
                            {
                                try
                                {
                                    // The target here is built by plain string joining rather than
                                    // through ResolveInFolder. A download failure is reported and
                                    // the cover step ends without a retry.
                                    DownloadFile(searchResult.DownloadURL, coverOutputPath + @"\" + rootFolder + ".mp4", systemId, @"\cover\", rootFolder + ".mp4");
                                }
                                catch (Exception ex)
                                {
                                    ProcessError("Error while trying to download.", ex);
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                DownloadFile(searchResult.DownloadURL, coverOutputPath + @"\" + rootFolder + ".mp4", systemId, @"\cover\", rootFolder + ".mp4");
                            }
                            catch (Exception ex)
                            {
                                ProcessError("Error while trying to download.", ex);
                            }
                        }
                    }
                }

                if (media == "video")
                {
                    /*--------------------------------------------------------------------------------------------------------------------------
                    * Movies
                    * -------------------------------------------------------------------------------------------------------------------------*/

                    if (!_emumovies)
                        continue;

                    // Only platform.ID is used, and it only places the platform into the search
                    // URL below.
                    var platform = default(DownloadServiceAPI.System);

                    // Videos are synced only when the system has createFolderForRom set to true.
                    // Otherwise this branch does nothing and the loop moves on to the next media
                    // kind.
                    if (createFolderForRom)
                    {
                        var outputVideosPath = String.Empty;
                        UpdateAction("Checking videos.");

                        // In single-ROM-folder mode the target comes from the system's database
                        // ini. If that ini is absent, videos are skipped for this system.
                        if (Convert.ToBoolean(settings.GetKeyValue("preferences", "UseSyncAllSingleRomFolder")))
                        {
                            // When the database ini exists but its Global MediaFolder does not
                            // exist on disk, a warning is shown and logged and videos are skipped.
                            // In this mode the folder is never created. When the ini itself is
                            // missing, videos are skipped with no message.
                            if (File.Exists(Path.Combine(settings.GetKeyValue("preferences", "syncallsinglefolder"), "Database", rootFolder + ".ini")))
                            {
                                var databaseFile = new IniFile();
                                databaseFile.Load(Path.Combine(settings.GetKeyValue("preferences", "syncallsinglefolder"), "Database", rootFolder + ".ini"));
                                if (Directory.Exists(databaseFile.GetKeyValue("Global", "MediaFolder")))
                                {
                                    outputVideosPath = databaseFile.GetKeyValue("Global", "MediaFolder");
                                }
                                else
                                {
                                    ShowBox(MessageSyncForm.WarningIcon, "", "", "System sync error.", "Database does not exist for " + rootFolder);
                                    SiAuto.Main.LogError(string.Format("Database for {0} does not exist.", rootFolder));
                                    continue;
                                }
                            }
                            else
                                continue;
                        }
                        else
                        {
                            // Without the single-folder mode, videos go to a per-system Video
                            // folder under syncallmediafolder. For example, rootFolder "Arcade"
                            // gives ...\Arcade\Video.
                            outputVideosPath = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Video";
                        }

                        var emumovies = new DownloadServiceAPI();

                        // An empty path skips folder creation. A creation failure shows a warning
                        // and returns, which ends the sync of every remaining media kind for this
                        // system, not just videos.
                        if (!Directory.Exists(outputVideosPath) && outputVideosPath != "")
                        {
                            try
                            {
                                Directory.CreateDirectory(outputVideosPath);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("Unable to create folder.", ex);
                                ShowBox(MessageSyncForm.WarningIcon, "", "", "Folder creation error.",
                                    "Plase make sure the destination folder is valid for <" + rootFolder + ">." +
                                    "\nValid folders i.e. D:\\Data\\Movies");
                                return;
                            }
                        }

                        // The login rule is the same as for covers. When the switch is "no", no
                        // login happens, and the session of the fresh API object goes into the
                        // search URL as it is.
                        if (systemsDatabases.GetKeyValue("preferences", "syncallmovieuser") != "no")
                        {
                            emumovies = new DownloadServiceAPI();
                            var loggedIn = emumovies.Login(DownloadServiceAPI.Service.EmuMovies, settings.GetKeyValue("settings", "EmuMoviesUser"), MainClass.DecryptString(settings.GetKeyValue("settings", "EmuMoviesPass"), Strings.MyPassPhrase));
                            if (loggedIn)
                            {
                                _emumovies = true;
                            }
                            else
                            {
                                // show message if user and pass are correctly
                                ShowBox(MessageSyncForm.WarningIcon, "", "", "EmuMovies login error.", "Please make sure that your username and password are correct.");
                                continue;
                            }
                        }

                        /*---------------------------------------------------------------------------------
                        * Search for existing platform
                        * -------------------------------------------------------------------------------*/
                        // Get mame database
                        var mames = new XmlDocument();
                        mames.Load(@"Databases\MAME.xml");
                        // The platform lookup repeats the cover lookup against Databases\MAME.xml.
                        // A load failure here is outside any try and ends the worker.
                        var mameNodes = mames.SelectNodes("menu/game");

                        /*---------------------------------------------------------------------------------
                        * Create platform list
                        * -------------------------------------------------------------------------------*/
                        // Get emumovies platform from system xml file.
                        var platformToDownload = String.Empty;
                        var hasMatchByName = false;
                        if (mameNodes != null)
                            foreach (XmlNode node in mameNodes)
                            {
                                // Same lookup as for covers: the last matching node wins and
                                // systemId is the fallback.
                                if (node.Attributes == null || node.Attributes["name"].InnerText.ToLower() != systemId.ToLower())
                                    continue;

                                hasMatchByName = true;
                                platformToDownload = node.Attributes["emumovies"].InnerText;
                            }

                        if (!hasMatchByName)
                            platformToDownload = systemId;

                        // GoodDatabase decides whether the system's XML game database is used.
                        // When it returns false, videos are skipped for this system.
                        if (!GoodDatabase(systemId, rootFolder))
                            continue;

                        var systems = new XmlDocument();
                        // The game list is read from
                        // syncallsinglefolder\Databases\rootFolder\rootFolder.xml, for example
                        // ...\Databases\Arcade\Arcade.xml. This load happens before the try below,
                        // so a failure here ends the worker.
                        systems.Load(settings.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + rootFolder + @"\" + rootFolder + ".xml");

                        var movies = systems.SelectNodes("menu/game");

                        // Game nodes are kept only when their index attribute parses as an int
                        // below 1000. For example, "5" and "-3" are kept, while "1000" and "abc"
                        // are dropped. Every game node must carry index and name attributes,
                        // because both are read without a null check. The list keeps the names in
                        // document order.
                        var nodes = movies.Cast<XmlNode>().Select(node => new { node, at = node.Attributes }).Where(
                            x =>
                            {
                                int n;
                                return x.at != null && int.TryParse(x.at["index"].InnerText, out n);
                            }).Where(
                                x =>
                                {
                                    int n;
                                    int.TryParse(x.at["index"].InnerText, out n);
                                    return n < 1000;
                                }).Select(
                                    x =>
                                        x.at["name"].InnerText).ToList();

                        // The names are joined with a trailing comma. For example, ["pacman",
                        // "galaga"] becomes "pacman,galaga," and an empty list becomes an empty
                        // string.
                        var romsJoin = nodes.Aggregate(string.Empty, (current, n) => current + n + ",");

                        platform.ID = platformToDownload;

                        // The joined names travel as the single posted form field onlinecheck; the
                        // platform id and session go in the URL path.
                        var values = new NameValueCollection { { "onlinecheck", romsJoin } };

                        // The search client here is built with 60000, a quarter of the 240000 used
                        // by the theme, image, wheel and title searches.
                        var wc = new WebDownload(60000);

                        // Everything from the search request to the last video download sits in
                        // this try. Any failure that is not caught inside, including a bad
                        // response, is reported once and the loop goes on to the next media kind.
                        try
                        {
                            var response = wc.UploadValues("http://api.emumovies.com/api/Media2/Search/1/1/" + platform.ID + "/0/ALL/RomList/" + emumovies._Session + "/", "POST", values);

                            var responseString = Encoding.UTF8.GetString(response);

                            if (responseString == null)
                            {
                                SiAuto.Main.LogError("Empty response from EmuMovies.");
                                continue;
                            }

                            // The response is written to Cache under the startup folder and then
                            // parsed from that file, so each video pass overwrites the cached
                            // copy. If the Cache folder does not exist, the write throws into the
                            // outer catch.
                            File.WriteAllText(System.Windows.Forms.Application.StartupPath + @"\Cache\EmuMovies_movies.xml", responseString);

                            var emuResults = new XmlDocument();
                            try
                            {
                                // A parse failure of the cached reply is logged, and the video
                                // step is skipped without touching any local file.
                                emuResults.Load(System.Windows.Forms.Application.StartupPath + @"\Cache\EmuMovies_movies.xml");
                            }
                            catch (Exception)
                            {
                                SiAuto.Main.LogError("Error Loading Emu Movies XML File");
                                continue;
                            }

                            var results = emuResults.SelectNodes("Results/Result");

                            var videos = new EmuMoviesResults();
                            // Only results marked Downloadable YES with MediaType VIDEO and Format
                            // MPEG-4 are kept. Each is mapped to its FileName, its Size as a byte
                            // count, and its DownloadSource URL. A Size that is not a number makes
                            // Convert.ToInt64 throw into the outer catch, which abandons every
                            // video for this system.
                            videos.AddRange(results.Cast<XmlNode>().Select(node => new { node, attributes = node.Attributes }).Where(
                                    x =>
                                        x.attributes != null && (x.attributes["Downloadable"].InnerText == "YES"
                                                         && (x.attributes["MediaType"].InnerText == "VIDEO"
                                                             && x.attributes["Format"].InnerText == "MPEG-4"))).Where(
                                    x =>
                                        x.attributes != null && x.attributes["Downloadable"].InnerText == "YES").Select(x => new EmuMoviesTranslate()
                                        {
                                            FileName = x.attributes["FileName"].InnerText,
                                            FileSize = Convert.ToInt64(x.attributes["Size"].InnerText),
                                            Url = x.attributes["DownloadSource"].InnerText,
                                        }));

                            // The total bar is shown and sized only when at least one video came
                            // back. It advances once for every listed video, whether or not that
                            // video is downloaded.
                            if (videos.Count > 0)
                            {
                                ShowTotalProgress(true);

                                int i = 0;

                                SetTotalProgressMax(videos.Count);

                                foreach (var video in videos)
                                {
                                    // A stop request between videos returns from DoWork, so the
                                    // kinds still left in _mediaToSync are not processed.
                                    if (_stop)
                                        return;

                                    CheckPause();

                                    i++;

                                    UpdateFile(video.FileName + ".mp4");
                                    // The counter starts at one for the first video. For example,
                                    // the third of 12 videos shows "Searching on local folder. 3
                                    // of 12."
                                    UpdateAction("Searching on local folder. " + i + " of " + videos.Count + ".");

                                    SetTotalProgressValueOne();

                                    // Each video is stored as its FileName plus .mp4 in the output
                                    // folder. A file that is not there is always downloaded.
                                    if (!File.Exists(outputVideosPath + @"\" + video.FileName + ".mp4"))
                                    {
                                        UpdateAction("Video rom not found.");
                                        UpdateFile(video.FileName + ".mp4");
                                        try
                                        {
                                            // ResolveInFolder runs inside the try, so a name it
                                            // rejects is reported like a failed download and the
                                            // loop goes on to the next video.
                                            DownloadFile(video.Url, ResolveInFolder(outputVideosPath, video.FileName + ".mp4"), rootFolder,
                                            media, video.FileName + ".mp4");
                                        }
                                        catch (Exception ex)
                                        {
                                            ProcessError("EmuMovies download error.", ex);
                                        }
                                    }
                                    else
                                    {
                                        var emuFileInfo = new FileInfo(outputVideosPath + @"\" + video.FileName + ".mp4");
                                        // An existing file is fetched again only when its length
                                        // in bytes differs from the listed size. For example, a
                                        // local 1048576 against a listed 2097152 triggers a
                                        // download, while equal sizes keep the file whatever its
                                        // content.
                                        if (emuFileInfo.Length != video.FileSize)
                                        {
                                            try
                                            {
                                                UpdateAction("Video rom not found.");
                                                UpdateFile(video.FileName + ".mp4");
                                                try
                                                {
                                                    DownloadFile(video.Url, ResolveInFolder(outputVideosPath, video.FileName + ".mp4"), rootFolder,
                                                    media, video.FileName + ".mp4");
                                                }
                                                catch (Exception ex)
                                                {
                                                    ProcessError("EmuMovies download error.", ex);
                                                }
                                            }
                                            catch (WebException ex)
                                            {
                                                ProcessError("EmuMovies sync error.", ex);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ProcessError("EmuMovies sync error.", ex);
                        }
                    }
                }

                if (media == "special")
                {
                    // Special images use the sync_special value as the selector in the search and
                    // download URLs. The exact value "no" skips them. The target folder is
                    // rootFolder\Images\Special under syncallmediafolder.
                    var specialId = systemsDatabases.GetKeyValue(systemId, "sync_special");
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\Special";

                    if (specialId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        // Folder creation here is outside any try, so a failure throws out of
                        // DoWork and ends the worker.
                        Directory.CreateDirectory(outputFolder);
                    }

                    // The folder's current files are described with LocalFileInfo and posted as
                    // JSON in the games field. The reply is read as a JSON array of file names,
                    // and every name in it is downloaded with no further local check.
                    var localFiles = Directory.GetFiles(outputFolder + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&special=" + specialId;
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var fields = new List<string>();

                    // The fields list holds the strings "0" through "999", which is 1000 entries,
                    // written with the invariant culture and posted as a JSON array.
                    for (var index = 0; index < 1000; index++)
                    {
                        fields.Add(index.ToString(CultureInfo.InvariantCulture));
                    }

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", JsonConvert.SerializeObject(fields) }
                    };

                    var client = new WebDownload(60000);
                    byte[] response;

                    try
                    {
                        // A failed search request is logged and shown as a warning, then returns.
                        // This ends the run for the remaining media kinds, not only for special
                        // images.
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        SiAuto.Main.LogError("Search request failed: {0}", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    foreach (var fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();

                        try
                        {
                            // The file name is URL-encoded for the query string, so "A & B.png" is
                            // sent as "A+%26+B.png". The raw name is resolved inside outputFolder
                            // for the target path, and a rejected or failed download is reported
                            // before the next name is tried.
                            DownloadFile(
                                "http://sync.example/forms/download.php?system=" + systemId + "&special=" + specialId + "&file=" +
                                HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder,
                                ResolveInFolder(outputFolder, fileName), systemId, media, fileName);
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Download Error", ex);
                        }
                    }
                }

                if (media == "letters")
                {
                    // Letter images follow the same flow as special images, with sync_letters as
                    // the selector and rootFolder\Images\Letters as the target folder.
                    var lettersId = systemsDatabases.GetKeyValue(systemId, "sync_letters");
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\Letters";

                    if (lettersId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    var localFiles = Directory.GetFiles(outputFolder + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&letters=" + lettersId;
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var fields = new List<string>();

                    // The fields list is built from the letters a to z (26 entries), then the
                    // digits 0 to 9 (10 entries), then "#", "-" and "_", giving 39 entries in that
                    // order.
                    for (var letter = 'a'; letter <= 'z'; letter++)
                    {
                        fields.Add(letter.ToString(CultureInfo.InvariantCulture));
                    }

                    for (var digit = 0; digit < 10; digit++)
                    {
                        fields.Add(digit.ToString(CultureInfo.InvariantCulture));
                    }

                    fields.Add("#");
                    fields.Add("-");
                    fields.Add("_");

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", JsonConvert.SerializeObject(fields) }
                    };

                    var client = new WebDownload(60000);
                    byte[] response;

                    try
                    {
                        // As with special images, a failed search request here ends the whole run
                        // after the warning.
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        SiAuto.Main.LogError("Search request failed: {0}", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    // Every returned name is downloaded in order. The stop flag and CheckPause are
                    // consulted before each one, and a failed file does not stop the others.
                    foreach (var fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();

                        try
                        {
                            DownloadFile(
                                "http://sync.example/forms/download.php?system=" + systemId + "&letters=" + lettersId + "&file=" +
                                HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder,
                                ResolveInFolder(outputFolder, fileName), systemId, media, fileName);
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Download Error.", ex);
                        }
                    }
                }

                if (media == "defaulttheme")
                {
                    // The find request returns one JSON object read as SearchResult. Located
                    // decides whether anything is fetched. Extension and Size describe the
                    // expected local file, and FileName is the name requested from the server.
                    var themeId = systemsDatabases.GetKeyValue(systemId, "sync_defaulttheme");
                    var json = new WebClient().DownloadString("http://sync.example/forms/find.php?system=" + systemId + "&defaulttheme=" + themeId);
                    var found = JsonConvert.DeserializeObject<SearchResult>(json);
                    // The default theme goes to the same rootFolder\Themes folder that the
                    // per-game themes branch fills.
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Themes";

                    if (themeId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    if (found.Located)
                    {
                        // The theme is saved as "Default" plus the remote extension, appended as
                        // it is, so a value of ".zip" gives Default.zip. A missing file is
                        // downloaded. An existing one is downloaded again only when its length
                        // differs from Size.
                        if (!File.Exists(outputFolder + @"\Default" + found.Extension))
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&defaulttheme=" + themeId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, "Default" + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("File download error.", ex);
                            }
                        }
                        else if (new FileInfo(outputFolder + @"\Default" + found.Extension).Length != found.Size)
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&defaulttheme=" + themeId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, "Default" + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("File download error.", ex);
                            }
                        }
                    }
                }

                if (media == "background")
                {
                    // The system background follows the same pattern as the default theme, with
                    // sync_background as the selector and Background plus the extension in
                    // rootFolder\Images\Backgrounds as the target.
                    var backgroundId = systemsDatabases.GetKeyValue(systemId, "sync_background");
                    var json = new WebClient().DownloadString("http://sync.example/forms/find.php?system=" + systemId + "&background=" + backgroundId);
                    var found = JsonConvert.DeserializeObject<SearchResult>(json);
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\Backgrounds";

                    if (backgroundId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    if (found.Located)
                    {
                        // The stop and pause checks sit inside each download case, so a stop with
                        // nothing to download does not end the run here.
                        if (!File.Exists(outputFolder + @"\Background" + found.Extension))
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&background=" + backgroundId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, "Background" + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("Background download error.", ex);
                            }
                        }
                        else if (new FileInfo(outputFolder + @"\Background" + found.Extension).Length != found.Size)
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&background=" + backgroundId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, "Background" + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("Background download error.", ex);
                            }
                        }
                    }
                }

                if (media == "systemwheel")
                {
                    var wheelId = systemsDatabases.GetKeyValue(systemId, "sync_systemwheel");
                    var json = new WebClient().DownloadString("http://sync.example/forms/find.php?system=" + systemId + "&systemwheel=" + wheelId);
                    var found = JsonConvert.DeserializeObject<SearchResult>(json);
                    // System wheels from every system share one Main Menu\Images\Wheel folder,
                    // each file named after its system's rootFolder. For example, rootFolder
                    // "Arcade" with ".png" gives Arcade.png.
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\Main Menu\Images\Wheel";

                    if (wheelId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    if (found.Located)
                    {
                        // A missing wheel is downloaded. An existing one is fetched again only on
                        // a size mismatch with the find result.
                        if (!File.Exists(outputFolder + @"\" + rootFolder + found.Extension))
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&systemwheel=" + wheelId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, rootFolder + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("System wheel download error.", ex);
                            }
                        }
                        else if (new FileInfo(outputFolder + @"\" + rootFolder + found.Extension).Length != found.Size)
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&systemwheel=" + wheelId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, rootFolder + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("File download error.", ex);
                            }
                        }
                    }
                }

                if (media == "systemvideo")
                {
                    var videoId = systemsDatabases.GetKeyValue(systemId, "sync_systemvideo");
                    var json = new WebClient().DownloadString("http://sync.example/forms/find.php?system=" + systemId + "&systemvideo=" + videoId);
                    var found = JsonConvert.DeserializeObject<SearchResult>(json);
                    // System videos share the Main Menu\Video folder, one file per system named
                    // rootFolder plus the remote extension. The same missing-or-size-mismatch rule
                    // decides the download.
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\Main Menu\Video";

                    if (videoId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    if (found.Located)
                    {
                        if (!File.Exists(outputFolder + @"\" + rootFolder + found.Extension))
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&systemvideo=" + videoId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, rootFolder + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("System video download error.", ex);
                            }
                        }
                        else if (new FileInfo(outputFolder + @"\" + rootFolder + found.Extension).Length != found.Size)
                        {
                            if (_stop)
                                return;

                            CheckPause();

                            try
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&systemvideo=" + videoId + "&file=" +
                                    HttpUtility.UrlEncode(found.FileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, rootFolder + found.Extension), systemId, media, found.FileName);
                            }
                            catch (Exception ex)
                            {
                                ProcessError("System video download error.", ex);
                            }
                        }
                    }
                }

                if (media == "themes")
                {
                    // Unlike the other branches, themes run only when sync_themes is exactly
                    // "yes". A missing or different value skips them.
                    if (systemsDatabases.GetKeyValue(systemId, "sync_themes") != "yes")
                        continue;

                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Themes";

                    if (!GoodDatabase(systemId, rootFolder))
                        continue;

                    var systems = new XmlDocument();
                    // The game database is read from the same rootFolder.xml path as for videos.
                    // This load is outside any try, so a failure ends the worker.
                    systems.Load(settings.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + rootFolder + @"\" + rootFolder + ".xml");
                    var games = systems.SelectNodes("menu/game");

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    // The name filter repeats the video one: only games whose index parses as an
                    // int below 1000 are sent, so a game with index "1200" never gets a theme
                    // here.
                    var gameNames = games.Cast<XmlNode>().Select(node => new { node, at = node.Attributes }).Where(
                        x =>
                        {
                            int n;
                            return x.at != null && int.TryParse(x.at["index"].InnerText, out n);
                        }).Where(
                            x =>
                            {
                                int n;
                                int.TryParse(x.at["index"].InnerText, out n);
                                return n < 1000;
                            }).Select(
                                x =>
                                    x.at["name"].InnerText).ToList();

                    var localFiles = Directory.GetFiles(outputFolder + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    // Themes are searched with the fixed selector "all", and the game names list
                    // travels as the fields value.
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&themes=all";
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var gameNamesJson = JsonConvert.SerializeObject(gameNames);

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", gameNamesJson }
                    };

                    // The theme, image, wheel and title searches use 240000 for the client, four
                    // times the value used for videos, special images and letters.
                    var client = new WebDownload(240000);
                    byte[] response;

                    try
                    {
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        SiAuto.Main.LogError("Search request failed: {0}", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    UpdateAction("Looking For ScreenShots at GameRevolution.com");

                    int i = 0;

                    // The maximum is set even when the result is empty, but the total bar is only
                    // shown when at least one name came back.
                    SetTotalProgressMax(searchResults.Count);
                    if (searchResults.Count > 0)
                        ShowTotalProgress(true);

                    foreach (string fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();
                        SetTotalProgressValueOne();

                        i++;

                        // The counter starts at one. For example, the second of 40 names shows
                        // "ScreenShot 2 of 40." This status text is shared with the image, wheel
                        // and title branches.
                        UpdateAction("ScreenShot " + i + " of " + searchResults.Count + ".");

                        try
                        {
                            // Each name is checked with SyncFile under the "gameThemes" key, with
                            // its extension removed first. For example, "Galaga (USA).zip" is
                            // checked as "Galaga (USA)". Only names for which SyncFile returns
                            // true are downloaded.
                            if (SyncFile(systemId, Path.GetFileNameWithoutExtension(fileName), "gameThemes"))
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&theme=" +
                                    HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder, ResolveInFolder(outputFolder, fileName),
                                    systemId, media, fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Theme download error.", ex);
                        }

                        // The file label is updated after the attempt, whether the name was
                        // downloaded, skipped by SyncFile or failed.
                        UpdateFile(fileName);
                    }
                }

                /*--------------------------------------------------------------------------------------------------------------------------
                    * Screenshots
                    * -------------------------------------------------------------------------------------------------------------------------*/
                if (media == "image")
                {
                    // Screenshots go to a folder named after the system's database value under
                    // rootFolder\Images. For example, database "Snap" gives
                    // ...\Arcade\Images\Snap.
                    var path = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\" + database;

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    var imageId = systemsDatabases.GetKeyValue(systemId, "sync_image");

                    // The folder is created before this "no" test, so it exists even when image
                    // sync is off for the system.
                    if (imageId == "no")
                        continue;

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // A false result from GoodDatabase skips screenshots before the game database
                    // is read.
                    if (!GoodDatabase(systemId, rootFolder))
                        continue;

                    var systems = new XmlDocument();
                    systems.Load(settings.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + rootFolder + @"\" + rootFolder + ".xml");
                    var games = systems.SelectNodes("menu/game");

                    var gameNames = games.Cast<XmlNode>().Select(node => new { node, at = node.Attributes }).Where(
                        x =>
                        {
                            int n;
                            return x.at != null && int.TryParse(x.at["index"].InnerText, out n);
                        }).Where(
                            x =>
                            {
                                int n;
                                int.TryParse(x.at["index"].InnerText, out n);
                                return n < 1000;
                            }).Select(
                                x =>
                                    x.at["name"].InnerText).ToList();

                    var localFiles = Directory.GetFiles(path + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&g=" + imageId;
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var gameNamesJson = JsonConvert.SerializeObject(gameNames);

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", gameNamesJson }
                    };

                    var client = new WebDownload(240000);
                    byte[] response;

                    try
                    {
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        SiAuto.Main.LogError("Image search request failed: {0}", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    // The reply is read as a JSON array of file names. Each name is then gated by
                    // SyncFile before it is downloaded.
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    UpdateAction("Looking For ScreenShots at GameRevolution.com");

                    int i = 0;

                    SetTotalProgressMax(searchResults.Count);
                    if (searchResults.Count > 0)
                        ShowTotalProgress(true);

                    foreach (string fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();
                        SetTotalProgressValueOne();

                        i++;

                        UpdateAction("ScreenShot " + i + " of " + searchResults.Count + ".");

                        try
                        {
                            // Screenshots are checked with the "cover" key in SyncFile, using the
                            // name without its extension.
                            if (SyncFile(systemId, Path.GetFileNameWithoutExtension(fileName), "cover"))
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&g=" + imageId + "&file=" +
                                    HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder, ResolveInFolder(path, fileName),
                                    systemId, media,
                                    fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Download Error", ex);
                        }

                        UpdateFile(fileName);
                    }
                }

                if (media == "wheel")
                {
                    // Game wheels go to rootFolder\Images\Wheel under syncallmediafolder, apart
                    // from the shared main-menu wheel folder used by system wheels.
                    var outputFolder = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\Wheel";
                    var wheelId = systemsDatabases.GetKeyValue(systemId, "sync_wheel");

                    if (wheelId == "no")
                        continue;

                    if (!Directory.Exists(outputFolder))
                    {
                        Directory.CreateDirectory(outputFolder);
                    }

                    var systems = new XmlDocument();

                    // Here the database check and the load share a try. A load failure is
                    // reported, and the step goes on with the document left unloaded.
                    try
                    {
                        if (!GoodDatabase(systemId, rootFolder))
                            continue;

                        systems.Load(settings.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + rootFolder + @"\" + rootFolder + ".xml");
                    }
                    catch (Exception ex)
                    {
                        ProcessError("Sync error.", ex);
                    }

                    var games = systems.SelectNodes("menu/game");

                    var gameNames = games.Cast<XmlNode>().Select(node => new { node, at = node.Attributes }).Where(
                        x =>
                        {
                            int n;
                            return x.at != null && int.TryParse(x.at["index"].InnerText, out n);
                        }).Where(
                            x =>
                            {
                                int n;
                                int.TryParse(x.at["index"].InnerText, out n);
                                return n < 1000;
                            }).Select(
                                x =>
                                    x.at["name"].InnerText).ToList();

                    var localFiles = Directory.GetFiles(outputFolder + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&w=" + wheelId;
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var gameNamesJson = JsonConvert.SerializeObject(gameNames);

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", gameNamesJson }
                    };

                    var client = new WebDownload(240000);
                    byte[] response;

                    try
                    {
                        // A failed search is reported through ProcessError, then shown as a
                        // warning, and the run ends for all media kinds still left.
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        ProcessError("Sync error.", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    UpdateAction("Looking For ScreenShots at GameRevolution.com");

                    int i = 0;

                    SetTotalProgressMax(searchResults.Count);
                    if (searchResults.Count > 0)
                        ShowTotalProgress(true);

                    foreach (var fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();

                        i++;

                        SetTotalProgressValueOne();

                        UpdateAction("ScreenShot " + i + " of " + searchResults.Count + ".");

                        try
                        {
                            // Wheels are checked with the "wheelart" key in SyncFile.
                            if (SyncFile(systemId, Path.GetFileNameWithoutExtension(fileName), "wheelart"))
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&w=" + wheelId + "&file=" +
                                    HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder,
                                    ResolveInFolder(outputFolder, fileName), systemId, media, fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Sync error.", ex);
                        }

                        UpdateFile(fileName);
                    }
                }

                /*--------------------------------------------------------------------------------------------------------------------------
                    * Titlescreen
                    * -------------------------------------------------------------------------------------------------------------------------*/
                if (media == "titlescreen")
                {
                    // Title screens go to a folder named after the system's system value under
                    // rootFolder\Images. For example, system "Titles" gives
                    // ...\Arcade\Images\Titles.
                    var path = settings.GetKeyValue("preferences", "syncallmediafolder") + @"\" + rootFolder + @"\Images\" + system;
                    var titleId = systemsDatabases.GetKeyValue(systemId, "sync_titlescreen");

                    if (titleId == "no")
                        continue;

                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    if (!GoodDatabase(systemId, rootFolder))
                        continue;

                    var systems = new XmlDocument();
                    systems.Load(settings.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + rootFolder + @"\" + rootFolder + ".xml");
                    var games = systems.SelectNodes("menu/game");

                    var gameNames = games.Cast<XmlNode>().Select(node => new { node, at = node.Attributes }).Where(
                        x =>
                        {
                            int n;
                            return x.at != null && int.TryParse(x.at["index"].InnerText, out n);
                        }).Where(
                            x =>
                            {
                                int n;
                                int.TryParse(x.at["index"].InnerText, out n);
                                return n < 1000;
                            }).Select(
                                x =>
                                    x.at["name"].InnerText).ToList();

                    var localFiles = Directory.GetFiles(path + @"\").Select(file => new LocalFileInfo(file)).ToList();
                    // The title search uses sync_titlescreen as its selector. As elsewhere, the
                    // folder listing travels as games and the filtered game names as fields.
                    var searchUrl = "http://sync.example/forms/search.php?system=" + systemId + "&t=" + titleId;
                    var localFilesJson = JsonConvert.SerializeObject(localFiles);
                    var gameNamesJson = JsonConvert.SerializeObject(gameNames);

                    var content = new NameValueCollection
                    {
                        { "apiKey", "YOUR_API_KEY" },
                        { "games", localFilesJson },
                        { "fields", gameNamesJson }
                    };

                    var client = new WebDownload(240000);
                    byte[] response;

                    try
                    {
                        response = client.UploadValues(searchUrl, "POST", content);
                    }
                    catch (Exception ex)
                    {
                        ProcessError("Sync error.", ex);
                        ShowBox(MessageSyncForm.WarningIcon, "", "", "GameRevolution Error", "");
                        return;
                    }

                    var result = Encoding.UTF8.GetString(response);
                    var searchResults = JsonConvert.DeserializeObject<List<string>>(result);

                    UpdateAction("Looking For ScreenShots at GameRevolution.com");

                    int i = 0;

                    SetTotalProgressMax(searchResults.Count);
                    if (searchResults.Count > 0)
                        ShowTotalProgress(true);

                    foreach (string fileName in searchResults)
                    {
                        if (_stop)
                            return;

                        CheckPause();

                        i++;

                        SetTotalProgressValueOne();

                        UpdateAction("ScreenShot " + i + " of " + searchResults.Count + ".");

                        try
                        {
                            // Title screens are checked with the "snap" key in SyncFile before
                            // download, using the name without its extension.
                            if (SyncFile(systemId, Path.GetFileNameWithoutExtension(fileName), "snap"))
                            {
                                DownloadFile(
                                    "http://sync.example/forms/download.php?system=" + systemId + "&t=" + titleId + "&file=" +
                                    HttpUtility.UrlEncode(fileName) + "&q=" + multiDiskFolder, ResolveInFolder(path, fileName),
                                    systemId, media, fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Download Error.", ex);
                        }

                        // The file label is updated after each attempt, so it shows the last name
                        // tried even when the download failed.
                        UpdateFile(fileName);
                    }
                }
            }
        }

        /// <summary>
        ///     Builds the local path for a file name inside the given folder
        /// </summary>
        private static string ResolveInFolder(string folder, string fileName)
        {
            // Both paths are made absolute with Path.GetFullPath, which also resolves "." and ".."
            // segments. The trailing backslash on root makes the prefix test match whole folder
            // names, so C:\Media does not accept C:\Media2\x.png.
            var root = Path.GetFullPath(folder + @"\");
            var full = Path.GetFullPath(folder + @"\" + fileName);

            // The resolved path must be longer than the folder itself and start with it, ignoring
            // letter case. With folder C:\M, the name "a.png" gives C:\M\a.png and passes.
            // "..\a.png" resolves to C:\a.png and an empty name resolves to the folder itself, and
            // both throw InvalidOperationException, which the callers' try blocks report.
            if (full.Length <= root.Length || !full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("File name does not stay inside the target folder: " + fileName);

            // The returned path is absolute, so DownloadFile receives the same target whatever the
            // current directory is.
            return full;
        }

        #endregion
    }
}
