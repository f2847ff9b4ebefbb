using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Nyomtatási kép vezérlő, amely kívülről görgethető (egérgörgő, lapozó gombok). A
    /// PrintPreviewControl a görgetési helyzetét nem teszi közzé: .NET alatt egy belső
    /// "position" pontban tartja, Mono alatt a saját "vbar"/"hbar" görgetősávjában.
    /// </summary>
    public class CustomPrintPreviewControl : PrintPreviewControl
    {
        static readonly BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        static readonly FieldInfo positionField = typeof(PrintPreviewControl).GetField("position", flags);
        static readonly PropertyInfo positionProperty = typeof(PrintPreviewControl).GetProperty("Position", flags);
        static readonly FieldInfo vbarField = typeof(PrintPreviewControl).GetField("vbar", flags);
        static readonly FieldInfo hbarField = typeof(PrintPreviewControl).GetField("hbar", flags);

        /// <summary>
        /// Egy görgőlépés (Delta) görgetése képpontban: lefelé görgetve pozitív. Soronként a
        /// rendszer görgetési sorszáma szerint a vezérlő betűmagasságának háromszorosa.
        /// </summary>
        public int getScrollAmount(int wheelDelta)
        {
            return -wheelDelta * SystemInformation.MouseWheelScrollLines * Font.Height * 3 / 120;
        }

        public void performScrollVertical(int amount)
        {
            scrollToY(getPosition().Y + amount);
        }

        /// <summary>A látható rész bal felső sarka a teljes kép koordinátáiban.</summary>
        public Point getPosition()
        {
            ScrollBar vbar = vbarField == null ? null : vbarField.GetValue(this) as ScrollBar;
            if (vbar != null)
            {
                ScrollBar hbar = hbarField == null ? null : hbarField.GetValue(this) as ScrollBar;
                return new Point(hbar != null && hbar.Visible ? hbar.Value : 0, vbar.Visible ? vbar.Value : 0);
            }
            if (positionField != null)
                return (Point)positionField.GetValue(this);
            return Point.Empty;
        }

        /// <summary>A képet a megadott függőleges helyzetre görgeti, a határok közé szorítva.</summary>
        public void scrollToY(int y)
        {
            ScrollBar vbar = vbarField == null ? null : vbarField.GetValue(this) as ScrollBar;
            if (vbar != null)
            {
                if (!vbar.Visible) return;
                int max = Math.Max(vbar.Minimum, vbar.Maximum - vbar.LargeChange + 1);
                vbar.Value = Math.Max(vbar.Minimum, Math.Min(max, y));
                return;
            }
            if (positionProperty != null)
            {
                Point p = getPosition();
                // A .NET Position setter maga szorítja a határok közé és frissít.
                positionProperty.SetValue(this, new Point(p.X, Math.Max(0, y)), null);
            }
        }
    }
}
