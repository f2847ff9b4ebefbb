/*
 * Declares two native user32.dll entry points, SendMessage and CreateWindowEx, so that managed
 * code can call them through P/Invoke with raw IntPtr handles and parameters.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using ExcelLibrary.SpreadSheet;
using Szamlazo.DBEngine;

namespace Szamlazo
{
    // üzenetküldéshez kell
    static class User32
    {
        /// <summary>
        /// wParam and lParam are declared as IntPtr so that they match the pointer width of the
        /// running process.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr CreateWindowEx(
        uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle,
        int x, int y, int nWidth, int nHeight,
        IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr LPVOIDlpParam);
    }
}
