/*
 * Serves named images as static properties that all delegate to Blank. No image is cached and no
 * state is shared, so each property read allocates a separate GDI+ bitmap that stays alive until
 * the caller or the finalizer disposes it.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Szamlazo.Properties
{
    /// <summary>
    /// The program's images, one property per name the code uses. The original art is not at hand:
    /// every name gives a blank, transparent 16x16 placeholder. Each read gives a new Bitmap, so a
    /// caller may dispose what it got.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Format32bppArgb carries an alpha channel, and a freshly created bitmap's pixels start at
        /// zero, which makes every pixel fully transparent.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16, PixelFormat.Format32bppArgb);
        }

        /// <summary>
        /// A size in a name does not change the result: addPhone32 and calculator16 both give 16 by
        /// 16 pixels.
        /// </summary>
        internal static Bitmap addPhone32 { get { return Blank(); } }
        internal static Bitmap advertising { get { return Blank(); } }
        internal static Bitmap advertising32 { get { return Blank(); } }
        internal static Bitmap bar35 { get { return Blank(); } }
        internal static Bitmap basket { get { return Blank(); } }
        internal static Bitmap book { get { return Blank(); } }
        internal static Bitmap bottomTriIcon { get { return Blank(); } }
        internal static Bitmap business_contact { get { return Blank(); } }
        internal static Bitmap busy { get { return Blank(); } }
        internal static Bitmap busy32 { get { return Blank(); } }
        internal static Bitmap calculator16 { get { return Blank(); } }
        internal static Bitmap Cash_icon16 { get { return Blank(); } }
        internal static Bitmap Cash_icon32 { get { return Blank(); } }
        internal static Bitmap cash_register { get { return Blank(); } }
        internal static Bitmap cash_register32 { get { return Blank(); } }
        internal static Bitmap check { get { return Blank(); } }
        internal static Bitmap check32 { get { return Blank(); } }
        internal static Bitmap communication { get { return Blank(); } }
        internal static Bitmap communication1 { get { return Blank(); } }
        internal static Bitmap consulting1 { get { return Blank(); } }
        internal static Bitmap copy16 { get { return Blank(); } }
        internal static Bitmap customers { get { return Blank(); } }
        internal static Bitmap customers1 { get { return Blank(); } }
        /// <summary>
        /// Two reads of the same property return two different objects, so comparing a control's
        /// image against a fresh read by reference never matches.
        /// </summary>
        internal static Bitmap database { get { return Blank(); } }
        internal static Bitmap database32 { get { return Blank(); } }
        internal static Bitmap date { get { return Blank(); } }
        internal static Bitmap date32 { get { return Blank(); } }
        internal static Bitmap delPhone32 { get { return Blank(); } }
        internal static Bitmap document_library { get { return Blank(); } }
        internal static Bitmap document_library32 { get { return Blank(); } }
        internal static Bitmap document_print { get { return Blank(); } }
        internal static Bitmap document_print16 { get { return Blank(); } }
        internal static Bitmap document_properties { get { return Blank(); } }
        internal static Bitmap document_save16 { get { return Blank(); } }
        internal static Bitmap downTriIcon { get { return Blank(); } }
        internal static Bitmap edititem { get { return Blank(); } }
        internal static Bitmap editPhone32 { get { return Blank(); } }
        internal static Bitmap edittext32 { get { return Blank(); } }
        internal static Bitmap email { get { return Blank(); } }
        internal static Bitmap email32 { get { return Blank(); } }
        internal static Bitmap emptytrash16 { get { return Blank(); } }
        internal static Bitmap emptytrash32 { get { return Blank(); } }
        internal static Bitmap exit { get { return Blank(); } }
        internal static Bitmap exit32 { get { return Blank(); } }
        internal static Bitmap export32 { get { return Blank(); } }
        internal static Bitmap filter { get { return Blank(); } }
        internal static Bitmap filter32 { get { return Blank(); } }
        internal static Bitmap first { get { return Blank(); } }
        /// <summary>
        /// The footer names give the same 16 by 16 transparent bitmap as the small icons, whatever
        /// size their names carry.
        /// </summary>
        internal static Bitmap footer140 { get { return Blank(); } }
        internal static Bitmap footer59 { get { return Blank(); } }
        internal static Bitmap footer60 { get { return Blank(); } }
        internal static Bitmap future_projects { get { return Blank(); } }
        internal static Bitmap header { get { return Blank(); } }
        internal static Bitmap invoice { get { return Blank(); } }
        internal static Bitmap invoice32 { get { return Blank(); } }
        internal static Bitmap invoiceproform { get { return Blank(); } }
        internal static Bitmap invoiceproform16 { get { return Blank(); } }
        internal static Bitmap key_gold { get { return Blank(); } }
        internal static Bitmap key_gold1 { get { return Blank(); } }
        internal static Bitmap key_silver { get { return Blank(); } }
        internal static Bitmap kontir16 { get { return Blank(); } }
        internal static Bitmap last { get { return Blank(); } }
        internal static Bitmap left { get { return Blank(); } }
        internal static Bitmap library { get { return Blank(); } }
        internal static Bitmap library32 { get { return Blank(); } }
        internal static Bitmap link { get { return Blank(); } }
        /// <summary>
        /// lock16 and lock32 return identical pixels, and the same holds for every pair that
        /// differs only in its size suffix.
        /// </summary>
        internal static Bitmap lock16 { get { return Blank(); } }
        internal static Bitmap lock32 { get { return Blank(); } }
        internal static Bitmap login2 { get { return Blank(); } }
        internal static Bitmap logout2 { get { return Blank(); } }
        internal static Bitmap mdi_close { get { return Blank(); } }
        internal static Bitmap milestone { get { return Blank(); } }
        internal static Bitmap my_account { get { return Blank(); } }
        internal static Bitmap navData { get { return Blank(); } }
        internal static Bitmap next { get { return Blank(); } }
        internal static Bitmap order32 { get { return Blank(); } }
        internal static Bitmap orderfilled { get { return Blank(); } }
        internal static Bitmap paste16 { get { return Blank(); } }
        internal static Bitmap pdf16 { get { return Blank(); } }
        internal static Bitmap pen { get { return Blank(); } }
        internal static Bitmap phone { get { return Blank(); } }
        internal static Bitmap phone32 { get { return Blank(); } }
        internal static Bitmap plus { get { return Blank(); } }
        internal static Bitmap plus32 { get { return Blank(); } }
        internal static Bitmap plus_dialog { get { return Blank(); } }
        internal static Bitmap prev { get { return Blank(); } }
        /// <summary>
        /// Each preview property builds its own bitmap, so three buttons using them hold three
        /// separate images.
        /// </summary>
        internal static Bitmap previewH { get { return Blank(); } }
        internal static Bitmap previewP { get { return Blank(); } }
        internal static Bitmap previewW { get { return Blank(); } }
        internal static Bitmap product { get { return Blank(); } }
        internal static Bitmap product32 { get { return Blank(); } }
        internal static Bitmap publish { get { return Blank(); } }
        internal static Bitmap publish16 { get { return Blank(); } }
        internal static Bitmap refresh { get { return Blank(); } }
        internal static Bitmap refresh32 { get { return Blank(); } }
        internal static Bitmap search { get { return Blank(); } }
        internal static Bitmap search32 { get { return Blank(); } }
        internal static Bitmap settings { get { return Blank(); } }
        internal static Bitmap settings32 { get { return Blank(); } }
        internal static Bitmap shipping { get { return Blank(); } }
        internal static Bitmap shipping32 { get { return Blank(); } }
        internal static Bitmap sign_in16 { get { return Blank(); } }
        internal static Bitmap special_offer { get { return Blank(); } }
        internal static Bitmap storno { get { return Blank(); } }
        internal static Bitmap toinvoice32 { get { return Blank(); } }
        internal static Bitmap topTriIcon { get { return Blank(); } }
        internal static Bitmap upTriIcon { get { return Blank(); } }
        internal static Bitmap usersIcon { get { return Blank(); } }
        /// <summary>
        /// Drawing any of these watermark bitmaps onto a page leaves the output unchanged, because
        /// every pixel has zero alpha.
        /// </summary>
        internal static Bitmap watermark { get { return Blank(); } }
        internal static Bitmap watermark2 { get { return Blank(); } }
        internal static Bitmap watermark3 { get { return Blank(); } }
        internal static Bitmap watermark4 { get { return Blank(); } }
        internal static Bitmap watermark5_eng { get { return Blank(); } }
        /// <summary>
        /// The _eng and _hun variants are pixel for pixel the same, so any code choosing between
        /// them by language draws the same image.
        /// </summary>
        internal static Bitmap watermark5_hun { get { return Blank(); } }
    }
}
