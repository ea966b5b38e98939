/*
 * Drives a sync run from the main window and applies the colour theme and network settings chosen
 * there. The begin/stop button handler reads the systems INI file and builds a list of sections to
 * skip: Gold-membership filtering, failed database checks and unset paths. It then starts
 * backgroundWorkerRunSync once per remaining section and pumps the message loop until each run
 * ends. While pumping, a second click on the same button only sets the shared _stop flag, which
 * makes the loops skip every later section; after the run the flag, the button label and
 * _totalDownloads are reset. The style handlers map the chosen MetroColorStyle to a label colour
 * and a logo image and persist the choice through SaveSettings, and the tile handler opens a
 * media-information dialog and reloads the systems list on OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using HyperSync.Methods;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Speech.Synthesis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml;
using System.Speech;
using System.Security.Cryptography;
using Download_Service_API;
using Gurock.SmartInspect;
using WMPLib;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Globalization;
using HyperSync.Properties;
using Newtonsoft.Json;
using MetroFramework.Components;
using Microsoft.Win32;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow
    {
        #region Private Methods

        /// <summary>
        /// Serves as both start and stop. While a run is in progress the button carries the running
        /// label assigned further down, so a click only raises _stop. Otherwise a new run starts.
        /// Reentry is possible because the wait loops below call Application.DoEvents, which lets
        /// this handler run again for the same button mid-run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void metroButton1_Click(object sender, EventArgs e)
        {
            if (metroButtonBeginSync.Text == SerialKey.decrypt("ZJRSk3vZAC3mRomybS9wxz5ScJLKgUF4mlPeDWjPzBoCTC0r", _xORKey))
            {
                SiAuto.Main.LogMessage(SerialKey.decrypt("uyUwYt0Wt7FEAVTMMozZBZw3BVz6PSeTwro3ygDqAZwFfg==", _xORKey));
                _stop = true;
            }
            else
            {
                // A busy worker means a run is already being waited on further up the call stack,
                // and RunWorkerAsync on a busy BackgroundWorker throws InvalidOperationException,
                // so the click is ignored.
                if (backgroundWorkerRunSync.IsBusy)
                    return;

                if (System.IO.File.Exists(_systemsFile))
                {
                    SiAuto.Main.LogMessage(SerialKey.decrypt("pkNg5Evc8FtPFPYIgWRKeNMogPwQScGxvjhP3ZuEejyZhRSFbF/HNDCgsJmp5FQW", _xORKey));
                    // The status area stays hidden during the run; StatusVisible(true) restores it
                    // only on the normal completion path, not on the early return when _hyperbase
                    // is false.
                    StatusVisible(false);

                    if (_hyperbase)
                    {
                        SiAuto.Main.LogMessage(string.Format(SerialKey.decrypt("iPRho96IUBdKYT8Y9TR6dz95Usy3Ka6IyNaWnWk2qhH+lCc95x3K7BXjn45VS0K7", _xORKey), MemberLevel.ToString()));
                        // Holds the section names a Gold member may sync; it is filled and
                        // consulted only when MemberLevel is Gold.
                        var goldABCList = new List<string>();
                        var doc = new XmlDocument();

                        if (MemberLevel == MemberShipType.Gold)
                        {
                            try
                            {
                                SiAuto.Main.LogMessage(SerialKey.decrypt("EW4lYyUQspHkS9wfZ2Yrk+WUZCR9FU6pFZwdPeOyKICIQZb3fgvvHuHT1ZmoZwZn", _xORKey));
                                // Loads the embedded gold resource as XML and keeps each selected
                                // node's attribute value that is present and non-empty. If
                                // anything here throws, the error is reported and the run
                                // continues with whatever the list holds, so every section missing
                                // from it is excluded for a Gold member.
                                doc.Load(Resources.goldavailable);
                                var nodes = doc.SelectNodes(SerialKey.decrypt("etNA5VhZ0bat2y4wWD52kr89qI7ro+VfLYqzi8CEMWPMX4hL81Xq5RFEuMsGB+pN", _xORKey));
                                SiAuto.Main.LogMessage(SerialKey.decrypt("1kWLbJZYZpFP+6WHfhYullzRdSRiu/9894VIEm35cOYeK1Cc77J8NuQkXrk6CcgE", _xORKey));
                                goldABCList.AddRange(nodes.Cast<XmlNode>().Select(node => node.Attributes).Where(attributes => attributes != null && !string.IsNullOrEmpty(attributes[SerialKey.decrypt("Uw6LYTFPtFOdY5J3Uk1p6g==", _xORKey)].Value)).Select(attributes => attributes[SerialKey.decrypt("Uw6LYTFPtFOdY5J3Uk1p6g==", _xORKey)].Value));
                            }
                            catch (Exception ex)
                            {
                                ProcessError(SerialKey.decrypt("0JuLQ0bWKdja3y+6BWxiEZfMdquYWGxTRdzWs7r0hJWnSzhscy+kKQmkRfNjqiNzlXQ=", _xORKey), ex);
                            }
                        }

                        SiAuto.Main.LogMessage(SerialKey.decrypt("yUXcxmUVvUM63i7nVwXFHlxtJLU5u8afR4gAegqCoJdjsmKzu0HyRm2yGYJh0Z5K", _xORKey));
                        // The tile that opens the media dialog is disabled for the run and
                        // re-enabled only after normal completion.
                        metroTile3.Enabled = false;
                        // _mediaToSync is rebuilt on every run from the media box, so nothing
                        // carries over from a previous run.
                        _mediaToSync.Clear();
                        // Switching the label is what turns the next click into a stop request,
                        // through the comparison at the top of this handler.
                        metroButtonBeginSync.Text = SerialKey.decrypt("ZJRSk3vZAC3mRomybS9wxz5ScJLKgUF4mlPeDWjPzBoCTC0r", _xORKey);
                        
                        // Index 0 takes every entry of boxMedia, the first one included; any other
                        // selection contributes only the shown text.
                        if (boxMedia.SelectedIndex == 0)
                        {
                            SiAuto.Main.LogMessage(SerialKey.decrypt("goV+jaetalH1/MI1cjC6uKaHfofhyn3wjFwEiuXQqqTAbQoWud2Dws3gLRh6C/2n", _xORKey));
                            _mediaToSync.AddRange(boxMedia.Items.Cast<object>().Cast<string>());
                        }
                        else
                        {
                            SiAuto.Main.LogMessage(string.Format(SerialKey.decrypt("kZ8i1GECIbMp7GOb0XYelZZ2HoCPmhqzVDKQrN9HgvksLdzKP2qufqTic+7kfNic", _xORKey), boxMedia.Text));
                            _mediaToSync.Add(boxMedia.Text);
                        }

                        // info is read for the filtering pass and sysFile for the run pass; both
                        // load the same systems file.
                        var info = new IniFile();
                        info.Load(_systemsFile);
                        
                        UpdateAction(SerialKey.decrypt("MPkgG9fEv7xP3ABy3Xqt3ih5UC6WGOvroQN3Brm2ir7xjQlWUNt4rESYDYUgL30g8nq2yw==", _xORKey));
                        SiAuto.Main.LogMessage(SerialKey.decrypt("lafzn26De9WhHOP5o5BGx7nAAvqBpn1rRKPtpH2692E3Q1sM49DXugklDYXlnczH", _xORKey));
                        // Collects section names to skip. A name can be added more than once, by
                        // membership, a failed database or a placeholder path; later code only
                        // tests membership, so duplicates cost nothing beyond repeated log lines.
                        var removeList = new List<string>();

                        // Index 0 of boxSystems means every section in the file; any other index
                        // runs only the section whose name matches the box text.
                        if (boxSystems.SelectedIndex == 0)
                        {
                            SiAuto.Main.LogMessage(SerialKey.decrypt("NKmm1UcSZBZDJ/Aj5nDr7FxvMAl+JexJp4NV0K1sJL5cvssfnhdAia5IMw4l+3Wl", _xORKey));
                            var sysFile = new IniFile();
                            sysFile.Load(_systemsFile);
                            SiAuto.Main.LogMessage(SerialKey.decrypt("hUneGW+2miwcLKFj5j9EQeCO42Y6BeZ7kTB6IaQQXmVt0001fuyd0do8n2EqAGOZ", _xORKey));

                            foreach (var section in info.Sections)
                            {
                                // goOn decides whether the section is examined further; in this
                                // loop only the Gold check can clear it.
                                var goOn = true;

                                if (MemberLevel == MemberShipType.Gold)
                                {
                                    // For example, with a gold list of A and B and sections A and
                                    // C, C is logged and added to removeList while A goes on to
                                    // the path checks.
                                    if (!goldABCList.Contains(section.Name))
                                    {
                                        SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("yEr1XGFxARrUu9yO5OXGVLNcNIZSKElzPWeXTBExNU50+jSjt7Ygy2TdnRs924CeC9EvDAAE4N0d/KGlgZFRCQ==", _xORKey), MemberLevel.ToString(), section.Name));
                                        goOn = false;
                                    }
                                }

                                if (goOn == false)
                                {
                                    SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("oNiGg47m+l6S1yk3cuUM293Ul/cD8WfE8XpztWSDfxBLA2W0bPxxzF9bBD8ZsUTW", _xORKey), section.Name));
                                    removeList.Add(section.Name);
                                }
                                else
                                {
                                    SiAuto.Main.LogMessage(string.Format(SerialKey.decrypt("wPANnB0tumHS/4cEuTN6TQHRi1WWSffxayV2jRGrVivIZcBmCB/9JPCZwGf35rkv", _xORKey), section.Name));
                                    var name = section.Name;
                                    var path = info.GetKeyValue(section.Name, SerialKey.decrypt("q+aVyYfTyXKB8FFkLnGJBg==", _xORKey));

                                    // An empty or missing path is only logged; the section is not
                                    // added to removeList, so it still reaches the run pass.
                                    if (string.IsNullOrEmpty(path))
                                    {
                                        SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("RUmU3wgE4BcaWrQpVfK6TpeEOWZnwuR7/iaTXrIboqv5JFfJWRoTfwny+5Obqw9J", _xORKey), section.Name));
                                    }
                                    else
                                    {
                                        // The flag value goes through Convert.ToBoolean, so the
                                        // database check runs only when it parses as true; a null
                                        // value yields false and skips the check.
                                        if (Convert.ToBoolean(info.GetKeyValue(section.Name, SerialKey.decrypt("uWkXgBLjzqnMxO98SG3deg==", _xORKey))))
                                        {
                                            // SanitizeDatabase runs before GoodDatabase so the
                                            // check sees the sanitized data; a failing check
                                            // removes the section and shows the user its name.
                                            SanitizeDatabase(name, path);

                                            if (!GoodDatabase(name, path))
                                            {
                                                SiAuto.Main.LogWarning(SerialKey.decrypt("zF2JvocNimnTXzWyhy+ywbbhh59Ltdn9pHn6gv3ODf/rEYasYBGfjPsKZ78roUqT", _xORKey), section.Name);
                                                removeList.Add(name);
                                                ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("zUSmIuJ1fb65xMUNv2RQ8sS1fOtarfAdN7rtKiWLptl8WGysw/hN08gxBVJrYa+FC/AbL9oR", _xORKey), name + SerialKey.decrypt("cXjhqerDXv0ALJ6RNXk08g==", _xORKey));
                                            }
                                        }

                                        // A section not listed in the systems combo box is also
                                        // skipped when its path equals the decrypted placeholder
                                        // value or is empty.
                                        if (!boxSystems.Items.Contains(section.Name))
                                        {
                                            if (path == SerialKey.decrypt("1aGLUZJdl3Lb1mHPnmmcJZ+JhsGGMWFXFIGR6pnIGC6OHhxnSyX/tM/WitZoYKLM", _xORKey) ||
                                                path == "")
                                            {
                                                removeList.Add(name);
                                                SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("UOOstrEcZWw73ueCN6LbrQlRHS/fuG//3MR4a3Oz3q7JKiXLt1CSsfhZ8iAsw4qhRhgdi9iuKVb++W0eARyhsg==", _xORKey), name));
                                            }
                                        }
                                    }
                                }
                            }

                            // Run pass: each section not in removeList is handed to the worker in
                            // file order, one at a time.
                            foreach (var section in sysFile.Sections)
                            {
                                var go = false;

                                // Every entry is compared, so a name listed twice logs twice but
                                // still just sets go.
                                foreach (var remove in removeList)
                                {
                                    if (remove == section.Name)
                                    {
                                        go = true;
                                        SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("h2hu4ARnth2KhKOtIORAMMqgnbVVAvhxHmlM+BMEmChNLEtAz/zxUa9m8fr2ySHj", _xORKey), remove));
                                    }
                                }

                                if (go == false)
                                {
                                    // After a stop request every remaining section reaches this
                                    // continue, so the loop runs to its end without starting more
                                    // work.
                                    if (_stop)
                                        continue;

                                    // CheckPause is called before a section is started, never
                                    // while its worker is running.
                                    CheckPause();
                                    SiAuto.Main.LogMessage(string.Format(SerialKey.decrypt("M1uMu/2inp/b5r6/T4UcMgGsQTCS2twH1DOkDpn/0FAZxd7m0g6en+RKmwO78tLn", _xORKey), section.Name));
                                    // The section name is the worker's argument; the sync itself
                                    // happens in the worker's DoWork handler.
                                    backgroundWorkerRunSync.RunWorkerAsync(section.Name);

                                    // Spinning on DoEvents keeps the form painting and lets the
                                    // stop click be processed while the single worker runs;
                                    // without this wait the next RunWorkerAsync would find the
                                    // worker busy and throw.
                                    do
                                    {
                                        Application.DoEvents();
                                    } while (backgroundWorkerRunSync.IsBusy);

                                    // SanitizeForm runs after every section and once more when the
                                    // whole run finishes.
                                    SanitizeForm();
                                }
                            }
                        }
                        else
                        {
                            var sysFile = new IniFile();
                            sysFile.Load(_systemsFile);
                            // go turns true only when the selected section passes every check
                            // below; otherwise the selection is added to removeList and nothing is
                            // started.
                            var go = false;
                            SiAuto.Main.LogMessage(SerialKey.decrypt("0xlQADRJojrZosCxH/pqMm4jxmBQhXbsTNH3nENAudSwexBQkxeO/X/1223+0mJ6", _xORKey));
                            
                            foreach (var systemsFile in sysFile.Sections)
                            {
                                if (systemsFile.Name == boxSystems.Text)
                                {
                                    // The section is considered only when its flag key differs
                                    // from one decrypted value and its path key differs from the
                                    // same placeholder tested in the all-systems branch.
                                    if (systemsFile.GetKey(SerialKey.decrypt("uWkXgBLjzqnMxO98SG3deg==", _xORKey)).Value != SerialKey.decrypt("bQsFmZ+xNDNw9ykmSTubbq5/BtDRlGQZesmLCdXO4W3APK0XcSqjUo5MD7cQ6zuih5t/+Q==", _xORKey))
                                    {
                                        if (systemsFile.GetKey(SerialKey.decrypt("q+aVyYfTyXKB8FFkLnGJBg==", _xORKey)).Value != SerialKey.decrypt("1aGLUZJdl3Lb1mHPnmmcJZ+JhsGGMWFXFIGR6pnIGC6OHhxnSyX/tM/WitZoYKLM", _xORKey))
                                        {
                                            SanitizeDatabase(systemsFile.Name, systemsFile.GetKey(SerialKey.decrypt("q+aVyYfTyXKB8FFkLnGJBg==", _xORKey)).Value);

                                            if (GoodDatabase(systemsFile.Name, systemsFile.GetKey(SerialKey.decrypt("q+aVyYfTyXKB8FFkLnGJBg==", _xORKey)).Value))
                                            {
                                                go = true;
                                            }
                                            else
                                            {
                                                SiAuto.Main.LogWarning(SerialKey.decrypt("zF2JvocNimnTXzWyhy+ywbbhh59Ltdn9pHn6gv3ODf/rEYasYBGfjPsKZ78roUqT", _xORKey), systemsFile.Name);
                                                ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("zUSmIuJ1fb65xMUNv2RQ8sS1fOtarfAdN7rtKiWLptl8WGysw/hN08gxBVJrYa+FC/AbL9oR", _xORKey), systemsFile.Name + SerialKey.decrypt("cXjhqerDXv0ALJ6RNXk08g==", _xORKey));
                                            }
                                        }
                                    }
                                }
                            }

                            // With go false the selected name lands in removeList, so the loop
                            // below starts nothing and the run ends at once.
                            if (go == false)
                            {
                                removeList.Add(boxSystems.Text);
                                SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("qqRDVdOEaYI4MKMTSRebwPH6clJApBYfsYEWKOWDUR0lhUPlbZ3f8sA4+GuGBI35", _xORKey), boxSystems.Text));
                            }

                            // Walks every section but starts the worker only for the one matching
                            // boxSystems.Text, after the same Gold filtering as the all-systems
                            // branch.
                            foreach (var section in sysFile.Sections)
                            {
                                if (MemberLevel == MemberShipType.Gold)
                                {
                                    if (!goldABCList.Contains(section.Name))
                                    {
                                        SiAuto.Main.LogWarning(string.Format(SerialKey.decrypt("yEr1XGFxARrUu9yO5OXGVLNcNIZSKElzPWeXTBExNU50+jSjt7Ygy2TdnRs924CeC9EvDAAE4N0d/KGlgZFRCQ==", _xORKey), MemberLevel.ToString(), section.Name));
                                        removeList.Add(section.Name);
                                    }
                                }

                                if (!removeList.Contains(section.Name))
                                {
                                    // As in the all-systems loop, a stop request makes each later
                                    // section skip instead of breaking out.
                                    if (_stop)
                                        continue;

                                    CheckPause();

                                    if (section.Name == boxSystems.Text)
                                    {
                                        SiAuto.Main.LogMessage(SerialKey.decrypt("M1uMu/2inp/b5r6/T4UcMgGsQTCS2twH1DOkDpn/0FAZxd7m0g6en+RKmwO78tLn", _xORKey), section.Name);
                                        backgroundWorkerRunSync.RunWorkerAsync(section.Name);

                                        do
                                        {
                                            Application.DoEvents();
                                        } while (backgroundWorkerRunSync.IsBusy);

                                        SanitizeForm();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without _hyperbase nothing is synced: a message is shown and the handler
                        // returns before the completion steps below.
                        ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("h8eXvC5oSRetvYzocq9h83Jh3PUqVlfuJdBXV2L5eo0QxV2qD+nk79pwEFa2oAio", _xORKey), SerialKey.decrypt("qrMV/ieGTgIw23A5UQfGRUyQm9zzfNDajzw8XLe/R43+jpicPNBXDjYq/Ls2YZW+", _xORKey));
                        SiAuto.Main.LogWarning(SerialKey.decrypt("n93mvzGwp/h+/50Z9vtNMKOqx3RCCVkgN0J+L/0MEArgsU46ZYj7phayeJ4Xg1mh", _xORKey));
                        return;
                    }

                    // A final wait in case a worker is still running; being a do-while, it calls
                    // DoEvents at least once even when every section was already awaited.
                    do
                    {
                        Application.DoEvents();
                    } while (backgroundWorkerRunSync.IsBusy);

                    SiAuto.Main.LogMessage(SerialKey.decrypt("oJNvFW4HpPKrUH3eK+jJtCU3DxAPJW0yyV8ekcb374aREOVomUbJZ2XE1O8xkMwO", _xORKey));
                    SiAuto.Main.LogMessage(SerialKey.decrypt("kscAtRHpG7aDoKM+fiuLPynvTzYlNMXQw67I9D0mYJyX2d57XR5uJdmlqpSRNyCj", _xORKey));
                    // SoundPlayer.Play plays on another thread, so the sound does not hold up the
                    // remaining cleanup.
                    new System.Media.SoundPlayer(Resources.woosh).Play();
                    // Restoring the idle label and clearing _stop makes the next click start a new
                    // run instead of requesting a stop.
                    metroButtonBeginSync.Text = SerialKey.decrypt("A1A0eJ+d9Y0ra1VSLUEQU5es8unFBH5WLu+4WlxYjUM=", _xORKey);
                    _stop = false;
                    SanitizeForm();
                    StatusVisible(true);

                    // _totalDownloads is read here and zeroed afterwards, so each run reports only
                    // its own count. For example, 12 gives a status of "12", a decrypted suffix
                    // and the current time in invariant-culture format.
                    if (_totalDownloads > 0)
                    {
                        SiAuto.Main.LogMessage(string.Format(SerialKey.decrypt("Rm5rpOWxpHmftN/sHN38L+9GgCLfrcvyOHzKPug+A7Yk4UqLI3g87AZsEp3U9Yb5", _xORKey), _totalDownloads.ToString(CultureInfo.InvariantCulture)));
                        StatusText(_totalDownloads.ToString(CultureInfo.InvariantCulture) + SerialKey.decrypt("KUiaDptLHCb4Vo4Iwf1w+8shv46ul4f9rQlEQYNGw2h5X1vR6gvO0Q==", _xORKey) +
                                   DateTime.Now.ToString(CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        // The no-downloads message is coloured with the current style's colour
                        // from StyleColor.
                        metroLabelStatus.ForeColor = StyleColor();
                        SiAuto.Main.LogMessage(SerialKey.decrypt("rg/sl7sBTSST+4vWl9M8rQBjBow5exUBhqO4KCj8BqP81Mu2qa7KnxT5Wv8Il9mw", _xORKey));
                        StatusText(SerialKey.decrypt("wI9MPc0JocacgX/ON98AIw3t/cLMlYc9q56mvJCb9B4tb3qJ/HSRMA==", _xORKey) + DateTime.Now.ToString(CultureInfo.InvariantCulture));
                    }

                    _totalDownloads = 0;
                    metroTile3.Enabled = true;
                }
                else
                {
                    // The systems file check comes first, so when the file is missing the button
                    // label, the status area and the tile are left as they were.
                    ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", "Systems Not Found", "No systems file could be found.");
                    SiAuto.Main.LogWarning("The systems file does not exist.");
                    ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", "Sync Cancelled", "Please set up your systems before syncing.");
                }
            }
        }

        /// <summary>
        /// Maps the active MetroColorStyle to a fixed RGB colour. Styles without a case, such as
        /// Default or White, fall through to default(Color), which is Color.Empty with all
        /// components zero; DodgerBlue is returned only from the catch.
        /// </summary>
        public Color StyleColor()
        {
            try
            {
                switch (Style)
                {
                    case MetroColorStyle.Blue:
                        return Color.FromArgb(0, 174, 219);
                    case MetroColorStyle.Magenta:
                        return Color.FromArgb(255, 0, 148);
                    case MetroColorStyle.Silver:
                        // Silver maps to pure white here, while SetLogoColor gives it the silver
                        // logo.
                        return Color.FromArgb(255, 255, 255);
                    case MetroColorStyle.Green:
                        return Color.FromArgb(0, 177, 89);
                    case MetroColorStyle.Lime:
                        return Color.FromArgb(142, 188, 0);
                    case MetroColorStyle.Teal:
                        return Color.FromArgb(0, 170, 173);
                    case MetroColorStyle.Orange:
                        return Color.FromArgb(243, 119, 53);
                    case MetroColorStyle.Brown:
                        return Color.FromArgb(165, 81, 0);
                    case MetroColorStyle.Pink:
                        return Color.FromArgb(231, 113, 189);
                    case MetroColorStyle.Purple:
                        return Color.FromArgb(124, 65, 153);
                    case MetroColorStyle.Red:
                        return Color.FromArgb(209, 17, 65);
                    case MetroColorStyle.Yellow:
                        return Color.FromArgb(255, 196, 37);
                }
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("U0XQuBCewCkuCH/9A4dxrvcLH9mhYcBo2YS08dWvJIW9wMiT05EBU0+9sJx70t3P", _xORKey), ex);
                return Color.DodgerBlue;
            }

            return default(Color);
        }

        /// <summary>
        /// Sets pictureBox1's background image from any thread; a call from a non-UI thread is
        /// marshalled through Invoke, which blocks until the UI thread has applied it.
        /// </summary>
        public void UpdateIcon(Image image)
        {
            try
            {
                if (pictureBox1.InvokeRequired)
                {
                    pictureBox1.Invoke(new ThreadStart(delegate { pictureBox1.BackgroundImage = image; }));
                }
                else pictureBox1.BackgroundImage = image;
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("h4F1iGwsegeYZyJ+fnuGbrmfYy9HLk9FK1uWgRa272s=", _xORKey), ex);
            }
        }

        /// <summary>
        /// Picks the logo bitmap for the current style and passes it to UpdateIcon. Default falls
        /// back to the blue image and White shares the silver one, and any style not listed also
        /// gets blue.
        /// </summary>
        public void SetLogoColor()
        {
            try
            {
                switch (Style)
                {
                    case MetroColorStyle.Blue:
                        UpdateIcon(Resources.blue);
                        break;
                    case MetroColorStyle.Brown:
                        UpdateIcon(Resources.brown);
                        break;
                    case MetroColorStyle.Default:
                        UpdateIcon(Resources.blue);
                        break;
                    case MetroColorStyle.Green:
                        UpdateIcon(Resources.green);
                        break;
                    case MetroColorStyle.Lime:
                        UpdateIcon(Resources.lime);
                        break;
                    case MetroColorStyle.Magenta:
                        UpdateIcon(Resources.magenta);
                        break;
                    case MetroColorStyle.Orange:
                        UpdateIcon(Resources.orange);
                        break;
                    case MetroColorStyle.Pink:
                        UpdateIcon(Resources.pink);
                        break;
                    case MetroColorStyle.Purple:
                        UpdateIcon(Resources.purple);
                        break;
                    case MetroColorStyle.Red:
                        UpdateIcon(Resources.red);
                        break;
                    case MetroColorStyle.Silver:
                        UpdateIcon(Resources.silver);
                        break;
                    case MetroColorStyle.Teal:
                        UpdateIcon(Resources.teal);
                        break;
                    case MetroColorStyle.White:
                        UpdateIcon(Resources.silver);
                        break;
                    case MetroColorStyle.Yellow:
                        UpdateIcon(Resources.yellow);
                        break;
                    default:
                        UpdateIcon(Resources.blue);
                        break;
                }
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("tULAwBs7ItbpUK81Fb1HuRw0Z/6Yz9Dh2PSbCXExhcY=", _xORKey), ex);
            }
        }

        /// <summary>
        /// Recolours the two labels with StyleColor, so the result reflects whatever Style holds at
        /// the moment of the call.
        /// </summary>
        private void UpdateTexts()
        {
            try
            {
                metroLabelUsername.ForeColor = StyleColor();
                metroLabelStatus.ForeColor = StyleColor();
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("uTTPCxxunTptwsUq6D9Svk6ZDxjnLcPZADGDBDgTJGQ=", _xORKey), ex);
            }
        }
        
        private void comboBoxStyles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // This first call still sees the previous Style; the second one, after Style is
                // set, applies the new colour.
                UpdateTexts();
                
                // Enum.Parse throws ArgumentException when the combo text is not a MetroColorStyle
                // name; the catch reports it and nothing is saved. The style manager and the
                // form's own Style are set separately from the same text.
                metroStyleManager.Style = (MetroColorStyle)Enum.Parse(typeof(MetroColorStyle), comboBoxStyles.Text);
                Style = (MetroColorStyle)Enum.Parse(typeof(MetroColorStyle), comboBoxStyles.Text);
                
                UpdateTexts();
                
                // The logo and other colour-dependent controls are updated before the style name
                // is persisted and the form repainted.
                SetLogoColor();
                UpdateEmuMoviesColor();
                UpdateHyperBaseColor();
                SaveSettings(SerialKey.decrypt("+x9INVLJ/4bN593tSkuaWg==", _xORKey), SerialKey.decrypt("7rgua88GnUa6bLCb+BX3Eg==", _xORKey), Style.ToString());
                Refresh();
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("gH7kRF6ob042uKaIVPN2aMey41G1owaq9OFhKZS0a1fJO08cs1o30worDrdLKbLN", _xORKey), ex);
            }
        }

        private void metroToggle4_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked means the light theme; the form and the style manager are both switched
                // so they stay in step.
                if (metroToggle4.Checked)
                {
                    Theme = MetroThemeStyle.Light;
                    metroStyleManager.Theme = MetroThemeStyle.Light;
                }
                else
                {
                    Theme = MetroThemeStyle.Dark;
                    metroStyleManager.Theme = MetroThemeStyle.Dark;
                }
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("b7Iok/m1SKwSI++++IyCGm68Bnb4WpP4ScQCcZOIGE4HMcxEWzelh5PCxrqb3F8U", _xORKey), ex);
            }

            // Outside the try, so the choice is saved even if applying the theme threw. The dark
            // flag is stored as "True" (toggle off) or "False" (toggle on).
            SaveSettings(SerialKey.decrypt("+x9INVLJ/4bN593tSkuaWg==", _xORKey), SerialKey.decrypt("qN2mgvrKOU45GpjISZt//g==", _xORKey), (!metroToggle4.Checked).ToString());
        }

        private void metroToggle3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is saved first; the speed track bar is then enabled only while
                // throttling is on.
                SaveSettings(SerialKey.decrypt("+x9INVLJ/4bN593tSkuaWg==", _xORKey), SerialKey.decrypt("gr6UeviWIkUrMRUc05X3Qg==", _xORKey), metroToggleBandwidthThrottle.Checked.ToString());
                metroTrackBarThrottleSpeed.Enabled = metroToggleBandwidthThrottle.Checked;
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("Pwuip7+TySrTWcEkOylTgp0xpP5YvJTQK1/PWo/J6lC8JbR+trUkHcXV/9FvR82H", _xORKey), ex);
            }
        }

        private void metroTrackBar1_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Every scroll event writes the value straight to settings, and invariant culture
                // keeps the stored digits free of local formatting.
                SaveSettings(SerialKey.decrypt("+x9INVLJ/4bN593tSkuaWg==", _xORKey), SerialKey.decrypt("8YJOH1Pu39I+bl+q5FUAjw==", _xORKey), metroTrackBarThrottleSpeed.Value.ToString(CultureInfo.InvariantCulture));
                // The label shows the raw value followed by a decrypted suffix.
                metroLabelNetworkSpeed.Text = metroTrackBarThrottleSpeed.Value + SerialKey.decrypt("DindLqKq3/pHdkx0JBxQzw==", _xORKey);
            }
            catch (Exception ex)
            {
                ProcessError(SerialKey.decrypt("guNliBj5+u0+8uZkLZR91ycuKO75YQ5nNILAeCFu+620foNTVA6Og3BiuIbFV+1n", _xORKey), ex);
            }
        }

        /// <summary>
        /// Opens the media-information dialog only when the settings file loads and the directory
        /// named in it exists; either failure shows a message and returns without opening it.
        /// </summary>
        private void metroTile3_Click(object sender, EventArgs e)
        {
            try
            {
                SiAuto.Main.LogMessage(SerialKey.decrypt("pQZ81/mPaSDN81AxNaPlDi84N9S3i7SAHXo4DHhl97ZR46GAhYSg/nBFw2+UoFKW", _xORKey));
                var info = new IniFile();

                try
                {
                    info.Load(_settingsFile);
                }
                catch (Exception ex)
                {
                    ProcessError(SerialKey.decrypt("HwmYfoAoEg9EYN0Md4wd1O+FfsYbozQxKxe9VeSH18IuKPtOZsax8s4tIzi9tkVRD80sTrVtrU+NG13dfLpN8g==", _xORKey), ex);
                    ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("8mLc4b6Zu46Jh69nLfPG0GLDdb+OVpkrbmnof3NBl+5ERJOaDCezEbrCnB3kDVRZ", _xORKey), SerialKey.decrypt("By86aUoUY+5Xp0vUAA4e/7TaMOZC7KPRGhJp4NF865M=", _xORKey));
                    return;
                }

                // Directory.Exists returns false for a null or empty path, so a missing key goes
                // through the same warning branch.
                if (!System.IO.Directory.Exists(info.GetKeyValue(SerialKey.decrypt("/lkZAnb4h4b8S54E529NiA==", _xORKey), SerialKey.decrypt("jroZaCNDBmOCCnBQAW7bVQ==", _xORKey))))
                {
                    SiAuto.Main.LogWarning(SerialKey.decrypt("trRPSCB9/Ma+C3AR26lcMhKuO0XhUQge31dyfcEgqxp/OA0CuVqD9YHgxHPbUcuvPrMFvoO4Yl0IXFBVsxcpZw==", _xORKey));
                    ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("/4DUXfFKVMseGeXNF59OqIq4XxGCShbWxbC5JiHrFEQ09WusDx8ChhJRECV4Be7J0B/bLKZ1NMAC0bPUcYt5Qg==", _xORKey), SerialKey.decrypt("KK95/ajc2hIpF36noMVz9ma15dM0wUrUYzNK1WJGujyrGfbc5zvwZCjOQbzLBtE1", _xORKey));
                    return;
                }
                
                // Refresh forces the status text to paint before ShowDialog blocks this handler.
                StatusVisible(true);
                StatusText(SerialKey.decrypt("RL9MXzctDupENluyM2eEaN/2ManXSJnNM3JjVxAI0IRhLriuItcpj3vg+gXzNaji", _xORKey));
                Refresh();
                
                // The dialog receives this window and the member level; it is disposed explicitly
                // because a form shown with ShowDialog is not disposed when it closes.
                var mediaInfo = new MediaInformation {MainWindow = this, MemberShipType = MemberLevel};
                var dialogResult = mediaInfo.ShowDialog();
                mediaInfo.Dispose();
                
                StatusVisible(false);
                StatusText("");

                // Only an OK result rebuilds boxSystems. The fixed first entry is added back so
                // that index 0 keeps meaning every system in the sync handler, then
                // PopulateSystems is called to refill the list.
                if (dialogResult == DialogResult.OK)
                {
                    boxSystems.Items.Clear();
                    boxSystems.Items.Add(SerialKey.decrypt("7jZij1XjeG96NhrynjHq8g==", _xORKey));
                    PopulateSystems();
                }
            }
            catch (Exception ex)
            {
                // Any other failure in this handler, including one raised while the dialog is
                // open, is reported and shown in a message box.
                ProcessError(SerialKey.decrypt("HwmYfoAoEg9EYN0Md4wd1O+FfsYbozQxKxe9VeSH18IuKPtOZsax8s4tIzi9tkVRD80sTrVtrU+NG13dfLpN8g==", _xORKey), ex);
                ShowBox(SerialKey.decrypt("xo1Tr1YoMSbvGOD98jNJz9bejRgc1SUZ0XL2+CAnhPs=", _xORKey), "", "", SerialKey.decrypt("Vv9OKYBl+83pGP2UE9TFTt1pUOBbkM/Nd5EF9rWMolK9yuUIqEz9yCuCx12HNUNH", _xORKey), SerialKey.decrypt("0sNbVlBdpbCAuNzoig0oBHsoBKbeZlkYh7iYvukQgwo=", _xORKey));
            }
        }

        #endregion

    }
}
