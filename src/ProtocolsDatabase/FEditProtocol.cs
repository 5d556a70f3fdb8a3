/*
 * A dialog for adding or editing one heat-meter protocol record. The constructor fills the
 * meter-type list from ProtocolsList.DICT_HEATMETERTYPE and, in edit mode, copies every field from
 * the current row of the owning list's gvProtokoly grid. RefreshQ3 rebuilds the flow list whenever
 * the meter type changes. On save, Validate marks any bad fields, a Protocol object is built from
 * the controls and passed to DataManager.InsertUpdateProtocol, and then the form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PCComm.ProtocolsDatabase.Database;
using PCComm.ProtocolsDatabase.Database.Model;

namespace PCComm.ProtocolsDatabase
{
    public partial class FEditProtocol : Form
    {
        /// <summary>
        /// Owning list form; in edit mode its grid's CurrentRow is the source of every field shown.
        /// </summary>
        private ProtocolsList ProtocolsList;
        /// <summary>
        /// Stays null in New mode; in Edit mode it is copied into Protocol.id on save.
        /// </summary>
        private long? currentRecordID;
        /// <summary>
        /// Chooses between loading from the grid and using defaults; a mode other than New or Edit
        /// saves nothing on Zapisz but still closes the form.
        /// </summary>
        private FormMode mode;

        public FEditProtocol(ProtocolsList protocolsList, FormMode _mode, long? id = null)  //null for a new record
        {
            InitializeComponent();

            // Replaces the two designer-time items with the dictionary values, so the list's order
            // and text come from the dictionary.
            cbHeatmeterType.Items.Clear();
            cbHeatmeterType.Items.AddRange(ProtocolsList.DICT_HEATMETERTYPE.Select(x => x.Value).ToArray());

            ProtocolsList = protocolsList;

            this.mode = _mode;

            tbUzytkownik.Text = Environment.UserDomainName.Trim() + @"\" + Environment.UserName.Trim();

            // Setting the index also raises SelectedIndexChanged, which already runs RefreshQ3 and
            // RefreshRadioCheckboxState; index 0 requires a non-empty dictionary.
            cbHeatmeterType.SelectedIndex = 0;

            RefreshQ3();

            if (mode == FormMode.New)
            {
                btZapiszDodaj.Text = "Dodaj";

                // New records start with both timestamps at 2000-01-01, and that value is saved
                // because the pickers cannot be edited.
                DateTimeCzasWyslaniaEmail.Value = new DateTime(2000, 1, 1);
                dateTimeCzasZapisaniaPlikow.Value = new DateTime(2000, 1, 1);
            }
            else
            {
                currentRecordID = id;

                // Reads the grid's CurrentRow, not the record with id, so the caller must open the
                // form with that row current; every cell read here must hold a non-null value.
                tbNrDokumentu.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["NrDokumentu"].Value.ToString().Trim();
                tbZamawiajacy.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["Zamawiajacy"].Value.ToString().Trim();
                tbWykonawca.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["Wykonawca"].Value.ToString().Trim();
                tbAnkieta.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["Ankieta"].Value.ToString().Trim();

                // Matches the stored version by exact item text.
                cbHeatmeterType.SelectedIndex = cbHeatmeterType.Items.IndexOf(ProtocolsList.gvProtokoly.CurrentRow.Cells["WersjaUrzadzenia"].Value.ToString().Trim());

                // Rebuilds the flow list for the stored meter type before cbQ3.Text is set, so the
                // stored flow replaces the "1,5"/"3,5" default.
                RefreshQ3();

                cbQ3.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["PrzeplywQp"].Value.ToString().Trim();

                // Any value other than "true" in any letter case, for example "False" or an empty
                // string, selects Nie.
                if (ProtocolsList.gvProtokoly.CurrentRow.Cells["Radio"].Value.ToString().Trim().ToUpper().CompareTo("TRUE") == 0)
                    rbRadioTak.Checked = true;
                else
                    rbRadioNie.Checked = true;

                // Anything other than "zasilanie", such as "powrót", selects Powrót.
                if (ProtocolsList.gvProtokoly.CurrentRow.Cells["Instalacja"].Value.ToString().Trim().ToUpper().CompareTo("ZASILANIE") == 0)
                    rbZasilanie.Checked = true;
                else
                    rbPowrot.Checked = true;

                if (ProtocolsList.gvProtokoly.CurrentRow.Cells["Jednostki"].Value.ToString().Trim().ToUpper().CompareTo("GJ") == 0)
                    rbGJ.Checked = true;
                else
                    rbkWh.Checked = true;

                tbIlosc.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["Ilosc"].Value.ToString().Trim();

                tbNazwaPlikuListy.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["NazwaListy15t"].Value.ToString().Trim();
                tbNazwaPlikuOdczytowego.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["NazwaPlikuOdczytowego"].Value.ToString().Trim();
                // The cell values must be convertible by Convert.ToDateTime.
                dateTimeCzasZapisaniaPlikow.Value = Convert.ToDateTime(ProtocolsList.gvProtokoly.CurrentRow.Cells["CzasZapisaniaPlikow"].Value);
                DateTimeCzasWyslaniaEmail.Value = Convert.ToDateTime(ProtocolsList.gvProtokoly.CurrentRow.Cells["CzasWyslaniaEmailow"].Value);
                tbUwagi.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["Uwagi"].Value.ToString().Trim();
                tbIloscZDokumentu.Text = ProtocolsList.gvProtokoly.CurrentRow.Cells["IloscZDokumentu"].Value.ToString().Trim();

            }
        }

        /// <summary>
        /// Clears and refills cbQ3 based on the selected type's text and does nothing when no type
        /// is selected. Hydrocal M3 and M4 share one list, Hydrosplit M3 has its own, and any other
        /// type gets the Hydrosonis list. The default uses a comma decimal; if that text is
        /// missing, IndexOf gives -1 and nothing is selected.
        /// </summary>
        private void RefreshQ3()
        {
            if (cbHeatmeterType.SelectedItem != null)
            {
                cbQ3.Items.Clear();
                if (cbHeatmeterType.SelectedItem.ToString().Equals("Hydrocal M3", StringComparison.InvariantCultureIgnoreCase)
                    || cbHeatmeterType.SelectedItem.ToString().Equals("Hydrocal M4", StringComparison.InvariantCultureIgnoreCase))
                {
                    cbQ3.Items.AddRange(ProtocolsList.DICT_HYDROCALM3_QP.Select(x => x.Value).ToArray());
                    cbQ3.SelectedIndex = cbQ3.Items.IndexOf("1,5");
                }
                else if (cbHeatmeterType.SelectedItem.ToString().Equals("Hydrosplit M3", StringComparison.InvariantCultureIgnoreCase))
                {
                    cbQ3.Items.AddRange(ProtocolsList.DICT_HYDROSPLITM3_QP.Select(x => x.Value).ToArray());
                    cbQ3.SelectedIndex = cbQ3.Items.IndexOf("1,5");
                }
                else
                {
                    cbQ3.Items.AddRange(ProtocolsList.DICT_HYDROSONIS_UP_QP.Select(x => x.Value).ToArray());
                    cbQ3.SelectedIndex = cbQ3.Items.IndexOf("3,5");
                }
            }
        }

        /// <summary>
        /// Dropping the key stops typed text, so the value can only come from the list or from
        /// code, as at 855.
        /// </summary>
        private void cbHeatmeterType_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0; //blok wprowadzenie recznego tekstu. klawisz zostanie zignorowany.
        }

        private void cbQ3_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = (char)0; //blok wprowadzenie recznego tekstu. klawisz zostanie zignorowany.
        }




        private void btAnuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every protocol saved from this form gets this same device kind.
        /// </summary>
        private string RodzajUrzadzenia()
        {
            return "ciepłomierze";
        }

        private void btZapiszDodaj_Click(object sender, EventArgs e)
        {
            // Calls this class's own parameterless Validate below, which hides the inherited
            // Form.Validate with the same signature. On failure the form stays open with the bad
            // fields shown in red.
            if(Validate() == false)
            {
                MessageBox.Show("Uzupełnij dane");
                return;
            }

            if (mode == FormMode.New)
            {
                // An empty Ilosc is saved as 0, and Validate rejects text that is not an
                // integer. IloscZDokumentow is stored as raw text.
                Protocol prot = new Protocol()
                {
                    CzasDodania = DateTime.Now,
                    NrDokumentu = tbNrDokumentu.Text.Trim(),
                    Zamawiajacy = tbZamawiajacy.Text.Trim(),
                    Wykonawca = tbWykonawca.Text.Trim(),
                    Ankieta = tbAnkieta.Text.Trim(),
                    RodzajUrzadzenia = RodzajUrzadzenia(),
                    WersjaUrzadzenia = cbHeatmeterType.Text,
                    PrzeplywQp = cbQ3.Text,
                    Radio = rbRadioTak.Checked ? true : false,
                    Instalacja = rbZasilanie.Checked ? "zasilanie" : "powrót",
                    Ilosc = tbIlosc.Text.Trim().Length > 0 ? Convert.ToInt64(tbIlosc.Text.Trim()) : 0,
                    NazwaListy15t = tbNazwaPlikuListy.Text.Trim(),
                    NazwaPlikuOdczytowego = tbNazwaPlikuOdczytowego.Text.Trim(),
                    Uzytkownik = tbUzytkownik.Text.Trim(),
                    CzasZapisaniaPlikow = dateTimeCzasZapisaniaPlikow.Value,
                    CzasWyslaniaEmailow = DateTimeCzasWyslaniaEmail.Value,
                    Uwagi = tbUwagi.Text.Trim(),
                    IloscZDokumentow = tbIloscZDokumentu.Text.Trim(),
                    Jednostki = rbGJ.Checked ? "GJ" : "kWh"
                };
                DataManager.InsertUpdateProtocol(prot);
            }
            else if (mode == FormMode.Edit)
            {
                // Same mapping as the New branch plus id, so a field added to one initializer must
                // also be added to the other. CzasDodania is reset to the current time on every
                // edit.
                Protocol prot = new Protocol()
                {
                    id = currentRecordID,
                    CzasDodania = DateTime.Now,
                    NrDokumentu = tbNrDokumentu.Text.Trim(),
                    Zamawiajacy = tbZamawiajacy.Text.Trim(),
                    Wykonawca = tbWykonawca.Text.Trim(),
                    Ankieta = tbAnkieta.Text.Trim(),
                    RodzajUrzadzenia = RodzajUrzadzenia(),
                    WersjaUrzadzenia = cbHeatmeterType.Text,
                    PrzeplywQp = cbQ3.Text,
                    Radio = rbRadioTak.Checked ? true : false,
                    Instalacja = rbZasilanie.Checked ? "zasilanie" : "powrót",
                    Ilosc = tbIlosc.Text.Trim().Length > 0 ? Convert.ToInt64(tbIlosc.Text.Trim()) : 0,
                    NazwaListy15t = tbNazwaPlikuListy.Text.Trim(),
                    NazwaPlikuOdczytowego = tbNazwaPlikuOdczytowego.Text.Trim(),
                    Uzytkownik = tbUzytkownik.Text.Trim(),
                    CzasZapisaniaPlikow = dateTimeCzasZapisaniaPlikow.Value,
                    CzasWyslaniaEmailow = DateTimeCzasWyslaniaEmail.Value,
                    Uwagi = tbUwagi.Text.Trim(),
                    IloscZDokumentow = tbIloscZDokumentu.Text.Trim(),
                    Jednostki = rbGJ.Checked ? "GJ" : "kWh"

                };
                DataManager.InsertUpdateProtocol(prot);
            }

            // Runs only after a save attempt; Anuluj closes without saving.
            Close();
        }

        /// <summary>
        /// Checks every field instead of stopping at the first failure, so all bad fields turn red
        /// in one pass and fields that were fixed turn white again. For example, "   " trims to
        /// empty and is marked red.
        /// </summary>
        private bool Validate()
        {
            bool valid = true;

            if (tbNrDokumentu.Text.Trim().Length == 0)
            {
                tbNrDokumentu.BackColor = Color.Red;
                valid = false;
            }   
            else
                tbNrDokumentu.BackColor = Color.White;


            if (tbZamawiajacy.Text.Trim().Length == 0)
            {
                tbZamawiajacy.BackColor = Color.Red;
                valid = false;
            }   
            else
                tbZamawiajacy.BackColor = Color.White;

            if (tbAnkieta.Text.Trim().Length == 0)
            {
                tbAnkieta.BackColor = Color.Red;
                valid = false;
            }
            else
                tbAnkieta.BackColor = Color.White;

            if (tbWykonawca.Text.Trim().Length == 0)
            {
                tbWykonawca.BackColor = Color.Red;
                valid = false;
            }
            else
                tbWykonawca.BackColor = Color.White;

            // An empty Ilosc is allowed, "12a" is rejected, and "-5" passes. Because
            // Convert.ToInt64 parses the same way, the conversion in btZapiszDodaj_Click cannot
            // fail after this check.
            long iloscTmp;
            if (tbIlosc.Text.Trim().Length > 0 && !long.TryParse(tbIlosc.Text.Trim(), out iloscTmp))
            {
                tbIlosc.BackColor = Color.Red;
                valid = false;
            }
            else
                tbIlosc.BackColor = Color.White;

            return valid;
        }

        /// <summary>
        /// RefreshQ3 runs before the radio state so the flow list matches the new type.
        /// </summary>
        private void cbHeatmeterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshQ3();
            RefreshRadioCheckboxState();
        }

        /// <summary>
        /// Hydrocal M4 forces Radio to Tak and locks the choice. Other types unlock it but keep
        /// whichever option was last checked.
        /// </summary>
        private void RefreshRadioCheckboxState()
        {
            if (cbHeatmeterType.SelectedItem.ToString().Equals("Hydrocal M4", StringComparison.InvariantCultureIgnoreCase))
            {
                rbRadioTak.Checked = true;
                panelRadio.Enabled = false;
            }
            else
            {
                panelRadio.Enabled = true;
            }
        }

        /// <summary>
        /// Opening the drop-down on any click makes the whole box behave like a pick list, which
        /// matches the blocked typing.
        /// </summary>
        private void cbHeatmeterType_Click(object sender, EventArgs e)
        {
            cbHeatmeterType.DroppedDown = true;
        }

        private void cbQ3_Click(object sender, EventArgs e)
        {
            cbQ3.DroppedDown = true;
        }
    }
}
