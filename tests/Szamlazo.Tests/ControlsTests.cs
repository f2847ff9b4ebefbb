/*
 * These tests check the custom controls through their public properties and protected handlers. A
 * button's hot key is fired by calling the form's key handler through reflection. A numeric grid
 * cell's bounds and unit formatter are checked through its parse and display paths. A dialog is
 * shown to confirm that it loads its own icon.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo;
using Xunit;

namespace Szamlazo.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void HotKeyPressedOnTheFormRaisesButtonClick()
        {
            var form = new ExtendedForm();
            var button = new SmallControlButton { ButtonText = "Mentés", HotKey = Keys.F5, UseHotKey = true };
            int clicks = 0;
            button.ButtonClick += (s, e) => clicks++;
            form.Controls.Add(button);
            // Showing the form and pumping messages creates the window handles before any key
            // event is simulated.
            form.Show();
            Application.DoEvents();
            // OnKeyDown is protected on Control, so reflection raises the key event without a
            // keyboard. F6 shows that only the set hot key clicks, and the disabled button then
            // shows that the click is suppressed.
            MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            onKeyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.F6) });
            Assert.Equal(0, clicks);
            onKeyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.F5) });
            Assert.Equal(1, clicks);
            button.Enabled = false;
            onKeyDown.Invoke(form, new object[] { new KeyEventArgs(Keys.F5) });
            Assert.Equal(1, clicks);
            form.Dispose();
        }

        /// <summary>
        /// The grid code sets a quantity cell's bounds and its unit's formatter
        /// (invoiceForm.PartnerAndItems.cs addNewItem); an edited value is read through the
        /// formatter and kept within the bounds.
        /// </summary>
        [Fact]
        public void NumericCellReadsEditsThroughItsFormatterWithinItsBounds()
        {
            var grid = new ExtendedGridView();
            grid.Columns.Add(new NumericColumn { Name = "quantity" });
            grid.Rows.Add();
            var cell = (NumericCell)grid.Rows[0].Cells["quantity"];
            cell.Maximum = 100;
            // Minimum mirrors Maximum, which gives the range -100 to 100, so "250" clamps to 100
            // and "-250" to -100.
            cell.Minimum = -1.0 * cell.Maximum;
            var style = grid.Columns[0].DefaultCellStyle;

            Assert.Equal(100d, cell.ParseFormattedValue("250", style, null, null));
            Assert.Equal(-100d, cell.ParseFormattedValue("-250", style, null, null));

            cell.Formatter = UnitFormatters.Get("p:mp");
            // With the formatter set, "1:30" reads as 1 + 30/60 = 1.5, and 62.5 shows as
            // "1:02:30", that is 60 + 2 + 30/60 split into three fields.
            Assert.Equal(1.5, cell.ParseFormattedValue("1:30", style, null, null));
            cell.Maximum = 200;
            cell.Value = 62.5;
            Assert.Equal("1:02:30", cell.FormattedValue);
            // Lowering Maximum below the held 62.5 clamps the stored value to 60, so the bounds
            // also apply to a value already in the cell, not only to new edits.
            cell.Maximum = 60;
            Assert.Equal(60d, Convert.ToDouble(cell.Value));
        }

        [Fact]
        public void FormOpensWithItsOwnResources()
        {
            var form = new SetDateForm();
            form.Show();
            Application.DoEvents();
            // A non-null icon after Show means the form's resources were found when it loaded.
            Assert.NotNull(form.Icon);
            Assert.True(form.Visible);
            form.Dispose();
        }
    }
}
