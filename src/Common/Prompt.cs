/*
 * Builds a fixed-size modal dialog with a caption, a label showing text and a single-line text
 * box. It returns the typed text when the dialog is confirmed with Ok or Enter, and an empty
 * string otherwise.
 */
using System.Windows.Forms;

namespace PCComm.Common
{
    public static class Prompt
    {
        public static string ShowDialog(string text, string caption)
        {
            Form prompt = new Form()
            {
                Width = 500,
                Height = 150,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = caption,
                StartPosition = FormStartPosition.CenterScreen
            };
            Label textLabel = new Label() { Left = 50, Top = 20, Width = 400, Text = text };
            TextBox textBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
            Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 70, DialogResult = DialogResult.OK };
            confirmation.Click += (sender, e) => { prompt.Close(); };
            prompt.Controls.Add(textBox);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);
            // Makes Enter press Ok, so the dialog ends with DialogResult.OK.
            prompt.AcceptButton = confirmation;

            // Closing with the title-bar button yields Cancel, so the typed text is discarded and
            // "" is returned.
            return prompt.ShowDialog() == DialogResult.OK ? textBox.Text : "";
        }
    }
}
