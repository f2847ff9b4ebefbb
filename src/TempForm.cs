using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// A főmenü rejtett "Teszt" pontja nyitja; fejlesztői próbaablak, üres.
    /// </summary>
    public class TempForm : ExtendedForm
    {
        public TempForm()
        {
            Text = "Teszt";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 300);
        }
    }
}
