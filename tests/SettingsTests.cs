using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HyperSync.Forms.Primary;
using HyperSync.Forms.Secondary;
using MetroFramework.Controls;
using Xunit;

namespace HyperSync.Tests
{
    /// <summary>Each setting is read under the name the part that writes it uses.</summary>
    public class SettingsTests
    {
        /// <summary>A HyperSpin folder with the submenu file and the database of the system Arcade.</summary>
        private static string MakeHyperSpin()
        {
            var hs = Path.Combine(Ui.Run, "hs4-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(hs, "Databases", "Arcade"));
            Directory.CreateDirectory(Path.Combine(hs, "Settings"));
            File.WriteAllText(Path.Combine(hs, "Settings", "Main Menu - Submenu Menus.xml"), "<menu><game name=\"Arcade\"/><game name=\"Consoles\"/></menu>");
            File.WriteAllText(Path.Combine(hs, "Databases", "Arcade", "Arcade.xml"), "<menu><game name=\"pacman\" index=\"1\"/><game name=\"galaga\" index=\"2\"/></menu>");
            return hs;
        }

        /// <summary>Opens the media dialog as metroTile3_Click does and clicks the tile of the configured system Arcade.</summary>
        private static MediaInformation OpenMedia(MainWindow window)
        {
            Ui.WriteFile("Systems.ini", "[Arcade]\nlinkedName=Arcade\n");
            var dialog = new MediaInformation {MainWindow = window, MemberShipType = window.MemberLevel};
            dialog.Show();
            Ui.Call(dialog, "tile_Click", new MetroTile {Text = "Arcade"}, EventArgs.Empty);
            return dialog;
        }

        internal static void SetIni(string section, string key, string value)
        {
            var path = Path.Combine(Ui.AppData, "application.ini");
            var ini = new IniFile();
            ini.Load(path);
            ini.SetKeyValue(section, key, value);
            ini.Save(path);
        }

        [Fact]
        public void TypedFoldersAreKeptAndReadByTheDatabaseAndMediaParts()
        {
            Ui.Test(() =>
            {
                var hs = MakeHyperSpin();
                var media = Directory.CreateDirectory(hs + "-media").FullName;
                var window = StartTests.Open();
                var root = Ui.Get<MetroTextBox>(window, "metroTextBoxHyperSpinRoot");
                root.Text = hs + "-missing";
                Assert.Equal("", Ui.Ini("application.ini", "preferences", "syncallsinglefolder"));
                root.Text = hs;
                Ui.Get<MetroTextBox>(window, "metroTextBoxHyperSpinDownload").Text = media;
                window.Close();
                Assert.Equal(hs, Ui.Ini("application.ini", "preferences", "syncallsinglefolder"));
                Assert.Equal(media, Ui.Ini("application.ini", "preferences", "syncallmediafolder"));

                var again = StartTests.Open();
                Assert.Equal(hs, Ui.Get<MetroTextBox>(again, "metroTextBoxHyperSpinRoot").Text);
                Assert.Equal(media, Ui.Get<MetroTextBox>(again, "metroTextBoxHyperSpinDownload").Text);
                var seen = new List<string>();
                MediaInformation dialog;
                using (Ui.AnswerBoxes(seen, DialogResult.No))
                {
                    Assert.True(again.GoodDatabase("Arcade", "Arcade"));
                    dialog = OpenMedia(again);
                }
                Assert.Empty(seen);
                Assert.Equal(new[] {"(None)", "Arcade", "Consoles"}, Ui.Get<MetroComboBox>(dialog, "boxLinked").Items.Cast<string>());
                Assert.Equal(new[] {"pacman", "galaga"}, Ui.Get<ListBox>(dialog, "listBox1").Items.Cast<string>());
            });
        }

        [Fact]
        public void AccountsCredentialsReachTheStartupAndSyncLogins()
        {
            Ui.Test(() =>
            {
                var window = StartTests.Open();
                Ui.Get<MetroTextBox>(window, "metroTextBoxHyperSpinDownload").Text = Directory.CreateDirectory(Path.Combine(Ui.Run, "media4-" + Guid.NewGuid().ToString("N"))).FullName;
                Assert.False(Ui.Get<bool>(window, "_emumovies"));

                // The user fills in the Accounts dialog opened from the accounts tile, logs in and presses OK.
                using (Ui.Watch<Accounts>(accounts =>
                {
                    Ui.Get<MetroTextBox>(accounts, "metroTextBoxEMuser").Text = "tester";
                    Ui.Get<MetroTextBox>(accounts, "metroTextBoxEMpass").Text = "secret";
                    Ui.Click(accounts, "metroButtonLEM");
                    Ui.Click(accounts, "metroButton1");
                }))
                    Ui.Click(window, "metroTile1");
                Assert.Equal("tester", Ui.Ini("application.ini", "settings", "EmuMoviesUser"));
                Assert.True(Ui.Get<bool>(window, "_emumovies"));
                Assert.NotEqual(Color.Gray, Ui.Get<Label>(window, "labelEM").ForeColor);

                // The sync's own login (the cover kind) reads the same keys and searches with the session it got.
                Ui.WriteFile("Systems.ini", "[Arcade]\nEnabled=True\nusealternatemediafolder=True\nrootfolder=Arcade\n");
                var log = Path.Combine(Ui.Run, "server.log");
                var before = File.ReadAllLines(log).Length;
                Ui.Get<List<string>>(window, "_mediaToSync").Add("cover");
                var seen = new List<string>();
                var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(window, "backgroundWorkerRunSync");
                using (Ui.AnswerBoxes(seen))
                {
                    worker.RunWorkerAsync("Arcade");
                    Ui.Pump(() => !worker.IsBusy);
                }
                Assert.Empty(seen);
                var requests = File.ReadAllLines(log).Skip(before).Where(l => l.Contains("/api/")).ToList();
                Assert.Equal(2, requests.Count);
                Assert.Contains("/api/Login?service=EmuMovies&user=tester&pass=secret", requests[0]);
                Assert.Matches("/api/Search\\?session=[0-9a-f]{32}&", requests[1]);
            });
        }

        [Fact]
        public void BoxesTakeStyleAndThemeFromTheSettingsFile()
        {
            Ui.Test(() =>
            {
                StartTests.Open();
                SetIni("application", "style", "Orange");
                SetIni("application", "dark_mode", "True");
                var window = StartTests.Open();
                var seen = new List<string>();
                var look = Ui.Watch<MBox>(box =>
                {
                    seen.Add(box.Style + "|" + box.Theme);
                    box.DialogResult = DialogResult.Yes;
                });
                Assert.Equal(DialogResult.Yes, window.ShowBox("OK", "", "", "Title", "Text"));
                SetIni("application", "dark_mode", "False");
                window.ShowBox("OK", "", "", "Title", "Text");
                File.Delete(Path.Combine(Ui.AppData, "application.ini"));
                window.ShowBox("OK", "", "", "Title", "Text");
                look.Dispose();

                // The box shows the theme the main window takes from the same value; without the file the defaults stay.
                Assert.Equal(MetroFramework.MetroThemeStyle.Dark, window.Theme);
                Assert.False(Ui.Get<MetroToggle>(window, "metroToggle4").Checked);
                Assert.Equal(new[] {"Orange|Dark", "Orange|Light", "Blue|Light"}, seen);
            });
        }

        [Fact]
        public void WheelArtSwitchedOffInTheMediaDialogStopsTheSyncForThatGame()
        {
            Ui.Test(() =>
            {
                var hs = MakeHyperSpin();
                var window = StartTests.Open();
                Ui.Get<MetroTextBox>(window, "metroTextBoxHyperSpinRoot").Text = hs;
                var dialog = OpenMedia(window);
                Ui.Get<ListBox>(dialog, "listBox1").SelectedItem = "pacman";
                var wheel = Ui.Get<MetroToggle>(dialog, "metroToggle3");
                Assert.True(wheel.Checked);
                wheel.Checked = false;
                Ui.Get<MetroToggle>(dialog, "metroToggle4").Checked = false;

                // The keys the sync passes for wheels and game themes.
                Assert.False(window.SyncFile("Arcade", "pacman", "wheelart"));
                Assert.False(window.SyncFile("Arcade", "pacman", "gameThemes"));
                Assert.True(window.SyncFile("Arcade", "pacman", "boxart"));
                Assert.True(window.SyncFile("Arcade", "galaga", "wheelart"));
                wheel.Checked = true;
                Assert.True(window.SyncFile("Arcade", "pacman", "wheelart"));
            });
        }
    }
}
