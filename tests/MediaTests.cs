using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AxWMPLib;
using EncryptStringSample;
using HyperSync.Forms.Primary;
using HyperSync.Forms.Secondary;
using HyperSync.Methods;
using MetroFramework;
using MetroFramework.Controls;
using WMPLib;
using Xunit;

namespace HyperSync.Tests
{
    /// <summary>The media-manager dialog, opened with its MainWindow set as metroTile3_Click opens it.</summary>
    public class MediaTests
    {
        private static readonly string Hs = Path.Combine(Ui.Run, "HyperSpin6");

        private const string Vectrex = "[Vectrex]\nmenuThemes=(None)\nmenuWheels=Vectrex.png\nboxes=Spike.png\ncarts=(None)\n" +
                                       "systemTheme=(None)\nwheels=Mine Storm.png\ngameThemes=Random\nletters=(None)\npointers=(None)\n" +
                                       "sounds=Vectrex.wav\nisSyncing=true\nboxesFolder=Secondary\ncartsFolder=Primary\nsyncVideos=false\n" +
                                       "syncIntros=true\nlinkedName=Vectrex\n";

        private static string Menu(params string[] games) =>
            new XElement("menu", games.Select(g => new XElement("game", new XAttribute("name", g)))).ToString();

        private static string Db(string name) => Path.Combine(Hs, "Databases", name, name + ".xml");

        /// <summary>A shown main window behind the membership check, whose HyperSpin folder lists two
        /// submenus and holds the Vectrex database.</summary>
        private static MainWindow Main(string systems, bool submenu = true)
        {
            if (Directory.Exists(Hs)) Directory.Delete(Hs, true);
            Directory.CreateDirectory(Path.Combine(Hs, "Settings"));
            Directory.CreateDirectory(Path.Combine(Hs, "Databases", "Vectrex"));
            if (submenu) File.WriteAllText(Path.Combine(Hs, "Settings", "Main Menu - Submenu Menus.xml"), Menu("Vectrex", "Watara Supervision"));
            File.WriteAllText(Db("Vectrex"), Menu("Mine Storm", "Spike", "Berzerk"));
            if (systems != null) Ui.WriteFile("Systems.ini", systems);
            var window = StartTests.Open();
            Ui.Set(window, "_hyperbase", true);
            window.MemberLevel = MemberShipType.Platinum;
            Ui.Get<MetroTextBox>(window, "metroTextBoxHyperSpinRoot").Text = Hs;
            return window;
        }

        private static MediaInformation Open(MainWindow window)
        {
            var dialog = new MediaInformation {MainWindow = window, MemberShipType = window.MemberLevel};
            dialog.Show();
            return dialog;
        }

        /// <summary>Shows the dialog modally, as metroTile3_Click does, and runs the body inside it; the body
        /// must close it with Done.</summary>
        private static DialogResult ShowModal(MediaInformation dialog, Action body)
        {
            Exception failure = null;
            var timer = new Timer {Interval = 10};
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                try
                {
                    body();
                    if (dialog.DialogResult != DialogResult.OK) throw new InvalidOperationException("the dialog is still open");
                }
                catch (Exception ex)
                {
                    failure = ex;
                    dialog.ForceClose = true;
                    dialog.Close();
                }
            };
            timer.Start();
            var result = dialog.ShowDialog();
            timer.Dispose();
            if (failure != null) throw new Exception(failure.Message, failure);
            return result;
        }

        private static MetroTile Tile(MediaInformation dialog, string name) =>
            Ui.Get<Panel>(dialog, "metroPanel2").Controls.OfType<MetroTile>().Single(t => t.Text == name);

        private static void ClickTile(MediaInformation dialog, string name) => Ui.Call(Tile(dialog, name), "OnClick", EventArgs.Empty);

        private static MetroComboBox Box(MediaInformation dialog, string name) => Ui.Get<MetroComboBox>(dialog, name);

        private static MetroToggle Toggle(MediaInformation dialog, string name) => Ui.Get<MetroToggle>(dialog, name);

        private static void SaveAccount(string user, string pass)
        {
            var ini = new IniFile();
            var file = Path.Combine(Ui.AppData, "application.ini");
            ini.Load(file);
            ini.SetKeyValue("settings", "EmuMoviesUser", user);
            ini.SetKeyValue("settings", "EmuMoviesPass", MainClass.EncryptString(pass, "YOUR_SALT_HERE"));
            ini.Save(file);
        }

