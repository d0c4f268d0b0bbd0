/*
 * Drives the control library's controls directly, without a message loop, and checks their layout,
 * state and generated images. Probe subclasses reach protected members: mouse handlers, the thumb
 * position and the cached up image. Helpers build controls whose sizes make the expected numbers
 * easy to trace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ACPDFCREACTIVEX;
using Cyritra.acControls;
using Cyritra.acPropDlg;
using Xunit;

namespace PDFCreactiveDoc.Tests
{
    public class ControlLibraryTests
    {
        /// <summary>
        /// Mouse events use y 5, inside the 10-pixel height the helper gives the bar.
        /// </summary>
        private class ProbeTrackBar : acTrackBar
        {
            public int ThumbX { get { return GetImagePosition(null).X; } }
            public void ReleaseAt(int aX) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, aX, 5, 0)); }
            public void PressAt(int aX) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, aX, 5, 0)); }
        }

        /// <summary>
        /// 110 wide less a 10-wide thumb leaves 100 pixels of travel. On a linear scale over 0 to
        /// 100, a position then equals its pixel offset.
        /// </summary>
        private static ProbeTrackBar TrackBar(ScaleType aScale)
        {
            ProbeTrackBar lTrackBar = new ProbeTrackBar { Size = new Size(110, 10), MinValue = 0, MaxValue = 100, ScaleType = aScale };
            lTrackBar.ThumbImage = new Bitmap(10, 10);
            return lTrackBar;
        }

        [Fact]
        public void TrackBarMapsPositionToThumbAndBackOnBothScales()
        {
            ProbeTrackBar lLinear = TrackBar(ScaleType.Linear);
            lLinear.Position = 30;
            Assert.Equal(30, lLinear.ThumbX);
            // A release x is read as the thumb's centre: 80 minus half the 10-wide thumb is 75,
            // giving position 75.
            lLinear.ReleaseAt(75 + 5);
            Assert.Equal(75, lLinear.Position);

            ProbeTrackBar lLog = TrackBar(ScaleType.Logaritmic);
            lLog.Position = 50;
            // Position 50 lands at x 90 of 100, far right of the middle, on the logarithmic scale.
            Assert.Equal(90, lLog.ThumbX);
            lLog.ReleaseAt(99 + 5);
            // A centre at 104 puts the thumb at 99. That maps to the top of the range, 100.
            Assert.Equal(100, lLog.Position);
            lLog.ReleaseAt(0 + 5);
            // The left end still maps to MinValue 0 on the logarithmic scale.
            Assert.Equal(0, lLog.Position);

            // Position set before the size and the thumb image, as a designer does.
            ProbeTrackBar lLate = new ProbeTrackBar { MinValue = 0, MaxValue = 100, Position = 30, Size = new Size(110, 10) };
            lLate.ThumbImage = new Bitmap(10, 10);
            // The position survives being set before the size and image. The thumb lands where it
            // would have if the order were reversed.
            Assert.Equal(30, lLate.Position);
            Assert.Equal(30, lLate.ThumbX);
        }

        [Fact]
        public void TrackBarKeepsTheMouseWhileDraggingAndLetsGoOnRelease()
        {
            // The shown form gives the bar a window handle, which mouse capture works with.
            using (Form lForm = new Form())
            {
                ProbeTrackBar lTrackBar = TrackBar(ScaleType.Linear);
                lForm.Controls.Add(lTrackBar);
                lForm.Show();
                lTrackBar.PressAt(20);
                Assert.True(lTrackBar.Capture);
                lTrackBar.ReleaseAt(40);
                Assert.False(lTrackBar.Capture);
            }
        }

        [Fact]
        public void TrackBarRaisesPositionChangedOnlyOnARealChangeWhileEventsAreOn()
        {
            ProbeTrackBar lTrackBar = TrackBar(ScaleType.Linear);
            int lRaised = 0;
            lTrackBar.PositionChanged += delegate { lRaised++; };
            lTrackBar.Position = 10;
            lTrackBar.Position = 10;
            // Setting the same value twice raises only once.
            Assert.Equal(1, lRaised);
            lTrackBar.DisableEvents();
            lTrackBar.Position = 20;
            // While events are off, a real change raises nothing.
            Assert.Equal(1, lRaised);
            lTrackBar.EnableEvents();
            lTrackBar.Position = 30;
            // The count goes from 1 to 2, not 3: the change to 20 made while events were off is
            // not raised afterwards.
            Assert.Equal(2, lRaised);
        }

        /// <summary>
        /// Builds three tabs, each 100 by 30, on a 500 by 300 control.
        /// </summary>
        private static acTabControl Tabs(TabsPosition aPosition, TabsAlign aAlign)
        {
            acTabControl lTabs = new acTabControl { Size = new Size(500, 300) };
            lTabs.Initialize(new[] { "A", "B", "C" }, Color.White, Color.Gray, Color.Gray, Color.Black, GradientDirection.Vertical, 100, 30, aPosition, aAlign);
            return lTabs;
        }

        [Fact]
        public void TabControlPlacesTabsByAlignmentAndPanelsBesideThem()
        {
            Assert.Equal(0, Tabs(TabsPosition.Top, TabsAlign.Left).Controls["A"].Left);
            // Centre places the row at (500 minus 3 times 100) divided by 2, which is 100. Right
            // places it at 500 minus 300, which is 200.
            Assert.Equal(100, Tabs(TabsPosition.Top, TabsAlign.Center).Controls["A"].Left);
            Assert.Equal(200, Tabs(TabsPosition.Top, TabsAlign.Right).Controls["A"].Left);
            // With tabs down the left, centring works vertically: (300 minus 3 times 30) divided
            // by 2 is 105.
            Assert.Equal(105, Tabs(TabsPosition.Left, TabsAlign.Center).Controls["A"].Top);

            // Only the location and width are compared, so the zero heights are never used. A
            // panel sits beside the tab strip and is 100 narrower when the tabs are on the left or
            // right.
            var lExpected = new Dictionary<TabsPosition, Rectangle>
            {
                { TabsPosition.Top, new Rectangle(0, 30, 500, 0) },
                { TabsPosition.Button, new Rectangle(0, 0, 500, 0) },
                { TabsPosition.Left, new Rectangle(100, 0, 400, 0) },
                { TabsPosition.Right, new Rectangle(0, 0, 400, 0) }
            };
            foreach (var lCase in lExpected)
            {
                Control lPanel = Tabs(lCase.Key, TabsAlign.Left).GetContainer("B");
                Assert.Equal(lCase.Value.Location, lPanel.Location);
                Assert.Equal(lCase.Value.Width, lPanel.MinimumSize.Width);
            }
            // Tabs along the bottom ("Button") sit at 300 minus 30, which is 270.
            Assert.Equal(270, Tabs(TabsPosition.Button, TabsAlign.Left).Controls["C"].Top);
        }

        [Fact]
        public void TabControlSelectionPushesOneButtonAndShowsOnePanel()
        {
            acTabControl lTabs = Tabs(TabsPosition.Top, TabsAlign.Left);
            lTabs.SelectCategory("B");
            // An unknown name changes nothing; B stays selected.
            lTabs.SelectCategory("Unknown");

            Assert.Equal("B", lTabs.SelectedCategory);
            // Tab buttons carry their tab's name, and exactly one of them is pushed.
            Assert.Equal(new[] { "B" }, lTabs.Controls.OfType<acButton>().Where(b => b.ButtonState == ButtonState.Pushed).Select(b => b.Name));
            Assert.Equal(new[] { lTabs.GetContainer("B") }, lTabs.Containers.Where(p => p.Visible));
        }

        private class ProbeButton : acImageButton
        {
            /// <summary>
            /// A full click: press, then release, at (1,1).
            /// </summary>
            public void Press()
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            }
        }

        [Fact]
        public void ButtonModesDecideTheStateAfterReleaseAndTheEvent()
        {
            List<ButtonState> lRaised = new List<ButtonState>();
            ProbeButton lNormal = new ProbeButton { ButtonMode = ButtonMode.Normal };
            lNormal.ButtonStateChanged += lRaised.Add;
            lNormal.Press();
            Assert.Equal(ButtonState.Normal, lNormal.ButtonState);
            // Normal mode comes back to Normal after the release and raises once, only with that
            // state.
            Assert.Equal("Normal", string.Join(",", lRaised));

            lRaised.Clear();
            ProbeButton lStayPushed = new ProbeButton { ButtonMode = ButtonMode.StayPushed };
            lStayPushed.ButtonStateChanged += lRaised.Add;
            lStayPushed.Press();
            Assert.Equal(ButtonState.Pushed, lStayPushed.ButtonState);
            // StayPushed keeps the button down and raises nothing, so the list is still empty for
            // the switch below.
            Assert.Empty(lRaised);

            ProbeButton lSwitch = new ProbeButton { ButtonMode = ButtonMode.Switch };
            lSwitch.ButtonStateChanged += lRaised.Add;
            lSwitch.Press();
            Assert.Equal(ButtonState.Pushed, lSwitch.ButtonState);
            lSwitch.Press();
            Assert.Equal(ButtonState.Normal, lSwitch.ButtonState);
            // Each switch press raises the state it moved to.
            Assert.Equal("Pushed,Normal", string.Join(",", lRaised));
        }

        private class ProbeTransparentButton : acTransparentImageButton
        {
            /// <summary>
            /// Exposes the protected up-state image.
            /// </summary>
            public Image Up { get { return fImageUp; } }
        }

        private class ProbeToolbarButton : acToolbarButton
        {
            public Image Up { get { return fImageUp; } }
        }

        private static Bitmap RedIcon()
        {
            Bitmap lIcon = new Bitmap(16, 16);
            using (Graphics lGraphics = Graphics.FromImage(lIcon))
                lGraphics.Clear(Color.Red);
            return lIcon;
        }

        [Fact]
        public void TransparentButtonsGenerateNoImageWhenTooSmallAndDimWhenDisabled()
        {
            ProbeTransparentButton lSmall = new ProbeTransparentButton { Size = new Size(10, 10) };
            lSmall.TransparentIcon = RedIcon();
            // A 16-pixel icon on a 10 by 10 button builds no image at all.
            Assert.Null(lSmall.Up);

            ProbeTransparentButton lButton = new ProbeTransparentButton { Size = new Size(32, 32), UpStateColor = Color.Blue };
            lButton.TransparentIcon = RedIcon();
            lButton.Enabled = false;
            Color lDarkened = ((Bitmap)lButton.Up).GetPixel(16, 16);
            Assert.InRange(lDarkened.R, 120, 130);
            // Disabled, the plain button darkens the icon: red drops to about half, and none of
            // the blue up colour shows at the centre.
            Assert.Equal(0, lDarkened.B);

            ProbeToolbarButton lToolbar = new ProbeToolbarButton { Size = new Size(32, 32), UpStateColor = Color.Blue };
            lToolbar.TransparentIcon = RedIcon();
            lToolbar.Enabled = false;
            Color lDimmed = ((Bitmap)lToolbar.Up).GetPixel(16, 16);
            Assert.InRange(lDimmed.R, 120, 135);
            // The toolbar kind dims by alpha, so the centre mixes about half red with about half
            // of the blue up colour.
            Assert.InRange(lDimmed.B, 120, 135);
        }

        [Fact]
        public void GradientPanelRebuildsItsImageAfterAColourChange()
        {
            acGradientPanel lPanel = new acGradientPanel { Size = new Size(20, 20), Color1 = Color.Red, Color2 = Color.Red };
            // With both ends equal, the whole gradient is that one colour.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)lPanel.Image).GetPixel(10, 10).ToArgb());
            lPanel.Color1 = Color.Blue;
            lPanel.Color2 = Color.Blue;
            // Changing both colours makes the panel build a new image rather than keep the red
            // one.
            Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)lPanel.Image).GetPixel(10, 10).ToArgb());
        }

        /// <summary>
        /// DrawToBitmap renders the control without showing it. The centre pixel is returned as
        /// ARGB.
        /// </summary>
        private static int Pixel(Control aControl)
        {
            using (Bitmap lBitmap = new Bitmap(aControl.Width, aControl.Height))
            {
                aControl.DrawToBitmap(lBitmap, new Rectangle(Point.Empty, aControl.Size));
                return lBitmap.GetPixel(aControl.Width / 2, aControl.Height / 2).ToArgb();
            }
        }

        [Fact]
        public void GradientButtonTakesColoursBeforeItHasASizeAndShowsEachNewGradient()
        {
            acGradientButton lButton = new acGradientButton { NormalColor1 = Color.Red, NormalColor2 = Color.Red };
            lButton.Size = new Size(20, 10);
            // The colours were set while the size was still zero, and the gradient appears once
            // the size is given.
            Assert.Equal(Color.Red.ToArgb(), Pixel(lButton));
            lButton.NormalColor1 = Color.Blue;
            lButton.NormalColor2 = Color.Blue;
            Assert.Equal(Color.Blue.ToArgb(), Pixel(lButton));
        }

        [Fact]
        public void LabelSizesItselfToItsText()
        {
            acLabel lLabel = new acLabel { Text = "A" };
            int lShortWidth = lLabel.Width;
            lLabel.Text = "A much longer text";
            Assert.True(lLabel.Width > lShortWidth + 50);
            // The height follows the font, with at most 6 pixels to spare.
            Assert.InRange(lLabel.Height, lLabel.Font.Height, lLabel.Font.Height + 6);
        }

        [Fact]
        public void ColourButtonSetReadOnlyRefusesEdits()
        {
            // A colour attribute holding int 0, so any accepted edit would replace that value.
            acAttribute lColour = new acAttribute { Name = "X", Type = (acAttrubuteType)EAttributeTypes.ATTR_COLOR, Value = 0 };
            acColorSelectButton lButton = new acColorSelectButton();
            lButton.Init(lColour, false, 0, 0);
            // After ReadOnly, a value set through the IacColorEditor interface leaves the
            // attribute unchanged.
            lButton.ReadOnly = true;
            ((IacColorEditor)lButton).Value = Color.Red;
            Assert.True(lButton.ReadOnly);
            Assert.Equal(0, lColour.Value);
        }
    }
}
