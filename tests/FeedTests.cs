/*
 * Tests a feed read through the FormMain controls against a MySQL database. ReadNow seeds four
 * traffic rows with WM tags, opens an enabled instance, clicks Read Now, waits for the read to end
 * and returns the status text. The facts then check which rows' cameraFeedName changed. The last
 * test holds a table lock on its own connection so that a read stays in progress while the other
 * checks run.
 */
using System.Windows.Forms;
using dummyReader;
using MySql.Data.MySqlClient;
using Telerik.WinControls.UI;
using Xunit;
using static tests.Helpers;

namespace tests {
    public class FeedTests {
        const string Clip = "http://127.0.0.1:18081/media/{0}/current.mp4";

        /// <summary>
        /// Seeds cameras 1 and 2 on source x, 3 on y and 4 with no source, then opens the instance
        /// playing and clicks Read Now.
        /// </summary>
        static string ReadNow(Instance instance, string password = null) {
            // Both tables are cleared first, so every test starts from the same four rows named
            // 'old'.
            Scalar("DELETE FROM traffic_tag; DELETE FROM traffic; INSERT INTO traffic (ID, cameraFeedName) VALUES (1, 'old'), (2, 'old'), (3, 'old'), (4, 'old');"
                + "INSERT INTO traffic_tag (trafficID, `key`, `value`) VALUES (1, 'WM', 'x'), (2, 'WM', 'x'), (3, 'WM', 'y'), (4, 'WM', '')");
            instance.enabled = true;
            FormMain form = Open(instance);
            if (password != null) {
                // Sets the form's private MySQLPassword after it opens, so the read connects with
                // this password instead.
                form.GetType().GetField("MySQLPassword", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, password);
            }
            RadButton playPause = Field<RadButton>(form, "radButtonPlayPause");
            Field<RadButton>(form, "radButtonReadNow").PerformClick();
            // Play/Pause is off while the read runs; the test waits for it to come back on before
            // taking the status.
            Assert.False(playPause.Enabled);
            Pump(() => playPause.Enabled);
            Assert.True(Field<Timer>(form, "timerDatafeed").Enabled);
            string status = Field<TextBox>(form, "textBoxStatus").Text;
            Close(form);
            return status;
        }

        static object FeedName(int id) {
            return Scalar("SELECT cameraFeedName FROM traffic WHERE ID = " + id);
        }

        [Fact]
        public void ReadNowWritesEachSourcesClip() {
            Assert.EndsWith("Feed read successfully.", ReadNow(Local("Feed")));
            Assert.Equal(string.Format(Clip, "x"), FeedName(1));
            Assert.Equal(string.Format(Clip, "x"), FeedName(2));
            Assert.Equal(string.Format(Clip, "y"), FeedName(3));
            // Camera 4's WM tag is empty, so its name stays 'old'.
            Assert.Equal("old", FeedName(4));
        }

        [Fact]
        public void EmptyUserKeyChangesNoRow() {
            Instance instance = Local("NoKey");
            instance.userKey = "";
            ReadNow(instance);
            // COUNT(*) comes back as a long, hence 4L: all four seeded rows remain 'old'.
            Assert.Equal(4L, Scalar("SELECT COUNT(*) FROM traffic WHERE cameraFeedName = 'old'"));
        }

        [Fact]
        public void LostDatabaseIsReportedAsAnError() {
            string status = ReadNow(Local("Lost"), "wrong");
            Assert.DoesNotContain("successfully", status);
            Assert.Contains("Could not connect to database.", status);
        }

        [Fact]
        public void OpeningCheckOrDatabaseTestDuringReadLeavesReadNowOff() {
            Instance instance = Local("Busy");
            instance.enabled = true;
            FormMain form = new FormMain();
            form.Settings(instance);
            RadButton readNow = Field<RadButton>(form, "radButtonReadNow");
            // Pooling is off so that disposing hold ends its session, which releases the table
            // lock.
            using (MySqlConnection hold = new MySqlConnection(ConnectString + ";pooling=false")) {
                hold.Open();
                // The read waits on this lock until hold closes, so the worker is still busy
                // during both checks.
                new MySqlCommand("LOCK TABLES traffic_tag WRITE", hold).ExecuteNonQuery();
                form.Show();
                readNow.PerformClick();
                // Once the status picture has an image, Read Now must still be off because the
                // read is blocked on the lock.
                Pump(() => Field<PictureBox>(form, "pictureBoxDBStatus").Image != null);
                Assert.False(readNow.Enabled);
                Field<RadPageView>(form, "radPageViewMain").SelectedTab = Field<RadPageViewPage>(form, "radPageSetup");
                // Registered before the Test click so that any dialog it opens gets closed.
                OnDialog(dialog => dialog.Close());
                Field<RadButton>(form, "radButtonTestDBConnect").PerformClick();
                Assert.False(readNow.Enabled);
            }
            // Leaving the using block releases the lock, so the read can finish and Read Now comes
            // back on.
            Pump(() => readNow.Enabled);
            Close(form);
        }
    }
}
