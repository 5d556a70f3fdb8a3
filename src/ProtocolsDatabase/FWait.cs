using System.Windows.Forms;

namespace PCComm.ProtocolsDatabase
{
    /// <summary>
    /// "Please wait" window shown while the protocol record is updated and mails are sent. The
    /// work runs on the same thread, so the window paints itself as soon as it is shown.
    /// </summary>
    public partial class FWait : Form
    {
        public FWait()
        {
            InitializeComponent();
        }

        private void FWait_VisibleChanged(object sender, System.EventArgs e)
        {
            if (Visible)
                Refresh();
        }
    }
}
