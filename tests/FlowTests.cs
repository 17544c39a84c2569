using System.Windows.Forms;
using dummyReader;
using Telerik.WinControls.UI;
using Xunit;
using static tests.Helpers;

namespace tests {
    public class FlowTests {
        /// <summary>
        /// Clicks Get DB Info on the Setup page with this Flow URL and gives the message it shows.
        /// </summary>
        static string GetDBInfo(FormMain form, string flowURL) {
            Field<RadPageView>(form, "radPageViewMain").SelectedTab = Field<RadPageViewPage>(form, "radPageSetup");
            Field<TextBox>(form, "textBoxFlowURL").Text = flowURL;
            // The handler is armed before the click because the button shows a modal message box.
            // The timer closes that box inside its modal loop, so message[0] is only read after
            // PerformClick returns.
            string[] message = OnDialog(dialog => dialog.Close());
            Field<RadButton>(form, "radButtonGetDBInfo").PerformClick();
            return message[0];
        }

        [Fact]
        public void FlowURLFillsTheDatabaseAndConnects() {
            Instance instance = Local("Flow");
            instance.MySQLServer = "127.0.0.2";
            instance.DatabaseName = "none";
            FormMain form = Open(instance);
            Assert.False(Connected(form));
            Assert.Equal("Successful connection to database.", GetDBInfo(form, "127.0.0.1:18082/superticker"));
            Assert.Equal("localhost", Field<TextBox>(form, "textBoxMysqlServer").Text);
            Assert.Equal("superticker", Field<TextBox>(form, "textBoxMysqlDatabase").Text);
            Assert.True(Connected(form));
            Close(form);
        }

        [Fact]
        public void MissingOrEmptyFlowURLLeavesTheDatabaseAlone() {
            Instance instance = Local("NoFlow");
            instance.MySQLServer = "127.0.0.2";
            FormMain form = Open(instance);
            Assert.Equal("Couldn't get attributes from that url", GetDBInfo(form, "127.0.0.1:18082/nothing"));
            Assert.Equal("Please enter a Flow URL", GetDBInfo(form, ""));
            // Neither a URL that yields no attributes nor an empty one touches the server box. The
            // database stays superticker, as Local set it.
            Assert.Equal("127.0.0.2", Field<TextBox>(form, "textBoxMysqlServer").Text);
            Assert.Equal("superticker", Field<TextBox>(form, "textBoxMysqlDatabase").Text);
            Assert.False(Connected(form));
            Close(form);
        }
    }
}
