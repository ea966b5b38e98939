using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using EncryptStringSample;
using HyperSync.Forms.Primary;
using HyperSync.Forms.Secondary;
using HyperSync.Methods;
using Xunit;

namespace HyperSync.Tests
{
    /// <summary>The sync (Begin Sync): media of Systems.ini come down from the stand-in services into the media folder.</summary>
    public class SyncTests
    {
        private const string Sys = "Atari 2600";
        private static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(SyncTests).Assembly.CodeBase).LocalPath);
        private static readonly string Data = Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", "..", "stubs", "data"));
        private static readonly string Root = Path.Combine(Ui.Run, "sync");
        private static readonly string Media = Path.Combine(Root, "Media");
        private static readonly string Database = Path.Combine(Root, "HyperSpin", "Databases", Sys, Sys + ".xml");
        private static readonly string Game = Path.Combine(Media, Sys);

        // Where each media kind lands, and the stand-in file it comes from.
        private static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            [Path.Combine(Media, "Covers", Sys + ".mp4")] = Path.Combine("api.emumovies.com", "files", Sys, "grid", Sys + ".mp4"),
            [Path.Combine(Game, "Video", "Pitfall.mp4")] = Path.Combine("api.emumovies.com", "files", Sys, "Videos", "Pitfall.mp4"),
            [Path.Combine(Game, "Images", "Special", "1.png")] = Path.Combine("sync.example", Sys, "special", "1", "1.png"),
            [Path.Combine(Game, "Images", "Letters", "a.png")] = Path.Combine("sync.example", Sys, "letters", "1", "a.png"),
            [Path.Combine(Game, "Themes", "Default.zip")] = Path.Combine("sync.example", Sys, "defaulttheme", "1", Sys + ".zip"),
            [Path.Combine(Game, "Images", "Backgrounds", "Background.png")] = Path.Combine("sync.example", Sys, "background", "1", Sys + ".png"),
            [Path.Combine(Media, "Main Menu", "Images", "Wheel", Sys + ".png")] = Path.Combine("sync.example", Sys, "systemwheel", "1", Sys + ".png"),
            [Path.Combine(Media, "Main Menu", "Video", Sys + ".mp4")] = Path.Combine("sync.example", Sys, "systemvideo", "1", Sys + ".mp4"),
            [Path.Combine(Game, "Themes", "Pitfall.zip")] = Path.Combine("sync.example", Sys, "themes", "all", "Pitfall.zip"),
            [Path.Combine(Game, "Images", "Artwork3", "Pitfall.png")] = Path.Combine("sync.example", Sys, "g", "1", "Pitfall.png"),
            [Path.Combine(Game, "Images", "Wheel", "Pitfall.png")] = Path.Combine("sync.example", Sys, "w", "1", "Pitfall.png"),
            [Path.Combine(Game, "Images", "Wheel", "Adventure.png")] = Path.Combine("sync.example", Sys, "w", "1", "Adventure.png"),
            [Path.Combine(Game, "Images", "Artwork4", "Pitfall.png")] = Path.Combine("sync.example", Sys, "t", "1", "Pitfall.png"),
        };

        private static readonly string[] NeedDatabase = {Path.Combine(Game, "Video"), Path.Combine(Game, "Themes", "Pitfall"), Path.Combine(Game, "Images", "Artwork"), Path.Combine(Game, "Images", "Wheel")};

        private static string Section(string name, string root, string alternate, string ids) =>
            "[" + name + "]\nEnabled=True\nurl=atari\nrootfolder=" + root + "\ndatabase=Artwork3\nsystem=Artwork4\nusealternatemediafolder=" + alternate +
            "\ncreateFolderForRom=True\n" + ids;

        private const string AllIds = "sync_cover=1\nsync_special=1\nsync_letters=1\nsync_defaulttheme=1\nsync_background=1\nsync_systemwheel=1\n" +
                                      "sync_systemvideo=1\nsync_themes=yes\nsync_image=1\nsync_wheel=1\nsync_titlescreen=1\n";

        /// <summary>Settings with folders and an EmuMovies account, the systems, the database; a shown window behind the membership check.</summary>
        private static MainWindow Prepare(string systems = null, string database = "<menu><game name=\"Pitfall\" index=\"1\"/><game name=\"Adventure\" index=\"2\"/><game name=\"Menu\" index=\"x\"/></menu>")
        {
            // The program's own folder (Application.StartupPath: the runner's) holds Log\, Base\ and needs Cache\.
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Cache"));
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            if (database != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Database));
                File.WriteAllText(Database, database);
            }
            Ui.WriteFile("application.ini", "[application]\nstyle=Blue\ndark_mode=False\nauto_error_submit=False\nbandwidth_throttle_speed=10\n" +
                                            "[preferences]\nsyncallsinglefolder=" + Path.Combine(Root, "HyperSpin") + "\nsyncallmediafolder=" + Media + "\nalternate_videos=False\n" +
                                            "[settings]\nHyperSpinUser=\nEmuMoviesUser=tester\nEmuMoviesPass=" + MainClass.EncryptString("secret", "YOUR_SALT_HERE") + "\n");
            Ui.WriteFile("Systems.ini", systems ?? Section(Sys, Sys, "True", AllIds));

            var window = StartTests.Open();
            Assert.True(Ui.Get<bool>(window, "_emumovies"));
            Ui.Set(window, "_hyperbase", true);
            Ui.Set(window, "MemberLevel", MemberShipType.Platinum);
            return window;
        }

        private static string LogFile => Path.Combine(Application.StartupPath, "Log", DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year, "Log.txt");

        private static List<string> LogLines() => File.Exists(LogFile) ? File.ReadAllLines(LogFile).Where(l => l.Contains("SYSTEM: " + Sys + " ")).ToList() : new List<string>();

        private static List<string> Landed() => Kinds.Keys.Where(File.Exists).ToList();

        private static string Status(MainWindow window) => Ui.Get<Label>(window, "metroLabelStatus").Text;

        /// <summary>Presses Begin Sync; the script runs once inside the run, as a user acting while it goes.</summary>
        private static void Sync(MainWindow window, Action during = null)
        {
            Exception failure = null;
            var timer = new Timer {Interval = 10};
            timer.Tick += (s, e) =>
            {
                // The handler pumps messages before it starts the worker too.
                if (!Ui.Get<System.ComponentModel.BackgroundWorker>(window, "backgroundWorkerRunSync").IsBusy) return;
                timer.Stop();
                try { during?.Invoke(); }
                catch (Exception ex) { failure = ex; }
            };
            if (during != null) timer.Start();
            Ui.Click(window, "metroButtonBeginSync");
            timer.Dispose();
            if (failure != null) throw new Exception("during the run: " + failure.Message, failure);
        }

        /// <summary>
        /// Runs the sync and counts the Mono timer races in it (README, host gaps): the download's
        /// completion stops timerDownload from another thread while the worker's pump walks its
        /// timers, the pump now and then throws in XplatUIX11, and that file lands without its log line.
        /// When the race hits the worker's pump outside a download, it ends the worker; the sync is
        /// then pressed again, and <paramref name="again"/> says so.
        /// </summary>
        private static int SyncCountingTimerRaces(MainWindow window, out bool again)
        {
            var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(window, "backgroundWorkerRunSync");
            Exception ended = null;
            System.ComponentModel.RunWorkerCompletedEventHandler completed = (s, e) => ended = e.Error;
            var reran = false;
            worker.RunWorkerCompleted += completed;
            string output;
            try
            {
                output = OnlineTests.Capture(() =>
                {
                    Sync(window);
                    while (ended?.StackTrace?.Contains("XplatUIX11") == true)
                    {
                        reran = true;
                        ended = null;
                        Sync(window);
                    }
                });
            }
            finally
            {
                worker.RunWorkerCompleted -= completed;
            }
            again = reran;
            return output.Split('\n').Count(l => l.Contains("Error Processing") && l.Contains("XplatUIX11."));
        }

        private static void Wait(int ms)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            Ui.Pump(() => DateTime.Now > end);
        }

        [Fact]
        public void UnpaidUserIsToldToSignInAndNothingRuns()
        {
            Ui.Test(() =>
            {
                var window = Prepare();
                Ui.Set(window, "_hyperbase", false);
                var boxes = new List<string>();
                using (Ui.AnswerBoxes(boxes))
                    Sync(window);
                Assert.Single(boxes);
                Assert.False(Directory.Exists(Media));
            });
        }

        [Fact]
        public void SyncAllSystemsFetchesEveryKindOnceAndAgainWhenTheSizeDiffers()
        {
            Ui.Test(() =>
            {
                var window = Prepare();
                var before = LogLines().Count;
                var races = SyncCountingTimerRaces(window, out var again);

                foreach (var kind in Kinds)
                    Assert.True(File.Exists(kind.Key) && File.ReadAllBytes(kind.Key).SequenceEqual(File.ReadAllBytes(Path.Combine(Data, kind.Value))), kind.Key);
                var lines = LogLines().Skip(before).ToList();
                Assert.Equal(Kinds.Count - races, lines.Count);
                Assert.Equal(lines.Count, lines.Select(l => l.Substring(l.IndexOf(" - SYSTEM: "))).Distinct().Count());
                Assert.All(lines, l => Assert.Contains(Kinds.Values, v => l.EndsWith(" - DATABASE: " + Path.GetFileName(v))));
                if (!again) Assert.StartsWith(Kinds.Count + "", Status(window));

                // Nothing that is there with the same size comes again.
                var times = Kinds.Keys.ToDictionary(f => f, File.GetLastWriteTimeUtc);
                Sync(window);
                Assert.Equal(Kinds.Count - races, LogLines().Count - before);
                Assert.All(Kinds.Keys, f => Assert.Equal(times[f], File.GetLastWriteTimeUtc(f)));
                Assert.False(char.IsDigit(Status(window)[0]));

                // A file of another size is fetched again, for each way the kinds compare.
                var changed = Kinds.Keys.Where(f => f.Contains("Covers") || f.Contains("Video" + Path.DirectorySeparatorChar + "Pitfall") ||
                                                    f.EndsWith("Background.png") || f.EndsWith(Path.Combine("Wheel", "Pitfall.png"))).ToList();
                Assert.Equal(4, changed.Count);
                changed.ForEach(f => File.AppendAllText(f, "more"));
                races += SyncCountingTimerRaces(window, out again);
                Assert.Equal(Kinds.Count + 4 - races, LogLines().Count - before);
                Assert.All(changed, f => Assert.Equal(File.ReadAllBytes(Path.Combine(Data, Kinds[f])), File.ReadAllBytes(f)));
                if (!again) Assert.StartsWith("4", Status(window));
            });
        }

        [Fact]
        public void SkipsSystemsNotOnAlternateFolderKindsSetToNoAndGamesExcludedOrWithoutIndex()
        {
            Ui.Test(() =>
            {
                var window = Prepare(Section(Sys, Sys, "True", AllIds.Replace("sync_special=1", "sync_special=no").Replace("sync_background=1", "sync_background=no")) +
                                     Section("Other", "Other", "False", AllIds));
                const string exclusion = "<exclusionList><exclusion name=\"Adventure\" system=\"" + Sys + "\" boxart=\"True\" cartart=\"True\" wheelart=\"{0}\" gameThemes=\"True\" /></exclusionList>";
                Ui.WriteFile("Exclusion.xml", string.Format(exclusion, "False"));
                Sync(window);

                Assert.False(Directory.Exists(Path.Combine(Media, "Other")));
                Assert.False(Directory.Exists(Path.Combine(Game, "Images", "Special")));
                Assert.False(Directory.Exists(Path.Combine(Game, "Images", "Backgrounds")));
                Assert.False(File.Exists(Path.Combine(Game, "Images", "Wheel", "Adventure.png")));
                Assert.False(File.Exists(Path.Combine(Game, "Images", "Wheel", "Menu.png")));
                Assert.Equal(Kinds.Count - 3, Landed().Count);

                // The same entry with wheel art on lets the wheel come.
                Ui.WriteFile("Exclusion.xml", string.Format(exclusion, "True"));
                Sync(window);
                Assert.True(File.Exists(Path.Combine(Game, "Images", "Wheel", "Adventure.png")));
                Assert.Equal(Kinds.Count - 2, Landed().Count);
            });
        }

        [Fact]
        public void SingleRomFolderModeTakesVideosToTheDatabaseMediaFolderOnly()
        {
            Ui.Test(() =>
            {
                var window = Prepare();
                SettingsTests.SetIni("preferences", "UseSyncAllSingleRomFolder", "True");
                var worker = Ui.Get<System.ComponentModel.BackgroundWorker>(window, "backgroundWorkerRunSync");
                Ui.Get<List<string>>(window, "_mediaToSync").Add("video");
                var before = LogLines().Count;

                // Without the system's database ini the videos have no folder, and none comes down.
                worker.RunWorkerAsync(Sys);
                Ui.Pump(() => !worker.IsBusy);
                Assert.Equal(before, LogLines().Count);

                var videos = Directory.CreateDirectory(Path.Combine(Root, "Videos")).FullName;
                var ini = Path.Combine(Root, "HyperSpin", "Database", Sys + ".ini");
                Directory.CreateDirectory(Path.GetDirectoryName(ini));
                File.WriteAllText(ini, "[Global]\nMediaFolder=" + videos + "\n");
                worker.RunWorkerAsync(Sys);
                Ui.Pump(() => !worker.IsBusy);
                Assert.True(File.Exists(Path.Combine(videos, "Pitfall.mp4")));
                Assert.Empty(Landed());
            });
        }

        [Fact]
        public void PauseHoldsTheRunBeginSyncStopsItAndClosingAsksItToStop()
        {
            Ui.Test(() =>
            {
                var window = Prepare();
                var held = 0;
                Sync(window, () =>
                {
                    Ui.Pump(() => Landed().Count > 0);
                    Ui.Click(window, "metroButton1");
                    Assert.Equal("PLAY", Ui.Get<Button>(window, "metroButton1").Text);
                    Wait(700);
                    held = Landed().Count;
                    var lines = LogLines().Count;
                    Wait(1500);
                    Assert.Equal(held, Landed().Count);
                    Assert.Equal(lines, LogLines().Count);
                    Ui.Click(window, "metroButtonBeginSync");
                    Ui.Click(window, "metroButton1");
                });
                Assert.Equal("PAUSE", Ui.Get<Button>(window, "metroButton1").Text);
                Assert.InRange(Landed().Count, held, held + 1);
                Assert.False(File.Exists(Path.Combine(Game, "Images", "Artwork4", "Pitfall.png")));
                Assert.False(Ui.Get<bool>(window, "_stop"));

                window = Prepare();
                Sync(window, () =>
                {
                    Ui.Pump(() => Landed().Count > 0);
                    window.Close();
                });
                Assert.InRange(Landed().Count, 1, 3);
                Assert.False(File.Exists(Path.Combine(Game, "Images", "Artwork4", "Pitfall.png")));
            });
        }

        [Fact]
        public void MissingDatabaseIsReportedAndBrokenOneIsRestored()
        {
            Ui.Test(() =>
            {
                var window = Prepare(database: null);
                var boxes = new List<string>();
                using (Ui.AnswerBoxes(boxes))
                    Sync(window);
                Assert.Equal(Enumerable.Repeat("Close|База данных режима не найдена.", 5), boxes);
                Assert.Equal(Kinds.Keys.Where(f => !NeedDatabase.Any(f.StartsWith)), Landed());

                window = Prepare(database: "<menu><game name=\"Pitfall\"");
                var saved = Path.Combine(Application.StartupPath, "Base", Sys + ".xml");
                if (File.Exists(saved)) File.Delete(saved);
                boxes.Clear();
                using (Ui.AnswerBoxes(boxes))
                    Sync(window);
                Assert.Equal(new[] {"Yes / No|База данных режима: " + Sys + " повреждена."}, boxes);
                Assert.Equal("<menu><game name=\"Pitfall\"", File.ReadAllText(saved));
                Assert.Equal(File.ReadAllText(Path.Combine(Data, "updates.example", "Site", "API", "Base", Sys + ".xml")), File.ReadAllText(Database));
                Assert.Equal(Kinds.Count, Landed().Count);

                // Without the service the restore fails, and the broken database is not taken for a good one.
                File.WriteAllText(Database, "<menu");
                Ui.Offline(() =>
                {
                    using (Ui.AnswerBoxes(boxes))
                        Assert.False(window.GoodDatabase(Sys, Sys));
                });
                Assert.Equal("<menu", File.ReadAllText(Database));
            });
        }

        [Fact]
        public void StalledDownloadIsCancelledByTheTimer()
        {
            Ui.Test(() =>
            {
                var window = Prepare();
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                try
                {
                    var timer = Ui.Get<Timer>(window, "timerDownload");
                    bool busyAt119 = false, runningAfter120 = true;
                    var ticks = new Timer {Interval = 10};
                    ticks.Tick += (s, e) =>
                    {
                        // 119 ticks of timerDownload (one a second) leave the download going; the 120th cancels it.
                        ticks.Stop();
                        for (var i = 0; i < 119; i++) Ui.Call(timer, "OnTick", EventArgs.Empty);
                        busyAt119 = Ui.Get<WebClient>(window, "_client").IsBusy && timer.Enabled;
                        Ui.Call(timer, "OnTick", EventArgs.Empty);
                        runningAfter120 = timer.Enabled || Ui.Get<int>(window, "_clientOut") != 0;
                    };
                    ticks.Start();
                    var path = Path.Combine(Root, "stalled.png");
                    Directory.CreateDirectory(Root);
                    var before = LogLines().Count;
                    Ui.Call(window, "DownloadFile", "http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port + "/stalled.png", path, Sys, "wheel", "stalled.png");
                    ticks.Dispose();

                    Assert.True(busyAt119);
                    Assert.False(runningAfter120);
                    Assert.False(Ui.Get<WebClient>(window, "_client").IsBusy);
                    Assert.Equal(before, LogLines().Count);
                }
                finally
                {
                    listener.Stop();
                }

                // A server that sends no length: the file comes down and is logged, with no error on the way.
                var plain = new TcpListener(IPAddress.Loopback, 0);
                plain.Start();
                var server = new System.Threading.Thread(() =>
                {
                    using (var client = plain.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var reader = new StreamReader(stream);
                        while (reader.ReadLine() != "") { }
                        var head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(new byte[65536], 0, 65536);
                    }
                });
                server.Start();
                var file = Path.Combine(Root, "plain.png");
                var count = LogLines().Count;
                var output = OnlineTests.Capture(() => Ui.Call(window, "DownloadFile", "http://127.0.0.1:" + ((IPEndPoint) plain.LocalEndpoint).Port + "/plain.png", file, Sys, "wheel", "plain.png"));
                server.Join();
                plain.Stop();
                Assert.Equal(65536, new FileInfo(file).Length);
                Assert.Equal(count + 1, LogLines().Count);
                Assert.DoesNotContain("Error Processing", output);
            });
        }
    }
}
