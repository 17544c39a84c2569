namespace dummyReader {
    /// <summary>
    /// The saved settings of one FormMain window.
    /// </summary>
    public class Instance {
        public string name;
        public string MySQLServer;
        public string MySQLUserid;
        public string MySQLPassword;
        public string DatabaseName;
        public int clockInterval;
        public bool enabled;
        public string flowURL;
        public string userKey;
        public string privateKey;
    }
}