        private static string Sys(string system, string key) => Ui.Ini("Systems.ini", system, key);

        /// <summary>Answers every Windows Forms message box, keeping "caption|text".</summary>
        private static IDisposable AnswerMessages(List<string> seen, DialogResult answer) =>
            Ui.Watch<Form>(box =>
            {
                seen.Add(box.Text + "|" + Ui.Get<string>(box, "msgbox_text"));
                box.DialogResult = answer;
            }, f => f.GetType().Name == "MessageBoxForm");

        /// <summary>Closes every preview, keeping "url|form size|image size".</summary>
        private static IDisposable ClosePreviews(List<string> seen) =>
            Ui.Watch<PreviewMedia>(preview =>
            {
                seen.Add($"{preview.DownloadUrl}|{preview.Size}|{Ui.Get<PictureBox>(preview, "pictureBox1").Image?.Size}");
                preview.Close();
            });

        [Fact]
        public void OpeningBuildsTilesAndLinksOrShowsWhyNot()
        {
            Ui.Test(() =>
            {
                var window = Main(Vectrex);
                var seen = new List<string>();
                using (AnswerMessages(seen, DialogResult.OK))
                {
                    var dialog = Open(window);
                    Assert.Equal(new[] {"Vectrex", "Watara Supervision"}, Ui.Get<Panel>(dialog, "metroPanel2").Controls.OfType<MetroTile>().Select(t => t.Text));
                    Assert.Equal(window.Style, dialog.Style);
                    Assert.NotEqual(MetroColorStyle.Silver, dialog.Style);
                    Assert.Equal(dialog.Style, Tile(dialog, "Vectrex").Style);
                    Assert.Equal(MetroColorStyle.Silver, Tile(dialog, "Watara Supervision").Style);
                    Assert.Equal(24, Tile(dialog, "Watara Supervision").Top);
                    Assert.Equal(new[] {"(None)", "Vectrex", "Watara Supervision"}, Box(dialog, "boxLinked").Items.Cast<string>());
                    Assert.Empty(seen);
                    dialog.ForceClose = true;
                    dialog.Close();

                    File.Delete(Path.Combine(Hs, "Settings", "Main Menu - Submenu Menus.xml"));
                    dialog = Open(window);
                    Assert.Contains(seen, m => m.Contains("Can not find \"Main Menu - Submenu Menus.xml\""));
                    Assert.Equal(new[] {"(None)"}, Box(dialog, "boxLinked").Items.Cast<string>());
                    Ui.Pump(() => dialog.IsDisposed || !dialog.Visible, 5000);

                    seen.Clear();
                    Ui.Offline(() => dialog = Open(window));
                    Assert.Contains("|There was an error connecting to Nexus. Closing.", seen);
                    Ui.Pump(() => dialog.IsDisposed || !dialog.Visible, 5000);
                }
            });
        }

