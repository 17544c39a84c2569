/*
 * Shared test plumbing that opens and closes FormMain windows, reads their private fields by
 * reflection, and pumps the message loop until a condition holds. It also answers the next modal
 * dialog from a timer and queries the superticker database directly. Test parallelization is
 * disabled because these helpers change Globals, look at Application.OpenForms and share one
 * database.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using dummyReader;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests {
    static class Helpers {
        public const string ConnectString = "data source=localhost;user id=Updater;password=YOUR_DB_PASSWORD;database=superticker";

        public static T Field<T>(object owner, string name) {
            // Searches instance fields of either visibility on the runtime type, so a private
            // field declared on a base class is not found. A wrong name gives a null FieldInfo and
            // a NullReferenceException; a wrong T gives an InvalidCastException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        public static void Pump(Func<bool> condition) {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < deadline) {
                Application.DoEvents();
            }
            // The condition is checked once more after the loop so that a 30-second timeout fails
            // the test instead of returning quietly.
            Assert.True(condition());
        }

        /// <summary>
        /// Runs the answer on the next dialog that opens (a message box or FormInstanceName), and
        /// gives a message box's text through the returned array once it has run.
        /// </summary>
        public static string[] OnDialog(Action<Form> answer) {
            string[] text = new string[1];
            // A Windows Forms timer ticks on the UI thread, so it still fires while the next click
            // sits inside a modal dialog's message loop.
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) => {
                Form dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Modal);
                if (dialog != null) {
                    // Disposing before answering stops further ticks, so the answer runs once even
                    // if the dialog stays open a moment.
                    timer.Dispose();
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A dialog without a msgbox_text field leaves null in the array.
                    text[0] = message == null ? null : (string)message.GetValue(dialog);
                    answer(dialog);
                }
            };
            timer.Start();
            return text;
        }

        public static Instance Local(string name) {
            return new Instance() { name = name, MySQLServer = "localhost", MySQLUserid = "Updater", MySQLPassword = "YOUR_DB_PASSWORD", DatabaseName = "superticker", clockInterval = 55, flowURL = "", userKey = "user", privateKey = "secret" };
        }

        /// <summary>
        /// A FormMain with these settings, shown and through its opening database check.
        /// </summary>
        public static FormMain Open(Instance instance) {
            FormMain form = new FormMain();
            form.Settings(instance);
            form.Show();
            PictureBox status = Field<PictureBox>(form, "pictureBoxDBStatus");
            Pump(() => status.Image != null);
            return form;
        }

        /// <summary>
        /// Closes an instance window as the application's exit does, without the delete prompt.
        /// </summary>
        public static void Close(Form form) {
            // Globals.exit is raised only around this Close and reset straight after, so later
            // windows close normally. instances is cleared so the next test starts with none.
            Globals.exit = true;
            form.Close();
            Globals.exit = false;
            Globals.instances.Clear();
        }

        public static bool Connected(FormMain form) {
            // Treats the status image as connected when its top-left pixel has green above 100.
            // This relies on the image being a Bitmap.
            return ((Bitmap)Field<PictureBox>(form, "pictureBoxDBStatus").Image).GetPixel(0, 0).G > 100;
        }

        public static object Scalar(string sql) {
            // Each query opens its own connection from ConnectString, which the using block
            // disposes afterwards.
            using (MySqlConnection conn = new MySqlConnection(ConnectString)) {
                conn.Open();
                return new MySqlCommand(sql, conn).ExecuteScalar();
            }
        }
    }
}
