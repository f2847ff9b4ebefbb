using System;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Shows a balloon with a title, a text and an icon pointing at a control, as soon as it is
    /// constructed. It closes by itself after a while, or with its control.
    /// </summary>
    public class BalloonTip
    {
        public enum ICON
        {
            INFO = 1
        }

        private const int DisplayTime = 10000;

        private readonly ToolTip toolTip;
        private readonly Control anchor;
        private readonly Timer closeTimer;

        public BalloonTip(string title, string text, Control anchor, BalloonTip.ICON icon)
        {
            this.anchor = anchor;
            toolTip = new ToolTip();
            toolTip.IsBalloon = true;
            toolTip.ToolTipTitle = title ?? "";
            toolTip.ToolTipIcon = icon == ICON.INFO ? ToolTipIcon.Info : ToolTipIcon.None;
            closeTimer = new Timer();
            closeTimer.Interval = DisplayTime;
            closeTimer.Tick += CloseTimer_Tick;
            if (anchor == null || anchor.IsDisposed)
            {
                return;
            }
            anchor.Disposed += Anchor_Disposed;
            // A balloon with an empty text does not appear, so a lone space stands in for it.
            toolTip.Show(String.IsNullOrEmpty(text) ? " " : text, anchor, anchor.Width / 2, anchor.Height / 2, DisplayTime);
            closeTimer.Start();
        }

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            Close();
        }

        private void Anchor_Disposed(object sender, EventArgs e)
        {
            Close();
        }

        private void Close()
        {
            closeTimer.Stop();
            closeTimer.Dispose();
            anchor.Disposed -= Anchor_Disposed;
            if (!anchor.IsDisposed)
            {
                toolTip.Hide(anchor);
            }
            toolTip.Dispose();
        }
    }
}
