using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace dummyReader {
    public partial class FormMain {
        private void InitializeComponent() {
            this.components = new Container();
            this.radPageViewMain = new RadPageView();
            this.radPageRun = new RadPageViewPage();
            this.radPageSetup = new RadPageViewPage();
            this.groupBox5 = new GroupBox();
            this.label1 = new Label();
            this.textBoxInstance = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label16 = new Label();
            this.numericUpDownDatafeedInterval = new NumericUpDown();
            this.label15 = new Label();
            this.textBoxClock = new TextBox();
            this.radButtonPlayPause = new RadButton();
            this.radButtonReadNow = new RadButton();
            this.label10 = new Label();
            this.pictureBoxDBStatus = new PictureBox();
            this.textBoxStatus = new TextBox();
            this.groupBox3 = new GroupBox();
            this.label4 = new Label();
            this.textBoxMysqlServer = new TextBox();
            this.label6 = new Label();
            this.textBoxMysqlDatabase = new TextBox();
            this.label7 = new Label();
            this.textBoxMysqlUserid = new TextBox();
            this.label8 = new Label();
            this.textBoxMysqlPassword = new TextBox();
            this.radButtonTestDBConnect = new RadButton();
            this.radGroupBox1 = new RadGroupBox();
            this.label2 = new Label();
            this.textBoxFlowURL = new TextBox();
            this.radButtonGetDBInfo = new RadButton();
            this.radGroupBox2 = new RadGroupBox();
            this.label3 = new Label();
            this.textBoxUserKey = new TextBox();
            this.label5 = new Label();
            this.textBoxPrivateKey = new TextBox();
            this.timerDatafeed = new Timer(this.components);
            this.toolTip = new ToolTip(this.components);
            this.imageListControls = new ImageList(this.components);
            this.imageListStatus = new ImageList(this.components);
            this.bgWorkerDatafeed = new BackgroundWorker();
            this.bgWorkerLoading = new BackgroundWorker();
            ((ISupportInitialize)(this.radPageViewMain)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownDatafeedInterval)).BeginInit();
            ((ISupportInitialize)(this.radButtonPlayPause)).BeginInit();
            ((ISupportInitialize)(this.radButtonReadNow)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
            ((ISupportInitialize)(this.radButtonTestDBConnect)).BeginInit();
            ((ISupportInitialize)(this.radGroupBox1)).BeginInit();
            ((ISupportInitialize)(this.radButtonGetDBInfo)).BeginInit();
            ((ISupportInitialize)(this.radGroupBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // radPageViewMain
            // 
            this.radPageViewMain.Controls.Add(this.radPageRun);
            this.radPageViewMain.Controls.Add(this.radPageSetup);
            this.radPageViewMain.Dock = DockStyle.Fill;
            this.radPageViewMain.Name = "radPageViewMain";
            this.radPageViewMain.TabIndex = 0;
            // 
            // radPageRun
            // 
            this.radPageRun.Controls.Add(this.groupBox5);
            this.radPageRun.Controls.Add(this.groupBox1);
            this.radPageRun.Name = "radPageRun";
            this.radPageRun.Text = "Run";
            // 
            // radPageSetup
            // 
            this.radPageSetup.Controls.Add(this.groupBox3);
            this.radPageSetup.Controls.Add(this.radGroupBox1);
            this.radPageSetup.Controls.Add(this.radGroupBox2);
            this.radPageSetup.Name = "radPageSetup";
            this.radPageSetup.Text = "Setup";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.textBoxInstance);
            this.groupBox5.Location = new Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(360, 50);
            this.groupBox5.Text = "Instance";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Text = "Name";
            // 
            // textBoxInstance
            // 
            this.textBoxInstance.Location = new Point(110, 19);
            this.textBoxInstance.Name = "textBoxInstance";
            this.textBoxInstance.Size = new Size(240, 20);
            this.textBoxInstance.TabIndex = 0;
            this.textBoxInstance.TextChanged += new EventHandler(this.textBoxInstance_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.numericUpDownDatafeedInterval);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.textBoxClock);
            this.groupBox1.Controls.Add(this.radButtonPlayPause);
            this.groupBox1.Controls.Add(this.radButtonReadNow);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.pictureBoxDBStatus);
            this.groupBox1.Controls.Add(this.textBoxStatus);
            this.groupBox1.Location = new Point(6, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(360, 140);
            this.groupBox1.Text = "Datafeed";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(10, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Interval (minutes)";
            // 
            // numericUpDownDatafeedInterval
            // 
            this.numericUpDownDatafeedInterval.Location = new Point(110, 22);
            this.numericUpDownDatafeedInterval.Maximum = new decimal(1440);
            this.numericUpDownDatafeedInterval.Minimum = new decimal(1);
            this.numericUpDownDatafeedInterval.Name = "numericUpDownDatafeedInterval";
            this.numericUpDownDatafeedInterval.Size = new Size(60, 20);
            this.numericUpDownDatafeedInterval.TabIndex = 1;
            this.numericUpDownDatafeedInterval.ValueChanged += new EventHandler(this.numericUpDownDatafeedInterval_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(10, 52);
            this.label15.Name = "label15";
            this.label15.Text = "Next read in";
            // 
            // textBoxClock
            // 
            this.textBoxClock.Location = new Point(110, 49);
            this.textBoxClock.Name = "textBoxClock";
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new Size(60, 20);
            this.textBoxClock.TabStop = false;
            // 
            // radButtonPlayPause
            // 
            this.radButtonPlayPause.ImageIndex = 0;
            this.radButtonPlayPause.ImageList = this.imageListControls;
            this.radButtonPlayPause.Location = new Point(200, 20);
            this.radButtonPlayPause.Name = "radButtonPlayPause";
            this.radButtonPlayPause.Size = new Size(40, 40);
            this.radButtonPlayPause.TabIndex = 2;
            this.toolTip.SetToolTip(this.radButtonPlayPause, "Start or pause the datafeed");
            this.radButtonPlayPause.Click += new EventHandler(this.radButtonPlayPause_Click);
            // 
            // radButtonReadNow
            // 
            this.radButtonReadNow.Location = new Point(250, 20);
            this.radButtonReadNow.Name = "radButtonReadNow";
            this.radButtonReadNow.Size = new Size(100, 40);
            this.radButtonReadNow.TabIndex = 3;
            this.radButtonReadNow.Text = "Read Now";
            this.toolTip.SetToolTip(this.radButtonReadNow, "Read the feed now");
            this.radButtonReadNow.Click += new EventHandler(this.buttonReadNow_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(10, 80);
            this.label10.Name = "label10";
            this.label10.Text = "Database";
            // 
            // pictureBoxDBStatus
            // 
            this.pictureBoxDBStatus.Location = new Point(110, 78);
            this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
            this.pictureBoxDBStatus.Size = new Size(16, 16);
            // 
            // textBoxStatus
            // 
            this.textBoxStatus.Location = new Point(10, 106);
            this.textBoxStatus.Name = "textBoxStatus";
            this.textBoxStatus.ReadOnly = true;
            this.textBoxStatus.Size = new Size(340, 20);
            this.textBoxStatus.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxMysqlServer);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxMysqlDatabase);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxMysqlUserid);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.textBoxMysqlPassword);
            this.groupBox3.Controls.Add(this.radButtonTestDBConnect);
            this.groupBox3.Location = new Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(360, 128);
            this.groupBox3.Text = "MySQL";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(10, 22);
            this.label4.Name = "label4";
            this.label4.Text = "Server";
            // 
            // textBoxMysqlServer
            // 
            this.textBoxMysqlServer.Location = new Point(80, 19);
            this.textBoxMysqlServer.Name = "textBoxMysqlServer";
            this.textBoxMysqlServer.Size = new Size(180, 20);
            this.textBoxMysqlServer.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(10, 48);
            this.label6.Name = "label6";
            this.label6.Text = "Database";
            // 
            // textBoxMysqlDatabase
            // 
            this.textBoxMysqlDatabase.Location = new Point(80, 45);
            this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
            this.textBoxMysqlDatabase.Size = new Size(180, 20);
            this.textBoxMysqlDatabase.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(10, 74);
            this.label7.Name = "label7";
            this.label7.Text = "User";
            // 
            // textBoxMysqlUserid
            // 
            this.textBoxMysqlUserid.Location = new Point(80, 71);
            this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
            this.textBoxMysqlUserid.Size = new Size(180, 20);
            this.textBoxMysqlUserid.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(10, 100);
            this.label8.Name = "label8";
            this.label8.Text = "Password";
            // 
            // textBoxMysqlPassword
            // 
            this.textBoxMysqlPassword.Location = new Point(80, 97);
            this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new Size(180, 20);
            this.textBoxMysqlPassword.TabIndex = 3;
            // 
            // radButtonTestDBConnect
            // 
            this.radButtonTestDBConnect.Location = new Point(270, 17);
            this.radButtonTestDBConnect.Name = "radButtonTestDBConnect";
            this.radButtonTestDBConnect.Size = new Size(80, 26);
            this.radButtonTestDBConnect.TabIndex = 4;
            this.radButtonTestDBConnect.Text = "Test";
            this.toolTip.SetToolTip(this.radButtonTestDBConnect, "Test the database connection");
            this.radButtonTestDBConnect.Click += new EventHandler(this.buttonTestDBConnect_Click);
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.label2);
            this.radGroupBox1.Controls.Add(this.textBoxFlowURL);
            this.radGroupBox1.Controls.Add(this.radButtonGetDBInfo);
            this.radGroupBox1.Location = new Point(6, 140);
            this.radGroupBox1.Name = "radGroupBox1";
            this.radGroupBox1.Size = new Size(360, 50);
            this.radGroupBox1.Text = "Flow";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(10, 22);
            this.label2.Name = "label2";
            this.label2.Text = "Flow URL";
            // 
            // textBoxFlowURL
            // 
            this.textBoxFlowURL.Location = new Point(80, 19);
            this.textBoxFlowURL.Name = "textBoxFlowURL";
            this.textBoxFlowURL.Size = new Size(180, 20);
            this.textBoxFlowURL.TabIndex = 0;
            // 
            // radButtonGetDBInfo
            // 
            this.radButtonGetDBInfo.Location = new Point(270, 16);
            this.radButtonGetDBInfo.Name = "radButtonGetDBInfo";
            this.radButtonGetDBInfo.Size = new Size(80, 26);
            this.radButtonGetDBInfo.TabIndex = 1;
            this.radButtonGetDBInfo.Text = "Get DB Info";
            this.toolTip.SetToolTip(this.radButtonGetDBInfo, "Take the database from Flow and test it");
            this.radButtonGetDBInfo.Click += new EventHandler(this.radButtonGetDBInfo_Click);
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.label3);
            this.radGroupBox2.Controls.Add(this.textBoxUserKey);
            this.radGroupBox2.Controls.Add(this.label5);
            this.radGroupBox2.Controls.Add(this.textBoxPrivateKey);
            this.radGroupBox2.Location = new Point(6, 196);
            this.radGroupBox2.Name = "radGroupBox2";
            this.radGroupBox2.Size = new Size(360, 76);
            this.radGroupBox2.Text = "Media API";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Text = "User Key";
            // 
            // textBoxUserKey
            // 
            this.textBoxUserKey.Location = new Point(80, 19);
            this.textBoxUserKey.Name = "textBoxUserKey";
            this.textBoxUserKey.Size = new Size(270, 20);
            this.textBoxUserKey.TabIndex = 0;
            this.textBoxUserKey.TextChanged += new EventHandler(this.textBoxUserKey_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 48);
            this.label5.Name = "label5";
            this.label5.Text = "Private Key";
            // 
            // textBoxPrivateKey
            // 
            this.textBoxPrivateKey.Location = new Point(80, 45);
            this.textBoxPrivateKey.Name = "textBoxPrivateKey";
            this.textBoxPrivateKey.Size = new Size(270, 20);
            this.textBoxPrivateKey.TabIndex = 1;
            this.textBoxPrivateKey.TextChanged += new EventHandler(this.textBoxPrivateKey_TextChanged);
            // 
            // timerDatafeed
            // 
            this.timerDatafeed.Interval = 1000;
            this.timerDatafeed.Tick += new EventHandler(this.timerDatafeed_Tick);
            // 
            // imageListControls
            // 
            this.imageListControls.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListControls.Images.Add(new Bitmap(typeof(FormMain), "Play.png"));
            this.imageListControls.Images.Add(new Bitmap(typeof(FormMain), "Control1.png"));
            this.imageListControls.Images.Add(new Bitmap(typeof(FormMain), "Control2.png"));
            this.imageListControls.Images.Add(new Bitmap(typeof(FormMain), "Pause.png"));
            // 
            // imageListStatus
            // 
            this.imageListStatus.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListStatus.Images.Add(new Bitmap(typeof(FormMain), "Connected.png"));
            this.imageListStatus.Images.Add(new Bitmap(typeof(FormMain), "Failed.png"));
            // 
            // bgWorkerDatafeed
            // 
            this.bgWorkerDatafeed.DoWork += new DoWorkEventHandler(this.backgroundWorkerDatafeed_DoWork);
            this.bgWorkerDatafeed.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerDatafeed_RunWorkerCompleted);
            // 
            // bgWorkerLoading
            // 
            this.bgWorkerLoading.DoWork += new DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(380, 306);
            this.Controls.Add(this.radPageViewMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "Instance";
            this.FormClosing += new FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new EventHandler(this.FormMain_Load);
            ((ISupportInitialize)(this.radPageViewMain)).EndInit();
            ((ISupportInitialize)(this.numericUpDownDatafeedInterval)).EndInit();
            ((ISupportInitialize)(this.radButtonPlayPause)).EndInit();
            ((ISupportInitialize)(this.radButtonReadNow)).EndInit();
            ((ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
            ((ISupportInitialize)(this.radButtonTestDBConnect)).EndInit();
            ((ISupportInitialize)(this.radGroupBox1)).EndInit();
            ((ISupportInitialize)(this.radButtonGetDBInfo)).EndInit();
            ((ISupportInitialize)(this.radGroupBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
