/*
 * Provides a borderless startup window that passes itself to Loader.load once it is shown. The
 * loader reports progress through SetStatus and ends the window through FadeClose. FadeClose
 * starts a 30 ms timer that lowers Opacity by 0.1 per tick and closes the form once Opacity is 0.1
 * or below, so a fade from full opacity takes about ten ticks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Indítóképernyő. Megjelenésekor elindítja a Loader betöltését; a Loader a SetStatus-szal
    /// jelzi a haladást, és minden kimenetel után a FadeClose-zal zárja be.
    /// </summary>
    public class SplashScreen : Form
    {
        private Label statusLabel;
        private ProgressBar progressBar;
        private Timer fadeTimer;

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(420, 160);

            var titleLabel = new Label
            {
                Text = "Számlázó",
                Font = new Font("Arial", 20F, FontStyle.Bold),
                Location = new Point(20, 25),
                AutoSize = true
            };
            statusLabel = new Label { Location = new Point(20, 95), Size = new Size(380, 20) };
            progressBar = new ProgressBar { Location = new Point(20, 120), Size = new Size(380, 18), Minimum = 0, Maximum = 100 };
            Controls.AddRange(new Control[] { titleLabel, statusLabel, progressBar });

            fadeTimer = new Timer { Interval = 30 };
            fadeTimer.Tick += fadeTimer_Tick;
            // Loading starts on Shown, so the window is already on screen when the first status
            // arrives.
            Shown += (s, e) => Loader.load(this);
        }

        public void SetStatus(string text, int percent)
        {
            statusLabel.Text = text;
            // Clamps to the bar's 0..100 range, because ProgressBar.Value throws outside it; e.g.
            // 130 becomes 100 and -5 becomes 0.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
            // Repaints the label at once instead of waiting for the next paint message.
            statusLabel.Refresh();
        }

        public void FadeClose()
        {
            fadeTimer.Start();
        }

        private void fadeTimer_Tick(object sender, EventArgs e)
        {
            // Compares against 0.1 instead of 0 because repeated subtraction of 0.1 is not exact
            // in floating point.
            if (Opacity > 0.1)
            {
                Opacity -= 0.1;
                return;
            }
            fadeTimer.Stop();
            Close();
        }
    }
}
