using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EncryptStringSample;
using HyperSync.Forms.Primary;
using HyperSync.Forms.Secondary;
using MetroFramework.Controls;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HyperSync.Tests
{
    /// <summary>The main window's online jobs, answered by stubs/server.py.</summary>
    public class OnlineTests
    {
        private const string Salt = "YOUR_SALT_HERE";

        [Fact]
        public void StartupShowsNewsAndSignsInToEmuMovies()
        {
            Ui.Test(() =>
            {
                // A stored HyperBase user makes the startup try that sign-in too (host gap under Mono).
                Settings("tester", "secret", "member");
                var boxes = new List<string>();
                MainWindow window = null;
                var log = Capture(() => { using (Ui.AnswerBoxes(boxes)) window = StartTests.Open(); });

                Assert.Equal(News(), Ui.Get<RichTextBox>(window, "metroTextBox1").Text.Trim());
                Assert.True(Ui.Get<bool>(window, "_emumovies"));
                Assert.Equal("Emumovies.|" + StyleColorOn(window), EmuMoviesLabel(window));
                Assert.Empty(boxes);
                Assert.Contains("Error connecting to the account service. - System.NotImplementedException", log);
                Assert.False(Ui.Get<bool>(window, "_hyperbase"));
                Assert.Equal("sign in", Ui.Get<MetroLink>(window, "metroLink3").Text);
                window.Close();

                // A wrong password: the server gives no session, the warning box comes up.
                Settings("tester", "wrong", "");
                using (Ui.AnswerBoxes(boxes)) window = StartTests.Open();
                Assert.Equal(new[] {"Warning: there is a problem with your account|Login not valid. Please check your EmuMovies username and password."}, boxes);
                Assert.False(Ui.Get<bool>(window, "_emumovies"));
                Assert.Equal("Emumovies is not connected.|" + Color.Gray, EmuMoviesLabel(window));
            });
        }

        [Fact]
        public void AccountsDialogLogsInToEmuMoviesAndOut()
        {
            Ui.Test(() =>
            {
                var window = StartTests.Open();
                var boxes = new List<string>();
                string buttonAfterWrong = null, buttonAfterLogin = null;
                using (CloseMessageBoxes(boxes))
                using (Ui.Watch<Accounts>(a =>
                {
                    Ui.Get<MetroTextBox>(a, "metroTextBoxEMuser").Text = "tester";
                    Ui.Get<MetroTextBox>(a, "metroTextBoxEMpass").Text = "wrong";
                    Ui.Click(a, "metroButtonLEM");
                    buttonAfterWrong = Ui.Get<MetroButton>(a, "metroButtonLEM").Text;
                    Ui.Get<MetroTextBox>(a, "metroTextBoxEMpass").Text = "secret";
                    Ui.Click(a, "metroButtonLEM");
                    buttonAfterLogin = Ui.Get<MetroButton>(a, "metroButtonLEM").Text;
                    Ui.Click(a, "metroButton1");
                }))
                    Ui.Click(window, "metroTile1");

                Assert.Equal(new[] {"Login Failed, please try again or contact support."}, boxes);
                Assert.Equal("Login", buttonAfterWrong);
                Assert.Equal("Logout", buttonAfterLogin);
                Assert.Equal("tester", Ui.Ini("application.ini", "settings", "EmuMoviesUser"));
                var stored = Ui.Ini("application.ini", "settings", "EmuMoviesPass");
                Assert.NotEqual("secret", stored);
                Assert.Equal("secret", MainClass.DecryptString(stored, Salt));
                // Closing with OK signs the main window in with what was stored.
                Assert.True(Ui.Get<bool>(window, "_emumovies"));
                Assert.Equal("Emumovies.|" + StyleColorOn(window), EmuMoviesLabel(window));

                // Opened again, the dialog signs in from the stored keys; Logout clears them.
                string buttonOnOpen = null;
                using (Ui.Watch<Accounts>(a =>
                {
                    buttonOnOpen = Ui.Get<MetroButton>(a, "metroButtonLEM").Text;
                    Ui.Click(a, "metroButtonLEM");
                    Ui.Click(a, "metroButtonClose");
                }))
                    Ui.Click(window, "metroTile1");
                Assert.Equal("Logout", buttonOnOpen);
                Assert.Equal("", Ui.Ini("application.ini", "settings", "EmuMoviesUser"));
                Assert.Equal("", Ui.Ini("application.ini", "settings", "EmuMoviesPass"));
            });
        }

        [Fact]
        public void ErrorsAreReportedOnlyWithTheToggleOn()
        {
            Ui.Test(() =>
            {
                var window = StartTests.Open();
                // A broken exclusions file is an error the sync check reports and steps over.
                Ui.WriteFile("Exclusion.xml", "<exclusions><exclusion");
                Ui.Get<MetroToggle>(window, "metroToggleErrorSubmission").Checked = true;
                Assert.Equal("True", Ui.Ini("application.ini", "application", "auto_error_submit"));
                var before = Reports().Count;

                Assert.True(window.SyncFile("MAME", "pacman", "wheelart"));
                var reports = Reports();
                Assert.Equal(before + 1, reports.Count);
                var report = reports.Last();
                Assert.Equal("Not Signed-in", (string)report["query"]["username"]);
                Assert.Equal("error", (string)report["form"]["status"]);
                Assert.Equal("\"Error checking exclusions.\"", (string)report["form"]["sent"]);
                Assert.Contains("XmlException", (string)report["form"]["error"]);

                Ui.Get<MetroToggle>(window, "metroToggleErrorSubmission").Checked = false;
                Assert.True(window.SyncFile("MAME", "pacman", "wheelart"));
                Assert.Equal(before + 1, Reports().Count);
            });
        }

        [Fact]
        public void TechSupportSendsUserAndText()
        {
            Ui.Test(() =>
            {
                var window = StartTests.Open();
                var boxes = new List<string>();
                var before = Reports().Count;
                using (Ui.AnswerBoxes(boxes))
                using (Ui.Watch<TechSupport>(t =>
                {
                    Ui.Get<TextBox>(t, "textBoxProblem").Text = "Videos do not download.";
                    Ui.Click(t, "metroButtonSend");
                }))
                    Ui.Click(window, "metroButton6");

                Assert.Equal(new[] {"Tech Support|OK"}, boxes);
                var reports = Reports();
                Assert.Equal(before + 1, reports.Count);
                var form = reports.Last()["form"];
                Assert.Equal("support", (string)form["status"]);
                Assert.Equal("Not Signed-in", (string)form["username"]);
                Assert.Equal("Videos do not download.", (string)form["message"]);
            });
        }

        [Fact]
        public void SignInLinkFetchesNewsAndLogsInButOnlyHyperBaseSignsOut()
        {
            Ui.Test(() =>
            {
                var window = StartTests.Open();
                var news = Ui.Get<RichTextBox>(window, "metroTextBox1");
                news.Text = "";
                var link = Ui.Get<MetroLink>(window, "metroLink3");

                // Dark theme: the accounts dialog comes first, and Cancel runs nothing.
                Settings("tester", "secret", "", "[Hyper-Sync]\nTheme=dark\n");
                using (Ui.Watch<Accounts>(a => Ui.Click(a, "metroButtonClose")))
                    Ui.Click(window, "metroLink3");
                Assert.Equal("", news.Text);
                Assert.False(Ui.Get<bool>(window, "_emumovies"));

                Settings("tester", "secret", "");
                Ui.Click(window, "metroLink3");
                Assert.Equal(News(), news.Text.Trim());
                Assert.True(Ui.Get<bool>(window, "_emumovies"));
                Assert.Equal("Emumovies.|" + StyleColorOn(window), EmuMoviesLabel(window));
                Assert.Equal("sign in", link.Text);

                // "account" while HyperBase is not connected changes nothing.
                link.Text = "account";
                Ui.Click(window, "metroLink3");
                Assert.Equal("account", link.Text);
                Assert.True(Ui.Get<bool>(window, "_emumovies"));

                // Behind the membership check: "account" signs both services out.
                Ui.Set(window, "_hyperbase", true);
                window.MemberLevel = Methods.MemberShipType.Platinum;
                Ui.Click(window, "metroLink3");
                Assert.Equal("sign in", link.Text);
                Assert.False(Ui.Get<bool>(window, "_emumovies"));
                Assert.False(Ui.Get<bool>(window, "_hyperbase"));
                Assert.Equal("Emumovies not connected.|" + Color.Gray, EmuMoviesLabel(window));
                Assert.Equal("Not Signed-in", Ui.Get<Label>(window, "metroLabelUsername").Text);
            });
        }

        /// <summary>Tooltip and colour of the EmuMovies label.</summary>
        private static string EmuMoviesLabel(MainWindow window)
        {
            var label = Ui.Get<Label>(window, "labelEM");
            return Ui.Get<ToolTip>(window, "metroToolTip1").GetToolTip(label) + "|" + label.ForeColor;
        }

        /// <summary>
        /// The colour a label shows once given StyleColor(). Under Mono the style list's removals at
        /// load re-select another name (the window ends up White), and White's Color.Empty shows as
        /// the parent's colour.
        /// </summary>
        private static Color StyleColorOn(MainWindow window)
        {
            var color = window.StyleColor();
            return color.IsEmpty ? Ui.Get<Label>(window, "labelEM").Parent.ForeColor : color;
        }

        /// <summary>Writes application.ini: the defaults with the given accounts.</summary>
        private static void Settings(string emUser, string emPass, string hsUser, string more = "")
        {
            Ui.WriteFile("application.ini", "[application]\nstyle=Blue\ndark_mode=False\nadaptive_uploads=False\n" +
                "auto_error_submit=False\nbandwidth_throttle=False\nbandwidth_throttle_speed=10\n[preferences]\n" +
                "syncallsinglefolder=\nsyncallmediafolder=\nalternate_videos=False\n[settings]\n" +
                $"HyperSpinUser={hsUser}\nHyperSpinPass={(hsUser == "" ? "" : MainClass.EncryptString("pw", Salt))}\n" +
                $"EmuMoviesUser={emUser}\nEmuMoviesPass={MainClass.EncryptString(emPass, Salt)}\nAvatar=\n" + more);
        }

        private static string News() =>
            File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/data/new.garvalor.example/final/wall.txt")).Trim();

        private static List<JObject> Reports()
        {
            var file = Path.Combine(Ui.Run, "reports.log");
            return File.Exists(file) ? File.ReadAllLines(file).Select(JObject.Parse).ToList() : new List<JObject>();
        }

        /// <summary>Runs the body while the program's log lines (standard error) are kept.</summary>
        internal static string Capture(Action body)
        {
            var old = Console.Error;
            var log = new StringWriter();
            Console.SetError(TextWriter.Synchronized(log));
            try { body(); }
            finally { Console.SetError(old); }
            old.Write(log.ToString());
            return log.ToString();
        }

        /// <summary>Closes every plain MessageBox (Mono's MessageBoxForm), keeping its text.</summary>
        private static IDisposable CloseMessageBoxes(List<string> seen) =>
            Ui.Watch<Form>(box =>
            {
                seen.Add(Ui.Get<string>(box, "msgbox_text"));
                box.DialogResult = DialogResult.OK;
            }, f => f.GetType().Name == "MessageBoxForm");
    }
}
