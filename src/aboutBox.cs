/*
 * Builds, in code, a fixed-size modal About dialog. It shows the program name, the executing
 * assembly's version, the serial number, the machine code and the license expiry.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Névjegy: a program verziója és a licenc (sorozatszám, gépkód, lejárat), ahogy a főablak
    /// getValue-ja is adja őket.
    /// </summary>
    public class aboutBox : ExtendedForm
    {
        public aboutBox()
        {
            Text = "Névjegy";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 190);

            var title = new Label { Text = "Számlázó", Font = new Font("Arial", 16F, FontStyle.Bold), Location = new Point(20, 15), AutoSize = true };
            // With no Serial, the serial number and the expiry show "-"; the expiry also shows "-"
            // when the serial is not valid.
            var info = new Label
            {
                Location = new Point(20, 55),
                Size = new Size(360, 90),
                Text = "Verzió: " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\n" +
                       "Sorozatszám: " + (Settings.Serial == null ? "-" : Settings.Serial.ToString()) + "\n" +
                       "Gépkód: " + Settings.Machine + "\n" +
                       "Lejárat: " + (Settings.Serial == null || !Settings.Serial.Validity ? "-" : Settings.Serial.ExpirationDate.ToShortDateString())
            };
            // The OK button is both the Accept and the Cancel button, so Enter and Esc both close
            // the dialog with DialogResult.OK.
            var okBtn = new Button { Text = "OK", Location = new Point(305, 150), Size = new Size(75, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { title, info, okBtn });
            AcceptButton = okBtn;
            CancelButton = okBtn;
        }
    }
}
