/*
 * Drives UCPictureBox through its public members and, by reflection, through its private PicBox
 * and OuterPanel. The tests check loading a file or a placeholder, stepwise zoom around the centre
 * within limits, wheel zoom, cursor dragging, double-click maximizing and a focus border. Each
 * instance builds its own form, control and 300 x 200 PNG, and Dispose removes them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using jamb.CustomControls;
using Xunit;

/// <summary>
/// Each test places a UCPictureBox (210 x 190) on a shown form and raises the real events on its own
/// PictureBox and Panel.
/// </summary>
public class UCPictureBoxTests : IDisposable
{
    private readonly Form form = new Form();
    private readonly UCPictureBox control = new UCPictureBox();
    private readonly PictureBox picBox;
    private readonly Panel panel;
    private readonly string imagePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");

    public UCPictureBoxTests()
    {
        picBox = (PictureBox)Field("PicBox");
        panel = (Panel)Field("OuterPanel");
        form.Controls.Add(control);
        form.Show();
        using (Bitmap image = new Bitmap(300, 200))
            image.Save(imagePath, ImageFormat.Png);
    }

    public void Dispose()
    {
        form.Dispose();
        File.Delete(imagePath);
    }

    private object Field(string name)
    {
        return typeof(UCPictureBox).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control);
    }

    private static void Raise(Control target, string method, EventArgs e)
    {
        // Calls the protected On... method that Control uses to raise the event, so the handlers
        // the control attached run as if the event had come from Windows.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
    }

    private static MouseEventArgs Mouse(int delta)
    {
        // The wheel delta is the last argument; the event's point stays 10,10 throughout, and the
        // drag tests move Cursor.Position instead.
        return new MouseEventArgs(MouseButtons.Left, 1, 10, 10, delta);
    }

    private void ZoomInPastThePanel()
    {
        control.Picture = imagePath;
        control.ZoomIn();
        control.ZoomIn();
        Assert.Equal(DockStyle.None, picBox.Dock);
    }

    private static Point Centre(Rectangle r)
    {
        return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
    }

    [Fact]
    public void PictureShowsTheFileZoomedToFillThePanel()
    {
        control.Picture = imagePath;
        Assert.Equal(imagePath, control.Picture);
        Assert.Equal(new Size(300, 200), picBox.Image.Size);
        Assert.Equal(PictureBoxSizeMode.Zoom, picBox.SizeMode);
        Assert.Equal(DockStyle.Fill, picBox.Dock);
        Assert.Equal(panel.ClientRectangle, picBox.Bounds);
    }

    [Fact]
    public void MissingOrUnreadableFileShowsThePlaceholderAndKeepsThePath()
    {
        control.Picture = imagePath;
        string unreadable = Path.GetTempFileName();
        File.WriteAllText(unreadable, "not an image");
        // A path that does not exist and a file that is not an image both give a placeholder the
        // size of the panel, light gray at (10,100) and white at the corner and the centre, while
        // Picture keeps returning the last path that loaded.
        foreach (string path in new[] { imagePath + ".missing", unreadable })
        {
            control.Picture = path;
            Bitmap placeholder = (Bitmap)picBox.Image;
            Assert.Equal(panel.Size, placeholder.Size);
            Assert.Equal(Color.LightGray.ToArgb(), placeholder.GetPixel(10, 100).ToArgb());
            Assert.Equal(Color.White.ToArgb(), placeholder.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), placeholder.GetPixel(panel.Width / 2, panel.Height / 2).ToArgb());
            Assert.Equal(imagePath, control.Picture);
        }
        File.Delete(unreadable);

        Image shown = picBox.Image;
        // Setting null changes neither the shown image nor the stored path.
        control.Picture = null;
        Assert.Same(shown, picBox.Image);
        Assert.Equal(imagePath, control.Picture);
    }

    [Fact]
    public void ZoomGrowsAndShrinksAroundTheCentreAndDocksBackAtThePanelWidth()
    {
        ZoomInPastThePanel();
        Rectangle before = picBox.Bounds;
        control.ZoomIn();
        // Each step scales by 1.1 and rounds with Convert.ToInt32: for example, a width of 231
        // becomes 254.1 and then 254, which is also why the centre may shift by one pixel.
        Assert.Equal(Convert.ToInt32(before.Width * 1.1), picBox.Width);
        Assert.Equal(Convert.ToInt32(before.Height * 1.1), picBox.Height);
        Assert.InRange(Centre(picBox.Bounds).X - Centre(before).X, -1, 1);
        Assert.InRange(Centre(picBox.Bounds).Y - Centre(before).Y, -1, 1);

        // One ZoomOut undoes the last ZoomIn exactly, and three more steps bring the width back
        // down to the panel, where the picture docks to Fill again.
        control.ZoomOut();
        Assert.Equal(before.Size, picBox.Size);
        for (int i = 0; i < 3; i++)
            control.ZoomOut();
        Assert.Equal(DockStyle.Fill, picBox.Dock);
        Assert.Equal(panel.ClientRectangle, picBox.Bounds);
    }

    [Fact]
    public void ZoomStopsAtFiveTimesThePanelAndAtAFifthOfIt()
    {
        control.Picture = imagePath;
        // Forty steps of 1.1 would reach about 45 times the starting width, so the width must have
        // stopped after the step that first passed five panel widths. That is at most one more 1.1
        // factor, hence 5.5 plus one pixel of rounding.
        for (int i = 0; i < 40; i++)
            control.ZoomIn();
        Assert.InRange(picBox.Width, 5 * panel.Width, 5.5 * panel.Width + 1);
        Size largest = picBox.Size;
        control.ZoomIn();
        Assert.Equal(largest, picBox.Size);

        // Loading the file again starts the zoom over at the fitted size.
        control.Picture = imagePath;
        control.ZoomIn();
        control.ZoomIn();
        Size small = picBox.Size;
        // Widening the control leaves the picture no wider than a fifth of the panel, so ZoomOut
        // finds it at the lower limit and keeps both size and docking.
        control.Width = 5 * small.Width + 10;
        control.ZoomOut();
        Assert.Equal(small, picBox.Size);
        Assert.Equal(DockStyle.None, picBox.Dock);
    }

    [Fact]
    public void WheelDownZoomsOutAndAnyOtherTurnZoomsIn()
    {
        control.Picture = imagePath;
        int width = picBox.Width;
        // Positive and zero deltas both zoom in; only a negative delta zooms out.
        Raise(panel, "OnMouseWheel", Mouse(120));
        Assert.True(picBox.Width > width);
        width = picBox.Width;
        Raise(panel, "OnMouseWheel", Mouse(0));
        Assert.True(picBox.Width > width);
        width = picBox.Width;
        Raise(panel, "OnMouseWheel", Mouse(-120));
        Assert.True(picBox.Width < width);
    }

    [Fact]
    public void DragMovesTheZoomedPictureByTheCursorOffsetUntilTheButtonIsReleased()
    {
        ZoomInPastThePanel();
        Point start = picBox.Location;
        // Dragging follows the screen cursor: moving it by 30,20 between press and move shifts
        // PicBox by the same 30,20.
        Cursor.Position = new Point(100, 100);
        Raise(picBox, "OnMouseDown", Mouse(0));
        Cursor.Position = new Point(130, 120);
        Raise(picBox, "OnMouseMove", Mouse(0));
        Assert.Equal(new Point(start.X + 30, start.Y + 20), picBox.Location);

        Raise(picBox, "OnMouseUp", Mouse(0));
        Cursor.Position = new Point(50, 50);
        Raise(picBox, "OnMouseMove", Mouse(0));
        Assert.Equal(new Point(start.X + 30, start.Y + 20), picBox.Location);
    }

    [Fact]
    public void PressingWhileDockedToFillStartsNoDrag()
    {
        control.Picture = imagePath;
        Cursor.Position = new Point(100, 100);
        // A press while PicBox fills the panel arms no drag, so neither this move nor a later one
        // after zooming shifts the picture.
        Raise(picBox, "OnMouseDown", Mouse(0));
        Cursor.Position = new Point(130, 120);
        Raise(picBox, "OnMouseMove", Mouse(0));
        Assert.Equal(panel.ClientRectangle, picBox.Bounds);

        control.ZoomIn();
        control.ZoomIn();
        Point zoomed = picBox.Location;
        Cursor.Position = new Point(160, 140);
        Raise(picBox, "OnMouseMove", Mouse(0));
        Assert.Equal(zoomed, picBox.Location);
    }

    [Fact]
    public void DoubleClickMaximizesTheForm()
    {
        // The control sits on an unshown form here, and double-clicking PicBox sets that form's
        // WindowState to Maximized.
        using (Form unshown = new Form())
        {
            unshown.Controls.Add(control);
            Raise(picBox, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal(FormWindowState.Maximized, unshown.WindowState);
        }
    }

    [Fact]
    public void FocusInsideGivesASingleBorderThatLeavingRemoves()
    {
        TextBox other = new TextBox();
        form.Controls.Add(other);
        other.Focus();
        // DoEvents lets the focus-change messages be handled before the border is checked.
        Application.DoEvents();
        Assert.Equal(BorderStyle.None, control.BorderStyle);

        control.SetFocus();
        Application.DoEvents();
        Assert.True(picBox.Focused);
        Assert.Equal(BorderStyle.FixedSingle, control.BorderStyle);

        other.Focus();
        Application.DoEvents();
        Assert.Equal(BorderStyle.None, control.BorderStyle);

        Raise(picBox, "OnClick", EventArgs.Empty);
        Application.DoEvents();
        Assert.True(picBox.Focused);
        Assert.Equal(BorderStyle.FixedSingle, control.BorderStyle);

        // Border sets the inner panel's border style, which is separate from the focus border on
        // the control itself.
        control.Border = BorderStyle.Fixed3D;
        Assert.Equal(BorderStyle.Fixed3D, panel.BorderStyle);
    }
}
