using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;
using MetroFramework.Forms;

namespace HyperSync.Forms.Secondary
{
    /// <summary>
    /// Shown to Gold members after sign-in: systems outside the Gold list need Platinum.
    /// </summary>
    public class Subscribe : MetroForm
    {
        public Subscribe()
        {
            InitializeComponent();
        }

        private MetroLabel metroLabel1;
        private MetroButton metroButtonClose;

        private void InitializeComponent()
        {
            metroLabel1 = new MetroLabel();
            metroButtonClose = new MetroButton();
            SuspendLayout();
            // 
            // metroLabel1
            // 
            metroLabel1.Location = new Point(23, 70);
            metroLabel1.Name = "metroLabel1";
            metroLabel1.Size = new Size(400, 60);
            metroLabel1.Text = "Your Gold membership syncs the systems of the Gold list. Systems outside it need a Platinum membership.";
            // 
            // metroButtonClose
            // 
            metroButtonClose.DialogResult = DialogResult.OK;
            metroButtonClose.Location = new Point(321, 140);
            metroButtonClose.Name = "metroButtonClose";
            metroButtonClose.Size = new Size(102, 36);
            metroButtonClose.Text = "Close";
            metroButtonClose.UseSelectable = true;
            // 
            // Subscribe
            // 
            ClientSize = new Size(446, 200);
            Controls.Add(metroLabel1);
            Controls.Add(metroButtonClose);
            Name = "Subscribe";
            Resizable = false;
            Text = "Platinum Membership";
            ResumeLayout(false);
        }
    }
}