        [Fact]
        public void TilesLoadTheirChoicesAndChangesAreSaved()
        {
            Ui.Test(() =>
            {
                var dialog = Open(Main(Vectrex));
                ClickTile(dialog, "Vectrex");
                Assert.Equal("Vectrex", Ui.Get<MetroLabel>(dialog, "metroLabel7").Text);
                Assert.Equal(new[] {"(None)", "Mine Storm.png", "Spike.png"}, Box(dialog, "boxBoxArt").Items.Cast<string>());
                Assert.Equal(new[] {"(None)", "Vectrex.wav"}, Box(dialog, "boxSounds").Items.Cast<string>());
                Assert.Equal(new[] {"(None)", "Random"}, Box(dialog, "boxGameThemes").Items.Cast<string>());
                Assert.Equal(new[] {"(None)"}, Box(dialog, "boxCartArt").Items.Cast<string>());
                var shown = new[] {"boxMenuThemes", "boxMenuWheels", "boxBoxArt", "boxCartArt", "boxSystemTheme", "boxWheelArt", "boxGameThemes",
                                   "boxLetters", "boxPointers", "boxSounds", "boxBoxArtFolder", "boxCartArtFolder", "boxLinked"};
                Assert.Equal(new[] {"(None)", "Vectrex.png", "Spike.png", "(None)", "(None)", "Mine Storm.png", "Random", "(None)", "(None)",
                                    "Vectrex.wav", "Secondary", "Primary", "Vectrex"}, shown.Select(b => Box(dialog, b).Text));
                Assert.Equal(new[] {true, false, true}, new[] {"metroToggleSyncSystem", "metroToggleSyncVideos", "metroToggleSyncIntros"}.Select(t => Toggle(dialog, t).Checked));

                Box(dialog, "boxBoxArt").SelectedItem = "Mine Storm.png";
                Box(dialog, "boxCartArtFolder").SelectedItem = "Secondary";
                Toggle(dialog, "metroToggleSyncVideos").Checked = true;
                Toggle(dialog, "metroToggleSyncIntros").Checked = false;
                Toggle(dialog, "metroToggleSyncSystem").Checked = false;
                Assert.Equal(new[] {"Mine Storm.png", "Secondary", "True", "False", "False"},
                             new[] {"boxes", "cartsFolder", "syncVideos", "syncIntros", "isSyncing"}.Select(k => Sys("Vectrex", k)));
                Box(dialog, "boxLinked").SelectedItem = "Watara Supervision";
                Assert.Equal("Vectrex", Sys("Vectrex", "linkedName"));
                Ui.Click(dialog, "metroButton1");
                Assert.Equal("Watara Supervision", Sys("Vectrex", "linkedName"));

                Ui.Click(dialog, "metroButton11");
                Assert.All(shown.Take(10), b => Assert.Equal("Random", Box(dialog, b).Text));
                Assert.Equal("Primary|Secondary", Box(dialog, "boxBoxArtFolder").Text + "|" + Box(dialog, "boxCartArtFolder").Text);
                Assert.True(Toggle(dialog, "metroToggleSyncSystem").Checked && Toggle(dialog, "metroToggleSyncVideos").Checked);

                var seen = new List<string>();
                using (AnswerMessages(seen, DialogResult.No)) ClickTile(dialog, "Watara Supervision");
                Assert.Equal("Hyperspin Sync Tool|It seems this system has never been used before. Would you like to start syncing Watara Supervision?", seen.Single());
                Assert.Null(Sys("Watara Supervision", "boxes"));
                Assert.Equal("Vectrex", dialog.WorkingSystem);
                Assert.Equal(MetroColorStyle.Silver, Tile(dialog, "Watara Supervision").Style);
                Toggle(dialog, "metroToggleSyncIntros").Checked = true;
                Assert.Equal("True", Sys("Vectrex", "syncIntros"));

                using (AnswerMessages(seen, DialogResult.Yes)) ClickTile(dialog, "Watara Supervision");
                Assert.Equal("Watara Supervision", dialog.WorkingSystem);
                Assert.Equal(dialog.Style, Tile(dialog, "Watara Supervision").Style);
                Assert.Equal(new[] {"(None)", "Crystball.png"}, Box(dialog, "boxCartArt").Items.Cast<string>());
                Assert.Equal(new[] {"(None)", "(None)", "true", "Primary", "Secondary", "true", "true", "Watara Supervision"},
                             new[] {"boxes", "sounds", "isSyncing", "boxesFolder", "cartsFolder", "syncVideos", "syncIntros", "linkedName"}.Select(k => Sys("Watara Supervision", k)));
                Assert.Equal("Watara Supervision", Box(dialog, "boxLinked").Text);

                // Without the service a click says so, and the choices are still saved.
                Ui.Offline(() =>
                {
                    using (AnswerMessages(seen, DialogResult.OK)) ClickTile(dialog, "Vectrex");
                });
                Assert.Equal("|There was an error connecting to Nexus.", seen.Last());
                Toggle(dialog, "metroToggleSyncIntros").Checked = true;
                Toggle(dialog, "metroToggleSyncIntros").Checked = false;
                Assert.Equal("False", Sys("Vectrex", "syncIntros"));
            });
        }

