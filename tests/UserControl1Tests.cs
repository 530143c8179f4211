/*
 * Shows UserControl1 on a form and checks that it holds one 120 x 20 DateTimePicker in a 120 x 24
 * area, which takes a set date and is disposed with the control.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WindowsControlLibrary2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UserControl1Tests
{
    [Fact]
    public void FormHoldsAWorkingDatePickerThatDisposingTheControlDisposes()
    {
        using (Form form = new Form())
        {
            UserControl1 control = new UserControl1();
            form.Controls.Add(control);
            form.Show();
            DateTimePicker picker = Assert.IsType<DateTimePicker>(Assert.Single(control.Controls.Cast<Control>()));
            Assert.Equal(new Size(120, 24), control.Size);
            Assert.Equal(new Size(120, 20), picker.Size);

            picker.Value = new System.DateTime(2026, 12, 24);
            Assert.Equal(new System.DateTime(2026, 12, 24), picker.Value.Date);

            control.Dispose();
            Assert.True(picker.IsDisposed);
        }
    }
}
