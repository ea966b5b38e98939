namespace HyperSync.Forms.Primary
{
    partial class MainWindow
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.metroToolTip1 = new MetroFramework.Components.MetroToolTip();
            this.metroStyleManager = new MetroFramework.Components.MetroStyleManager(this.components);
            this.metroStyleExtender1 = new MetroFramework.Components.MetroStyleExtender(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timerDownload = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerStartup = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerRunSync = new System.ComponentModel.BackgroundWorker();
            this.metroPanel1 = new MetroFramework.Controls.MetroPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.metroProgressSpinner1 = new MetroFramework.Controls.MetroProgressSpinner();
            this.metroLabelStatus = new System.Windows.Forms.Label();
            this.labelVersion = new MetroFramework.Controls.MetroLabel();
            this.metroLabelUsername = new System.Windows.Forms.Label();
            this.metroLink1 = new MetroFramework.Controls.MetroLink();
            this.metroLink3 = new MetroFramework.Controls.MetroLink();
            this.labelHB = new System.Windows.Forms.Label();
            this.labelEM = new System.Windows.Forms.Label();
            this.metroTile5 = new System.Windows.Forms.PictureBox();
            this.metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.boxSystems = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.boxMedia = new MetroFramework.Controls.MetroComboBox();
            this.metroButtonBeginSync = new MetroFramework.Controls.MetroButton();
            this.metroButton1 = new MetroFramework.Controls.MetroButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.metroLabel6 = new MetroFramework.Controls.MetroLabel();
            this.labelCurrentAction = new MetroFramework.Controls.MetroLabel();
            this.metroLabel7 = new MetroFramework.Controls.MetroLabel();
            this.labelCurrentSet = new MetroFramework.Controls.MetroLabel();
            this.metroLabel8 = new MetroFramework.Controls.MetroLabel();
            this.labelCurrentSystem = new MetroFramework.Controls.MetroLabel();
            this.metroLabel9 = new MetroFramework.Controls.MetroLabel();
            this.labelCurrentFile = new MetroFramework.Controls.MetroLabel();
            this.metroLabel13 = new MetroFramework.Controls.MetroLabel();
            this.labelCurrentNetwork = new MetroFramework.Controls.MetroLabel();
            this.progressFile = new MetroFramework.Controls.MetroProgressBar();
            this.totalProgress = new MetroFramework.Controls.MetroProgressBar();
            this.metroTabPage2 = new MetroFramework.Controls.MetroTabPage();
            this.metroTile1 = new MetroFramework.Controls.MetroTile();
            this.metroTile3 = new MetroFramework.Controls.MetroTile();
            this.metroTile6 = new MetroFramework.Controls.MetroTile();
            this.metroTile2 = new MetroFramework.Controls.MetroTile();
            this.metroTabPage3 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel19 = new MetroFramework.Controls.MetroLabel();
            this.metroTextBoxHyperSpinRoot = new MetroFramework.Controls.MetroTextBox();
            this.metroButtonButtonBrowseHyperSpinFolder = new MetroFramework.Controls.MetroButton();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroTextBoxHyperSpinDownload = new MetroFramework.Controls.MetroTextBox();
            this.metroButtonButtonBrowseDownloadFolder = new MetroFramework.Controls.MetroButton();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleAlternateVideos = new MetroFramework.Controls.MetroToggle();
            this.metroLabel15 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleAdaptivePush = new MetroFramework.Controls.MetroToggle();
            this.metroLabel16 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleErrorSubmission = new MetroFramework.Controls.MetroToggle();
            this.metroLabel17 = new MetroFramework.Controls.MetroLabel();
            this.metroToggleBandwidthThrottle = new MetroFramework.Controls.MetroToggle();
            this.metroLabel18 = new MetroFramework.Controls.MetroLabel();
            this.metroTrackBarThrottleSpeed = new MetroFramework.Controls.MetroTrackBar();
            this.metroLabelNetworkSpeed = new MetroFramework.Controls.MetroLabel();
            this.metroLabel20 = new MetroFramework.Controls.MetroLabel();
            this.comboBoxStyles = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel22 = new MetroFramework.Controls.MetroLabel();
            this.metroToggle4 = new MetroFramework.Controls.MetroToggle();
            this.metroTabPage4 = new MetroFramework.Controls.MetroTabPage();
            this.metroTextBox1 = new System.Windows.Forms.RichTextBox();
            this.metroButton2 = new MetroFramework.Controls.MetroButton();
            this.metroButton3 = new MetroFramework.Controls.MetroButton();
            this.metroTabPage5 = new MetroFramework.Controls.MetroTabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.metroTabControl2 = new MetroFramework.Controls.MetroTabControl();
            this.metroTabPage6 = new MetroFramework.Controls.MetroTabPage();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.metroTabPage7 = new MetroFramework.Controls.MetroTabPage();
            this.metroLabel10 = new MetroFramework.Controls.MetroLabel();
            this.metroLink4 = new MetroFramework.Controls.MetroLink();
            this.metroLink5 = new MetroFramework.Controls.MetroLink();
            this.metroLink6 = new MetroFramework.Controls.MetroLink();
            this.metroLink2 = new MetroFramework.Controls.MetroLink();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroButton6 = new MetroFramework.Controls.MetroButton();
            this.metroButton4 = new MetroFramework.Controls.MetroButton();
            this.metroButton5 = new MetroFramework.Controls.MetroButton();
            this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager)).BeginInit();
            this.metroPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.metroTile5)).BeginInit();
            this.metroTabControl1.SuspendLayout();
            this.metroTabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.metroTabPage2.SuspendLayout();
            this.metroTabPage3.SuspendLayout();
            this.metroTabPage4.SuspendLayout();
            this.metroTabPage5.SuspendLayout();
            this.metroTabControl2.SuspendLayout();
            this.metroTabPage6.SuspendLayout();
            this.metroTabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
            this.SuspendLayout();
            // 
            // metroToolTip1
            // 
            this.metroToolTip1.Style = MetroFramework.MetroColorStyle.Blue;
            this.metroToolTip1.StyleManager = null;
            this.metroToolTip1.Theme = MetroFramework.MetroThemeStyle.Light;
            // 
            // metroStyleManager
            // 
            this.metroStyleManager.Owner = this;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "HyperSync";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // timerDownload
            // 
            this.timerDownload.Interval = 1000;
            this.timerDownload.Tick += new System.EventHandler(this.timerDownload_Tick);
            // 
            // backgroundWorkerStartup
            // 
            this.backgroundWorkerStartup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerStartup_DoWork);
            // 
            // backgroundWorkerRunSync
            // 
            this.backgroundWorkerRunSync.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerRunSync_DoWork);
            this.backgroundWorkerRunSync.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerRunSync_RunWorkerCompleted);
            // 
            // metroPanel1
            // 
            this.metroPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metroPanel1.Controls.Add(this.pictureBox1);
            this.metroPanel1.Controls.Add(this.metroProgressSpinner1);
            this.metroPanel1.Controls.Add(this.metroLabelStatus);
            this.metroPanel1.Controls.Add(this.labelVersion);
            this.metroPanel1.Controls.Add(this.metroLabelUsername);
            this.metroPanel1.Controls.Add(this.metroLink1);
            this.metroPanel1.Controls.Add(this.metroLink3);
            this.metroPanel1.Controls.Add(this.labelHB);
            this.metroPanel1.Controls.Add(this.labelEM);
            this.metroPanel1.Controls.Add(this.metroTile5);
            this.metroPanel1.Location = new System.Drawing.Point(0, 0);
            this.metroPanel1.Name = "metroPanel1";
            this.metroPanel1.Size = new System.Drawing.Size(800, 84);
            this.metroPanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::HyperSync.Properties.Resources.blue;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(20, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // metroProgressSpinner1
            // 
            this.metroProgressSpinner1.Location = new System.Drawing.Point(96, 14);
            this.metroProgressSpinner1.Name = "metroProgressSpinner1";
            this.metroProgressSpinner1.Size = new System.Drawing.Size(20, 20);
            this.metroProgressSpinner1.TabIndex = 1;
            // 
            // metroLabelStatus
            // 
            this.metroLabelStatus.AutoSize = true;
            this.metroLabelStatus.Location = new System.Drawing.Point(122, 17);
            this.metroLabelStatus.Name = "metroLabelStatus";
            this.metroLabelStatus.Size = new System.Drawing.Size(55, 13);
            this.metroLabelStatus.TabIndex = 2;
            this.metroLabelStatus.Text = "Starting...";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(96, 50);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(50, 19);
            this.labelVersion.TabIndex = 3;
            this.labelVersion.Text = "Version";
            // 
            // metroLabelUsername
            // 
            this.metroLabelUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroLabelUsername.Location = new System.Drawing.Point(470, 10);
            this.metroLabelUsername.Name = "metroLabelUsername";
            this.metroLabelUsername.Size = new System.Drawing.Size(250, 20);
            this.metroLabelUsername.TabIndex = 4;
            this.metroLabelUsername.Text = "Not Signed-in";
            this.metroLabelUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // metroLink1
            // 
            this.metroLink1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroLink1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroLink1.Location = new System.Drawing.Point(540, 32);
            this.metroLink1.Name = "metroLink1";
            this.metroLink1.Size = new System.Drawing.Size(95, 23);
            this.metroLink1.TabIndex = 5;
            this.metroLink1.Text = "my account";
            this.metroLink1.UseSelectable = true;
            this.metroLink1.Click += new System.EventHandler(this.metroLink1_Click);
            // 
            // metroLink3
            // 
            this.metroLink3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroLink3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroLink3.Location = new System.Drawing.Point(640, 32);
            this.metroLink3.Name = "metroLink3";
            this.metroLink3.Size = new System.Drawing.Size(80, 23);
            this.metroLink3.TabIndex = 6;
            this.metroLink3.Text = "sign in";
            this.metroLink3.UseSelectable = true;
            this.metroLink3.Click += new System.EventHandler(this.metroLink3_Click);
            // 
            // labelHB
            // 
            this.labelHB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHB.AutoSize = true;
            this.labelHB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelHB.ForeColor = System.Drawing.Color.Gray;
            this.labelHB.Location = new System.Drawing.Point(580, 62);
            this.labelHB.Name = "labelHB";
            this.labelHB.Size = new System.Drawing.Size(56, 13);
            this.labelHB.TabIndex = 7;
            this.labelHB.Text = "HyperBase";
            this.labelHB.Click += new System.EventHandler(this.labelHB_Click);
            // 
            // labelEM
            // 
            this.labelEM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEM.AutoSize = true;
            this.labelEM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelEM.ForeColor = System.Drawing.Color.Gray;
            this.labelEM.Location = new System.Drawing.Point(655, 62);
            this.labelEM.Name = "labelEM";
            this.labelEM.Size = new System.Drawing.Size(57, 13);
            this.labelEM.TabIndex = 8;
            this.labelEM.Text = "EmuMovies";
            this.labelEM.Click += new System.EventHandler(this.labelEM_Click);
            // 
            // metroTile5
            // 
            this.metroTile5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.metroTile5.BackColor = System.Drawing.Color.Transparent;
            this.metroTile5.Image = global::HyperSync.Properties.Resources.camera;
            this.metroTile5.Location = new System.Drawing.Point(728, 10);
            this.metroTile5.Name = "metroTile5";
            this.metroTile5.Size = new System.Drawing.Size(52, 52);
            this.metroTile5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.metroTile5.TabIndex = 9;
            this.metroTile5.TabStop = false;
            // 
            // metroTabControl1
            // 
            this.metroTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metroTabControl1.Controls.Add(this.metroTabPage1);
            this.metroTabControl1.Controls.Add(this.metroTabPage2);
            this.metroTabControl1.Controls.Add(this.metroTabPage3);
            this.metroTabControl1.Controls.Add(this.metroTabPage4);
            this.metroTabControl1.Controls.Add(this.metroTabPage5);
            this.metroTabControl1.FontWeight = MetroFramework.MetroTabControlWeight.Bold;
            this.metroTabControl1.Location = new System.Drawing.Point(20, 90);
            this.metroTabControl1.Name = "metroTabControl1";
            this.metroTabControl1.SelectedIndex = 0;
            this.metroTabControl1.Size = new System.Drawing.Size(760, 490);
            this.metroTabControl1.TabIndex = 1;
            this.metroTabControl1.UseSelectable = true;
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.metroLabel2);
            this.metroTabPage1.Controls.Add(this.boxSystems);
            this.metroTabPage1.Controls.Add(this.metroLabel3);
            this.metroTabPage1.Controls.Add(this.boxMedia);
            this.metroTabPage1.Controls.Add(this.metroButtonBeginSync);
            this.metroTabPage1.Controls.Add(this.metroButton1);
            this.metroTabPage1.Controls.Add(this.tableLayoutPanel1);
            this.metroTabPage1.Controls.Add(this.progressFile);
            this.metroTabPage1.Controls.Add(this.totalProgress);
            this.metroTabPage1.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(752, 464);
            this.metroTabPage1.TabIndex = 0;
            this.metroTabPage1.Text = "Sync";
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel2.Location = new System.Drawing.Point(10, 15);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(100, 19);
            this.metroLabel2.TabIndex = 0;
            this.metroLabel2.Text = "Systems to sync";
            // 
            // boxSystems
            // 
            this.boxSystems.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxSystems.FormattingEnabled = true;
            this.boxSystems.ItemHeight = 23;
            this.boxSystems.Items.AddRange(new object[] {
            "All Systems"});
            this.boxSystems.Location = new System.Drawing.Point(130, 10);
            this.boxSystems.Name = "boxSystems";
            this.boxSystems.Size = new System.Drawing.Size(250, 29);
            this.boxSystems.TabIndex = 1;
            this.boxSystems.UseSelectable = true;
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel3.Location = new System.Drawing.Point(10, 50);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(90, 19);
            this.metroLabel3.TabIndex = 2;
            this.metroLabel3.Text = "Media to sync";
            // 
            // boxMedia
            // 
            this.boxMedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.boxMedia.FormattingEnabled = true;
            this.boxMedia.ItemHeight = 23;
            this.boxMedia.Items.AddRange(new object[] {
            "All Media",
            "cover",
            "video",
            "special",
            "letters",
            "defaulttheme",
            "background",
            "systemwheel",
            "systemvideo",
            "themes",
            "image",
            "wheel",
            "titlescreen"});
            this.boxMedia.Location = new System.Drawing.Point(130, 45);
            this.boxMedia.Name = "boxMedia";
            this.boxMedia.Size = new System.Drawing.Size(250, 29);
            this.boxMedia.TabIndex = 3;
            this.boxMedia.UseSelectable = true;
            // 
            // metroButtonBeginSync
            // 
            this.metroButtonBeginSync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButtonBeginSync.Highlight = true;
            this.metroButtonBeginSync.Location = new System.Drawing.Point(400, 10);
            this.metroButtonBeginSync.Name = "metroButtonBeginSync";
            this.metroButtonBeginSync.Size = new System.Drawing.Size(130, 29);
            this.metroButtonBeginSync.TabIndex = 4;
            this.metroButtonBeginSync.Text = "BEGIN SYNC";
            this.metroButtonBeginSync.UseSelectable = true;
            this.metroButtonBeginSync.Click += new System.EventHandler(this.metroButton1_Click);
            // 
            // metroButton1
            // 
            this.metroButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton1.Location = new System.Drawing.Point(400, 45);
            this.metroButton1.Name = "metroButton1";
            this.metroButton1.Size = new System.Drawing.Size(130, 29);
            this.metroButton1.TabIndex = 5;
            this.metroButton1.Text = "PAUSE";
            this.metroButton1.UseSelectable = true;
            this.metroButton1.Click += new System.EventHandler(this.metroButton1_Click_1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.metroLabel6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentAction, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.metroLabel7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentSet, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.metroLabel8, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentSystem, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.metroLabel9, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentFile, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.metroLabel13, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelCurrentNetwork, 1, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 90);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(730, 140);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // metroLabel6
            // 
            this.metroLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel6.AutoSize = true;
            this.metroLabel6.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel6.Name = "metroLabel6";
            this.metroLabel6.Size = new System.Drawing.Size(48, 19);
            this.metroLabel6.TabIndex = 0;
            this.metroLabel6.Text = "Action";
            // 
            // labelCurrentAction
            // 
            this.labelCurrentAction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentAction.AutoSize = true;
            this.labelCurrentAction.Name = "labelCurrentAction";
            this.labelCurrentAction.Size = new System.Drawing.Size(30, 19);
            this.labelCurrentAction.TabIndex = 1;
            this.labelCurrentAction.Text = "Idle";
            // 
            // metroLabel7
            // 
            this.metroLabel7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel7.AutoSize = true;
            this.metroLabel7.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel7.Name = "metroLabel7";
            this.metroLabel7.Size = new System.Drawing.Size(68, 19);
            this.metroLabel7.TabIndex = 2;
            this.metroLabel7.Text = "Media set";
            // 
            // labelCurrentSet
            // 
            this.labelCurrentSet.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentSet.AutoSize = true;
            this.labelCurrentSet.Name = "labelCurrentSet";
            this.labelCurrentSet.Size = new System.Drawing.Size(30, 19);
            this.labelCurrentSet.TabIndex = 3;
            this.labelCurrentSet.Text = "Idle";
            // 
            // metroLabel8
            // 
            this.metroLabel8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel8.AutoSize = true;
            this.metroLabel8.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel8.Name = "metroLabel8";
            this.metroLabel8.Size = new System.Drawing.Size(53, 19);
            this.metroLabel8.TabIndex = 4;
            this.metroLabel8.Text = "System";
            // 
            // labelCurrentSystem
            // 
            this.labelCurrentSystem.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentSystem.AutoSize = true;
            this.labelCurrentSystem.Name = "labelCurrentSystem";
            this.labelCurrentSystem.Size = new System.Drawing.Size(30, 19);
            this.labelCurrentSystem.TabIndex = 5;
            this.labelCurrentSystem.Text = "Idle";
            // 
            // metroLabel9
            // 
            this.metroLabel9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel9.AutoSize = true;
            this.metroLabel9.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel9.Name = "metroLabel9";
            this.metroLabel9.Size = new System.Drawing.Size(29, 19);
            this.metroLabel9.TabIndex = 6;
            this.metroLabel9.Text = "File";
            // 
            // labelCurrentFile
            // 
            this.labelCurrentFile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentFile.AutoSize = true;
            this.labelCurrentFile.Name = "labelCurrentFile";
            this.labelCurrentFile.Size = new System.Drawing.Size(30, 19);
            this.labelCurrentFile.TabIndex = 7;
            this.labelCurrentFile.Text = "Idle";
            // 
            // metroLabel13
            // 
            this.metroLabel13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.metroLabel13.AutoSize = true;
            this.metroLabel13.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel13.Name = "metroLabel13";
            this.metroLabel13.Size = new System.Drawing.Size(60, 19);
            this.metroLabel13.TabIndex = 8;
            this.metroLabel13.Text = "Network";
            // 
            // labelCurrentNetwork
            // 
            this.labelCurrentNetwork.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCurrentNetwork.AutoSize = true;
            this.labelCurrentNetwork.Name = "labelCurrentNetwork";
            this.labelCurrentNetwork.Size = new System.Drawing.Size(30, 19);
            this.labelCurrentNetwork.TabIndex = 9;
            this.labelCurrentNetwork.Text = "Idle";
            // 
            // progressFile
            // 
            this.progressFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressFile.Location = new System.Drawing.Point(10, 245);
            this.progressFile.Name = "progressFile";
            this.progressFile.Size = new System.Drawing.Size(730, 20);
            this.progressFile.TabIndex = 7;
            // 
            // totalProgress
            // 
            this.totalProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.totalProgress.Location = new System.Drawing.Point(10, 275);
            this.totalProgress.Name = "totalProgress";
            this.totalProgress.Size = new System.Drawing.Size(730, 20);
            this.totalProgress.TabIndex = 8;
            // 
            // metroTabPage2
            // 
            this.metroTabPage2.Controls.Add(this.metroTile1);
            this.metroTabPage2.Controls.Add(this.metroTile3);
            this.metroTabPage2.Controls.Add(this.metroTile6);
            this.metroTabPage2.Controls.Add(this.metroTile2);
            this.metroTabPage2.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage2.Name = "metroTabPage2";
            this.metroTabPage2.Size = new System.Drawing.Size(752, 464);
            this.metroTabPage2.TabIndex = 1;
            this.metroTabPage2.Text = "Media";
            // 
            // metroTile1
            // 
            this.metroTile1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTile1.Location = new System.Drawing.Point(10, 10);
            this.metroTile1.Name = "metroTile1";
            this.metroTile1.Size = new System.Drawing.Size(170, 120);
            this.metroTile1.TabIndex = 0;
            this.metroTile1.Text = "Accounts";
            this.metroTile1.UseSelectable = true;
            this.metroTile1.Click += new System.EventHandler(this.metroTile1_Click);
            // 
            // metroTile3
            // 
            this.metroTile3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTile3.Location = new System.Drawing.Point(190, 10);
            this.metroTile3.Name = "metroTile3";
            this.metroTile3.Size = new System.Drawing.Size(170, 120);
            this.metroTile3.TabIndex = 1;
            this.metroTile3.Text = "Media manager";
            this.metroTile3.UseSelectable = true;
            this.metroTile3.Click += new System.EventHandler(this.metroTile3_Click);
            // 
            // metroTile6
            // 
            this.metroTile6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTile6.Location = new System.Drawing.Point(370, 10);
            this.metroTile6.Name = "metroTile6";
            this.metroTile6.Size = new System.Drawing.Size(170, 120);
            this.metroTile6.TabIndex = 2;
            this.metroTile6.Text = "Community apps";
            this.metroTile6.UseSelectable = true;
            this.metroTile6.Click += new System.EventHandler(this.metroTile6_Click);
            // 
            // metroTile2
            // 
            this.metroTile2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTile2.Location = new System.Drawing.Point(550, 10);
            this.metroTile2.Name = "metroTile2";
            this.metroTile2.Size = new System.Drawing.Size(170, 120);
            this.metroTile2.TabIndex = 3;
            this.metroTile2.Text = "Website";
            this.metroTile2.UseSelectable = true;
            this.metroTile2.Click += new System.EventHandler(this.metroTile2_Click);
            // 
            // metroTabPage3
            // 
            this.metroTabPage3.Controls.Add(this.metroLabel19);
            this.metroTabPage3.Controls.Add(this.metroTextBoxHyperSpinRoot);
            this.metroTabPage3.Controls.Add(this.metroButtonButtonBrowseHyperSpinFolder);
            this.metroTabPage3.Controls.Add(this.metroLabel5);
            this.metroTabPage3.Controls.Add(this.metroTextBoxHyperSpinDownload);
            this.metroTabPage3.Controls.Add(this.metroButtonButtonBrowseDownloadFolder);
            this.metroTabPage3.Controls.Add(this.metroLabel1);
            this.metroTabPage3.Controls.Add(this.metroToggleAlternateVideos);
            this.metroTabPage3.Controls.Add(this.metroLabel15);
            this.metroTabPage3.Controls.Add(this.metroToggleAdaptivePush);
            this.metroTabPage3.Controls.Add(this.metroLabel16);
            this.metroTabPage3.Controls.Add(this.metroToggleErrorSubmission);
            this.metroTabPage3.Controls.Add(this.metroLabel17);
            this.metroTabPage3.Controls.Add(this.metroToggleBandwidthThrottle);
            this.metroTabPage3.Controls.Add(this.metroLabel18);
            this.metroTabPage3.Controls.Add(this.metroTrackBarThrottleSpeed);
            this.metroTabPage3.Controls.Add(this.metroLabelNetworkSpeed);
            this.metroTabPage3.Controls.Add(this.metroLabel20);
            this.metroTabPage3.Controls.Add(this.comboBoxStyles);
            this.metroTabPage3.Controls.Add(this.metroLabel22);
            this.metroTabPage3.Controls.Add(this.metroToggle4);
            this.metroTabPage3.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage3.Name = "metroTabPage3";
            this.metroTabPage3.Size = new System.Drawing.Size(752, 464);
            this.metroTabPage3.TabIndex = 2;
            this.metroTabPage3.Text = "Settings";
            // 
            // metroLabel19
            // 
            this.metroLabel19.AutoSize = true;
            this.metroLabel19.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel19.Location = new System.Drawing.Point(10, 15);
            this.metroLabel19.Name = "metroLabel19";
            this.metroLabel19.Size = new System.Drawing.Size(110, 19);
            this.metroLabel19.TabIndex = 0;
            this.metroLabel19.Text = "Front-end folder";
            // 
            // metroTextBoxHyperSpinRoot
            // 
            this.metroTextBoxHyperSpinRoot.Location = new System.Drawing.Point(230, 12);
            this.metroTextBoxHyperSpinRoot.Name = "metroTextBoxHyperSpinRoot";
            this.metroTextBoxHyperSpinRoot.Size = new System.Drawing.Size(400, 23);
            this.metroTextBoxHyperSpinRoot.TabIndex = 1;
            this.metroTextBoxHyperSpinRoot.UseSelectable = true;
            this.metroTextBoxHyperSpinRoot.TextChanged += new System.EventHandler(this.metroTextBoxHyperSpinRoot_TextChanged);
            // 
            // metroButtonButtonBrowseHyperSpinFolder
            // 
            this.metroButtonButtonBrowseHyperSpinFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButtonButtonBrowseHyperSpinFolder.Location = new System.Drawing.Point(640, 10);
            this.metroButtonButtonBrowseHyperSpinFolder.Name = "metroButtonButtonBrowseHyperSpinFolder";
            this.metroButtonButtonBrowseHyperSpinFolder.Size = new System.Drawing.Size(90, 27);
            this.metroButtonButtonBrowseHyperSpinFolder.TabIndex = 2;
            this.metroButtonButtonBrowseHyperSpinFolder.Text = "Browse...";
            this.metroButtonButtonBrowseHyperSpinFolder.UseSelectable = true;
            this.metroButtonButtonBrowseHyperSpinFolder.Click += new System.EventHandler(this.metroButtonButtonBrowseGarvaLorFolder_Click);
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel5.Location = new System.Drawing.Point(10, 50);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(110, 19);
            this.metroLabel5.TabIndex = 3;
            this.metroLabel5.Text = "Download folder";
            // 
            // metroTextBoxHyperSpinDownload
            // 
            this.metroTextBoxHyperSpinDownload.Location = new System.Drawing.Point(230, 47);
            this.metroTextBoxHyperSpinDownload.Name = "metroTextBoxHyperSpinDownload";
            this.metroTextBoxHyperSpinDownload.Size = new System.Drawing.Size(400, 23);
            this.metroTextBoxHyperSpinDownload.TabIndex = 4;
            this.metroTextBoxHyperSpinDownload.UseSelectable = true;
            this.metroTextBoxHyperSpinDownload.TextChanged += new System.EventHandler(this.metroTextBoxHyperSpinDownload_TextChanged);
            // 
            // metroButtonButtonBrowseDownloadFolder
            // 
            this.metroButtonButtonBrowseDownloadFolder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButtonButtonBrowseDownloadFolder.Location = new System.Drawing.Point(640, 45);
            this.metroButtonButtonBrowseDownloadFolder.Name = "metroButtonButtonBrowseDownloadFolder";
            this.metroButtonButtonBrowseDownloadFolder.Size = new System.Drawing.Size(90, 27);
            this.metroButtonButtonBrowseDownloadFolder.TabIndex = 5;
            this.metroButtonButtonBrowseDownloadFolder.Text = "Browse...";
            this.metroButtonButtonBrowseDownloadFolder.UseSelectable = true;
            this.metroButtonButtonBrowseDownloadFolder.Click += new System.EventHandler(this.metroButtonButtonBrowseDownloadFolder_Click);
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.Location = new System.Drawing.Point(10, 90);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(140, 19);
            this.metroLabel1.TabIndex = 6;
            this.metroLabel1.Text = "Use alternate videos";
            // 
            // metroToggleAlternateVideos
            // 
            this.metroToggleAlternateVideos.AutoSize = true;
            this.metroToggleAlternateVideos.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleAlternateVideos.Location = new System.Drawing.Point(230, 92);
            this.metroToggleAlternateVideos.Name = "metroToggleAlternateVideos";
            this.metroToggleAlternateVideos.Size = new System.Drawing.Size(80, 17);
            this.metroToggleAlternateVideos.TabIndex = 7;
            this.metroToggleAlternateVideos.UseSelectable = true;
            this.metroToggleAlternateVideos.CheckedChanged += new System.EventHandler(this.metroToggleAlternateVideos_CheckedChanged);
            // 
            // metroLabel15
            // 
            this.metroLabel15.AutoSize = true;
            this.metroLabel15.Location = new System.Drawing.Point(10, 125);
            this.metroLabel15.Name = "metroLabel15";
            this.metroLabel15.Size = new System.Drawing.Size(115, 19);
            this.metroLabel15.TabIndex = 8;
            this.metroLabel15.Text = "Adaptive uploads";
            // 
            // metroToggleAdaptivePush
            // 
            this.metroToggleAdaptivePush.AutoSize = true;
            this.metroToggleAdaptivePush.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleAdaptivePush.Location = new System.Drawing.Point(230, 127);
            this.metroToggleAdaptivePush.Name = "metroToggleAdaptivePush";
            this.metroToggleAdaptivePush.Size = new System.Drawing.Size(80, 17);
            this.metroToggleAdaptivePush.TabIndex = 9;
            this.metroToggleAdaptivePush.UseSelectable = true;
            this.metroToggleAdaptivePush.CheckedChanged += new System.EventHandler(this.metroToggleAdaptivePush_CheckedChanged);
            // 
            // metroLabel16
            // 
            this.metroLabel16.AutoSize = true;
            this.metroLabel16.Location = new System.Drawing.Point(10, 160);
            this.metroLabel16.Name = "metroLabel16";
            this.metroLabel16.Size = new System.Drawing.Size(180, 19);
            this.metroLabel16.TabIndex = 10;
            this.metroLabel16.Text = "Submit errors automatically";
            // 
            // metroToggleErrorSubmission
            // 
            this.metroToggleErrorSubmission.AutoSize = true;
            this.metroToggleErrorSubmission.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleErrorSubmission.Location = new System.Drawing.Point(230, 162);
            this.metroToggleErrorSubmission.Name = "metroToggleErrorSubmission";
            this.metroToggleErrorSubmission.Size = new System.Drawing.Size(80, 17);
            this.metroToggleErrorSubmission.TabIndex = 11;
            this.metroToggleErrorSubmission.UseSelectable = true;
            this.metroToggleErrorSubmission.CheckedChanged += new System.EventHandler(this.metroToggleErrorSubmission_CheckedChanged);
            // 
            // metroLabel17
            // 
            this.metroLabel17.AutoSize = true;
            this.metroLabel17.Location = new System.Drawing.Point(10, 195);
            this.metroLabel17.Name = "metroLabel17";
            this.metroLabel17.Size = new System.Drawing.Size(110, 19);
            this.metroLabel17.TabIndex = 12;
            this.metroLabel17.Text = "Limit bandwidth";
            // 
            // metroToggleBandwidthThrottle
            // 
            this.metroToggleBandwidthThrottle.AutoSize = true;
            this.metroToggleBandwidthThrottle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggleBandwidthThrottle.Location = new System.Drawing.Point(230, 197);
            this.metroToggleBandwidthThrottle.Name = "metroToggleBandwidthThrottle";
            this.metroToggleBandwidthThrottle.Size = new System.Drawing.Size(80, 17);
            this.metroToggleBandwidthThrottle.TabIndex = 13;
            this.metroToggleBandwidthThrottle.UseSelectable = true;
            this.metroToggleBandwidthThrottle.CheckedChanged += new System.EventHandler(this.metroToggle3_CheckedChanged);
            // 
            // metroLabel18
            // 
            this.metroLabel18.AutoSize = true;
            this.metroLabel18.Location = new System.Drawing.Point(10, 230);
            this.metroLabel18.Name = "metroLabel18";
            this.metroLabel18.Size = new System.Drawing.Size(80, 19);
            this.metroLabel18.TabIndex = 14;
            this.metroLabel18.Text = "Speed limit";
            // 
            // metroTrackBarThrottleSpeed
            // 
            this.metroTrackBarThrottleSpeed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroTrackBarThrottleSpeed.Enabled = false;
            this.metroTrackBarThrottleSpeed.Location = new System.Drawing.Point(230, 228);
            this.metroTrackBarThrottleSpeed.Maximum = 100;
            this.metroTrackBarThrottleSpeed.Minimum = 1;
            this.metroTrackBarThrottleSpeed.Name = "metroTrackBarThrottleSpeed";
            this.metroTrackBarThrottleSpeed.Size = new System.Drawing.Size(300, 23);
            this.metroTrackBarThrottleSpeed.TabIndex = 15;
            this.metroTrackBarThrottleSpeed.Scroll += new System.Windows.Forms.ScrollEventHandler(this.metroTrackBar1_Scroll);
            this.metroTrackBarThrottleSpeed.ValueChanged += new System.EventHandler(this.metroTrackBar1_Scroll);
            // 
            // metroLabelNetworkSpeed
            // 
            this.metroLabelNetworkSpeed.AutoSize = true;
            this.metroLabelNetworkSpeed.Location = new System.Drawing.Point(540, 230);
            this.metroLabelNetworkSpeed.Name = "metroLabelNetworkSpeed";
            this.metroLabelNetworkSpeed.Size = new System.Drawing.Size(0, 19);
            this.metroLabelNetworkSpeed.TabIndex = 16;
            // 
            // metroLabel20
            // 
            this.metroLabel20.AutoSize = true;
            this.metroLabel20.Location = new System.Drawing.Point(10, 270);
            this.metroLabel20.Name = "metroLabel20";
            this.metroLabel20.Size = new System.Drawing.Size(85, 19);
            this.metroLabel20.TabIndex = 17;
            this.metroLabel20.Text = "Colour style";
            // 
            // comboBoxStyles
            // 
            this.comboBoxStyles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBoxStyles.FormattingEnabled = true;
            this.comboBoxStyles.ItemHeight = 23;
            this.comboBoxStyles.Location = new System.Drawing.Point(230, 265);
            this.comboBoxStyles.Name = "comboBoxStyles";
            this.comboBoxStyles.Size = new System.Drawing.Size(200, 29);
            this.comboBoxStyles.TabIndex = 18;
            this.comboBoxStyles.UseSelectable = true;
            this.comboBoxStyles.SelectedIndexChanged += new System.EventHandler(this.comboBoxStyles_SelectedIndexChanged);
            // 
            // metroLabel22
            // 
            this.metroLabel22.AutoSize = true;
            this.metroLabel22.Location = new System.Drawing.Point(10, 310);
            this.metroLabel22.Name = "metroLabel22";
            this.metroLabel22.Size = new System.Drawing.Size(80, 19);
            this.metroLabel22.TabIndex = 19;
            this.metroLabel22.Text = "Light theme";
            // 
            // metroToggle4
            // 
            this.metroToggle4.AutoSize = true;
            this.metroToggle4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroToggle4.Location = new System.Drawing.Point(230, 312);
            this.metroToggle4.Name = "metroToggle4";
            this.metroToggle4.Size = new System.Drawing.Size(80, 17);
            this.metroToggle4.TabIndex = 20;
            this.metroToggle4.UseSelectable = true;
            this.metroToggle4.CheckedChanged += new System.EventHandler(this.metroToggle4_CheckedChanged);
            // 
            // metroTabPage4
            // 
            this.metroTabPage4.Controls.Add(this.metroTextBox1);
            this.metroTabPage4.Controls.Add(this.metroButton2);
            this.metroTabPage4.Controls.Add(this.metroButton3);
            this.metroTabPage4.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage4.Name = "metroTabPage4";
            this.metroTabPage4.Size = new System.Drawing.Size(752, 464);
            this.metroTabPage4.TabIndex = 3;
            this.metroTabPage4.Text = "News";
            // 
            // metroTextBox1
            // 
            this.metroTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metroTextBox1.Location = new System.Drawing.Point(10, 10);
            this.metroTextBox1.Name = "metroTextBox1";
            this.metroTextBox1.ReadOnly = true;
            this.metroTextBox1.Size = new System.Drawing.Size(730, 400);
            this.metroTextBox1.TabIndex = 0;
            this.metroTextBox1.Text = "";
            // 
            // metroButton2
            // 
            this.metroButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton2.Location = new System.Drawing.Point(10, 422);
            this.metroButton2.Name = "metroButton2";
            this.metroButton2.Size = new System.Drawing.Size(130, 29);
            this.metroButton2.TabIndex = 1;
            this.metroButton2.Text = "Install guide";
            this.metroButton2.UseSelectable = true;
            this.metroButton2.Click += new System.EventHandler(this.metroButton2_Click);
            // 
            // metroButton3
            // 
            this.metroButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroButton3.Location = new System.Drawing.Point(150, 422);
            this.metroButton3.Name = "metroButton3";
            this.metroButton3.Size = new System.Drawing.Size(130, 29);
            this.metroButton3.TabIndex = 2;
            this.metroButton3.Text = "metroButton3";
            this.metroButton3.UseSelectable = true;
            this.metroButton3.Visible = false;
            this.metroButton3.Click += new System.EventHandler(this.metroButton3_Click);
            // 
            // metroTabPage5
            // 
            this.metroTabPage5.Controls.Add(this.label1);
            this.metroTabPage5.Controls.Add(this.metroTabControl2);
            this.metroTabPage5.Controls.Add(this.metroLabel4);
            this.metroTabPage5.Controls.Add(this.metroButton6);
            this.metroTabPage5.Controls.Add(this.metroButton4);
            this.metroTabPage5.Controls.Add(this.metroButton5);
            this.metroTabPage5.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage5.Name = "metroTabPage5";
            this.metroTabPage5.Size = new System.Drawing.Size(752, 464);
            this.metroTabPage5.TabIndex = 4;
            this.metroTabPage5.Text = "About";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "HyperSync";
            // 
            // metroTabControl2
            // 
            this.metroTabControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.metroTabControl2.Controls.Add(this.metroTabPage6);
            this.metroTabControl2.Controls.Add(this.metroTabPage7);
            this.metroTabControl2.Location = new System.Drawing.Point(10, 35);
            this.metroTabControl2.Name = "metroTabControl2";
            this.metroTabControl2.SelectedIndex = 0;
            this.metroTabControl2.Size = new System.Drawing.Size(730, 340);
            this.metroTabControl2.TabIndex = 1;
            this.metroTabControl2.UseSelectable = true;
            // 
            // metroTabPage6
            // 
            this.metroTabPage6.Controls.Add(this.richTextBox1);
            this.metroTabPage6.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage6.Name = "metroTabPage6";
            this.metroTabPage6.Size = new System.Drawing.Size(722, 314);
            this.metroTabPage6.TabIndex = 0;
            this.metroTabPage6.Text = "About";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(722, 314);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "HyperSync keeps the media of your front-end folder in step with online media services.\n\nChoose the systems and the media on the Sync page, then press BEGIN SYNC. Set the folders, the colour style and the bandwidth limit on the Settings page.";
            // 
            // metroTabPage7
            // 
            this.metroTabPage7.Controls.Add(this.metroLabel10);
            this.metroTabPage7.Controls.Add(this.metroLink4);
            this.metroTabPage7.Controls.Add(this.metroLink5);
            this.metroTabPage7.Controls.Add(this.metroLink6);
            this.metroTabPage7.Controls.Add(this.metroLink2);
            this.metroTabPage7.Location = new System.Drawing.Point(4, 22);
            this.metroTabPage7.Name = "metroTabPage7";
            this.metroTabPage7.Size = new System.Drawing.Size(722, 314);
            this.metroTabPage7.TabIndex = 1;
            this.metroTabPage7.Text = "Links";
            // 
            // metroLabel10
            // 
            this.metroLabel10.AutoSize = true;
            this.metroLabel10.FontWeight = MetroFramework.MetroLabelWeight.Bold;
            this.metroLabel10.Location = new System.Drawing.Point(10, 10);
            this.metroLabel10.Name = "metroLabel10";
            this.metroLabel10.Size = new System.Drawing.Size(115, 19);
            this.metroLabel10.TabIndex = 0;
            this.metroLabel10.Text = "Community links";
            // 
            // metroLink4
            // 
            this.metroLink4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroLink4.Location = new System.Drawing.Point(10, 40);
            this.metroLink4.Name = "metroLink4";
            this.metroLink4.Size = new System.Drawing.Size(220, 23);
            this.metroLink4.TabIndex = 1;
            this.metroLink4.Text = "Arcade framework (forum thread)";
            this.metroLink4.UseSelectable = true;
            this.metroLink4.Click += new System.EventHandler(this.metroLink4_Click);
            // 
            // metroLink5
            // 
            this.metroLink5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroLink5.Location = new System.Drawing.Point(10, 70);
            this.metroLink5.Name = "metroLink5";
            this.metroLink5.Size = new System.Drawing.Size(220, 23);
            this.metroLink5.TabIndex = 2;
            this.metroLink5.Text = "USB device viewer";
            this.metroLink5.UseSelectable = true;
            this.metroLink5.Click += new System.EventHandler(this.metroLink5_Click);
            // 
            // metroLink6
            // 
            this.metroLink6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroLink6.Location = new System.Drawing.Point(10, 100);
            this.metroLink6.Name = "metroLink6";
            this.metroLink6.Size = new System.Drawing.Size(220, 23);
            this.metroLink6.TabIndex = 3;
            this.metroLink6.Text = "Free-to-play arcade";
            this.metroLink6.UseSelectable = true;
            this.metroLink6.Click += new System.EventHandler(this.metroLink6_Click);
            // 
            // metroLink2
            // 
            this.metroLink2.Location = new System.Drawing.Point(10, 130);
            this.metroLink2.Name = "metroLink2";
            this.metroLink2.Size = new System.Drawing.Size(220, 23);
            this.metroLink2.TabIndex = 4;
            this.metroLink2.Text = "metroLink2";
            this.metroLink2.UseSelectable = true;
            this.metroLink2.Visible = false;
            // 
            // metroLabel4
            // 
            this.metroLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.Location = new System.Drawing.Point(10, 392);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(230, 19);
            this.metroLabel4.TabIndex = 2;
            this.metroLabel4.Text = "Need help? Ask tech support.";
            // 
            // metroButton6
            // 
            this.metroButton6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroButton6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.metroButton6.Location = new System.Drawing.Point(250, 387);
            this.metroButton6.Name = "metroButton6";
            this.metroButton6.Size = new System.Drawing.Size(130, 29);
            this.metroButton6.TabIndex = 3;
            this.metroButton6.Text = "Tech support";
            this.metroButton6.UseSelectable = true;
            this.metroButton6.Click += new System.EventHandler(this.metroButton6_Click);
            // 
            // metroButton4
            // 
            this.metroButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroButton4.Location = new System.Drawing.Point(390, 387);
            this.metroButton4.Name = "metroButton4";
            this.metroButton4.Size = new System.Drawing.Size(130, 29);
            this.metroButton4.TabIndex = 4;
            this.metroButton4.Text = "metroButton4";
            this.metroButton4.UseSelectable = true;
            this.metroButton4.Visible = false;
            // 
            // metroButton5
            // 
            this.metroButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metroButton5.Location = new System.Drawing.Point(530, 387);
            this.metroButton5.Name = "metroButton5";
            this.metroButton5.Size = new System.Drawing.Size(130, 29);
            this.metroButton5.TabIndex = 5;
            this.metroButton5.Text = "metroButton5";
            this.metroButton5.UseSelectable = true;
            this.metroButton5.Visible = false;
            // 
            // axWindowsMediaPlayer1
            // 
            this.axWindowsMediaPlayer1.Enabled = true;
            this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(20, 580);
            this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
            this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(75, 15);
            this.axWindowsMediaPlayer1.TabIndex = 2;
            this.axWindowsMediaPlayer1.Visible = false;
            // 
            // MainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.axWindowsMediaPlayer1);
            this.Controls.Add(this.metroTabControl1);
            this.Controls.Add(this.metroPanel1);
            this.MinimumSize = new System.Drawing.Size(700, 500);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HyperSync";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.Shown += new System.EventHandler(this.MainWindow_Shown);
            this.StyleChanged += new System.EventHandler(this.MainWindow_StyleChanged);
            this.Resize += new System.EventHandler(this.MainWindow_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.metroStyleManager)).EndInit();
            this.metroPanel1.ResumeLayout(false);
            this.metroPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metroTile5)).EndInit();
            this.metroTabControl1.ResumeLayout(false);
            this.metroTabPage1.ResumeLayout(false);
            this.metroTabPage1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.metroTabPage2.ResumeLayout(false);
            this.metroTabPage3.ResumeLayout(false);
            this.metroTabPage3.PerformLayout();
            this.metroTabPage4.ResumeLayout(false);
            this.metroTabPage5.ResumeLayout(false);
            this.metroTabPage5.PerformLayout();
            this.metroTabControl2.ResumeLayout(false);
            this.metroTabPage6.ResumeLayout(false);
            this.metroTabPage7.ResumeLayout(false);
            this.metroTabPage7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
