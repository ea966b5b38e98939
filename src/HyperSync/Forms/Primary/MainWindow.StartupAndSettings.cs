/*
 * Runs the main window's startup and settings work. A background startup worker checks the
 * settings file and connectivity, then loads the news feed and logs in to the HyperBase and
 * EmuMovies services, showing progress through the status label and spinner. The login methods
 * read credentials from the INI settings file and set shared fields such as _hyperbase,
 * _emumovies, UserId, MemberLevel, NagScreen and _canShow, and they update icons, the link text
 * and the avatar tile. The worker runs off the UI thread, so small wrappers route control updates
 * through Invoke when a control needs it. The remaining handlers save the user's choices through
 * SaveSettings, and both logins run again after the accounts dialog closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Media;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Download_Service_API;
using Gurock.SmartInspect;
using HyperSync.Forms.Secondary;
using HyperSync.Methods;
using HyperSync.Methods.HyperBase;
using HyperSync.Properties;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using TextBox = MetroFramework.Controls.MetroTextBox;
using Timer = System.Timers.Timer;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroForm
    {
        /// <summary>
        /// Validate the user to ensure he can use the services
        /// </summary>
        private void LoginEmuMovies()
        {
            // Without a settings file the method warns and returns, leaving _emumovies, the icon
            // and the colors as they were.
            if (!(File.Exists(_settingsFile)))
            {
                SiAuto.Main.LogWarning(Strings.ThereIsNoSe);
                ShowBox(Resources.error, "", "", Strings.ThereWasAnErr, Strings.SubmitErrorOnlyi);
                return;
            }

            try
            {
                var iniFile = new IniFile();
                iniFile.Load(_settingsFile);

                // A username value equal to Strings.False means no EmuMovies account is set up, so
                // no login is tried and nothing else changes.
                if (iniFile.GetKeyValue(Strings.GARVALOR, Strings.EmuMoviesUsernam) == Strings.False) return;


                SiAuto.Main.LogMessage(Strings.AttemptingToLo);

                var api = new DownloadServiceAPI();
                // The stored password is decrypted with the passphrase before it is sent; Login
                // returns true only when the service accepts the credentials.
                var status = api.Login(DownloadServiceAPI.Service.EmuMovies,
                    iniFile.GetKeyValue(Strings.GARVALOR, Strings.EmuMoviesUsernam),
                    EncryptStringSample.MainClass.DecryptString(
                        iniFile.GetKeyValue(Strings.GARVALOR, Strings.EmuMoviesPasswor), Strings.MyPassPhrase));

                UpdateEmuMoviesIcon(status);

                if (status)
                {
                    SiAuto.Main.LogMessage(string.Format(Strings.LoginSuccessfulH, iniFile.GetKeyValue(Strings.GARVALOR, Strings.EmuMoviesUsernam)));
                    _emumovies = true;
                }
                else
                {
                    SiAuto.Main.LogWarning(Strings.CouldNotDownlo);
                    ShowBox(Resources.error, "", "", Strings.WarningThereIsA, Strings.LoginNotValid);
                    _emumovies = false;
                }

                // Both color refreshes run after _emumovies has been assigned, whichever branch
                // was taken.
                UpdateHyperBaseColor();
                UpdateEmuMoviesColor();
            }
            catch (Exception ex)
            {
                // Any exception, from loading the file, decrypting or the service call, goes to
                // ProcessError, and _emumovies keeps its earlier value.
                ProcessError(Strings.ErrorConnectingT, ex);
            }
        }

        /// <summary>
        /// Wrapper for accessing the link text
        /// </summary>
        private void UpdateLinkText(string value)
        {
            try
            {

                // The startup worker calls this through LoginHyperBase off the UI thread, so the
                // text is set through Invoke in that case and directly otherwise.
                if (metroLink3.InvokeRequired)
                {
                    metroLink3.Invoke(new ThreadStart((() => { metroLink3.Text = value; })));
                }
                else
                {
                    metroLink3.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.COULDNTHIDEDAD, ex);
            }
        }

        /// <summary>
        /// Validate the user to ensure he can use the services
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoginHyperBase()
        {
            // The IniFile is created before the existence check, but it is only loaded once the
            // file is known to exist.
            var iniFile = new IniFile();

            if (!(File.Exists(_settingsFile)))
            {
                SiAuto.Main.LogWarning(Strings.ThereIsNoSe);
                ShowBox(Resources.error, "", "", Strings.FollowingArtifactsDoNot, Strings.SubmitErrorOnlyi);
                return;
            }

            try
            {
                iniFile.Load(_settingsFile);

                // A login is only tried when a username is stored; otherwise the method just logs
                // the warning in the else branch.
                if (iniFile.GetKeyValue(Strings.GARVALOR, Strings.HyperbaseUsername) != Strings.False)
                {
                    var user = WindowsIdentity.GetCurrent();
                    var windowsIdentity = WindowsIdentity.GetCurrent();
                    // The login request carries the username, the decrypted password, the MAC
                    // address, the machine name, the Windows account name and the domain SID of
                    // the current account. If that SID has no domain part, AccountDomainSid is
                    // null, ToString throws, and the outer catch handles it.
                    var login = new Login
                    {
                        Username = iniFile.GetKeyValue(Strings.GARVALOR, Strings.HyperbaseUsername),
                        Password = EncryptStringSample.MainClass.DecryptString(iniFile.GetKeyValue(Strings.GARVALOR, Strings.HyperbasePassword), Strings.MyPassPhrase),
                        MacAddress = new MacAddress().GetMacAddress(),
                        MachineName = Environment.MachineName,
                        WindowsName = user.Name,
                        SystemId = windowsIdentity.User.AccountDomainSid.ToString()
                    };

                    var status = login.IsAuthinticated();

                    // Only Gold and Platinum count as a successful login. Banned gets its own
                    // branch, and any other level falls to the failure branch.
                    var b = (status == MemberShipType.Gold || status == MemberShipType.Platinum);

                    UpdateHyperBaseIcon(b);

                    if (b)
                    {
                        UserId = login.UserId;
                        _hyperbase = true;
                        UpdateLinkText(Strings.LOGOUT);
                        // The avatar URI is written and the file saved before UpdatePhoto runs,
                        // because UpdatePhoto reloads the settings from disk and would otherwise
                        // read the old value.
                        iniFile.SetKeyValue(Strings.GARVALOR, Strings.uri, login.Avatar);
                        iniFile.Save(_settingsFile);
                        UpdateName(iniFile.GetKeyValue(Strings.GARVALOR, Strings.HyperbaseUsername.ToLower()));

                        SiAuto.Main.LogMessage(string.Format(Strings.LoginSuccessfulH1, status.ToString()));

                        // An avatar value equal to Strings.False means there is no photo to fetch,
                        // so the tile keeps its current image.
                        if (iniFile.GetKeyValue(Strings.GARVALOR, Strings.uri) != Strings.False)
                        {
                            UpdatePhoto();
                        }

                        MemberLevel = status;

                        // For a Gold member, the first successful login hides this window, shows
                        // the _subscribe dialog modally and then shows the window again.
                        // Incrementing NagScreen means a later call, such as from
                        // metroTile1_Click, skips this while the counter stays nonzero. Platinum
                        // members never see it.
                        if (NagScreen == 0)
                        {
                            if (MemberLevel == MemberShipType.Gold)
                            {
                                // Hide and Show go through Invoke because this method runs both
                                // from the startup worker and from the UI-thread click handler.
                                if (InvokeRequired)
                                {
                                    Invoke(new ThreadStart(Hide));
                                }
                                else
                                {
                                    Hide();
                                }

                                if (_subscribe.InvokeRequired)
                                {
                                    _subscribe.Invoke(new ThreadStart((() => _subscribe.ShowDialog())));
                                }
                                else
                                {
                                    _subscribe.ShowDialog();
                                }

                                if (InvokeRequired)
                                {
                                    Invoke(new ThreadStart(Show));
                                }
                                else
                                {
                                    Show();
                                }

                                axWindowsMediaPlayer1.Ctlcontrols.stop();

                                NagScreen++;
                            }
                        }

                        // _canShow is set only on this successful path; a failed or banned login
                        // leaves it unchanged.
                        _canShow = true;
                    }
                    else if (status == MemberShipType.Banned)
                    {
                        // For a banned account the message is shown and Application.Exit is
                        // requested; _hyperbase is not changed, and the method returns normally
                        // after the exit request.
                        SiAuto.Main.LogError(Strings.YouHaveBeenBa);
                        ShowBox(Resources.error, "", "", Strings.YouHaveBeenBa1, Strings.PleaseContactYo);
                        Application.Exit();
                    }
                    else
                    {
                        // On a failed login the link offers LOGIN again and _hyperbase is cleared
                        // before the warning box is shown.
                        UpdateLinkText(Strings.LOGIN);
                        SiAuto.Main.LogWarning(Strings.HyperSyncYouA);
                        _hyperbase = false;
                        ShowBox(Resources.error, "", "", Strings.WarningThereIsA, Strings.FailedToLoginI);
                    }
                }
                else
                {
                    SiAuto.Main.LogWarning(Strings.CouldNotDownlo1);
                }
            }
            catch (Exception ex)
            {
                // An exception here leaves _hyperbase, UserId and MemberLevel with their earlier
                // values.
                ProcessError(Strings.ErrorConnectingT, ex);
            }
        }

        public string GetPublicIp()
        {
            string ip;
            try
            {
                // Downloads a page and cuts out the text between a marker and the last quote
                // character, then accepts it only if it parses as an IP address.
                var request = WebRequest.Create(Strings.httpwwwwhatismyi);

                using (var response = request.GetResponse())
                using (var stream = new StreamReader(response.GetResponseStream()))
                    ip = stream.ReadToEnd();

                // The start index is 9 characters past where the marker begins. For example, a
                // marker at index 20 gives start 29, and a last quote at index 40 gives a
                // 11-character substring. A missing marker makes IndexOf return -1, so start
                // becomes 8.
                var start = ip.IndexOf(Strings.ValueString, StringComparison.Ordinal) + 9;
                var end = ip.LastIndexOf(Strings.QuoteString, StringComparison.Ordinal);

                // If end falls before start, Substring throws ArgumentOutOfRangeException, which
                // lands in the catch below.
                ip = ip.Substring(start, end - start);

                // The result decides the connection flag: a parsed address returns the text and
                // sets it true, and unparseable text returns Strings.Empty and sets it false.
                if (IPAddress.TryParse(ip, out _))
                {
                    _isInternetConnected = true;
                    return ip;
                }

                _isInternetConnected = false;

                return Strings.Empty;
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ValueFailed, ex);
                _isInternetConnected = false;
                // After any exception the caller gets Strings.NoInternetConn rather than an
                // address, so callers must not treat the result as an IP without checking.
                ip = Strings.NoInternetConn;
                return ip;
            }
        }

        /// <summary>
        /// Validates that the web API can be reached
        /// </summary>
        public bool CheckInternet()
        {
            SiAuto.Main.LogMessage(Strings.AttemptingToLo1);

            try
            {
                using (var ping = new Ping())
                {
                    var buffer = Encoding.ASCII.GetBytes(Strings.abc);

                    try
                    {
                        // The ping waits up to 10000 ms and sends the ASCII bytes of Strings.abc
                        // as its payload.
                        var reply = ping.Send(Strings.clients11dropboxcom, 10000, buffer);

                        // A reply that is not Success returns false without logging and without
                        // changing _isInternetConnected, so the field keeps whatever value it had
                        // before.
                        var ok = reply != null && reply.Status == IPStatus.Success;

                        if (ok)
                        {
                            SiAuto.Main.LogMessage(Strings.WebAPIIsAvaila);
                            _isInternetConnected = true;
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        // An exception from Send is logged as a warning and clears the flag, and
                        // the method then returns false.
                        SiAuto.Main.LogWarning(Strings.WebAPIIsNotAva);
                        _isInternetConnected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers creating and disposing the Ping object.
                ProcessError(Strings.AnErrorOccurred, ex);
                return false;
            }

            return false;
        }

        private void UpdateNetworkAddress()
        {
        }

        private void backgroundWorkerStartup_DoWork(object sender, DoWorkEventArgs e)
        {
            SiAuto.Main.LogMessage(Strings.BACKGROUND_WORKER_STARTUP_DO_WOR);

            // The spinner and status label are shown first so progress is visible during the
            // network calls; both are hidden again at the end of the method.
            RunSpinner(true);
            StatusVisible(true);

            var iniFile = new IniFile();

            if (!(File.Exists(_settingsFile)))
            {
                SiAuto.Main.LogError(Strings.ERROR_SOMETHING_WENT_WRON);
                ShowBox(Resources.error, "", "", Strings.THE_SETTINGS_FILE_WAS_NOT_, Strings.ERROR);
                // A missing settings file ends the application here, and the return skips the
                // spinner and status cleanup below.
                Application.Exit();
                return;
            }

            iniFile.Load(_settingsFile);

            // The startup decision reads _isInternetConnected rather than the return value. After
            // a non-success ping reply, the field's earlier value decides which branch runs.
            CheckInternet();

            if (_isInternetConnected)
            {
                UpdateNetworkAddress();

                StatusText(Strings.OBTAINING_NEWS);
                LoadNewsFeed();

                StatusText(Strings.OBTAINING_ACCOUNTS);
                // HyperBase logs in before EmuMovies, so the HyperBase color refresh inside
                // LoginEmuMovies comes after _hyperbase has been set.
                LoginHyperBase();

                StatusText(Strings.OBTAINING_EMUMOVIES_ACCOUNT_IN);
                LoginEmuMovies();

                if (_hyperbase)
                {
                    // The chime plays only when the HyperBase login succeeded during this startup
                    // or earlier left _hyperbase true.
                    new SoundPlayer(Resources.chime).Play();
                }
            }
            else
            {
                SiAuto.Main.LogMessage(Strings.EitherYouDontH);

                // Offline, no login is attempted and the news box shows a notice instead of the
                // feed.
                UpdateNews(Strings.IMPORTANTCOMPLETE);
            }

            RunSpinner(false);

            StatusVisible(false);
        }

        private void StatusVisible(bool value)
        {
            try
            {
                // The status label, its text and the spinner are all changed from the startup
                // worker, so each wrapper uses Invoke when called off the UI thread.
                if (metroLabelStatus.InvokeRequired)
                {
                    metroLabelStatus.Invoke(new ThreadStart((() => { metroLabelStatus.Visible = value; })));
                }
                else
                {
                    metroLabelStatus.Visible = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ERROR_OCCURED_TRYING_TO, ex);
            }
        }

        private void StatusText(string value)
        {
            try
            {
                if (metroLabelStatus.InvokeRequired)
                {
                    metroLabelStatus.Invoke(new ThreadStart((() => { metroLabelStatus.Text = value; })));
                }
                else
                {
                    metroLabelStatus.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.AN_ERROR_OCCURED_TRYIN, ex);
            }
        }

        private void RunSpinner(bool value)
        {
            try
            {
                if (metroProgressSpinner1.InvokeRequired)
                {
                    metroProgressSpinner1.Invoke(new ThreadStart((() => { metroProgressSpinner1.Visible = value; })));
                }
                else
                {
                    metroProgressSpinner1.Visible = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.AN_ERROR_OCCURRED_TRYI, ex);
            }
        }

        /// <summary>
        /// Behavioral function to Resize Images appropriately
        /// </summary>
        public static Image ResizeImage(Image image, Size size, bool preserveAspectRatio = true)
        {
            // With aspect ratio kept, the smaller of the two scale factors is used so the result
            // fits inside size. For example, 800x600 into 200x200 gives factors 0.25 and 0.333, so
            // the output is 200x150. The int casts truncate, and a side that rounds to 0, such as
            // 1000x1 into 100x100 giving 100x0, makes the Bitmap constructor throw. The caller
            // owns the new bitmap, and the source image is left untouched.
            int newWidth;
            int newHeight;
            if (preserveAspectRatio)
            {
                int origWidth = image.Width;
                int origHeight = image.Height;
                var percentWidth = size.Width / (float)origWidth;
                var percentHeight = size.Height / (float)origHeight;
                var percent = percentHeight < percentWidth ? percentHeight : percentWidth;
                newWidth = (int)(origWidth * percent);
                newHeight = (int)(origHeight * percent);
            }
            else
            {
                newWidth = size.Width;
                newHeight = size.Height;
            }
            Image newImage = new Bitmap(newWidth, newHeight);
            using (var graphicsHandle = Graphics.FromImage(newImage))
            {
                graphicsHandle.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphicsHandle.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return newImage;
        }

        /// <summary>
        /// Update the image
        /// </summary>
        private void UpdatePhoto()
        {
            // The settings are reloaded from disk on each call, so the avatar URI must already be
            // saved, as LoginHyperBase does. Both branches do the same work; one runs it through
            // metroTile5's Invoke when called off the UI thread.
            try
            {
                SiAuto.Main.LogMessage(Strings.EnteringUpdatePh);

                if (metroTile5.InvokeRequired)
                {
                    metroTile5.Invoke(new ThreadStart(delegate
                    {
                        var iniFile = new IniFile();
                        iniFile.Load(_settingsFile);

                        if (iniFile.GetKeyValue(Strings.GARVALOR, Strings.uri) != Strings.False)
                        {
                            try
                            {
                                var request = WebRequest.Create(iniFile.GetKeyValue(Strings.GARVALOR, Strings.uri));

                                using (var response = request.GetResponse())
                                {
                                    using (var stream = response.GetResponseStream())
                                    {
                                        if (stream != null) metroTile5.Image = Image.FromStream(stream);
                                        SiAuto.Main.LogMessage(Strings.Created);
                                    }
                                }
                                

                                // The tile is resized to the downloaded image's pixel size.
                                if (metroTile5.Image != null)
                                {
                                    metroTile5.Width = metroTile5.Image.Width;
                                    metroTile5.Height = metroTile5.Image.Height;
                                }
                            }
                            catch (WebException)
                            {
                                // A WebException, such as a missing profile image, falls back to a
                                // camera picture chosen to match the Light or Dark theme.
                                SiAuto.Main.LogMessage(Strings.ProfileImageDoe);
                                metroTile5.Image = (Theme == MetroThemeStyle.Light ? Resources.bcamera : Resources.camera);
                            }
                        }
                    }));
                }
                else
                {
                    var iniFile = new IniFile();
                    iniFile.Load(_settingsFile);

                    if (iniFile.GetKeyValue(Strings.GARVALOR, Strings.uri) != Strings.False)
                    {
                        try
                        {
                            var request = WebRequest.Create(iniFile.GetKeyValue(Strings.GARVALOR, Strings.uri));

                            using (var response = request.GetResponse())
                            {
                                using (var stream = response.GetResponseStream())
                                {
                                    if (stream != null) metroTile5.Image = Image.FromStream(stream);
                                    SiAuto.Main.LogMessage(Strings.Created);
                                }
                            }

                            if (metroTile5.Image != null)
                            {
                                metroTile5.Width = metroTile5.Image.Width;
                                metroTile5.Height = metroTile5.Image.Height;
                            }
                        }
                        catch (WebException)
                        {
                            SiAuto.Main.LogMessage(Strings.ProfileImageDoe);
                            metroTile5.Image = (Theme == MetroThemeStyle.Light ? Resources.bcamera : Resources.camera);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any other exception also lands here, including one rethrown by Invoke from the
                // delegate, and sets the same theme-based placeholder.
                metroTile5.Image = (Theme == MetroThemeStyle.Light ? Resources.bcamera : Resources.camera);
            }
        }

        /// <summary>
        /// Update the website news feed
        /// </summary>
        private void UpdateNews(string value)
        {
            try
            {
                // The news box is written from the startup worker as well as the UI thread, hence
                // the Invoke check.
                if (metroTextBox1.InvokeRequired)
                {
                    metroTextBox1.Invoke(new ThreadStart((() => { metroTextBox1.Text = value; })));
                }
                else
                {
                    metroTextBox1.Text = value;
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ERROR_OCCURED_TRYING_TO1, ex);
            }
        }

        /// <summary>
        /// Load the website news feed
        /// </summary>
        private void LoadNewsFeed()
        {
            SiAuto.Main.LogMessage(Strings.EnteringLoadN);

            try
            {
                var client = new WebClient();
                // The whole downloaded text replaces the news box content.
                UpdateNews(client.DownloadString(Strings.httpnewgarvalorfinalwa));

                SiAuto.Main.LogMessage(Strings.CompletedSucces);
            }
            catch (WebException ex)
            {
                // Only WebException is handled here, by logging it and showing the failure text
                // with the exception message; other exception types propagate to the caller.
                ProcessError(Strings.ERROR_FAILED_TO_REACH, ex);
                UpdateNews(string.Format(Strings.FailedToLoadNe, ex.Message));
            }
        }

        /// <summary>
        /// Update the user network throttle limit
        /// </summary>
        private void metroTrackBar1_Scroll(object sender, EventArgs e)
        {
            try
            {
                // Only the label is updated with the track bar value and the Mps suffix; nothing
                // is saved here.
                metroLabelNetworkSpeed.Text = metroTrackBarThrottleSpeed.Value + Strings.Mps;
            }
            catch (Exception ex)
            {
                ProcessError(Strings.AnErrorOccurred1, ex);
            }
        }

        /// <summary>
        /// Push update the Adaptive Push setting
        /// </summary>
        private void metroToggleAdaptivePush_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The toggle state is stored as the text "True" or "False" produced by
                // bool.ToString.
                SaveSettings(Strings.AdvancedOptions, Strings.AdaptivePush, metroToggleAdaptivePush.Checked.ToString());
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ErrorSavingAdap, ex);
            }
        }

        /// <summary>
        /// Push update the Error Submission setting
        /// </summary>
        private void metroToggleErrorSubmission_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored the same way as the adaptive push setting, as the text of the toggle's
                // bool state.
                SaveSettings(Strings.AdvancedOptions, Strings.ErrorSubmission, metroToggleErrorSubmission.Checked.ToString());
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ErrorSavingErro, ex);
            }
        }

        /// <summary>
        /// Handle the changing of the HyperBase account
        /// </summary>
        private void metroTile1_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage(Strings.OpeningAccounts);

            // The accounts dialog gets a reference to this window, and both logins run again only
            // when it closes with OK, HyperBase first.
            var accounts = new Accounts { MainWindow = this };
            var result = accounts.ShowDialog();

            if (result == DialogResult.OK)
            {
                SiAuto.Main.LogMessage(Strings.AccountsClosedAnd);
                LoginHyperBase();
                LoginEmuMovies();
            }
        }

        /// <summary>
        /// Provides a way to customize GarvaLor folder
        /// </summary>
        private void metroButtonButtonBrowseGarvaLorFolder_Click(object sender, EventArgs e)
        {
            try
            {
                SiAuto.Main.LogMessage(Strings.BROWSING_FOR_LOCATION);

                var dialog = new FolderBrowserDialog();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SiAuto.Main.LogMessage(string.Format(Strings.Selected, dialog.SelectedPath));
                    // The setting is saved before the text box is updated, so if SaveSettings
                    // throws, the box still shows the old folder.
                    SaveSettings(Strings.PRIMARY_FOLDERS, Strings.GARVALOR_ROOT_FOLDER, dialog.SelectedPath);
                    metroTextBoxHyperSpinRoot.Text = dialog.SelectedPath;
                }
                else
                {
                    SiAuto.Main.LogMessage(Strings.DidNotSelectFol);
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ERROR_OCCURED_TRYING_TO2, ex);
            }
        }

        /// <summary>
        /// Provides a way to customize download folder
        /// </summary>
        private void metroButtonButtonBrowseDownloadFolder_Click(object sender, EventArgs e)
        {
            try
            {
                SiAuto.Main.LogMessage(Strings.BROWSING_FOR_LOCATION1);

                var dialog = new FolderBrowserDialog();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    SiAuto.Main.LogMessage(string.Format(Strings.Selected, dialog.SelectedPath));
                    // Same order as the root folder: save first, then show the path, so a failed
                    // save leaves the box unchanged.
                    SaveSettings(Strings.PRIMARY_FOLDERS, Strings.DOWNLOADS_FOLDER, dialog.SelectedPath);
                    metroTextBoxHyperSpinDownload.Text = dialog.SelectedPath;
                }
                else
                {
                    SiAuto.Main.LogMessage(Strings.DidNotSelectFol1);
                }
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ERROR_OCCURED_TRYING_TO3, ex);
            }
        }

        /// <summary>
        /// Sets the Alternative Video setting for the user
        /// </summary>
        private void metroToggleAlternateVideos_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The alternate video choice is stored in the primary folders section as the text
                // of the toggle's bool state.
                SaveSettings(Strings.PRIMARY_FOLDERS, Strings.ALTERNATIVE_VIDEO, metroToggleAlternateVideos.Checked.ToString());
            }
            catch (Exception ex)
            {
                ProcessError(Strings.ERROR_SAVING_ALTERNATI, ex);
            }
        }
    }
}
