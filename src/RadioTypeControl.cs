using System.Windows.Forms;

using PCComm.Models;

namespace PCComm
{
    /// <summary>
    /// Choice of the receiver on the serial port: RFM-RX2 or RFM-RX3. frmMain opens the port
    /// with the chosen type and remembers it in the registry.
    /// </summary>
    public partial class RadioTypeControl : UserControl
    {
        public RadioTypeControl()
        {
            InitializeComponent();
        }

        public void SelectType(RadioTypeEnum typ)
        {
            rbRx3.Checked = typ == RadioTypeEnum.rfmRx3;
            rbRx2.Checked = !rbRx3.Checked;
        }

        public RadioTypeEnum SelectedType()
        {
            return rbRx3.Checked ? RadioTypeEnum.rfmRx3 : RadioTypeEnum.rfmRx2;
        }
    }
}