        [Fact]
        public void PreviewsShowTheServersImageAndTheSoundPlays()
        {
            Ui.Test(() =>
            {
                var dialog = Open(Main(Vectrex));
                ClickTile(dialog, "Vectrex");
                const string files = "https://nexus-mm.github.io/files/Vectrex/", key = "?key=vMH0x81ZBwH8nj0M&download|";
                var seen = new List<string>();
                using (ClosePreviews(seen))
                {
                    Ui.Click(dialog, "metroButton9");
                    Ui.Click(dialog, "metroButton3");
                    Ui.Click(dialog, "metroButton13");
                    Assert.Equal(string.Join("\n", new[] {"Boxarts/Spike.png", "Wheels/Mine%20Storm.png", "MainMenuWheels/Vectrex.png"}.Select(f => files + f + key + "{Width=200, Height=180}|{Width=160, Height=120}")), string.Join("\n", seen));
                    // Vectrex has no carts, letters or pointers on the server.
                    foreach (var button in new[] {"metroButton4", "metroButton8", "metroButton10"}) Ui.Click(dialog, button);
                    Box(dialog, "boxBoxArt").Text = "Missing.png";
                    Ui.Click(dialog, "metroButton9");
                    Assert.Equal(3, seen.Count);
                }

                var sound = Ui.Get<AxWindowsMediaPlayer>(dialog, "axWindowsMediaPlayer1");
                Ui.Click(dialog, "metroButton12");
                Assert.Equal(files + "Sounds/Vectrex.wav" + key.TrimEnd('|'), sound.URL);
                Assert.Equal(WMPPlayState.wmppsPlaying, sound.playState);
            });
        }

        [Fact]
        public void VideosPlayPauseGoBackAndTakeTheVolume()
        {
            Ui.Test(() =>
            {
                var dialog = Open(Main(Vectrex));
                ClickTile(dialog, "Vectrex");
                var player = Ui.Get<AxWindowsMediaPlayer>(dialog, "axWindowsMediaPlayer2");
                const string videos = "http://api.emumovies.com/files/GCE%20Vectrex/Videos/";
                Ui.Click(dialog, "pictureBoxPlayPause");
                SaveAccount("tester", "wrong");
                Ui.Click(dialog, "pictureBoxPlayPause");
                Assert.Equal("", player.URL);

                SaveAccount("tester", "secret");
                // With one game the pick is always that one.
                File.WriteAllText(Db("Vectrex"), Menu("Mine Storm"));
                Ui.Click(dialog, "pictureBoxPlayPause");
                Assert.Equal(videos + "Mine%20Storm.mp4", player.URL);
                Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
                Ui.Click(dialog, "pictureBoxPlayPause");
                Assert.Equal(WMPPlayState.wmppsPaused, player.playState);
                Ui.Click(dialog, "pictureBoxPlayPause");
                Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
                Assert.Equal(videos + "Mine%20Storm.mp4", player.URL);

                File.WriteAllText(Db("Vectrex"), Menu("Spike"));
                Ui.Click(dialog, "pictureBoxNext");
                Assert.Equal(videos + "Spike.mp4", player.URL);
                Ui.Click(dialog, "pictureBoxPrevious");
                Assert.Equal(videos + "Mine%20Storm.mp4", player.URL);

                Assert.Equal(50, player.settings.volume);
                Ui.Get<MetroTrackBar>(dialog, "metroTrackBar1").Value = 20;
                Assert.Equal(20, player.settings.volume);
            });
        }

