/*
 * Adds a placeholder (cue banner) text to a ComboBox's edit box through Win32 calls. Setting
 * Placeholder fetches the combo box's child window handles with GetComboBoxInfo and sends the text
 * to the edit child (hwndItem) with EM_SETCUEBANNER. The setter acts only while DropDownStyle is
 * DropDown; in any other style it drops the value, and the stored placeholder keeps its old value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Szamlazo.ControlExtensions
{
    class ExtendedComboBox : ComboBox
    {
        private string placeholder;

        private struct COMBOBOXINFO
        {
            public int cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public IntPtr stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("user32.dll")]
        private static extern bool GetComboBoxInfo(IntPtr hwnd, ref COMBOBOXINFO pcbi);

        const int EM_SETCUEBANNER = 0x1501;
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int msg, int wParam, [MarshalAs(UnmanagedType.LPWStr)] string lParam);

        private static COMBOBOXINFO GetComboBoxInfo(Control control)
        {
            var info = new COMBOBOXINFO();
            // GetComboBoxInfo expects cbSize to hold the structure's size before the call, so it
            // is filled in here from the marshalled layout.
            info.cbSize = Marshal.SizeOf(info);
            // Reading control.Handle creates the window handle if it does not exist yet.
            GetComboBoxInfo(control.Handle, ref info);
            return info;
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("The text that should appear on the control if no text value is entered. (Only works if DropDownStyle is set to DropDown!)")]
        public string Placeholder
        {
            get { return this.placeholder; }
            set
            {
                // Set DropDownStyle before Placeholder, because the style is checked only at the
                // moment of assignment.
                if (this.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    this.placeholder = value;

                    COMBOBOXINFO info = ExtendedComboBox.GetComboBoxInfo(this);
                    // hwndItem is the edit box inside the combo box, which is the window that
                    // takes the cue banner message.
                    SendMessage(info.hwndItem, EM_SETCUEBANNER, 0, value);
                }
            }
        }
    }
}
