/*
 * Exercises whole instance windows against the superticker database. It covers creating an
 * instance through FormParent and the name dialog, saving and reloading its settings, deleting it,
 * and the connection, heartbeat and datafeed behaviour. The tests change private controls by
 * reflection and check both form state and the rows written to agent_status and source.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dummyReader;
using Telerik.WinControls.UI;
using Xunit;
using static tests.Helpers;

namespace tests {
    public class InstanceTests {
        static FormMain[] Instances() {
            // Only FormMain windows count, so FormParent and any dialogs are ignored.
            return Application.OpenForms.OfType<FormMain>().ToArray();
        }

        [Fact]
        public void NewInstanceIsRenamedSavedReopenedAndDeleted() {
            // Points XDG_CONFIG_HOME at a new temporary directory named by a GUID before any
            // window is created.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName);
            FormParent parent = new FormParent();
            parent.Show();
            // Armed before New Instance is clicked, because that click shows the name dialog
            // modally. The answer types Cameras and presses OK.
            OnDialog(dialog => {
                Field<RadTextBox>(dialog, "radTextBoxInstanceName").Text = "Cameras";
                Field<RadButton>(dialog, "radButtonOK").PerformClick();
            });
            Field<RadButton>(parent, "radButtonNewInstance").PerformClick();
            FormMain form = Assert.Single(Instances());
            Assert.Equal("Cameras", form.Text);
            Field<TextBox>(form, "textBoxInstance").Text = "Highway";
            Assert.Equal("Highway", form.Text);
            Field<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value = 10;
            // Closing the parent must also close its instance window, as the Empty check that
            // follows requires.
            parent.Close();
            Assert.Empty(Instances());

            // The second FormParent has to rebuild the window from what was saved: the name
            // Highway and interval 10.
            Globals.exit = false;
            Globals.instances.Clear();
            parent = new FormParent();
            parent.Show();
            form = Assert.Single(Instances());
            Assert.Equal("Highway", form.Text);
            Assert.Equal(10, Field<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value);

            // Waits for the opening database check, as Open does, before closing.
            Pump(() => Field<PictureBox>(form, "pictureBoxDBStatus").Image != null);
            // Closing a single window while exit is false raises a prompt. Answering Yes removes
            // the instance, and the check after the parent closes confirms that Globals.instances
            // is empty.
            OnDialog(dialog => dialog.DialogResult = DialogResult.Yes);
            form.Close();
            Assert.Empty(Instances());
            parent.Close();
            Globals.exit = false;
            Assert.Empty(Globals.instances);
            Globals.instances.Clear();
        }

        [Fact]
        public void GoodSettingsConnectSendAHeartbeatAndTrackTheSource() {
            // Clearing source means the Weather Metrics row checked below can only come from this
            // form's start-up. The heartbeat is judged against the row count taken before opening.
            Scalar("DELETE FROM source");
            long beats = (long)Scalar("SELECT COUNT(*) FROM agent_status");
            FormMain form = Open(Local("Good"));
            Assert.True(Connected(form));
            Assert.True((long)Scalar("SELECT COUNT(*) FROM agent_status") > beats);
            Assert.Equal("WM", Scalar("SELECT abbreviation FROM source WHERE name = 'Weather Metrics'"));
            Close(form);
        }

        [Fact]
        public void WrongPasswordFailsAndKeepsTheFeedOff() {
            Instance instance = Local("Wrong");
            instance.MySQLPassword = "wrong";
            // enabled is set to show that a failed connection wins over it: the datafeed timer and
            // Read Now both stay off.
            instance.enabled = true;
            FormMain form = Open(instance);
            Assert.False(Connected(form));
            Assert.False(Field<Timer>(form, "timerDatafeed").Enabled);
            Assert.False(Field<RadButton>(form, "radButtonReadNow").Enabled);
            Close(form);
        }

        [Fact]
        public void PlayAndPauseStartAndStopTheFeed() {
            FormMain form = Open(Local("Play"));
            RadButton playPause = Field<RadButton>(form, "radButtonPlayPause");
            playPause.PerformClick();
            Assert.True(Field<Timer>(form, "timerDatafeed").Enabled);
            Assert.True(Field<RadButton>(form, "radButtonReadNow").Enabled);
            // Each toggle writes an agent_status row, and the newest row by ID carries its
            // message.
            Assert.Equal("Datafeed Active", Scalar("SELECT message FROM agent_status ORDER BY ID DESC LIMIT 1"));
            playPause.PerformClick();
            Assert.False(Field<Timer>(form, "timerDatafeed").Enabled);
            Assert.Equal("Datafeed Inactive", Scalar("SELECT message FROM agent_status ORDER BY ID DESC LIMIT 1"));
            // Setting the interval to 10 while paused resets the clock text to 10:00 at once.
            Field<NumericUpDown>(form, "numericUpDownDatafeedInterval").Value = 10;
            Assert.Equal("10:00", Field<TextBox>(form, "textBoxClock").Text);
            Close(form);
        }
    }
}
