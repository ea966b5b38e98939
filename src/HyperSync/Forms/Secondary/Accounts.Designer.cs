namespace HyperSync.Forms.Secondary
{
    partial class Accounts
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.metroStyleManager1 = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroStyleExtender1 = new MetroFramework.Components.MetroStyleExtender(this.components);
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroTextBoxHSuser = new MetroFramework.Controls.MetroTextBox();
            this.metroTextBoxHSpass = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.metroButtonLHS = new MetroFramework.Controls.MetroButton();
            this.metroButtonLEM = new MetroFramework.Controls.MetroButton();
            this.metroTextBoxEMpass = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroTextBoxEMuser = new MetroFramework.Controls.MetroTextBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroButtonClose = new MetroFramework.Controls.MetroButton();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // metroStyleManager1
            // 
            this.metroStyleManager1.Owner = this;
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.Location = new System.Drawing.Point(23, 73);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(66, 19);
            this.metroLabel2.TabIndex = 1;
            this.metroLabel2.Text = "Username";
            // 
            // metroTextBoxHSuser
            // 
            this.metroTextBoxHSuser.Location = new System.Drawing.Point(95, 73);
            this.metroTextBoxHSuser.MaxLength = 32767;
            this.metroTextBoxHSuser.Name = "metroTextBoxHSuser";
            this.metroTextBoxHSuser.PasswordChar = '\0';
            this.metroTextBoxHSuser.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBoxHSuser.SelectedText = "";
            this.metroTextBoxHSuser.Size = new System.Drawing.Size(267, 23);
            this.metroTextBoxHSuser.TabIndex = 2;
            this.metroTextBoxHSuser.Text = "";
            this.metroTextBoxHSuser.UseSelectable = true;
            // 
            // metroTextBoxHSpass
            // 
            this.metroTextBoxHSpass.Location = new System.Drawing.Point(95, 102);
            this.metroTextBoxHSpass.MaxLength = 32767;
            this.metroTextBoxHSpass.Name = "metroTextBoxHSpass";
            this.metroTextBoxHSpass.PasswordChar = '*';
            this.metroTextBoxHSpass.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBoxHSpass.SelectedText = "";
            this.metroTextBoxHSpass.Size = new System.Drawing.Size(267, 23);
            this.metroTextBoxHSpass.TabIndex = 4;
            this.metroTextBoxHSpass.Text = "";
            this.metroTextBoxHSpass.UseSelectable = true;
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.Location = new System.Drawing.Point(23, 102);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(64, 19);
            this.metroLabel3.TabIndex = 3;
            this.metroLabel3.Text = "Password";
            // 
            // metroButtonLHS
            // 
            this.metroButtonLHS.Location = new System.Drawing.Point(287, 131);
            this.metroButtonLHS.Name = "metroButtonLHS";
            this.metroButtonLHS.Size = new System.Drawing.Size(75, 23);
            this.metroButtonLHS.TabIndex = 5;
            this.metroButtonLHS.Text = "Login";
            this.metroButtonLHS.UseSelectable = true;
            this.metroButtonLHS.Click += new System.EventHandler(this.metroButtonLHS_Click);
            // 
            // metroButtonLEM
            // 
            this.metroButtonLEM.Location = new System.Drawing.Point(287, 253);
            this.metroButtonLEM.Name = "metroButtonLEM";
            this.metroButtonLEM.Size = new System.Drawing.Size(75, 23);
            this.metroButtonLEM.TabIndex = 11;
            this.metroButtonLEM.Text = "Login";
            this.metroButtonLEM.UseSelectable = true;
            this.metroButtonLEM.Click += new System.EventHandler(this.metroButtonLEM_Click);
            // 
            // metroTextBoxEMpass
            // 
            this.metroTextBoxEMpass.Location = new System.Drawing.Point(95, 224);
            this.metroTextBoxEMpass.MaxLength = 32767;
            this.metroTextBoxEMpass.Name = "metroTextBoxEMpass";
            this.metroTextBoxEMpass.PasswordChar = '*';
            this.metroTextBoxEMpass.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBoxEMpass.SelectedText = "";
            this.metroTextBoxEMpass.Size = new System.Drawing.Size(267, 23);
            this.metroTextBoxEMpass.TabIndex = 10;
            this.metroTextBoxEMpass.Text = "";
            this.metroTextBoxEMpass.UseSelectable = true;
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(23, 224);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(64, 19);
            this.metroLabel4.TabIndex = 9;
            this.metroLabel4.Text = "Password";
            // 
            // metroTextBoxEMuser
            // 
            this.metroTextBoxEMuser.Location = new System.Drawing.Point(95, 195);
            this.metroTextBoxEMuser.MaxLength = 32767;
            this.metroTextBoxEMuser.Name = "metroTextBoxEMuser";
            this.metroTextBoxEMuser.PasswordChar = '\0';
            this.metroTextBoxEMuser.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.metroTextBoxEMuser.SelectedText = "";
            this.metroTextBoxEMuser.Size = new System.Drawing.Size(267, 23);
            this.metroTextBoxEMuser.TabIndex = 8;
            this.metroTextBoxEMuser.Text = "";
            this.metroTextBoxEMuser.UseSelectable = true;
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.Location = new System.Drawing.Point(23, 195);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(66, 19);
            this.metroLabel5.TabIndex = 7;
            this.metroLabel5.Text = "Username";
            // 
            // metroButtonClose
            // 
            this.metroButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.metroButtonClose.Location = new System.Drawing.Point(206, 377);
            this.metroButtonClose.Name = "metroButtonClose";
            this.metroButtonClose.Size = new System.Drawing.Size(75, 23);
            this.metroButtonClose.TabIndex = 12;
            this.metroButtonClose.Text = "Cancel";
            this.metroButtonClose.UseSelectable = true;
            this.metroButtonClose.Click += new System.EventHandler(this.metroButtonClose_Click);
            // 
            // metroButton1
            // 
            this.metroButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.metroButton1.Location = new System.Drawing.Point(287, 377);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(75, 23);
            this.metroButton1.TabIndex = 13;
            this.metroButton1.Text = "OK";
            this.metroButton1.UseSelectable = true;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel1.Location = new System.Drawing.Point(23, 170);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(85, 19);
            this.metroLabel1.TabIndex = 14;
            this.metroLabel1.Text = "EmuMovies";
            // 
            // metroLabel6
            // 
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel6.Location = new System.Drawing.Point(23, 46);
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(80, 19);
            this.metroLabel6.TabIndex = 15;
            this.metroLabel6.Text = "HyperSpin";
            // 
            // Accounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 423);
            this.ControlBox = false;
            this.Controls.Add(this.metroLabel6);
            this.Controls.Add(this.metroLabel1);
            this.Controls.Add(this.metroButtonLEM);
            this.Controls.Add(this.metroTextBoxEMpass);
            this.Controls.Add(this.metroLabel4);
            this.Controls.Add(this.metroTextBoxEMuser);
            this.Controls.Add(this.metroLabel5);
            this.Controls.Add(this.metroButtonLHS);
            this.Controls.Add(this.metroTextBoxHSpass);
            this.Controls.Add(this.metroLabel3);
            this.Controls.Add(this.metroTextBoxHSuser);
            this.Controls.Add(this.metroLabel2);
            this.Controls.Add(this.metroButton1);
            this.Controls.Add(this.metroButtonClose);
            this.DisplayHeader = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Accounts";
            this.Padding = new System.Windows.Forms.Padding(20, 30, 20, 20);
            this.Resizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Accounts";
            this.Load += new System.EventHandler(this.Accounts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MetroFramework.Components.MetroStyleManager metroStyleManager1;
        private MetroFramework.Components.MetroStyleExtender metroStyleExtender1;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroTextBox metroTextBoxHSuser;
        private MetroFramework.Controls.MetroTextBox metroTextBoxHSpass;
        private MetroFramework.Controls.MetroLabel metroLabel3;
        private MetroFramework.Controls.MetroButton metroButtonLHS;
        private MetroFramework.Controls.MetroButton metroButtonLEM;
        private MetroFramework.Controls.MetroTextBox metroTextBoxEMpass;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroTextBox metroTextBoxEMuser;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private MetroFramework.Controls.MetroButton metroButtonClose;
        private MetroFramework.Controls.MetroButton metroButton1;
        private MetroFramework.Controls.MetroLabel metroLabel6;
        private MetroFramework.Controls.MetroLabel metroLabel1;
    }
}
