/*
 * Handles the main window's events: tile and link clicks that open web pages, signing in and out
 * through metroLink3, hiding to the tray and restoring, text boxes that save folder paths, pause
 * and stop signals for the sync worker, and a text log kept per day. Shared state lives in fields
 * such as _hyperbase, _emumovies, _pause, _stop, _canShow and Loading, which these handlers read
 * or set. The label-colour helpers use Invoke when called off the UI thread. The startup worker is
 * run while Application.DoEvents keeps the window responsive until it finishes, and helper errors
 * go to ProcessError instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Gurock.SmartInspect;
using HyperSync.Forms.Secondary;
using MetroFramework.Forms;
using HyperSync.Properties;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroForm
    {
        private void backgroundWorkerRunSync_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) { }

        /// <summary>
        /// Opens a forum thread in the default browser by passing the URL to Process.Start, after
        /// logging the action.
        /// </summary>
        private void metroTile6_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Launching apps: Space Anomalies");
            Process.Start("http://community-one.example/index.php?page=Thread&threadID=2410");
        }

        /// <summary>
        /// Does nothing unless the sync worker is running. The button's own text holds the pause
        /// state, so the text and _pause are flipped together: "PAUSE" becomes "PLAY" with _pause
        /// true, and any other text returns to "PAUSE" with _pause false.
        /// </summary>
        private void metroButton1_Click_1(object sender, EventArgs e)
        {
            if (!backgroundWorkerRunSync.IsBusy) return;
            if (metroButton1.Text == @"PAUSE")
            {
                metroButton1.Text = @"PLAY";
                _pause = true;
            }
            else
            {
                metroButton1.Text = @"PAUSE";
                _pause = false;
            }
        }

        /// <summary>
        /// Works as a download watchdog. Each tick adds one to _clientOut, and on the 120th tick
        /// the counter resets to zero, the timer stops and the pending _client operation is
        /// cancelled. How long that takes depends on the timer's interval.
        /// </summary>
        private void timerDownload_Tick(object sender, EventArgs e)
        {
            _clientOut++;
            if (_clientOut != 120) return;
            _clientOut = 0;
            timerDownload.Stop();
            _client.CancelAsync();
        }

        #region Functions 

        /// <summary>
        /// Appends one line per call to Log.txt under Log\&lt;day&gt;-&lt;month&gt;-&lt;year&gt;
        /// beside the executable, creating the folder first if it is missing. Any IO failure is
        /// passed to ProcessError, so logging never throws to the caller.
        /// </summary>
        private void UpdateLog(string system, string media, string file)
        {
            try
            {
                // The date parts are not zero-padded, so day 5 of month 3 gives a folder starting
                // "5-3-". Folder names therefore do not sort in date order.
                var currentdate = DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year;
                if (!Directory.Exists(Application.StartupPath + "\\Log\\" + currentdate)) Directory.CreateDirectory(Application.StartupPath + "\\Log\\" + currentdate);
                File.AppendAllText(Application.StartupPath + "\\Log\\" + currentdate + "\\Log.txt", "DATE: " + DateTime.Now.ToString(CultureInfo.InvariantCulture) + " - SYSTEM: " + system + " - DATABASE: " + media + " - DATABASE: " + file + Environment.NewLine);
            }
            catch (Exception ex)
            {
                ProcessError("Error Writing Log", ex);
            }
        }

        #endregion

        #region EVENTS PRIMARY

        /// <summary>
        /// Re-applies the texts whenever the form's style changes, since label colours elsewhere
        /// come from StyleColor().
        /// </summary>
        private void MainWindow_StyleChanged(object sender, EventArgs e)
        {
            UpdateTexts();
        }


        /// <summary>
        /// True paints labelEM in the current style colour and false paints it gray. InvokeRequired
        /// is checked because this may be called from a worker thread, and setting ForeColor there
        /// directly would touch the control off its owning thread.
        /// </summary>
        private void UpdateEmuMoviesIcon(bool value)
        {
            SiAuto.Main.LogMessage("Updating EmuMovies Icon");
            try
            {
                if (value)
                {
                    if (labelEM.InvokeRequired)
                    {
                        labelEM.Invoke((ThreadStart)(() =>
                        {
                            labelEM.ForeColor = StyleColor();
                        }));
                    }
                    else
                    {
                        labelEM.ForeColor = StyleColor();
                    }
                }
                else
                {
                    if (labelEM.InvokeRequired)
                    {
                        labelEM.Invoke((ThreadStart)(() =>
                        {
                            labelEM.ForeColor = Color.Gray;
                        }));
                    }
                    else
                    {
                        labelEM.ForeColor = Color.Gray;
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessError("Error changing emumovies icon", ex);
            }
        }

        /// <summary>
        /// Sets labelHB's colour and tooltip from _hyperbase, so the field must be set before this
        /// is called. It marshals to the UI thread through Invoke when needed.
        /// </summary>
        private void UpdateHyperBaseColor()
        {
            SiAuto.Main.LogMessage("Updating HyperBase Color");
            try
            {
                if (labelHB.InvokeRequired)
                {
                    labelHB.Invoke((ThreadStart)(() =>
                    {
                        labelHB.ForeColor = _hyperbase ? StyleColor() : Color.Gray;
                        metroToolTip1.SetToolTip(labelHB, _hyperbase ? "HyperBase." : "HyperBase not connected.");
                    }));
                }
                else
                {
                    labelHB.ForeColor = _hyperbase ? StyleColor() : Color.Gray;
                    metroToolTip1.SetToolTip(labelHB, _hyperbase ? "HyperBase." : "HyperBase not connected.");
                }
            }
            catch (Exception ex)
            {
                ProcessError("Error Updating hyperbase", ex);
            }
        }

        /// <summary>
        /// Mirrors UpdateHyperBaseColor for labelEM, driven by _emumovies.
        /// </summary>
        private void UpdateEmuMoviesColor()
        {
            SiAuto.Main.LogMessage("Updting Emumovies color");
            try
            {
                if (labelEM.InvokeRequired)
                {
                    labelHB.Invoke((ThreadStart)(() =>
                    {
                        labelEM.ForeColor = _emumovies ? StyleColor() : Color.Gray;
                        metroToolTip1.SetToolTip(labelEM, _emumovies ? "Emumovies." : "Emumovies is not connected.");
                    }));
                }
                else
                {
                    labelEM.ForeColor = _emumovies ? StyleColor() : Color.Gray;
                    metroToolTip1.SetToolTip(labelEM, _emumovies ? "Emumovies." : "Emumovies is not connected.");
                }
            }
            catch (Exception ex)
            {
                ProcessError("Error updating emumovies", ex);
            }
        }

        /// <summary>
        /// Same pattern as UpdateEmuMoviesIcon, but for labelHB. It only changes colour, not the
        /// tooltip.
        /// </summary>
        private void UpdateHyperBaseIcon(bool value)
        {
            SiAuto.Main.LogMessage("Updating HyperBase Icon");
            try
            {
                if (value)
                {
                    if (labelHB.InvokeRequired)
                    {
                        labelHB.Invoke((ThreadStart)(() =>
                        {
                            labelHB.ForeColor = StyleColor();
                        }));
                    }
                    else
                    {
                        labelHB.ForeColor = StyleColor();
                    }
                }
                else
                {
                    if (labelHB.InvokeRequired)
                    {
                        labelHB.Invoke((ThreadStart)(() =>
                        {
                            labelHB.ForeColor = Color.Gray;
                        }));
                    }
                    else
                    {
                        labelHB.ForeColor = Color.Gray;
                    }
                }
            }
            catch (Exception ex)
            {
                ProcessError("Error Changing hyperbase icon", ex);
            }
        }
     
        /// <summary>
        /// The link's text doubles as the sign-in state. "account" means signed in, and a click
        /// signs out. "sign in" means signed out, and a click runs the login sequence. Any other
        /// text does nothing.
        /// </summary>
        private void metroLink3_Click(object sender, EventArgs e)
        {
            if (metroLink3.Text == @"account")
            {
                SiAuto.Main.LogMessage("Recreating password");
                // Sign-out only proceeds when _hyperbase is true. It then clears both connection
                // flags, greys both labels, resets the tile image and username label, and puts the
                // link back to "sign in".
                if (!_hyperbase)
                {
                    return;
                }
                metroToolTip1.SetToolTip(labelHB, "HyperBase not connected.");
                metroToolTip1.SetToolTip(labelEM, "Emumovies not connected.");
                metroLink3.Text = @"sign in";
                _emumovies = false;
                _hyperbase = false;
                UpdateEmuMoviesIcon(false);
                UpdateHyperBaseIcon(false);
                metroTile5.Image = Resources.Moniter;
                metroLabelUsername.Text = @"Not Signed-in";
                return;
            }

            if (metroLink3.Text == @"sign in")
            {
                var settings = new IniFile();
                settings.Load(_settingsFile);
                // With the dark theme, the Accounts dialog is shown first, and login only
                // continues if it returns OK. With any other theme, the same sequence runs
                // straight away without the dialog.
                if (settings.GetKeyValue("Hyper-Sync", "Theme") == @"dark")
                {
                    var accounts = new Accounts {MainWindow = this};
                    if (accounts.ShowDialog() == DialogResult.OK)
                    {
                        SiAuto.Main.LogMessage("Starting login process.");
                        RunSpinner(true);
                        StatusVisible(true);
                        // CheckInternet sets _isInternetConnected, which decides whether any
                        // network steps run. The logins must come before the _hyperbase check
                        // below, because they are what set it.
                        CheckInternet();
                        if (_isInternetConnected)
                        {
                            UpdateNetworkAddress();
                            StatusText("Updating News Feed...");
                            LoadNewsFeed();
                            StatusText("Logging into Hyperbase...");
                            LoginHyperBase();
                            StatusText("Login into Emumovies...");
                            LoginEmuMovies();

                            // The startup worker only runs after a successful login. It is skipped
                            // if it is already busy, and the chime plays either way once
                            // _hyperbase is true.
                            if (_hyperbase)
                            {
                                if (!backgroundWorkerStartup.IsBusy)
                                {
                                    backgroundWorkerStartup.RunWorkerAsync();
                                    // DoEvents keeps the message loop pumping while the worker
                                    // runs, so its events raised on the UI thread can run and the
                                    // window keeps repainting. This blocks the handler until
                                    // IsBusy turns false.
                                    do
                                    {
                                        Application.DoEvents();
                                    } while (backgroundWorkerStartup.IsBusy);
                                }
                                new SoundPlayer(Resources.chime).Play();
                            }
                        }
                        else
                        {
                            SiAuto.Main.LogWarning("Internet not connected..");
                            UpdateNews("Internet not connected...");
                        }
                        RunSpinner(false);
                        StatusVisible(false);
                        // The link only switches to "account" if login set _hyperbase. Otherwise
                        // it stays "sign in" so the user can retry.
                        if (_hyperbase)
                        {
                            metroLink3.Text = @"account";
                        }
                    }
                }
                else
                {
                    RunSpinner(true);
                    StatusVisible(true);
                    CheckInternet();
                    if (_isInternetConnected)
                    {
                        UpdateNetworkAddress();
                        StatusText("Updating News Feed...");
                        LoadNewsFeed();
                        StatusText("Logging into Hyperbase...");
                        LoginHyperBase();
                        StatusText("Login into Emumovies...");
                        LoginEmuMovies();

                        if (_hyperbase)
                        {
                            if (!backgroundWorkerStartup.IsBusy)
                            {
                                backgroundWorkerStartup.RunWorkerAsync();
                                do
                                {
                                    Application.DoEvents();
                                } while (backgroundWorkerStartup.IsBusy);
                            }
                            new SoundPlayer(Resources.chime).Play();
                        }
                    }
                    else
                    {
                        SiAuto.Main.LogWarning("Internet not connected..");
                        UpdateNews("Internet not connected...");
                    }
                    RunSpinner(false);
                    StatusVisible(false);
                    if (_hyperbase)
                    {
                        metroLink3.Text = @"account";
                    }
                }
            }
        }

        /// <summary>
        /// Minimizing hides the form entirely, leaving only the tray icon to bring it back.
        /// </summary>
        private void MainWindow_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized != WindowState) return;
            SiAuto.Main.LogMessage("Hide to tray");
            Hide();
        }
        /// <summary>
        /// Restoring from the tray is ignored until _canShow is true, then the form is shown and
        /// un-minimized.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_canShow) return;
            SiAuto.Main.LogMessage("Show from tray");
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void metroLink5_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Downloading USBDeview.exe");
            System.Diagnostics.Process.Start("http://community-one.example/index.php?page=Thread&threadID=2410");
        }

        private void metroLink6_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Launching Arcade: Free to Play now! - Site");
            System.Diagnostics.Process.Start("http://arcade-forum.example/arcadegames/phpBB2/viewtopic.php?f=2&t=4950#p29558");
        }

        private void metroLink4_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Launching F2 Arcade - Site");
            System.Diagnostics.Process.Start("https://launchbox-app.com/forums/topic/rom-arcade-framework-2-ready-to-play");
        }

        #endregion

        #region Events SETTINGS       

        /// <summary>
        /// Saves the path only when it names an existing directory. Partial text typed along the
        /// way is therefore not saved, and the last valid path stays in the settings.
        /// </summary>
        private void metroTextBoxHyperSpinRoot_TextChanged(object sender, EventArgs e)
        {
            if (Directory.Exists(metroTextBoxHyperSpinRoot.Text))
            {
                SaveSettings("preferences", "syncallsinglefolder", metroTextBoxHyperSpinRoot.Text);
            }
        }

        private void metroTextBoxHyperSpinDownload_TextChanged(object sender, EventArgs e)
        {
            if (Directory.Exists(metroTextBoxHyperSpinDownload.Text))
            {
                SaveSettings("preferences", "syncallmediafolder", metroTextBoxHyperSpinDownload.Text);
            }
        }

        #endregion

        #region EVENTS NEWS 

        private void metroButton2_Click(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Launching V3.0 install thread");
            Process.Start("http://support-forum.example/viewtopic.php?f=3&t=1411&p=9638#p9638");
        }

        /// <summary>
        /// Opens the account page only when UserId has been set. Otherwise it logs a warning and
        /// does nothing.
        /// </summary>
        private void metroLink1_Click(object sender, EventArgs e)
        {
            if (UserId != null)
            {
                SiAuto.Main.LogMessage("Launching Hyperbase: Manage my account - " + UserId);
                Process.Start("http://www.hyperbase.com/account/details/" + UserId);
            }
            else
            {
                SiAuto.Main.LogWarning("Cannot open account, not signed-in");
            }
        }

        /// <summary>
        /// Clicking the label opens the sign-up page only while _emumovies is false. Once
        /// connected, the click is ignored.
        /// </summary>
        private void labelEM_Click(object sender, EventArgs e)
        {
            if (_emumovies) return;
            SiAuto.Main.LogMessage("Launching EmuMovies.com - Register");
            Process.Start("http://emumovies.com/Members/SignUp.aspx");
        }

        /// <summary>
        /// Like labelEM_Click, this only acts while _hyperbase is false.
        /// </summary>
        private void labelHB_Click(object sender, EventArgs e)
        {
            if (_hyperbase) return;
            SiAuto.Main.LogMessage("Launching Arcade: Free to Play now! - Site");
            Process.Start("http://arcade-forum.example/arcadegames/phpBB2/viewtopic.php?f=2&t=4950#p29558");
        }

        #endregion

        private void metroButton3_Click(object sender, EventArgs e)
        {
        
        }

        #region CLose app

        /// <summary>
        /// Sets _stop only if a sync is running. Closing is neither cancelled nor delayed here, so
        /// the worker gets the signal but is not waited for.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Signal a running sync to stop
            if (backgroundWorkerRunSync.IsBusy)
            {
                _stop = true;
            }
        }

        #endregion

        private void metroTile2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://product-site.example");
        }

        /// <summary>
        /// Opens the support dialog with the current username label text. Nothing is done with the
        /// result.
        /// </summary>
        private void metroButton6_Click(object sender, EventArgs e)
        {
            var techSupport = new TechSupport {MainWindow = this, UserName = metroLabelUsername.Text};
            if (techSupport.ShowDialog() == DialogResult.OK)
            {
                
            }
        }

        /// <summary>
        /// Runs the startup worker as soon as the form first appears, pumping messages with
        /// DoEvents until it finishes. Loading stays true for the whole startup run and only turns
        /// false once the worker is no longer busy.
        /// </summary>
        private void MainWindow_Shown(object sender, EventArgs e)
        {
            SiAuto.Main.LogMessage("Mainwindow loading functions");

            backgroundWorkerStartup.RunWorkerAsync();
            do
            {
                Application.DoEvents();
            } while (backgroundWorkerStartup.IsBusy);

            SiAuto.Main.LogMessage("Loadin is completed");
            Loading = false;

            SiAuto.Main.LogMessage("Mainwindow veriables loaded");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            CreateError();
        }

        /// <summary>
        /// Beeps, then calls Directory.Delete on the variable.xml path beside the executable. Any
        /// exception is sent to ProcessError under this method's label.
        /// </summary>
        private void CreateError()
        {
            try
            {
                Console.Beep(1000, 100);
                Directory.Delete(Application.StartupPath + "\\variable.xml");
            }
            catch (Exception ex)
            {
                ProcessError("CreateEror() button1", ex);
            }
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Disposes the designer's component container, which holds non-control components on the
        /// form, when called from Dispose(). Base disposal then runs in both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
