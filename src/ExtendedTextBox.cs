/*
 * Adds placeholder text to a text box by sending EM_SETCUEBANNER to its native window.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Szamlazo
{
    class ExtendedTextBox : TextBox
    {
        private string placeholder;
        private const int EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        public ExtendedTextBox() { }
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("The text that should appear on the control if no text value is entered. (Only works for single line textboxes!)")]
        public string Placeholder
        {
            get { return placeholder; }
            set
            {
                // Multiline boxes ignore the value and keep the old placeholder. Reading Handle
                // creates the native window if it does not exist yet.
                if (!Multiline)
                {
                    placeholder = value;
                    SendMessage(Handle, EM_SETCUEBANNER, 0, value);
                }
            }
        }
    }
}
