using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// The program's DataGridView, drawn double buffered; ExtendedCollapsibleGridView builds on it.
    /// </summary>
    public class ExtendedGridView : DataGridView
    {
        public ExtendedGridView()
        {
            DoubleBuffered = true;
        }
    }
}
