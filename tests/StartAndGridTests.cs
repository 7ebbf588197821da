/*
 * Checks what the calibration form shows on start-up, from a still picture or with --camera, and
 * the grid, manual and search-area boxes its buttons draw on the main display. Each test starts
 * its own form from the 400 x 300 dot picture and reads the drawn boxes by name.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JczImageLib;
using Xunit;

namespace TelteLor.Tests
{
    public class StartAndGridTests : Ui
    {
        [Fact]
        public void StillImageShowsWithItsCentre()
        {
            UserSetCali form = Start(Picture);

            Assert.Equal((int)form.Image, (int)Display(form).Image);
            Assert.Equal(400, QilDll.QIL_GetImageWidth(Display(form).Image));
            // The centre is half of the 400 x 300 picture.
            Assert.Equal(200m, Find<NumericUpDown>(form, "nudPcenX").Value);
            Assert.Equal(150m, Find<NumericUpDown>(form, "nudPcenY").Value);
        }

        [Fact]
        public void CameraFeedsTheDisplay()
        {
            UserSetCali form = Start("--camera", Picture);
            // With --camera the display image keeps being replaced, so waiting and pumping
            // messages lets a new frame arrive, which shows as a changed handle.
            int nFirst = Display(form).Image;
            Thread.Sleep(300);
            Application.DoEvents();

            Assert.NotEqual(nFirst, (int)Display(form).Image);
            Assert.Equal(300, QilDll.QIL_GetImageHeight(Display(form).Image));
            Assert.Equal(200m, Find<NumericUpDown>(form, "nudPcenX").Value);
            Assert.Equal(150m, Find<NumericUpDown>(form, "nudPcenY").Value);
        }

        [Fact]
        public void AddPosDrawsAnOddGridAboutThePixelCentre()
        {
            UserSetCali form = Start(Picture);
            Find<NumericUpDown>(form, "nudPdistX").Value = Spacing;
            Find<NumericUpDown>(form, "nudPdistY").Value = Spacing;
            // Four rows is an even count, so no grid is drawn; the grid is only drawn for an odd
            // count about the centre.
            Find<NumericUpDown>(form, "nudRow").Value = 4;
            Find<NumericUpDown>(form, "nudCol").Value = Cols;
            Click(form, "btAddPos");
            Assert.Empty(Display(form).m_InterGraphics);

            Find<NumericUpDown>(form, "nudRow").Value = Rows;
            // Three rows by five columns at 60 pixels gives 15 boxes, Pos0 to Pos14, in the same
            // column-major order as Dots.
            Click(form, "btAddPos");

            PointF[] dots = Dots().ToArray();
            Assert.Equal(dots.Length, Display(form).m_InterGraphics.Count);
            for (int k = 0; k < dots.Length; k++)
            {
                Assert.Equal(Color.Green, Inter(form, "Pos" + k).Color);
                Assert.Equal(form.DrawLength, Inter(form, "Pos" + k).Rect.w);
                AssertCentre(Inter(form, "Pos" + k).Rect, dots[k].X, dots[k].Y);
            }
        }

        [Fact]
        public void ManualPosIsABlueSquareAtTheOrigin()
        {
            UserSetCali form = Start(Picture);
            Click(form, "button5");

            Assert.Equal(Color.Blue, Inter(form, "ResultRect0").Color);
            // A centre at half DrawLength on both axes puts the square's corner at the image
            // origin.
            AssertCentre(Inter(form, "ResultRect0").Rect, form.DrawLength / 2, form.DrawLength / 2);
        }

        [Fact]
        public void ResetSearchRectKeepsWhereTheUserMovedIt()
        {
            UserSetCali form = Start(Picture);
            Click(form, "button1");
            Assert.Equal(Color.Red, Inter(form, "FindROI").Color);
            AssertCentre(Inter(form, "FindROI").Rect, 100, 100);

            Click(form, "button5");
            // button5 first adds ResultRect0, so the second reset can be seen to clear it while
            // keeping the moved search box.
            Drag(form, "FindROI", Square(250, 150, 120));
            Click(form, "button1");

            Assert.Single(Display(form).m_InterGraphics);
            AssertCentre(Inter(form, "FindROI").Rect, 250, 150);
        }
    }
}
