/*
 * Debug window that, on every timer tick, copies five selection flags from the shared
 * CommunicationManager into hidden checkboxes. Unless Pause is ticked, it also rebuilds two byte
 * frames from the manager's programming buffers and prints them as hex. The frames are only built
 * and displayed here, never sent. Closing the window clears a flag on the main form. The timer is
 * enabled in InitializeComponent with the default interval, so refreshes start once the message
 * loop runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PCComm
{
    public class DEBUG_window : Form
    {
        #region Variables
        /// <summary>
        /// Read on every tick without null checks, so it must be non-null for the life of the
        /// window.
        /// </summary>
        private CommunicationManager comm;
        /// <summary>
        /// Main form whose wyswietlono_okno_debug flag is reset when this window closes.
        /// </summary>
        private frmMain m_;
        #endregion

        private Panel panel1;
        private Timer timer1;
        /// <summary>
        /// The five flag checkboxes are created with Visible = false, so their mirrored state is
        /// not seen on screen.
        /// </summary>
        private CheckBox chWybranoTXH;
        private CheckBox chwybranoHydrosplitM3;
        private CheckBox chWybranoTXE;
        private CheckBox chwybranoQualcosonic;
        private CheckBox chWybranoTXEOMS;
        private RichTextBox richTextBox1;
        /// <summary>
        /// While checked, the text box is left untouched, so the user can scroll and copy without
        /// it being wiped.
        /// </summary>
        private CheckBox chPause;
        private IContainer components = null;

        /// <summary>
        /// The timer is enabled inside InitializeComponent, but its ticks arrive through this UI
        /// thread's message loop, so comm is assigned before the first tick reads it.
        /// </summary>
        public DEBUG_window(CommunicationManager comm_, frmMain frm_)
        {
            InitializeComponent();

            comm = comm_;
            m_ = frm_;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            chwybranoHydrosplitM3.Checked = comm.wybranoHydrosplitM3;
            chwybranoQualcosonic.Checked = comm.wybranoQualcosonic;
            chWybranoTXE.Checked = comm.wybranoTXE;
            chWybranoTXEOMS.Checked = comm.wybranoTXEOMS;
            chWybranoTXH.Checked = comm.wybranoTXH;

            if (!chPause.Checked)
            {
                // The text is cleared and fully rebuilt each tick so it tracks the current buffer
                // values; the scroll position resets as a side effect.
                richTextBox1.Clear();

                richTextBox1.AppendText("TXE1.1 OMS\n");
                // Layout: bytes 0-9 are header, 10-29 are pakietProgramowania_TXE[0..19], 30-45
                // are the 16 key bytes, and 46-47 are pakietProgramowania_TXE[26] and [27]. The
                // buffer needs at least 28 elements and the key at least 16.
                byte[] TX = new byte[48];
                TX[0] = 0x2F;
                TX[1] = (byte)'S';
                TX[2] = 0x00;
                TX[3] = 0x00;
                TX[4] = 0x00;
                TX[5] = 0x00;
                TX[6] = 0x00;
                TX[7] = 0x00;
                TX[8] = 0x12;
                TX[9] = comm.TXE_OMS_Medium;
                TX[10] = comm.pakietProgramowania_TXE[0];
                TX[11] = comm.pakietProgramowania_TXE[1];
                TX[12] = comm.pakietProgramowania_TXE[2];
                TX[13] = comm.pakietProgramowania_TXE[3];
                TX[14] = comm.pakietProgramowania_TXE[4];
                TX[15] = comm.pakietProgramowania_TXE[5];
                TX[16] = comm.pakietProgramowania_TXE[6];
                TX[17] = comm.pakietProgramowania_TXE[7];
                TX[18] = comm.pakietProgramowania_TXE[8];
                TX[19] = comm.pakietProgramowania_TXE[9];
                TX[20] = comm.pakietProgramowania_TXE[10];
                TX[21] = comm.pakietProgramowania_TXE[11];
                TX[22] = comm.pakietProgramowania_TXE[12];
                TX[23] = comm.pakietProgramowania_TXE[13];
                TX[24] = comm.pakietProgramowania_TXE[14];
                TX[25] = comm.pakietProgramowania_TXE[15];
                TX[26] = comm.pakietProgramowania_TXE[16];
                TX[27] = comm.pakietProgramowania_TXE[17];
                TX[28] = comm.pakietProgramowania_TXE[18];
                TX[29] = comm.pakietProgramowania_TXE[19];
                // The key is regenerated from this fixed id on every tick.
                uint TXE_ID = 15000001u;
                byte[] klucz_wys = comm.GenerateAESKey(TXE_ID);
                // The key goes in reversed: if the key bytes are 00 01 .. 0F, TX[30..45] read 0F
                // 0E .. 00.
                TX[30] = klucz_wys[15];
                TX[31] = klucz_wys[14];
                TX[32] = klucz_wys[13];
                TX[33] = klucz_wys[12];
                TX[34] = klucz_wys[11];
                TX[35] = klucz_wys[10];
                TX[36] = klucz_wys[9];
                TX[37] = klucz_wys[8];
                TX[38] = klucz_wys[7];
                TX[39] = klucz_wys[6];
                TX[40] = klucz_wys[5];
                TX[41] = klucz_wys[4];
                TX[42] = klucz_wys[3];
                TX[43] = klucz_wys[2];
                TX[44] = klucz_wys[1];
                TX[45] = klucz_wys[0];
                TX[46] = comm.pakietProgramowania_TXE[26];
                TX[47] = comm.pakietProgramowania_TXE[27];

                // binarne is false, so only the hex form is printed.
                richTextBox1.AppendText(PrzetworzZmienna(TX, "pocket", false) + "\n\n");

                richTextBox1.AppendText("TXH\n");
                // Bytes 0-7 are header, byte 8 is the selected generation, byte 9 is 4, and 10-32
                // are pakietProgramowania[0..22], so that buffer needs at least 23 elements.
                TX = new byte[33];
                TX[0] = 0x20;
                TX[1] = (byte)'S';
                TX[2] = 0x00;
                TX[3] = 0x00;
                TX[4] = 0x00;
                TX[5] = 0x00;
                TX[6] = 0x00;
                TX[7] = 0x00;
                TX[8] = comm.zaznaczonaGeneracja;
                TX[9] = 4;
                TX[10] = comm.pakietProgramowania[0];
                TX[11] = comm.pakietProgramowania[1];
                TX[12] = comm.pakietProgramowania[2];
                TX[13] = comm.pakietProgramowania[3];
                TX[14] = comm.pakietProgramowania[4];
                TX[15] = comm.pakietProgramowania[5];
                TX[16] = comm.pakietProgramowania[6];
                TX[17] = comm.pakietProgramowania[7];
                TX[18] = comm.pakietProgramowania[8];
                TX[19] = comm.pakietProgramowania[9];
                TX[20] = comm.pakietProgramowania[10];
                TX[21] = comm.pakietProgramowania[11];
                TX[22] = comm.pakietProgramowania[12];
                TX[23] = comm.pakietProgramowania[13];
                TX[24] = comm.pakietProgramowania[14];
                TX[25] = comm.pakietProgramowania[15];
                TX[26] = comm.pakietProgramowania[16];
                TX[27] = comm.pakietProgramowania[17];
                TX[28] = comm.pakietProgramowania[18];
                TX[29] = comm.pakietProgramowania[19];
                TX[30] = comm.pakietProgramowania[20];
                TX[31] = comm.pakietProgramowania[21];
                TX[32] = comm.pakietProgramowania[22];

                richTextBox1.AppendText(PrzetworzZmienna(TX, "pocket", false) + "\n\n");
            }
        }

        /// <summary>
        /// Each byte becomes an 8-digit zero-padded binary string. For {0x01, 0x80}, reversed order
        /// gives "1000000000000001" and forward order gives "0000000110000000". An empty array
        /// gives "".
        /// </summary>
        private string binarnie(byte[] a, bool odwrotnaKolejnosc = true)
        {
            string co = "";
            String[] arr = a.Select(x => Convert.ToString(x, 2).PadLeft(8, '0')).ToArray();
            if (odwrotnaKolejnosc)
            {
                for (int s = arr.Length - 1; s >= 0; s--)
                    co += arr[s];
            }
            else
            {
                for (int s = 0; s < arr.Length; s++)
                    co += arr[s];
            }
            return co;
        }

        /// <summary>
        /// Builds "nazwa:\n" followed by the value. A byte shows hex, binary and decimal; a byte[]
        /// shows hex, plus binary when binarne is set; a bool shows true or false. Any other type,
        /// including null, returns "".
        /// </summary>
        private string PrzetworzZmienna(object zmienna, string nazwa, bool binarne = false)
        {
            string zwrocona = "";

            if (zmienna is byte)
            {
                // For a byte of 5 this ends with "= 00000101 = 5".
                zwrocona = nazwa + ":\n" + Converters.ByteToHex(new byte[1] { (byte)zmienna }) + " = " + binarnie(new byte[1] { (byte)zmienna }, true) + " = " + ((byte)zmienna).ToString();
            }
            else if (zmienna is byte[])
            {
                // The binary form of an array always uses reversed byte order, whatever binarne
                // requests.
                zwrocona = nazwa + ":\n" + Converters.ByteToHex((byte[])zmienna) + (binarne == true ? (" = " + binarnie((byte[])zmienna, true)) : "");
            }
            else if (zmienna is Boolean)
            {
                zwrocona = nazwa + ":\n" + (((bool)zmienna == true) ? "true" : "false");
            }

            return zwrocona;
        }

        private void DEBUG_window_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_.wyswietlono_okno_debug = false;
        }

        /// <summary>
        /// timer1 was created inside components, so disposing the container also disposes the timer
        /// and ends the ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the only Tick and FormClosed handlers. It uses a monospaced font for the text box
        /// so hex lines align.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chWybranoTXEOMS = new System.Windows.Forms.CheckBox();
            this.chwybranoQualcosonic = new System.Windows.Forms.CheckBox();
            this.chwybranoHydrosplitM3 = new System.Windows.Forms.CheckBox();
            this.chWybranoTXE = new System.Windows.Forms.CheckBox();
            this.chWybranoTXH = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chPause = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.richTextBox1);
            this.panel1.Controls.Add(this.chPause);
            this.panel1.Controls.Add(this.chWybranoTXEOMS);
            this.panel1.Controls.Add(this.chwybranoQualcosonic);
            this.panel1.Controls.Add(this.chwybranoHydrosplitM3);
            this.panel1.Controls.Add(this.chWybranoTXE);
            this.panel1.Controls.Add(this.chWybranoTXH);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(917, 503);
            this.panel1.TabIndex = 0;
            // 
            // chWybranoTXEOMS
            // 
            this.chWybranoTXEOMS.AutoSize = true;
            this.chWybranoTXEOMS.Location = new System.Drawing.Point(3, 311);
            this.chWybranoTXEOMS.Name = "chWybranoTXEOMS";
            this.chWybranoTXEOMS.Size = new System.Drawing.Size(142, 17);
            this.chWybranoTXEOMS.TabIndex = 4;
            this.chWybranoTXEOMS.Text = "comm.wybranoTXEOMS";
            this.chWybranoTXEOMS.UseVisualStyleBackColor = true;
            this.chWybranoTXEOMS.Visible = false;
            // 
            // chwybranoQualcosonic
            // 
            this.chwybranoQualcosonic.AutoSize = true;
            this.chwybranoQualcosonic.Location = new System.Drawing.Point(3, 295);
            this.chwybranoQualcosonic.Name = "chwybranoQualcosonic";
            this.chwybranoQualcosonic.Size = new System.Drawing.Size(156, 17);
            this.chwybranoQualcosonic.TabIndex = 3;
            this.chwybranoQualcosonic.Text = "comm.wybranoQualcosonic";
            this.chwybranoQualcosonic.UseVisualStyleBackColor = true;
            this.chwybranoQualcosonic.Visible = false;
            // 
            // chwybranoHydrosplitM3
            // 
            this.chwybranoHydrosplitM3.AutoSize = true;
            this.chwybranoHydrosplitM3.Location = new System.Drawing.Point(3, 279);
            this.chwybranoHydrosplitM3.Name = "chwybranoHydrosplitM3";
            this.chwybranoHydrosplitM3.Size = new System.Drawing.Size(158, 17);
            this.chwybranoHydrosplitM3.TabIndex = 2;
            this.chwybranoHydrosplitM3.Text = "comm.wybranoHydrosplitM3";
            this.chwybranoHydrosplitM3.UseVisualStyleBackColor = true;
            this.chwybranoHydrosplitM3.Visible = false;
            // 
            // chWybranoTXE
            // 
            this.chWybranoTXE.AutoSize = true;
            this.chWybranoTXE.Location = new System.Drawing.Point(3, 263);
            this.chWybranoTXE.Name = "chWybranoTXE";
            this.chWybranoTXE.Size = new System.Drawing.Size(118, 17);
            this.chWybranoTXE.TabIndex = 1;
            this.chWybranoTXE.Text = "comm.wybranoTXE";
            this.chWybranoTXE.UseVisualStyleBackColor = true;
            this.chWybranoTXE.Visible = false;
            // 
            // chWybranoTXH
            // 
            this.chWybranoTXH.AutoSize = true;
            this.chWybranoTXH.Location = new System.Drawing.Point(3, 247);
            this.chWybranoTXH.Name = "chWybranoTXH";
            this.chWybranoTXH.Size = new System.Drawing.Size(119, 17);
            this.chWybranoTXH.TabIndex = 0;
            this.chWybranoTXH.Text = "comm.wybranoTXH";
            this.chWybranoTXH.UseVisualStyleBackColor = true;
            this.chWybranoTXH.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chPause
            // 
            this.chPause.AutoSize = true;
            this.chPause.Location = new System.Drawing.Point(3, 4);
            this.chPause.Name = "chPause";
            this.chPause.Size = new System.Drawing.Size(55, 17);
            this.chPause.TabIndex = 5;
            this.chPause.Text = "pause";
            this.chPause.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(64, 1);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(848, 499);
            this.richTextBox1.TabIndex = 6;
            this.richTextBox1.Text = "";
            // 
            // DEBUG_window
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(919, 505);
            this.Controls.Add(this.panel1);
            this.Name = "DEBUG_window";
            this.Text = "DEBUG_window";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DEBUG_window_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
