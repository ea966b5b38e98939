/*
 * A modal message box with up to three buttons, whose captions, title and body come from public
 * fields that must be set before the form loads. On load, empty captions for the second and third
 * buttons hide those buttons, and the labels and buttons take the field text. If the settings ini
 * file exists, its colour style and dark-mode flag are applied to the form and its style manager.
 * The buttons return Yes, No and Cancel, so the caller reads the choice from DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HyperSync.Forms.Primary;
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace HyperSync.Forms.Secondary
{
    public class MBox : MetroForm
    {
        public MBox()
        {
            // Captions start empty, so only the first button shows unless the caller sets button2
            // or button3; the first button stays visible even with no caption.
            button1 = "";
            button2 = "";
            button3 = "";
            title = "";
            content = "";
            // Settings File
            _settingsFile = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HyperSync", "application.ini");
            components = null;
            InitializeComponent();
        }

        public MainWindow MainWindow;
        public string button1;
        public string button2;
        public string button3;
        public string title;
        public string content;
        private readonly string _settingsFile;

        private IContainer components;
        private MetroStyleManager metroStyleManager1;
        private MetroButton metroButton1;
        private MetroButton metroButton2;
        private MetroButton metroButton3;
        private MetroLabel metroLabel1;
        private MetroLabel metroLabel2;

        private void MBox_Load(object sender, EventArgs e)
        {
            if (button2 == "")
                metroButton2.Visible = false;
            if (button3 == "")
                metroButton3.Visible = false;

            metroButton1.Text = button1;
            metroButton2.Text = button2;
            metroButton3.Text = button3;

            metroLabel1.Text = title;
            metroLabel2.Text = content;

            var ini = new IniFile();

            if (File.Exists(_settingsFile))
            {
                ini.Load(_settingsFile);

                // The stored style must be a MetroColorStyle member name, because Enum.Parse
                // throws for any other text and nothing here catches it.
                Style =
                    (MetroColorStyle) Enum.Parse(typeof (MetroColorStyle), ini.GetKeyValue("application", "style"));
                metroStyleManager1.Style = Style;

                // When the settings file is missing, neither style nor theme is changed and the
                // form keeps its defaults.
                if (Convert.ToBoolean(ini.GetKeyValue("application", "dark_mode")))
                {
                    Theme = MetroThemeStyle.Dark;
                    metroStyleManager1.Theme = Theme;
                }
                else
                {
                    Theme = MetroThemeStyle.Light;
                    metroStyleManager1.Theme = Theme;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons are placed right to left, each 102 wide with a 6 px gap: button1 at x 477,
        /// button2 at 477 - 108 = 369 and button3 at 369 - 108 = 261.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            metroStyleManager1 = new MetroStyleManager(components);
            metroButton1 = new MetroButton();
            metroButton2 = new MetroButton();
            metroButton3 = new MetroButton();
            metroLabel1 = new MetroLabel();
            metroLabel2 = new MetroLabel();
            ((ISupportInitialize) metroStyleManager1).BeginInit();
            SuspendLayout();
            // 
            // metroStyleManager1
            // 
            metroStyleManager1.Owner = this;
            // 
            // metroButton1
            // 
            metroButton1.DialogResult = DialogResult.Yes;
            metroButton1.Location = new Point(477, 214);
            metroButton1.Name = "metroButton1";
            metroButton1.Size = new Size(102, 36);
            metroButton1.TabIndex = 0;
            metroButton1.Text = "metroButton1";
            metroButton1.UseSelectable = true;
            // 
            // metroButton2
            // 
            metroButton2.DialogResult = DialogResult.No;
            metroButton2.Location = new Point(369, 214);
            metroButton2.Name = "metroButton2";
            metroButton2.Size = new Size(102, 36);
            metroButton2.TabIndex = 1;
            metroButton2.Text = "metroButton2";
            metroButton2.UseSelectable = true;
            // 
            // metroButton3
            // 
            metroButton3.DialogResult = DialogResult.Cancel;
            metroButton3.Location = new Point(261, 214);
            metroButton3.Name = "metroButton3";
            metroButton3.Size = new Size(102, 36);
            metroButton3.TabIndex = 2;
            metroButton3.Text = "metroButton3";
            metroButton3.UseSelectable = true;
            // 
            // metroLabel1
            // 
            metroLabel1.AutoSize = true;
            metroLabel1.FontWeight = MetroLabelWeight.Bold;
            metroLabel1.Location = new Point(23, 30);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new Size(35, 19);
            metroLabel1.TabIndex = 3;
            metroLabel1.Text = "metroLabel1";
            // 
            // metroLabel2
            // 
            metroLabel2.AutoSize = true;
            metroLabel2.Location = new Point(23, 55);
            metroLabel2.Name = "metroLabel2";
            metroLabel2.Size = new Size(52, 19);
            metroLabel2.TabIndex = 4;
            metroLabel2.Text = "metroLabel2";
            // 
            // MBox
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(602, 273);
            ControlBox = false;
            Controls.Add(metroLabel2);
            Controls.Add(metroLabel1);
            Controls.Add(metroButton3);
            Controls.Add(metroButton2);
            Controls.Add(metroButton1);
            DisplayHeader = false;
            Name = "MBox";
            Padding = new Padding(20, 30, 20, 20);
            Resizable = false;
            ShadowType = MetroFormShadowType.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "MBox";
            Load += MBox_Load;
            ((ISupportInitialize) metroStyleManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
