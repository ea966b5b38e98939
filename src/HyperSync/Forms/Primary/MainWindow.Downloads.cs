/*
 * Runs the download side of the main window: fetching single files with live progress, checking
 * and restoring each mode's XML database, and updating status labels and progress bars from any
 * thread. DownloadFile starts an asynchronous WebClient transfer and pumps the message loop until
 * it ends; the progress and completion handlers feed the file label, network label and file
 * progress bar, sharing the stopwatch _sw, the _clientOut counter and timerDownload with it.
 * GoodDatabase parses the local database and, if it is corrupt and the user agrees, hands off to
 * DownloadDatabase, which asks the server for the file name matching the system and saves it under
 * the Databases folder from the settings file. SanitizeDatabase calls DownloadDatabase only when
 * that file is absent.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Speech.Synthesis;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Gurock.SmartInspect;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroForm
    {
        #region Threaded Methods
        
        /// <summary>
        /// Sets the file progress bar. Like every setter in this file, it marshals the assignment
        /// to the control's thread with a synchronous Invoke when called from another thread. Any
        /// exception, including ArgumentOutOfRangeException from a value outside the bar's range,
        /// is passed to ProcessError instead of reaching the caller.
        /// </summary>
        private void UpdateDownloadProgress(int value)
        {
            try
            {
                if (progressFile.InvokeRequired)
                {
                    progressFile.Invoke(new ThreadStart(() => progressFile.Value = value));
                }
                else
                {
                    progressFile.Value = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        private void ClientDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Speed is bytes received divided by 1024 and by the seconds on _sw, which
                // DownloadFile starts; for example, 512000 bytes after 4 seconds shows "125.00
                // Kb/сек" after the "received из total" counts.
                UpdateNetwork(e.BytesReceived + @" из " + e.TotalBytesToReceive + @" (" + (Convert.ToDouble(e.BytesReceived) / 1024 / _sw.Elapsed.TotalSeconds).ToString("0.00") + @" Kb/сек)");
                // 512000 of 2048000 bytes gives 25.0, and truncation gives 25. When the total size
                // is unknown, WebClient reports it as -1, and the bar stays at 0.
                double percentage = e.TotalBytesToReceive > 0 ? (double)e.BytesReceived / e.TotalBytesToReceive * 100 : 0;
                UpdateDownloadProgress((int)percentage);
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Handles the end of a download, whether it succeeded, failed or was cancelled. It is
        /// subscribed before the lambda in DownloadFile, and multicast handlers run in subscription
        /// order, so this reset is already done when DownloadFile's wait loop sees the result.
        /// </summary>
        private void ClientDownloadFileCompleted(object sender, EventArgs e)
        {
            try
            {
                // Reset stops the stopwatch and zeroes it, so the next DownloadFile's Start
                // measures speed from that download's first byte only.
                _sw.Reset();
                _clientOut = 0;
                timerDownload.Stop();
                UpdateFile("");
                UpdateNetwork("");
                UpdateDownloadProgress(0);
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Blocks the caller until one file has been downloaded to path, then records system, media
        /// and file in the log if the transfer succeeded. Each call creates a fresh WebClient in
        /// _client and attaches handlers only to that instance.
        /// </summary>
        private void DownloadFile(string url, string path, string system, string media, string file)
        {
            // Counts every attempt, including ones that later fail.
            _totalDownloads++;
            // Start resumes timing from zero because the completion handler reset _sw after the
            // previous download.
            _sw.Start();
            _clientOut = 0;
            timerDownload.Start();
            _client = new WebClient();
            _client.DownloadFileCompleted += ClientDownloadFileCompleted;
            _client.DownloadProgressChanged += ClientDownloadProgressChanged;
            AsyncCompletedEventArgs result = null;
            // Capturing the completion arguments gives the wait loop below a signal that the
            // completed event has actually run, which IsBusy alone does not give.
            _client.DownloadFileCompleted += (s, e) => result = e;
            // A path longer than 240 characters is shown to the user in a message box, and the
            // download still goes ahead afterwards.
            if (path.Length > 240)
            {
                MessageBox.Show(path);
            }
            _client.DownloadFileAsync(new Uri(url), path);

            // Pumps messages until the async download ends and its completion has been handled, so
            // the method returns only after the file is finished or has failed. If this runs on
            // the UI thread, the progress and completion events are delivered through this loop,
            // and the form stays responsive in the meantime.
            do
            {
                Application.DoEvents();
            } while (_client.IsBusy || result == null);

            // Only a file that came down is logged; a failed or cancelled download is not.
            if (result.Error == null && !result.Cancelled)
                UpdateLog(system, media, file);
        }

        #endregion

        #region Change UI labels (Threaded)

        /// <summary>
        /// Sets the current-file label text; DownloadFile's completion handler clears it with an
        /// empty string.
        /// </summary>
        public void UpdateFile(string value)
        {
            try
            {
                if (labelCurrentFile.InvokeRequired)
                {
                    labelCurrentFile.Invoke(new ThreadStart(() => labelCurrentFile.Text = value));
                }
                else
                {
                    labelCurrentFile.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Sets the current-system label text, using the same cross-thread pattern as the other
        /// label setters.
        /// </summary>
        public void UpdateSystem(string value)
        {
            try
            {
                if (labelCurrentSystem.InvokeRequired)
                {
                    labelCurrentSystem.Invoke(new ThreadStart(() => labelCurrentSystem.Text = value));
                }
                else
                {
                    labelCurrentSystem.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Sets the current-set label text, using the same cross-thread pattern.
        /// </summary>
        public void UpdateSet(string value)
        {
            try
            {
                if (labelCurrentSet.InvokeRequired)
                {
                    labelCurrentSet.Invoke(new ThreadStart(() => labelCurrentSet.Text = value));
                }
                else
                {
                    labelCurrentSet.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Sets the current-action label text, using the same cross-thread pattern.
        /// </summary>
        public void UpdateAction(string value)
        {
            try
            {
                if (labelCurrentAction.InvokeRequired)
                {
                    labelCurrentAction.Invoke(new ThreadStart(() => labelCurrentAction.Text = value));
                }
                else
                {
                    labelCurrentAction.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Sets the network label, which the progress handler fills with byte counts and speed and
        /// the completion handler clears.
        /// </summary>
        public void UpdateNetwork(string value)
        {
            try
            {
                if (labelCurrentNetwork.InvokeRequired)
                {
                    labelCurrentNetwork.Invoke(new ThreadStart(() => labelCurrentNetwork.Text = value));
                }
                else
                {
                    labelCurrentNetwork.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Shows or hides the overall progress bar.
        /// </summary>
        public void ShowTotalProgress(bool value)
        {
            try
            {
                if (totalProgress.InvokeRequired)
                {
                    totalProgress.Invoke(new ThreadStart(() => totalProgress.Visible = value));
                }
                else
                {
                    totalProgress.Visible = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Sets the overall bar's maximum, which bounds the values later passed to
        /// SetTotalProgressValue and SetTotalProgressValueOne.
        /// </summary>
        public void SetTotalProgressMax(int value)
        {
            try
            {
                if (totalProgress.InvokeRequired)
                {
                    totalProgress.Invoke(new ThreadStart(() => totalProgress.Maximum = value));
                }
                else
                {
                    totalProgress.Maximum = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        public void SetTotalProgressValue(int value)
        {
            try
            {
                if (totalProgress.InvokeRequired)
                {
                    totalProgress.Invoke(new ThreadStart(() => totalProgress.Value = value));
                }
                else
                {
                    totalProgress.Value = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Advances the overall bar by one step. Stepping past Maximum throws inside the setter,
        /// and that exception goes to ProcessError.
        /// </summary>
        public void SetTotalProgressValueOne()
        {
            try
            {
                if (totalProgress.InvokeRequired)
                {
                    totalProgress.Invoke(new ThreadStart(() => totalProgress.Value++));
                }
                else
                {
                    totalProgress.Value++;
                }
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
        }

        /// <summary>
        /// Keeps the UI responsive while _pause is true and returns once it is cleared. At least
        /// one DoEvents pass runs even when the form is not paused.
        /// </summary>
        private void CheckPause()
        {
            do
            {
                Application.DoEvents();
            } while (_pause);
        }

        /// <summary>
        /// Returns true when the local XML parses, or when the user agrees to a restore and
        /// DownloadDatabase brings the file down. A missing file only shows a message and returns
        /// false.
        /// </summary>
        public bool GoodDatabase(string system, string databaseName)
        {
            // The settings file is loaded again on every call, so a changed sync folder takes
            // effect without restarting.
            SiAuto.Main.LogMessage(@"Проверяю базу данных режима: " + databaseName);
            var iniEditor = new IniFile();
            iniEditor.Load(_settingsFile);

            // The database path is built as folder\Databases\name\name.xml, where the folder is
            // the syncallsinglefolder key in the preferences section.
            if (File.Exists(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml"))
            {
                try
                {
                    var newXMLData = new XmlDocument();
                    // With no resolver, external DTDs and entities in the file are not fetched
                    // while parsing.
                    newXMLData.XmlResolver = null;
                    // Only a successful parse counts as a good database; the document is discarded
                    // right after.
                    newXMLData.Load(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml");
                    SiAuto.Main.LogMessage(@"База данных режима " + databaseName + @" в порядке.");
                    return true;
                }
                catch (XmlException)
                {
                    // Only XmlException is handled here, so I/O errors while reading propagate to
                    // the caller.
                    SiAuto.Main.LogWarning(@"База данных режима " + databaseName + @" повреждена.");
                    
                    // If the user answers anything other than Yes, control falls through to the
                    // false return below.
                    var rs = ShowBox("База данных повреждена.", "Хотите, чтобы мы её восстановили?", "", YesNoButton, "База данных режима: " + databaseName + " повреждена.");
                    if (rs == DialogResult.Yes)
                    {
                        SiAuto.Main.LogMessage(@"Выбрано восстановить базу данных.");
                        return DownloadDatabase(system, databaseName);
                    }
                    SiAuto.Main.LogWarning(@"Выбрано не восстанавливать базу данных.");
                }
            }
            else
            {
                SiAuto.Main.LogWarning(@"Не найдена база данных режима: " + databaseName + @".");
                ShowBox("Не найдена локальная база данных.", "", "", CloseButton, "База данных режима не найдена.");
            }
            return false;
        }

        public bool DownloadDatabase(string system, string databaseName)
        {
            try
            {
                // Returns without any server request when databaseName is "Режим" or empty.
                if (databaseName == @"Режим" || databaseName == "")
                    return false;
                // Fetches a fresh copy of the database for system and returns true only after it
                // has been saved and announced. Every failure is logged or shown and ends in
                // false.
                SiAuto.Main.LogMessage(@"Получаю ссылку на базу данных режима: " + system + @".");
                var iniEditor = new IniFile();
                // The check covers _systemsFile, but the settings loaded next come from
                // _settingsFile.
                if (!File.Exists(_systemsFile))
                {
                    SiAuto.Main.LogError(@"Не найден файл списка режимов.");
                    ShowBox("Не найдена локальная база данных.", "", "", CloseButton, @"База данных режима не найдена.");
                    return false;
                }
                iniEditor.Load(_settingsFile);

                // When a database file already exists, it is first copied into Base under the
                // startup folder, overwriting an earlier copy there.
                if (File.Exists(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml"))
                {
                    SiAuto.Main.LogWarning(@"Не найдена локальная база данных загруженного режима: " + Application.StartupPath + @"\base.xml");
                    SiAuto.Main.LogMessage(@"Пробую скопировать её из основной.");
                    // Base is created on demand; if that fails, the method stops before any copy
                    // or server request.
                    if (!Directory.Exists(Application.StartupPath + @"\Base\"))
                    {
                        try
                        {
                            SiAuto.Main.LogMessage(@"Создаю каталог Base\ в корне программы.");
                            Directory.CreateDirectory(Application.StartupPath + @"\Base\");
                        }
                        catch (Exception ex)
                        {
                            ProcessError("Ошибка программы.", ex);
                            ShowBox("Не найдена локальная база данных.", "", "", CloseButton, @"База данных режима не найдена.");
                            return false;
                        }
                    }

                    SiAuto.Main.LogMessage(@"Пробую скопировать базу данных из основного каталога.");
                    File.Copy(
                        iniEditor.GetKeyValue(
                            "preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml",
                        Application.StartupPath + @"\Base\" + databaseName + @".xml", true);
                }
                SiAuto.Main.LogMessage(@"Веду подсчёт.");
                // The request posts two form fields, auth and op, and the response is expected to
                // be XML.
                var nvc = new NameValueCollection { { @"auth", @"YOUR_AUTH_KEY" }, { @"op", @"QXA1xDYhmRtliYKgdOP=" } };
                var webclient = new WebClient();
                byte[] response =
                    webclient.UploadValues("https://updates.example/Site/API/Download.php", "POST",
                        nvc);
                // The response bytes are decoded as UTF-8 and re-encoded into a memory stream at
                // position 0, so XmlDocument reads them from the start.
                string returnValue = Encoding.UTF8.GetString(response);
                var toBytes = Encoding.UTF8.GetBytes(returnValue);
                var stream = new MemoryStream(toBytes);
                stream.Flush();
                stream.Position = 0;
                var xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);
                // Selects every Download element that is a child of a Downloads element anywhere
                // in the response.
                XmlNodeList downloads = xmlDoc.SelectNodes(@"//Downloads/Download");
                string downloadFile = string.Empty;
                if (downloads != null)
                    foreach (XmlNode node in downloads)
                    {
                        // Names are compared case-insensitively with ToLower. No loop exit follows
                        // a match, so with several matching entries the last one's File attribute
                        // wins; for example, entries A.xml and B.xml for the same system give
                        // B.xml.
                        if (node.Attributes != null && node.Attributes["Name"].InnerText.ToLower() == system.ToLower())
                        {
                            SiAuto.Main.LogMessage(string.Format("Нашёл {0}.", node.Attributes["File"].InnerText));
                            downloadFile = node.Attributes["File"].InnerText;
                        }
                    }
                // Without a matching entry there is no file to fetch, and the local database stays.
                if (downloadFile == string.Empty)
                    return false;
                try
                {
                    // The per-database folder is created before writing, because DownloadFile does
                    // not create missing directories.
                    if (
                        !Directory.Exists(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\"))
                        Directory.CreateDirectory(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName +
                                                  @"\");
                }
                catch (Exception ex)
                {
                    ProcessError("Ошибка программы.", ex);
                    return false;
                }
                try
                {
                    var client = new WebClient();
                    // The synchronous download writes straight to the database path and replaces
                    // any existing file.
                    client.DownloadFile("https://updates.example/Site/API/Base/" + downloadFile,
                        iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName +
                        @".xml");
                }
                catch (Exception ex)
                {
                    // A network or write failure is reported with a message asking the user to
                    // check the connection, and the method returns false.
                    ProcessError(@"Не удалось скачать базу данных. Проверьте подключение к интернету и повторите попытку.", ex);
                    return false;
                }
                SiAuto.Main.LogMessage(string.Format(@"База данных режима {0} успешно загружена.", (iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml")));
                // The announcement is spoken synchronously, so the method returns only after
                // speech finishes. The synthesizer is disposed afterwards.
                using (var player = new SpeechSynthesizer())
                    player.Speak(@"Загружена база данных режима " + system);
                return true;
            }
            catch (Exception ex)
            {
                ProcessError("Ошибка программы.", ex);
            }
            return false;
        }

        /// <summary>
        /// Despite the log wording, nothing is deleted here. A download is attempted only when the
        /// database XML is absent, and DownloadDatabase's result is not used, so callers cannot
        /// tell whether it succeeded.
        /// </summary>
        public void SanitizeDatabase(string system, string databaseName)
        {
            try
            {
                SiAuto.Main.LogMessage(@"Удаляю базу данных режима " + databaseName + @" для последующей загрузки.");
                var iniEditor = new IniFile();
                // Without the settings file there is no folder to check, so the method only logs
                // and returns.
                if (!File.Exists(_settingsFile))
                {
                    SiAuto.Main.LogError(@"Не найден файл параметров и списка режимов.");
                    return;
                }
                iniEditor.Load(_settingsFile);

                if (!File.Exists(iniEditor.GetKeyValue("preferences", "syncallsinglefolder") + @"\Databases\" + databaseName + @"\" + databaseName + @".xml"))
                {
                    SiAuto.Main.LogWarning(string.Format("База данных {0} не найдена.", databaseName));
                    DownloadDatabase(system, databaseName);
                }
            }
            catch (Exception ex)
            {
                ProcessError("Я ошибка программы.", ex);
            }
        }

        #endregion
    }
}
