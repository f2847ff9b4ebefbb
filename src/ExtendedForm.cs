/*
 * Base form that, once loaded, walks its whole control tree and has every large, small or header
 * button register its hot key and attach itself to each tooltip in the form's tooltip list.
 * KeyPreview is switched on so the form receives key presses before the focused child control
 * does.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Szamlazo
{
    public class ExtendedForm : Form
    {
        public ExtendedForm()
        {
            this.KeyPreview = true;
            // Hooking Load here means derived forms get button setup without calling anything.
            // Because Load fires just before the form is first shown, the controls their own
            // constructors added are already in place.
            this.Load += new EventHandler(DataForm_Load);
        }

        /// <summary>
        /// Depth-first: every control that has children is recursed into, whether or not it is
        /// itself a button, so buttons nested in panels or group boxes are still found.
        /// </summary>
        void InitializeExtendedControls(System.Windows.Forms.Control.ControlCollection collection)
        {
            foreach (Control x in collection)
            {
                if (x is LargeControlButton)
                {
                    (x as LargeControlButton).RegisterHotKey();
                    foreach (ToolTip tt in ToolTips)
                    {
                        (x as LargeControlButton).RegisterToolTip(tt);
                    }
                }
                else if (x is SmallControlButton)
                {
                    (x as SmallControlButton).RegisterHotKey();
                    foreach (ToolTip tt in ToolTips)
                    {
                        (x as SmallControlButton).RegisterToolTip(tt);
                    }
                }
                else if (x is HeaderButton)
                {
                    (x as HeaderButton).RegisterHotKey();
                    foreach (ToolTip tt in ToolTips)
                    {
                        (x as HeaderButton).RegisterToolTip(tt);
                    }
                }

                if (x.Controls.Count > 0)
                {
                    InitializeExtendedControls(x.Controls);
                }
            }
        }

        protected bool forceclose = false;

        /// <summary>
        /// Derived forms must add tooltips before Load fires, since buttons are attached only once,
        /// at load time.
        /// </summary>
        protected List<ToolTip> ToolTips = new List<ToolTip>();

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                int OsVer = Environment.OSVersion.Version.Major;
                return cp;
            }
        }

        void DataForm_Load(object sender, EventArgs e)
        {
            InitializeExtendedControls(this.Controls);
            this.SetStyle(ControlStyles.UserPaint, true); this.SetStyle(ControlStyles.AllPaintingInWmPaint, true); this.SetStyle(ControlStyles.DoubleBuffer, true); 
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ExtendedForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "ExtendedForm";
            this.ResumeLayout(false);

        }
    }
}
