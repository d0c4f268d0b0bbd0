// A small form that places the library's controls the program itself does not use: gradient tabs,
// a logarithmic track bar, a switch button, and a transparent-image and a toolbar button.
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyritra.acControls;

/// <summary>
/// Runs on an STA thread, as Windows Forms and its clipboard and drag-and-drop support need.
/// </summary>
static class ControlsExample
{
    [STAThread]
    static void Main()
    {
        Form lForm = new Form { Text = "acControls example", ClientSize = new Size(420, 220) };
        acTabControl lTabs = new acTabControl { Size = new Size(420, 220) };
        lTabs.GradientColor1 = Color.SteelBlue;
        lTabs.GradientColor2 = Color.White;
        // Builds one tab button per name, each 100 wide and 26 high, in a row along the top from
        // the left edge. A Top layout places each page panel just below the tabs, at y 26, as the
        // library's tests show with height 30.
        lTabs.Initialize(new[] { "Slider", "Buttons" }, Color.Orange, Color.DarkOrange, Color.LightGray, Color.Gray,
            GradientDirection.Vertical, 100, 26, TabsPosition.Top, TabsAlign.Left);
        lForm.Controls.Add(lTabs);

        acLabel lValue = new acLabel { Location = new Point(20, 20), Text = "Position: 0" };
        // MaxValue 1000 on a logarithmic scale puts mid values far right of the middle. The tests
        // show position 50 of 100 at x 90 of 100 pixels of travel.
        acTrackBar lTrackBar = new acTrackBar { Location = new Point(20, 50), Size = new Size(300, 20), MaxValue = 1000, ScaleType = ScaleType.Logaritmic };
        // The thumb is as high as the 20-pixel bar. The bar's travel is its width less the thumb's
        // width, so 289 pixels here.
        Bitmap lThumb = new Bitmap(11, 20);
        using (Graphics lGraphics = Graphics.FromImage(lThumb))
            lGraphics.Clear(Color.DarkBlue);
        lTrackBar.ThumbImage = lThumb;
        lTrackBar.PositionChanged += delegate
        {
            lValue.Text = "Position: " + lTrackBar.Position;
            // Refresh repaints the label at once while the thumb moves. The label sizes itself to
            // its text, so longer numbers widen it.
            lValue.Refresh();
        };
        // GetContainer takes one of the names given to Initialize and returns that tab's panel.
        lTabs.GetContainer("Slider").Controls.Add(lValue);
        lTabs.GetContainer("Slider").Controls.Add(lTrackBar);

        Bitmap lIcon = new Bitmap(16, 16);
        using (Graphics lGraphics = Graphics.FromImage(lIcon))
            lGraphics.FillEllipse(Brushes.Crimson, 0, 0, 15, 15);
        // The tests show a 10 by 10 button building no image and a 32 by 32 one building one, with
        // a 16-pixel icon.
        acTransparentImageButton lImageButton = new acTransparentImageButton { Location = new Point(20, 20), Size = new Size(40, 40), UpStateColor = Color.LightSteelBlue, DownStateColor = Color.SteelBlue, HoverStateColor = Color.LightBlue };
        lImageButton.TransparentIcon = lIcon;
        // The same colours as the plain button. When disabled, this kind blends its icon with the
        // up colour instead of darkening it.
        acToolbarButton lToolbarButton = new acToolbarButton { Location = new Point(70, 20), Size = new Size(40, 40), UpStateColor = Color.LightSteelBlue, DownStateColor = Color.SteelBlue, HoverStateColor = Color.LightBlue };
        lToolbarButton.TransparentIcon = lIcon;
        // In Switch mode each press flips the state between Pushed and Normal and raises
        // ButtonStateChanged with the new state. It starts Normal, which matches the first text.
        acImageButton lSwitch = new acImageButton { Location = new Point(20, 80), Size = new Size(180, 26), ButtonMode = ButtonMode.Switch, ForeColor = Color.Navy, Text = "Switch: buttons enabled" };
        lSwitch.ButtonStateChanged += delegate (ButtonState aState)
        {
            // Normal means the switch is released, so both buttons are enabled. Pushed disables
            // them.
            lImageButton.Enabled = lToolbarButton.Enabled = aState == ButtonState.Normal;
            lSwitch.Text = aState == ButtonState.Normal ? "Switch: buttons enabled" : "Switch: buttons disabled";
        };
        lTabs.GetContainer("Buttons").Controls.Add(lImageButton);
        lTabs.GetContainer("Buttons").Controls.Add(lToolbarButton);
        lTabs.GetContainer("Buttons").Controls.Add(lSwitch);

        // Shows the form and runs the message loop until it closes.
        Application.Run(lForm);
    }
}