        [Fact]
        public void GamesShowAndWriteTheirExclusions()
        {
            Ui.Test(() =>
            {
                var window = Main(Vectrex);
                var dialog = Open(window);
                ClickTile(dialog, "Vectrex");
                var games = Ui.Get<ListBox>(dialog, "listBox1");
                Assert.Equal(new[] {"Mine Storm", "Spike", "Berzerk"}, games.Items.Cast<string>());
                var toggles = new[] {"metroToggle1", "metroToggle2", "metroToggle3", "metroToggle4"}.Select(t => Toggle(dialog, t)).ToArray();
                string Shown() => string.Concat(toggles.Select(t => t.Checked ? "1" : "0"));
                string Entry(string game) => XDocument.Load(Path.Combine(Ui.AppData, "Exclusion.xml")).Root.Elements("exclusion")
                    .Where(x => (string)x.Attribute("name") == game && (string)x.Attribute("system") == "Vectrex")
                    .Select(x => string.Join(",", new[] {"boxart", "cartart", "wheelart", "gameThemes"}.Select(a => (string)x.Attribute(a)))).Single();

                toggles[2].Checked = false;
                games.SelectedItem = "Spike";
                Assert.Equal("1111", Shown());
                Assert.False(File.Exists(Path.Combine(Ui.AppData, "Exclusion.xml")));
                toggles[0].Checked = false;
                Assert.Equal("False,True,True,True", Entry("Spike"));

                games.SelectedItem = "Mine Storm";
                Assert.Equal("1111", Shown());
                toggles[2].Checked = false;
                toggles[3].Checked = false;
                Assert.Equal("True,True,False,False", Entry("Mine Storm"));
                Assert.Equal("False,True,True,True", Entry("Spike"));

                games.SelectedItem = "Spike";
                Assert.Equal("0111", Shown());
                games.SelectedItem = "Mine Storm";
                Assert.Equal("1100", Shown());
                Assert.Equal("True,True,False,False", Entry("Mine Storm"));
                // The sync reads the same entries.
                Assert.False(window.SyncFile("Vectrex", "Spike", "boxart"));
                Assert.False(window.SyncFile("Vectrex", "Mine Storm", "gameThemes"));
                Assert.True(window.SyncFile("Vectrex", "Mine Storm", "cartart"));
            });
        }

        [Fact]
        public void UpdateResetAndCloseWithDone()
        {
            Ui.Test(() =>
            {
                var window = Main(Vectrex + "[Watara Supervision]\nlinkedName=Watara Supervision\nsyncVideos=true\nisSyncing=true\n");
                var dialog = new MediaInformation {MainWindow = window, MemberShipType = window.MemberLevel};
                var result = ShowModal(dialog, () =>
                {
                    ClickTile(dialog, "Watara Supervision");
                    Assert.Empty(Ui.Get<ListBox>(dialog, "listBox1").Items);
                    var seen = new List<string>();
                    using (AnswerMessages(seen, DialogResult.No)) Ui.Click(dialog, "metroButton14");
                    Assert.StartsWith("Hyperspin Sync Tool|This action will update the xml database of the connected Hyperspin system \"Watara Supervision\".", seen.Single());
                    Assert.False(File.Exists(Db("Watara Supervision")));
                    using (AnswerMessages(seen, DialogResult.Yes)) Ui.Click(dialog, "metroButton14");
                    var served = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MediaTests).Assembly.CodeBase).LocalPath), "../../../../stubs/data/updates.example/Site/API/Base/Watara Supervision.xml");
                    Assert.Equal(File.ReadAllText(served), File.ReadAllText(Db("Watara Supervision")));
                    ClickTile(dialog, "Watara Supervision");
                    Assert.Equal(new[] {"Crystball", "Galactic Crusader"}, Ui.Get<ListBox>(dialog, "listBox1").Items.Cast<string>());

                    using (AnswerMessages(seen, DialogResult.No)) Ui.Click(dialog, "metroButton16");
                    Assert.Equal("Watara Supervision", Sys("Watara Supervision", "linkedName"));
                    Assert.Equal(dialog.Style, Tile(dialog, "Watara Supervision").Style);
                    using (AnswerMessages(seen, DialogResult.Yes)) Ui.Click(dialog, "metroButton16");
                    Assert.Equal("Hyperspin Sync Tool|This action will remove all files and folders from Watara Supervision. Continue?", seen.Last());
                    Assert.Null(Sys("Watara Supervision", "linkedName"));
                    Assert.Equal("Vectrex", Sys("Vectrex", "linkedName"));
                    Assert.Equal(2, Ui.Get<Panel>(dialog, "metroPanel2").Controls.Count);
                    Assert.Equal(MetroColorStyle.Silver, Tile(dialog, "Watara Supervision").Style);
                    Assert.Equal(dialog.Style, Tile(dialog, "Vectrex").Style);

                    dialog.Close();
                    Assert.True(dialog.Visible);
                    Assert.Equal(WMPPlayState.wmppsStopped, Ui.Get<AxWindowsMediaPlayer>(dialog, "axWindowsMediaPlayer2").playState);
                    Ui.Click(dialog, "metroButton2");
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.False(dialog.Visible);
            });
        }
    }
}
