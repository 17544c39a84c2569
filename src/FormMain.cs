/*
 * One window per reader instance: when its countdown expires it reads the 'WM' rows of
 * traffic_tag, fetches a reply once per distinct tag value from a URL built from URL_FETCH and the
 * two keys, and writes each reply into traffic.cameraFeedName between BEGIN and COMMIT. Two MySQL
 * connection/command pairs are kept. dbConn/dbCommand are used only by the datafeed worker, and
 * dbConnGUI/dbCommandGUI only by the connection checks. The countdown runs only while dbOK and
 * enabled both hold and no read is running, and ToggleDBStatus and ToggleEnabledStatus recompute
 * this after each change. Settings fill the fields through Settings and leave through GetInstance,
 * or through Globals.instances on exit. FormMain_Load copies the fields into the setup boxes, so
 * values given by Settings show there only if it runs before Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using BLSoft;
using ReaderUtils;
using Telerik.WinControls.UI;

namespace dummyReader {
    public partial class FormMain : Form {

        /// <summary>
        /// ToggleDBStatus replaces this with an instance bound to the current database settings
        /// after a successful check, and with a parameterless one after a failed check; every
        /// heartbeat goes through whichever is current.
        /// </summary>
        private AgentStatus agentStatus = new AgentStatus();

        /// <summary>
        /// Composite format string; ReadFeed fills {0} with userKey, {1} with privateKey and {2}
        /// with the tag value.
        /// </summary>
        static readonly string URL_FETCH = ConfigurationManager.AppSettings["URL_FETCH"];

        private string instanceName = string.Empty;
        private string originalInstanceName = string.Empty;
        private string MySQLServer = "localhost";
        private string MySQLUserid = "Updater";
        private string MySQLPassword = "YOUR_DB_PASSWORD";
        private string MySQLPort = "3306";
        private string DatabaseName = "superticker";
        private string flowURL = "localhost/superticker";
        private string userKey = string.Empty;
        private string privateKey = string.Empty;
        /// <summary>
        /// Minutes between reads; the countdown starts at clockInterval * 60 seconds, so 55 gives
        /// 3300 seconds, shown as 55:00.
        /// </summary>
        private int clockInterval = 55;

        /// <summary>
        /// Set while Load writes the interval into the NumericUpDown, so its ValueChanged handler
        /// does not treat that write as a user edit.
        /// </summary>
        private bool ignoreEvents = false;
        /// <summary>
        /// Play/Pause state; the timer runs only when this and dbOK are both true.
        /// </summary>
        private bool enabled = false;
        private bool dbOK = false;
        private MySqlConnection dbConn;
        private MySqlConnection dbConnGUI;
        private MySqlCommand dbCommand;
        private MySqlCommand dbCommandGUI;
        /// <summary>
        /// Id returned by SourceTracking after a successful check; it stays 0 if that lookup
        /// throws.
        /// </summary>
        private int dataSourceID;
        /// <summary>
        /// Passes the result of a read from DoWork to RunWorkerCompleted: empty means success,
        /// otherwise it holds the last error message set during the read.
        /// </summary>
        private string errMsg = string.Empty;
        private int _clockSeconds = 300;
        /// <summary>
        /// The setter also writes minutes:seconds to the clock box (125 shows 2:05), so it touches
        /// a control and must be set from the UI thread.
        /// </summary>
        private int clockSeconds {
            get {
                return _clockSeconds;
            }
            set {
                _clockSeconds = value;
                textBoxClock.Text = string.Format("{0}:{1:00}", _clockSeconds / 60, _clockSeconds % 60);
            }
        }

        private readonly object locker = new object();

        private IContainer components;
        private GroupBox groupBox3;
        private TextBox textBoxMysqlDatabase;
        private Label label8;
        public TextBox textBoxMysqlPassword;
        public TextBox textBoxMysqlUserid;
        private TextBox textBoxMysqlServer;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label10;
        private PictureBox pictureBoxDBStatus;
        private Timer timerDatafeed;
        private NumericUpDown numericUpDownDatafeedInterval;
        private Label label16;
        private Label label15;
        private TextBox textBoxStatus;
        private TextBox textBoxClock;
        private BackgroundWorker bgWorkerDatafeed;
        private BackgroundWorker bgWorkerLoading;
        private GroupBox groupBox1;
        private ToolTip toolTip;
        private GroupBox groupBox5;
        private TextBox textBoxInstance;
        private Label label1;
        private RadPageView radPageViewMain;
        private RadPageViewPage radPageRun;
        private RadPageViewPage radPageSetup;
        private RadButton radButtonTestDBConnect;
        private RadButton radButtonReadNow;
        private RadButton radButtonPlayPause;
        private ImageList imageListControls;
        private ImageList imageListStatus;
        private RadGroupBox radGroupBox2;
        private RadGroupBox radGroupBox1;
        private RadButton radButtonGetDBInfo;
        private TextBox textBoxFlowURL;
        private Label label2;
        private TextBox textBoxUserKey;
        private Label label3;
        private TextBox textBoxPrivateKey;
        private Label label5;

        public FormMain() {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e) {

            originalInstanceName = this.Text;

            ignoreEvents = true;
            clockSeconds = clockInterval * 60;
            numericUpDownDatafeedInterval.Value = clockInterval;
            ignoreEvents = false;

            // The commands must exist before DBInit and DBInitGUI run, because those only set
            // properties on them; the connections are replaced there.
            dbConn = new MySqlConnection();
            dbCommand = new MySqlCommand();
            dbConnGUI = new MySqlConnection();
            dbCommandGUI = new MySqlCommand();

            textBoxMysqlServer.Text = MySQLServer;
            textBoxMysqlDatabase.Text = DatabaseName;
            textBoxMysqlUserid.Text = MySQLUserid;
            textBoxMysqlPassword.Text = MySQLPassword;
            textBoxFlowURL.Text = flowURL;
            textBoxUserKey.Text = userKey;
            textBoxPrivateKey.Text = privateKey;

            // The database check runs off the UI thread, and bgWorkerLoading_RunWorkerCompleted
            // then sets the DB status and starts the feed if it is enabled.
            bgWorkerLoading.RunWorkerAsync();
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e) {

            // A closing heartbeat is sent only if the last check succeeded. With Globals.exit set
            // the settings are appended to Globals.instances; otherwise the close, confirmed as a
            // delete in FormMain_FormClosing, leaves them unsaved.
            if(dbOK) {
                agentStatus.HeartBeat(false, "Application Closed", 0);
            }

            if (Globals.exit) {
                Globals.instances.Add(new Instance() { name = instanceName, MySQLServer = MySQLServer, MySQLUserid = MySQLUserid, MySQLPassword = MySQLPassword, DatabaseName = DatabaseName, clockInterval = clockInterval, enabled = enabled, flowURL = flowURL, userKey = userKey, privateKey = privateKey });
            }
        }

        /// <summary>
        /// Snapshot of the fields, not the text boxes: server, database, user and password take the
        /// box values only when Test DB Connect is clicked, and flowURL only on Get DB Info.
        /// </summary>
        public Instance GetInstance() {
            return new Instance() { name = instanceName, MySQLServer = MySQLServer, MySQLUserid = MySQLUserid, MySQLPassword = MySQLPassword, DatabaseName = DatabaseName, clockInterval = clockInterval, enabled = enabled, flowURL = flowURL, userKey = userKey, privateKey = privateKey };
        }
        /// <summary>
        /// The name goes through the instance setter, so the text box and title update at once; the
        /// other fields reach their boxes only in FormMain_Load. MySQLPort is not part of Instance
        /// and keeps its value.
        /// </summary>
        public void Settings(Instance instance) {
            this.instance = instance.name;
            MySQLServer = instance.MySQLServer;
            MySQLUserid = instance.MySQLUserid;
            MySQLPassword = instance.MySQLPassword;
            DatabaseName = instance.DatabaseName;
            clockInterval = instance.clockInterval;
            enabled = instance.enabled;
            flowURL = instance.flowURL;
            userKey = instance.userKey;
            privateKey = instance.privateKey;
        }
        /// <summary>
        /// Write-only; sets the instance box, the window title and instanceName together, and the
        /// text box change can raise textBoxInstance_TextChanged, which stores the same value
        /// again.
        /// </summary>
        public string instance {
            set {
                textBoxInstance.Text = this.Text = instanceName = value;
            }
        }
        /// <summary>
        /// Builds a new connection from the current fields on every read, so edited settings take
        /// effect, and points the reused dbCommand at it.
        /// </summary>
        private void DBInit() {
            string connectString = string.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60", this.MySQLServer, this.MySQLUserid, this.MySQLPassword, this.DatabaseName, this.MySQLPort);
            dbConn = new MySqlConnection(connectString);
            dbCommand.CommandType = CommandType.Text;
            dbCommand.Connection = this.dbConn;
        }
        /// <summary>
        /// Opens dbConn unless it is already open; failures are logged with the instance name and
        /// returned as false instead of thrown.
        /// </summary>
        private bool DBConnect() {
            try {
                if (dbConn.State != ConnectionState.Open) {
                    dbConn.Open();
                }

            } catch (Exception e) {
                BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Error, string.Format("{0}: Error connecting to the database: {1}", instanceName, e.Message));
                return false;
            }
            return true;
        }
        public bool DBDisconnect() {
            try {
                dbConn.Close();
            } catch (Exception e) {
                BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Error, string.Format("{0}: Error disconnecting to the database: {1}", instanceName, e.Message));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same as DBInit but for the GUI pair, so connection checks never touch dbConn, which the
        /// datafeed worker uses.
        /// </summary>
        private void DBInitGUI() {
            string connectString = string.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60", this.MySQLServer, this.MySQLUserid, this.MySQLPassword, this.DatabaseName, this.MySQLPort);
            dbConnGUI = new MySqlConnection(connectString);
            dbCommandGUI.CommandType = CommandType.Text;
            dbCommandGUI.Connection = this.dbConnGUI;
        }
        private bool DBConnectGUI() {
            try {
                if (dbConnGUI.State != ConnectionState.Open) {
                    dbConnGUI.Open();
                }

            } catch (Exception e) {
                BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Error, string.Format("{0}: Error connecting to the database: {1}", instanceName, e.Message));
                return false;
            }
            return true;
        }
        public bool DBDisconnectGUI() {
            try {
                dbConnGUI.Close();
            } catch (Exception e) {
                BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Error, string.Format("{0}: Error disconnecting to the database: {1}", instanceName, e.Message));
                return false;
            }
            return true;
        }

        /// <summary>
        /// The timer and Read Now run only when the database is OK and the instance is enabled, and
        /// wait for a running read to complete.
        /// </summary>
        private void ToggleEnabledStatus(bool ok) {
            enabled = ok;
            if(ok) {//on
                radButtonPlayPause.ImageIndex = 3;
                if (dbOK) {
                    // Heartbeats are sent only once a successful check has bound agentStatus to
                    // the database.
                    agentStatus.HeartBeat(true, "Datafeed Active", clockInterval);
                }
            } else {//off
                radButtonPlayPause.ImageIndex = 0;
                if (dbOK) {
                    agentStatus.HeartBeat(true, "Datafeed Inactive", clockInterval);
                }
            }
            timerDatafeed.Enabled = radButtonReadNow.Enabled = dbOK && enabled && !bgWorkerDatafeed.IsBusy;
        }

        /// <summary>
        /// Records the check result and rebuilds agentStatus to match. On success it binds to the
        /// current server, port, database and credentials, sends an Active or Inactive heartbeat
        /// and looks up the source id; on failure it shows the second status image.
        /// </summary>
        private void ToggleDBStatus(bool ok) {
            dbOK = ok;
            if (ok) {//on
                int parsedPort = 3306;
                // If MySQLPort does not parse, TryParse sets parsedPort to 0, replacing the
                // initial 3306.
                int.TryParse(MySQLPort, out parsedPort);
                agentStatus = new AgentStatus(MySQLServer, parsedPort, DatabaseName, MySQLUserid, MySQLPassword);
                pictureBoxDBStatus.Image = imageListStatus.Images[0];
                if (enabled) {
                    agentStatus.HeartBeat(true, "Datafeed Active", clockInterval);
                } else {
                    agentStatus.HeartBeat(true, "Datafeed Inactive", clockInterval);
                }
                dataSourceID = 0;
                try {

                    // Uses dbConnGUI, which both callers leave open until this method returns; a
                    // failure is logged and dataSourceID stays 0.
                    SourceTracking sourceTracking = new SourceTracking(dbConnGUI, "");
                    dataSourceID = sourceTracking.GetSourceId("Weather Metrics", "WM", SourceTracking.SourceType.webfeed, "http://www.weathermetrics.com/", null);
                } catch (Exception e) {
                    BLSoft.ErrorLog.Log(BLSoft.ErrorLogType.Error, string.Format("{0}: {1}", instanceName, e.Message));
                }
            } else {//off
                agentStatus = new AgentStatus();
                pictureBoxDBStatus.Image = imageListStatus.Images[1];
            }
            // The IsBusy term keeps the timer off while a read runs; RunWorkerCompleted restarts
            // it.
            timerDatafeed.Enabled = radButtonReadNow.Enabled = dbOK && enabled && !bgWorkerDatafeed.IsBusy;
        }

        //****gui events*******

        private void buttonTestDBConnect_Click(object sender, EventArgs e) {
            // Copies the four connection boxes into the fields (port and flow URL are not read
            // here), tests on a new GUI connection and closes it after success;
            // radButtonGetDBInfo_Click triggers this button with PerformClick.
            this.Cursor = Cursors.WaitCursor;
            MySQLServer = textBoxMysqlServer.Text;
            DatabaseName = textBoxMysqlDatabase.Text;
            MySQLUserid = textBoxMysqlUserid.Text;
            MySQLPassword = textBoxMysqlPassword.Text;
            DBInitGUI();
            if (!DBConnectGUI()) {
                ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            } else {
                ToggleDBStatus(true);
                MessageBox.Show("Successful connection to database.");
                DBDisconnectGUI();
            }
            this.Cursor = Cursors.Default;
        }
       
        //******timer events*******
        private void timerDatafeed_Tick(object sender, EventArgs e) {
            // Counts down one step per tick. At zero it stops the timer and disables both buttons,
            // so a second read cannot start before this one completes.
            clockSeconds--;
            if (clockSeconds == 0) {
                timerDatafeed.Stop();
                radButtonPlayPause.Enabled = radButtonReadNow.Enabled = false;
                errMsg = "Reading Feed";
                textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);
                // errMsg is used only for the status line and then emptied, because
                // RunWorkerCompleted treats an empty errMsg as success.
                errMsg = string.Empty;
                bgWorkerDatafeed.RunWorkerAsync();
            }
        }
        //*******BackgroundWorky************

        private void backgroundWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // An empty errMsg means connecting, BEGIN, ReadFeed and COMMIT all passed; a failure
            // heartbeat carries the message instead.
            if (errMsg.Length == 0) {
                errMsg = "Feed read successfully.";
                agentStatus.HeartBeat(true, errMsg, clockInterval);
            } else {
                agentStatus.HeartBeat(false, errMsg, clockInterval);
                ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: {1}", instanceName, errMsg));
            }
            textBoxStatus.Text = string.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);
            // The countdown is reset, but restarts only if the instance is still enabled and its
            // database OK; a later check or Play starts it from the full interval.
            clockSeconds = clockInterval * 60;
            if (dbOK && enabled) {
                timerDatafeed.Start();
                radButtonReadNow.Enabled = true;
            }
            // Re-enabled in every case, since the tick disabled it.
            radButtonPlayPause.Enabled = true;
        }

        /// <summary>
        /// Runs on the worker thread with dbConn/dbCommand only. A failed BEGIN or COMMIT is logged
        /// and recorded in errMsg but does not stop the later steps, and COMMIT runs even after
        /// ReadFeed records an error, keeping any updates made before it.
        /// </summary>
        private void backgroundWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e) {
            DBInit();
            // On connect failure it returns before BEGIN, and errMsg carries the reason to
            // RunWorkerCompleted.
            if (!DBConnect()) {
                errMsg = "Could not connect to database.";
                return;
            }
            try {
                dbCommand.CommandText = "BEGIN";
                dbCommand.ExecuteNonQuery();
            } catch (Exception ex) {
                errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: {1}", instanceName, ex.Message));
            }

            ReadFeed();

            try {
                dbCommand.CommandText = "COMMIT";
                dbCommand.ExecuteNonQuery();
            } catch (Exception ex) {
                errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: {1}", instanceName, ex.Message));
            }

            DBDisconnect();
        }

        /// <summary>
        /// Works in three passes: collect trafficID-to-tag pairs, fetch each distinct tag once,
        /// then update each row whose tag got a non-empty reply. For example, rows (5,'A'), (7,'A')
        /// and (9,'B') fetch 'A' and 'B' once each and write A's reply to rows 5 and 7.
        /// </summary>
        private void ReadFeed() {
            try {
                Dictionary<int, string> cameraSources = new Dictionary<int, string>();
                dbCommand.CommandText = "SELECT trafficID, `value` FROM traffic_tag WHERE `key`= 'WM'";
                MySqlDataReader sourceReader = dbCommand.ExecuteReader();
                if (sourceReader.HasRows) {
                    while (sourceReader.Read()) {
                        int trafficID = sourceReader.GetInt32(0);
                        string urlParameter = sourceReader.GetString(1);
                        // Empty tag values are skipped, and a repeated trafficID keeps its first
                        // value.
                        if(urlParameter.Length > 0 && !cameraSources.ContainsKey(trafficID)) {
                            cameraSources.Add(trafficID, urlParameter);
                        }
                    }
                }
                // The reader must be closed before the same connection can run the UPDATE
                // commands.
                sourceReader.Close();

                Dictionary<string, string> feedNames = new Dictionary<string, string>();
                foreach (string wmSource in cameraSources.Values) {
                    if (!feedNames.ContainsKey(wmSource)) {
                        string url = string.Format(URL_FETCH, userKey, privateKey, wmSource);
                        using (WebClient wc = new WebClient()) {
                            string respons = wc.DownloadString(url);
                            // An empty reply is not stored, so its rows stay unchanged. A download
                            // exception jumps to the catch before any UPDATE runs, so that read
                            // updates no rows at all.
                            if (respons.Length > 0) {
                                feedNames.Add(wmSource, respons);
                            }
                        }
                    }
                }
                foreach(KeyValuePair<int, string> cameraSource in cameraSources) {
                    string feedName = string.Empty;
                    if(feedNames.TryGetValue(cameraSource.Value, out feedName)) {
                        dbCommand.CommandText = "UPDATE traffic SET cameraFeedName=@feedName WHERE ID=@id";
                        // Clearing before and after keeps earlier parameters off this row, and
                        // keeps them off the later COMMIT on the same command.
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.AddWithValue("@feedName", feedName);
                        dbCommand.Parameters.AddWithValue("@id", cameraSource.Key);
                        dbCommand.ExecuteNonQuery();
                        dbCommand.Parameters.Clear();
                    }
                }

            } catch (Exception ex) {
                errMsg = ex.Message;
                ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: {1}", instanceName, ex.Message));
            }
        }

        /// <summary>
        /// Setting 1 makes the direct tick call reach zero, so Read Now takes the same path as a
        /// timer expiry.
        /// </summary>
        private void buttonReadNow_Click(object sender, EventArgs e) {
            clockSeconds = 1;
            timerDatafeed_Tick(null, null);
        }

        /// <summary>
        /// The return value is discarded; the completed handler reads success from dbConnGUI.State.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e) {
            DBInitGUI();
            DBConnectGUI();
        }

        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if (dbConnGUI.State == ConnectionState.Open) {
                ToggleDBStatus(true);
                DBDisconnectGUI();
            } else {
                ToggleDBStatus(false);
            }
            ToggleEnabledStatus(enabled); //start this instance going, if enabled.
        }

        /// <summary>
        /// A new interval restarts the countdown from its full length (10 minutes sets 600 seconds,
        /// shown as 10:00), but does not start or stop the timer.
        /// </summary>
        private void numericUpDownDatafeedInterval_ValueChanged(object sender, EventArgs e) {
            if (ignoreEvents) {
                return;
            }
            clockInterval = (int)numericUpDownDatafeedInterval.Value;
            clockSeconds = clockInterval * 60;
        }

        /// <summary>
        /// Keeps instanceName and the title in step with the box as the user types.
        /// </summary>
        private void textBoxInstance_TextChanged(object sender, EventArgs e) {
            instanceName = this.Text = textBoxInstance.Text;
        }

        /// <summary>
        /// Reads DBLocation and DBName from the flow URL's preferences, puts them in the setup
        /// boxes and runs the connection test with them. If either value is empty, an error is
        /// shown and the boxes keep their old values.
        /// </summary>
        private void radButtonGetDBInfo_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;
            if(textBoxFlowURL.Text.Length == 0) {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Please enter a Flow URL");
                return;
            }
            flowURL = textBoxFlowURL.Text;
            FlowConnect flowConnect = new FlowConnect(flowURL);
            if(flowConnect != null) {
                ICollection<FlowPreferenceItem> preferences = flowConnect.GetPreferences();
                string server = preferences.GetValue("DBLocation");
                string dbName = preferences.GetValue("DBName");
                if(server.Length > 0 && dbName.Length > 0) {
                    textBoxMysqlServer.Text = server;
                    textBoxMysqlDatabase.Text = dbName;
                    radButtonTestDBConnect.PerformClick();

                } else {
                    MessageBox.Show("Couldn't get attributes from that url");
                }
            } else {
                MessageBox.Show("Couldn't get attributes from that url");
            }
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Stored on every keystroke, so the next read uses the current box contents.
        /// </summary>
        private void textBoxUserKey_TextChanged(object sender, EventArgs e) {
            userKey = textBoxUserKey.Text;
        }

        private void textBoxPrivateKey_TextChanged(object sender, EventArgs e) {
            privateKey = textBoxPrivateKey.Text;
        }

        /// <summary>
        /// With Globals.exit set, closing is not questioned. Otherwise closing is treated as
        /// deleting this instance, and answering No cancels it.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e) {
            if(Globals.exit) {
                return;
            }
            if(MessageBox.Show("Are you sure you want to delete this instance?","Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No) {
                e.Cancel = true;
            }
        }

        private void radButtonPlayPause_Click(object sender, EventArgs e) {
            ToggleEnabledStatus(!enabled);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
