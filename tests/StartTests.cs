using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using EncryptStringSample;
using HyperSync.Forms.Primary;
using HyperSync.Lib.Crypto;
using MetroFramework.Controls;
using Xunit;

namespace HyperSync.Tests
{
    public class StartTests
    {
        internal static MainWindow Open()
        {
            var window = new MainWindow();
            window.Show();
            Ui.Pump(() => !window.Loading);
            return window;
        }

        [Fact]
        public void FirstStartSeedsSettingsAndListsEnabledSystems()
        {
            Ui.Test(() =>
            {
                Ui.WriteFile("Systems.ini", "[Atari 2600]\nEnabled=True\n[Sega Genesis]\nEnabled=true\n[Off]\nEnabled=False\n[Lost]\nEnabled=True\nurl=orphans\n");
                var window = Open();

                Assert.Equal("Blue", Ui.Ini("application.ini", "application", "style"));
                Assert.Equal("10", Ui.Ini("application.ini", "application", "bandwidth_throttle_speed"));
                Assert.Equal("", Ui.Ini("application.ini", "settings", "EmuMoviesUser"));
                var systems = Ui.Get<MetroComboBox>(window, "boxSystems").Items.Cast<string>();
                Assert.Equal(new[] {"All Systems", "Atari 2600", "Sega Genesis"}, systems);
                var styles = Ui.Get<MetroComboBox>(window, "comboBoxStyles").Items.Cast<string>().ToList();
                Assert.Contains("Blue", styles);
                Assert.Contains("Teal", styles);
                Assert.DoesNotContain("Black", styles);
                Assert.DoesNotContain("Silver", styles);
                Assert.DoesNotContain("White", styles);
            });
        }

        [Fact]
        public void ToggleIsSavedAndLoadedBackByANewWindow()
        {
            Ui.Test(() =>
            {
                var window = Open();
                Ui.Get<MetroToggle>(window, "metroToggleAdaptivePush").Checked = true;
                window.Close();
                Assert.Equal("True", Ui.Ini("application.ini", "application", "adaptive_uploads"));

                var again = Open();
                Assert.True(Ui.Get<MetroToggle>(again, "metroToggleAdaptivePush").Checked);

                // A style name the start cannot read leaves the rest unloaded, but later changes are still saved.
                SettingsTests.SetIni("application", "style", "Unknown");
                Ui.Get<MetroToggle>(Open(), "metroToggleErrorSubmission").Checked = true;
                Assert.Equal("True", Ui.Ini("application.ini", "application", "auto_error_submit"));
            });
        }

        [Fact]
        public void IniFileRules()
        {
            var path = Path.Combine(Path.GetTempPath(), "rules.ini");
            File.WriteAllText(path, "[One]\nA=1\nb = x=y\n[Two]\nC=3\n");
            var ini = new IniFile();
            Assert.ThrowsAny<IOException>(() => ini.Load(path + ".missing"));
            ini.Load(path);
            Assert.Equal("1", ini.GetKeyValue("one", "a"));
            Assert.Equal("x=y", ini.GetKeyValue("One", "B"));
            Assert.Null(ini.GetKeyValue("One", "none"));
            Assert.Null(ini.GetKeyValue("None", "A"));
            Assert.Null(ini.Sections.First().GetKey("none"));

            ini.SetKeyValue("Three", "D", "4");
            ini.SetKeyValue("one", "A", "5");
            ini.RemoveSection("two");
            ini.Save(path);
            ini = new IniFile();
            ini.Load(path);
            Assert.Equal(new[] {"One", "Three"}, ini.Sections.Select(s => s.Name));
            Assert.Equal("5", ini.GetKeyValue("One", "A"));
            Assert.Equal("4", ini.Sections.Last().GetKey("d").Value);
        }

        [Fact]
        public void PasswordsNeedTheirPassphrase()
        {
            var secret = MainClass.EncryptString("hunter2", "YOUR_SALT_HERE");
            Assert.NotEqual(secret, MainClass.EncryptString("hunter2", "YOUR_SALT_HERE"));
            Assert.Equal("hunter2", MainClass.DecryptString(secret, "YOUR_SALT_HERE"));
            Assert.ThrowsAny<CryptographicException>(() => MainClass.DecryptString(secret, "another"));
        }

        [Fact]
        public void Crc32ReadsAsUsual()
        {
            var hash = new Crc32().ComputeHash(Encoding.ASCII.GetBytes("123456789"));
            Assert.Equal("cbf43926", BitConverter.ToString(hash).Replace("-", "").ToLower());
        }

        [Fact]
        public void SyncFileFollowsTheExclusionEntry()
        {
            Ui.Test(() =>
            {
                var window = new MainWindow();
                Assert.True(window.SyncFile("MAME", "pacman", "wheelart"));
                Ui.WriteFile("Exclusion.xml", "<exclusions><exclusion name=\"pacman\" system=\"MAME\" boxart=\"true\" wheelart=\"false\" cartart=\"maybe\" /></exclusions>");
                Assert.False(window.SyncFile("MAME", "pacman", "wheelart"));
                Assert.True(window.SyncFile("MAME", "pacman", "boxart"));
                Assert.False(window.SyncFile("MAME", "pacman", "cartart"));
                Assert.True(window.SyncFile("MAME", "galaga", "wheelart"));
                Assert.True(window.SyncFile("NES", "pacman", "wheelart"));
            });
        }

        [Fact]
        public void ResolveInFolderKeepsNamesInside()
        {
            Ui.Test(() =>
            {
                var folder = Path.Combine(Path.GetTempPath(), "media");
                var window = new MainWindow();
                Assert.Equal(Path.Combine(folder, "a.png"), Ui.Call(window, "ResolveInFolder", folder, "a.png"));
                Assert.Throws<InvalidOperationException>(() => Ui.Call(window, "ResolveInFolder", folder, @"..\x"));
            });
        }
    }
}
