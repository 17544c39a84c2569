// Stand-in for the ReaderUtils library: the agent heartbeat, the source table and the Flow
// preferences, written from what the readers call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using BLSoft;
using MySql.Data.MySqlClient;

namespace ReaderUtils {
    /// <summary>
    /// Records the program's heartbeat in agent_status. Built without settings, it knows no
    /// database and sends nothing.
    /// </summary>
    public class AgentStatus {
        private readonly string connectString;

        public AgentStatus() {
        }

        public AgentStatus(string server, int port, string database, string userid, string password) {
            connectString = string.Format("data source={0};port={1};database={2};user id={3};password={4}", server, port, database, userid, password);
        }

        public void HeartBeat(bool ok, string message, int interval) {
            if (connectString == null) {
                return;
            }
            try {
                using (MySqlConnection conn = new MySqlConnection(connectString)) {
                    conn.Open();
                    MySqlCommand command = new MySqlCommand("INSERT INTO agent_status (agent, ok, message, `interval`, `time`) VALUES (@agent, @ok, @message, @interval, NOW())", conn);
                    command.Parameters.AddWithValue("@agent", AppDomain.CurrentDomain.FriendlyName);
                    command.Parameters.AddWithValue("@ok", ok);
                    command.Parameters.AddWithValue("@message", message);
                    command.Parameters.AddWithValue("@interval", interval);
                    command.ExecuteNonQuery();
                }
            } catch (Exception e) {
                ErrorLog.Log(ErrorLogType.Error, string.Format("Heartbeat: {0}", e.Message));
            }
        }
    }

    public class SourceTracking {
        public enum SourceType {
            webfeed
        }

        private readonly MySqlConnection conn;
        private readonly string tablePrefix;

        /// <summary>
        /// The connection must be open while the tracker is used.
        /// </summary>
        public SourceTracking(MySqlConnection conn, string tablePrefix) {
            this.conn = conn;
            this.tablePrefix = tablePrefix;
        }

        /// <summary>
        /// The ID of the source with this name; a missing source is inserted first.
        /// </summary>
        public int GetSourceId(string name, string abbreviation, SourceType type, string url, string description) {
            MySqlCommand command = new MySqlCommand(string.Format("SELECT ID FROM {0}source WHERE name=@name", tablePrefix), conn);
            command.Parameters.AddWithValue("@name", name);
            object id = command.ExecuteScalar();
            if (id != null) {
                return Convert.ToInt32(id);
            }
            command.CommandText = string.Format("INSERT INTO {0}source (name, abbreviation, type, url, description) VALUES (@name, @abbreviation, @type, @url, @description)", tablePrefix);
            command.Parameters.AddWithValue("@abbreviation", abbreviation);
            command.Parameters.AddWithValue("@type", type.ToString());
            command.Parameters.AddWithValue("@url", url);
            command.Parameters.AddWithValue("@description", description);
            command.ExecuteNonQuery();
            return (int)command.LastInsertedId;
        }
    }

    public class FlowPreferenceItem {
        public string name;
        public string value;
    }

    /// <summary>
    /// Reads the preferences that Flow publishes at http://url/preferences.xml.
    /// </summary>
    public class FlowConnect {
        private readonly string url;

        public FlowConnect(string url) {
            this.url = url;
        }

        /// <summary>
        /// Any failure is logged and gives an empty collection.
        /// </summary>
        public ICollection<FlowPreferenceItem> GetPreferences() {
            List<FlowPreferenceItem> preferences = new List<FlowPreferenceItem>();
            try {
                XmlDocument document = new XmlDocument();
                using (WebClient wc = new WebClient()) {
                    document.LoadXml(wc.DownloadString(string.Format("http://{0}/preferences.xml", url)));
                }
                foreach (XmlElement preference in document.SelectNodes("/preferences/preference")) {
                    preferences.Add(new FlowPreferenceItem() { name = preference.GetAttribute("name"), value = preference.GetAttribute("value") });
                }
            } catch (Exception e) {
                ErrorLog.Log(ErrorLogType.Error, string.Format("Flow {0}: {1}", url, e.Message));
            }
            return preferences;
        }
    }

    public static class FlowPreferences {
        /// <summary>
        /// The value of the named preference, or string.Empty when there is none.
        /// </summary>
        public static string GetValue(this ICollection<FlowPreferenceItem> preferences, string name) {
            FlowPreferenceItem item = preferences.FirstOrDefault(p => p.name == name);
            return item == null ? string.Empty : item.value;
        }
    }
}
