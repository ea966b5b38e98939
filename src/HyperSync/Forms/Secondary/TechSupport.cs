using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Gurock.SmartInspect;
using HyperSync.Forms.Primary;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace HyperSync.Forms.Secondary
{
    /// <summary>
    /// Sends a problem description to the support server. Caller sets MainWindow and UserName
    /// before showing; the dialog closes with OK once the text was sent.
    /// </summary>
    public class TechSupport : MetroForm
    {
        public MainWindow MainWindow;
        public string UserName;

        public TechSupport()
        {
            InitializeComponent();
        }

        private MetroStyleManager metroStyleManager1;
        private MetroLabel metroLabelUser;
        private TextBox textBoxProblem;
        private MetroButton metroButtonSend;
        private MetroButton metroButtonClose;

        private void TechSupport_Load(object sender, EventArgs e)
        {
            // MainWindow must be assigned before the form is shown, like the other dialogs.
            metroStyleManager1.Theme = MainWindow.Theme;
            Theme = MainWindow.Theme;
            metroStyleManager1.Style = MainWindow.Style;
            Style = MainWindow.Style;
            metroLabelUser.Text = UserName;
        }

        private void metroButtonSend_Click(object sender, EventArgs e)
        {
            try
            {
                var values = new NameValueCollection {{"status", "support"}, {"username", UserName}, {"message", textBoxProblem.Text}};
                using (var wc = new WebClient())
                {
                    var answer = Encoding.UTF8.GetString(wc.UploadValues(@"https://errors.example/error.php?username=" + UserName, "POST", values));
                    MainWindow.ShowBox("OK", "", "", "Tech Support", answer);
                }
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                SiAuto.Main.LogError($"Error sending support request. - {ex.Message}");
                MainWindow.ShowBox("OK", "", "", "Tech Support", ex.Message);
            }
        }

        private void InitializeComponent()
        {
            metroStyleManager1 = new MetroStyleManager();
            metroLabelUser = new MetroLabel();
            textBoxProblem = new TextBox();
            metroButtonSend = new MetroButton();
            metroButtonClose = new MetroButton();
            SuspendLayout();
            // 
            // metroStyleManager1
            // 
            metroStyleManager1.Owner = this;
            // 
            // metroLabelUser
            // 
            metroLabelUser.Location = new Point(23, 60);
            metroLabelUser.Name = "metroLabelUser";
            metroLabelUser.Size = new Size(400, 23);
            // 
            // textBoxProblem
            // 
            textBoxProblem.Location = new Point(23, 90);
            textBoxProblem.Multiline = true;
            textBoxProblem.Name = "textBoxProblem";
            textBoxProblem.Size = new Size(400, 150);
            // 
            // metroButtonSend
            // 
            metroButtonSend.Location = new Point(321, 250);
            metroButtonSend.Name = "metroButtonSend";
            metroButtonSend.Size = new Size(102, 36);
            metroButtonSend.Text = "Send";
            metroButtonSend.UseSelectable = true;
            metroButtonSend.Click += metroButtonSend_Click;
            // 
            // metroButtonClose
            // 
            metroButtonClose.DialogResult = DialogResult.Cancel;
            metroButtonClose.Location = new Point(213, 250);
            metroButtonClose.Name = "metroButtonClose";
            metroButtonClose.Size = new Size(102, 36);
            metroButtonClose.Text = "Close";
            metroButtonClose.UseSelectable = true;
            // 
            // TechSupport
            // 
            ClientSize = new Size(446, 310);
            Controls.Add(metroLabelUser);
            Controls.Add(textBoxProblem);
            Controls.Add(metroButtonSend);
            Controls.Add(metroButtonClose);
            Name = "TechSupport";
            Resizable = false;
            Text = "Tech Support";
            Load += TechSupport_Load;
            ResumeLayout(false);
        }
    }
}
