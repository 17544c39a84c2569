// Stand-in for Telerik's WinForms controls (Telerik.WinControls.UI), which no registry here serves:
// each control is the plain Windows Forms control it is drawn like, with the members the forms call.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.WinControls.UI {
    public class RadButton : Button, ISupportInitialize {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadTextBox : TextBox, ISupportInitialize {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadGroupBox : GroupBox, ISupportInitialize {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadPageView : TabControl, ISupportInitialize {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RadPageViewPage : TabPage {
    }
}
