/*
 * Shows the image at DownloadUrl in a headerless window sized to fit it. The colour style and
 * theme come from the MainWindow field, so that field must be set before loading. Any exception
 * during load is logged through SmartInspect, and the window then closes itself with an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Gurock.SmartInspect;
using HyperSync.Forms.Primary;
using MetroFramework.Forms;

namespace HyperSync.Forms.Secondary
{
    public class PreviewMedia : MetroForm
    {
        public PreviewMedia()
        {
            components = null;
            InitializeComponent();
        }

        public string DownloadUrl;
        public MainWindow MainWindow;

        private IContainer components;
        private PictureBox pictureBox1;

        private void ProcessError(string s, Exception e)
        {
            SiAuto.Main.LogError("Error encountered in PreviewMedia (" + s + ") : " + e);
        }

        private void PreviewMedia_Load(object sender, EventArgs e)
        {
            try
            {
                SiAuto.Main.LogMessage("Launching PreviewMedia..");

                // A null MainWindow throws here, which the catch logs before it closes the form.
                Style = MainWindow.Style;
                Theme = MainWindow.Theme;

                // With an empty URL, the picture box stays blank and the window keeps its designer
                // size.
                if (DownloadUrl != "")
                {
                    pictureBox1.Load(DownloadUrl);

                    // The window is 40 wider and 60 taller than the image, so a 300x200 image
                    // gives a 340x260 window.
                    Height = pictureBox1.Image.Height + 60;
                    Width = pictureBox1.Image.Width + 40;
                }
            }
            catch (Exception ex)
            {
                ProcessError("PreviewMedia_Load", ex);

                // An OK result is set before closing so the caller sees a normal result even on
                // failure.
                DialogResult = DialogResult.OK;
                Close();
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

        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            ((ISupportInitialize) pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Location = new Point(20, 30);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(354, 287);
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // PreviewMedia
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(394, 337);
            Controls.Add(pictureBox1);
            DisplayHeader = false;
            MaximizeBox = false;
            Name = "PreviewMedia";
            Padding = new Padding(20, 30, 20, 20);
            Resizable = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "PreviewMedia";
            Load += PreviewMedia_Load;
            ((ISupportInitialize) pictureBox1).EndInit();
            ResumeLayout(false);
        }
    }
}
