/*
 * Builds a pairing dialog whose QR code encodes a JSON object with the business tax number, the
 * user's Ident and the machine code. The generator, the QR data and the renderer are disposed once
 * the bitmap has been drawn; the picture box keeps the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using QRCoder;

namespace Szamlazo
{
    /// <summary>
    /// Telefonos applikáció párosítása: QR kódban mutatja a párosítás adatait (cég adószáma,
    /// felhasználó, gépkód), amelyet a telefon beolvas.
    /// </summary>
    public class phoneAppForm : ExtendedForm
    {
        public phoneAppForm()
        {
            Text = "Telefonos applikáció párosítása";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(340, 400);

            // The anonymous object is serialized with its field names as the JSON keys.
            string pairing = JsonConvert.SerializeObject(new
            {
                taxnumber = Settings.Business.Taxnum,
                user = Settings.User.Ident,
                machine = Settings.Machine
            });
            var hint = new Label { Text = "Olvassa be a kódot a telefonos applikációval!", Location = new Point(20, 15), Size = new Size(300, 20) };
            var qrBox = new PictureBox { Location = new Point(20, 40), Size = new Size(300, 300), SizeMode = PictureBoxSizeMode.Zoom };
            // Medium error correction; GetGraphic(6) draws 6 pixels per module, and the bitmap is
            // zoomed to fit the 300×300 box.
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(pairing, QRCodeGenerator.ECCLevel.M))
            using (var code = new QRCode(data))
            {
                qrBox.Image = code.GetGraphic(6);
            }
            var okBtn = new Button { Text = "Bezárás", Location = new Point(235, 355), Size = new Size(85, 28), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { hint, qrBox, okBtn });
            // The close button is both the Accept and the Cancel button, so Enter and Esc close
            // the dialog.
            AcceptButton = okBtn;
            CancelButton = okBtn;
        }
    }
}
