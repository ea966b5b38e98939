using System;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using Download_Service_API;
using HyperSync.Forms.Primary;
using HyperSync.Methods;
using HyperSync.Methods.HyperBase;
using MetroFramework.Components;
using MetroFramework.Forms;
using EncryptStringSample;

namespace HyperSync.Forms.Secondary
{
    public partial class Accounts : MetroForm
    {
        public MainWindow MainWindow;

        private readonly string _settingsFile;
        private readonly string _salt;

        public Accounts()
        {
            InitializeComponent();
            // Path resolves to the roaming application data folder, for example
            // C:\Users\name\AppData\Roaming\HyperSync\application.ini.
            _settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "HyperSync", "application.ini");
            _salt = "YOUR_SALT_HERE";
        }

        private void LoadSettings()
        {
            var ini = new IniFile();
            ini.Load(_settingsFile);

            metroTextBoxHSuser.Text = ini.GetKeyValue("settings", "HyperSpinUser");

            // An empty stored password is copied as is, so DecryptString only ever sees a
            // non-empty value here.
            metroTextBoxHSpass.Text = ini.GetKeyValue("settings", "HyperSpinPass") == "" ? ini.GetKeyValue("settings", "HyperSpinPass") : MainClass.DecryptString(ini.GetKeyValue("settings", "HyperSpinPass"), _salt);

            metroTextBoxEMuser.Text = ini.GetKeyValue("settings", "EmuMoviesUser");

            metroTextBoxEMpass.Text = ini.GetKeyValue("settings", "EmuMoviesPass") == "" ? ini.GetKeyValue("settings", "EmuMoviesPass") : MainClass.DecryptString(ini.GetKeyValue("settings", "EmuMoviesPass"), _salt);

            // Sign-in is attempted only when a username is stored. It runs during Load, so a ban
            // exits the application before the dialog is shown.
            if (metroTextBoxHSuser.Text != "")
            {
                LoginHyperSpin();
            }

            if (metroTextBoxEMuser.Text != "")
            {
                LoginEmuMovies();
            }
        }

        private void Accounts_Load(object sender, EventArgs e)
        {
            // MainWindow must be assigned before the form is shown, because Load reads its theme
            // and style.
            metroStyleManager1.Theme = MainWindow.Theme;
            Theme = MainWindow.Theme;
            metroStyleManager1.Style = MainWindow.Style;
            Style = MainWindow.Style;
            LoadSettings();
        }

        private void LoginHyperSpin()
        {
            var ini = new IniFile();
            ini.Load(_settingsFile);

            WindowsIdentity me = WindowsIdentity.GetCurrent();
            WindowsIdentity us = WindowsIdentity.GetCurrent();

            // Credentials come from the settings file, not the text boxes. Callers must save them
            // first.
            var login = new Login
            {
                Username = ini.GetKeyValue("settings", "HyperSpinUser"),
                Password = MainClass.DecryptString(ini.GetKeyValue("settings", "HyperSpinPass"), _salt),
                MacAddress = new MacAddress().GetMacAddress(),
                MachineName = Environment.MachineName,
                WindowsName = me.Name,
                SystemId = us.User.AccountDomainSid.ToString()
            };

            MemberShipType loginResult = login.IsAuthinticated();
            // Only Gold and Platinum count as signed in. Any other non-banned result falls through
            // to the access-denied message.
            bool goldOrPlatinum = loginResult == MemberShipType.Gold || loginResult == MemberShipType.Platinum;

            if (goldOrPlatinum)
            {
                // The avatar is written back to the file only after a successful sign-in.
                ini.SetKeyValue("settings", "Avatar", login.Avatar);
                ini.Save(_settingsFile);
                metroButtonLHS.Text = "Logout";
            }
            else if (loginResult == MemberShipType.Banned)
            {
                MessageBox.Show("You have been banned! Please contact support to appeal.");
                Application.Exit();
            }
            else
            {
                MessageBox.Show("Access denied. Please check your username and password.");
            }
        }

        private void LoginEmuMovies()
        {
            var emulogin = new DownloadServiceAPI();
            // Unlike the other service, this reads the text boxes directly, so it works even if
            // the file write failed.
            bool loginResult = emulogin.Login(default(DownloadServiceAPI.Service), metroTextBoxEMuser.Text, metroTextBoxEMpass.Text);
            if (loginResult)
            {
                metroButtonLEM.Text = "Logout";
            }
            else
            {
                MessageBox.Show(@"Login Failed, please try again or contact support.");
            }
        }

        private void metroButtonLHS_Click(object sender, EventArgs e)
        {
            // The button caption is the only record of sign-in state for this service.
            if (metroButtonLHS.Text == "Logout")
            {
                metroTextBoxHSuser.Text = "";
                metroTextBoxHSpass.Text = "";
                var ini = new IniFile();
                ini.Load(_settingsFile);
                ini.SetKeyValue("settings", "HyperSpinUser", metroTextBoxHSuser.Text);
                ini.SetKeyValue("settings", "HyperSpinPass", "");
                ini.Save(_settingsFile);
                metroButtonLHS.Text = "Login";
            }
            else
            {
                // Credentials are persisted before LoginHyperSpin, which reads them back from the
                // file.
                var ini = new IniFile();
                ini.Load(_settingsFile);
                ini.SetKeyValue("settings", "HyperSpinUser", metroTextBoxHSuser.Text);
                ini.SetKeyValue("settings", "HyperSpinPass", MainClass.EncryptString(metroTextBoxHSpass.Text, _salt));
                ini.Save(_settingsFile);
                LoginHyperSpin();
            }
        }

        private void metroButtonLEM_Click(object sender, EventArgs e)
        {
            if (metroButtonLEM.Text == "Logout")
            {
                metroTextBoxEMuser.Text = "";
                metroTextBoxEMpass.Text = "";
                var ini = new IniFile();
                ini.Load(_settingsFile);
                ini.SetKeyValue("settings", "EmuMoviesUser", "");
                ini.SetKeyValue("settings", "EmuMoviesPass", "");
                ini.Save(_settingsFile);
                metroButtonLEM.Text = "Login";
            }
            else
            {
                var ini = new IniFile();
                ini.Load(_settingsFile);
                ini.SetKeyValue("settings", "EmuMoviesUser", metroTextBoxEMuser.Text);
                ini.SetKeyValue("settings", "EmuMoviesPass", MainClass.EncryptString(metroTextBoxEMpass.Text, _salt));
                ini.Save(_settingsFile);
                LoginEmuMovies();
            }
        }

        /// <summary>
        /// DialogResult is set in the designer (Cancel here, OK for metroButton1), so both buttons
        /// only need to close.
        /// </summary>
        private void metroButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void metroButton1_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
