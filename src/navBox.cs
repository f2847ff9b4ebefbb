/*
 * Builds a fixed-size modal dialog listing the program and version, tax number, machine code and
 * serial number in a read-only multiline box. A copy button puts the whole text on the clipboard.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// NAV azonosító szám: a számlázó program azonosító adatai az adóhatóság felé (program,
    /// verzió, a licenc adószáma és gépkódja). Lejárt licenccel a főmenü nem nyitja meg.
    /// </summary>
    public class navBox : ExtendedForm
    {
        public navBox()
        {
            Text = "NAV azonosító szám";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 170);

            // The tax number comes from the serial when there is one, otherwise from the business
            // settings; with no serial, the serial number shows "-".
            var idBox = new TextBox
            {
                Location = new Point(20, 20),
                Size = new Size(380, 90),
                Multiline = true,
                ReadOnly = true,
                Text = "Program: Számlázó " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n" +
                       "Adószám: " + (Settings.Serial == null ? Settings.Business.Taxnum : Settings.Serial.Taxnum) + "\r\n" +
                       "Gépkód: " + Settings.Machine + "\r\n" +
                       "Sorozatszám: " + (Settings.Serial == null ? "-" : Settings.Serial.ToString())
            };
            var copyBtn = new Button { Text = "Másolás", Location = new Point(225, 125), Size = new Size(85, 28) };
            // Copies the whole displayed text, all four lines included.
            copyBtn.Click += (s, e) => Clipboard.SetText(idBox.Text);
            var okBtn = new Button { Text = "OK", Location = new Point(315, 125), Size = new Size(85, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { idBox, copyBtn, okBtn });
            // Enter and Esc both close the dialog through the OK button.
            AcceptButton = okBtn;
            CancelButton = okBtn;
        }
    }
}
