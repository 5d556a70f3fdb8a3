/*
 * Adds a radio number typed into the box to the main form's lists when Enter is pressed.
 * ProcessValue keeps only the digits and left-pads them to eight with zeros. Unless column 2 of
 * frmMain.gvLista already holds that value, it appends the same row to gvLista and odczytyTab.
 * RecalculateIds then renumbers the gvLista rows and copies each number to the odczytyTab row with
 * the matching serial. Both main grids then select their last row and the box is cleared for the
 * next entry.
 */
using System.Linq;
using System.Windows.Forms;

namespace PCComm
{
    public partial class AddRadioNumberForm : Form
    {
        frmMain frmMain;
        public AddRadioNumberForm(frmMain frm)
        {
            frmMain = frm;
            InitializeComponent();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so this matches a plain Enter only.
            if (e.KeyData == Keys.Return || e.KeyData == Keys.Return)
            {
                ProcessValue(textBox1.Text);
            }
        }

        private void ProcessValue(string value)
        {
            value = OnlyNumbers(value);
            if (!value.Any())
            {
                return;
            }

            // For example, "a12-3" becomes "123" and then "00000123"; MaxLength keeps typed text
            // to eight characters.
            value = value.PadLeft(8, '0');
            if (AlreadyPresent(value))
            {
                return;
            }

            // The id column starts empty; RecalculateIds fills it for every row.
            frmMain.gvLista.Rows.Add(new object[] { "", value, value, "", "", "", "", "" });
            frmMain.odczytyTab.Rows.Add(new object[] { "", value, value, "", "", "", "", "" });
            RecalculateIds();
            frmMain.gvLista.CurrentCell = frmMain.gvLista[0, frmMain.gvLista.RowCount - 1];
            frmMain.gvOdczyty.CurrentCell = frmMain.gvOdczyty[0, frmMain.gvOdczyty.RowCount - 1];
            textBox1.Text = "";
            textBox1.Focus();
        }

        private void RecalculateIds()
        {
            for (int i = 0; i < frmMain.gvLista.Rows.Count; i++)
            {
                frmMain.gvLista[0, i].Value = (i + 1).ToString();
                // Ids are 1-based row positions, so a newly added last row gets the row count; the
                // odczytyTab row is found by the serial in gvLista column 1.
                SetIdForSerial((i + 1).ToString(), (frmMain.gvLista[1, i].Value.ToString()));
            }
        }

        private void SetIdForSerial(string Id, string Serial)
        {
            for (int j = 0; j < frmMain.odczytyTab.Rows.Count; j++)
            {
                // Only the first odczytyTab row with this serial gets the id.
                if (frmMain.odczytyTab.Rows[j][1].ToString() == Serial)
                {
                    frmMain.odczytyTab.Rows[j][0] = Id;
                    return;
                }
            }
        }

        private bool AlreadyPresent(string value)
        {
            for (int i = 0; i < frmMain.gvLista.RowCount; i++)
            {
                if( frmMain.gvLista[2, i].Value != null &&
                    frmMain.gvLista[2, i].Value.ToString() == value)
                {
                    MessageBox.Show("Numer obecny na liście");
                    return true;
                }
            }

            return false;

        }

        private string OnlyNumbers(string value)
        {
            string str = "";
            foreach (char c in value)
            {
                switch (c)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        str += c.ToString();
                        break;
                    default:
                        break;
                }
            }

            return str;
        }
    }
}
