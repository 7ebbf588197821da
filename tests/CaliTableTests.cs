/*
 * Checks the calibration dialog UserSetCali by setting its numeric fields, placing and dragging
 * rects on its display and clicking its buttons. It then reads back the file at CaliFile/0.txt,
 * the static and interactive graphics on the display, the list box lines and the strings each
 * Click returns. StartWithGrid and RecordArea are the two ways the tests lay down marks, and
 * Crosses collects the cross marks left for recorded points. The last three tests call
 * Special.CreatCaliFileByBlobResult and Special.IsPointInRect directly. Every test uses the same
 * CaliFile path, so the checks that it is absent hold only if no file is left there when a test
 * starts.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JczImageLib;
using Xunit;

namespace TelteLor.Tests
{
    public class CaliTableTests : Ui
    {
        /// <summary>
        /// The 0 in the file name matches camera 0 in the string button10 returns when this file is
        /// missing, in LoadCaliFileBringsBackTheMarks.
        /// </summary>
        private static readonly string CaliFile = Path.Combine(Application.StartupPath, "CaliFile", "0.txt");

        private UserSetCali StartWithGrid()
        {
            UserSetCali form = Start(Picture);
            // All five fields are set before btAddPos is clicked, so the click sees them; tests
            // that call this helper then address rects by names such as Pos0 and Pos4.
            Find<NumericUpDown>(form, "nudPdistX").Value = Spacing;
            Find<NumericUpDown>(form, "nudPdistY").Value = Spacing;
            Find<NumericUpDown>(form, "nudRow").Value = Rows;
            Find<NumericUpDown>(form, "nudCol").Value = Cols;
            Find<NumericUpDown>(form, "nudSdistX").Value = 2;
            Click(form, "btAddPos");
            return form;
        }

        // 把查找框放到 area，手动添加点位并拖到 dots 上，再记录该区域
        private static void RecordArea(Form form, QilDll.QIL_RECTF area, IEnumerable<PointF> dots)
        {
            // InteractiveGraphicsAddRect first removes any graphic already named FindROI, so a
            // second call moves the search area instead of adding a second one.
            Display(form).InteractiveGraphicsAddRect(area, Color.Red, "FindROI");
            Click(form, "button1");
            int n = 0;
            foreach (PointF dot in dots)
            {
                Click(form, "button5");
                // n++ names the rects ResultRect0, ResultRect1 and so on in the order of dots,
                // which EditedAreaPointsAreRecordedWhereDragged relies on when it treats
                // ResultRect1 as the second dot.
                Drag(form, "ResultRect" + n++, Square(dot.X, dot.Y));
            }
            Click(form, "button6");
        }

        private static List<QilDisplay.Graphic> Crosses(Form form)
        {
            // Only StaticGraphicsAddCrossLine sets Cross, so outline rects are dropped and the
            // crosses stay in the order they were drawn.
            return Display(form).m_StaticGraphics.Where(g => g.Cross).ToList();
        }

        [Fact]
        public void CreatCaliFileWritesTheGridAndCloses()
        {
            UserSetCali form = StartWithGrid();
            Drag(form, "Pos0", Square(81, 92));
            Click(form, "btCreatCaliFile");

            Assert.Equal(DialogResult.OK, form.DialogResult);
            string[] lines = File.ReadAllLines(CaliFile);
            Assert.Equal("400,300,3,5,2,1", lines[0]);
            // The lines fit the formula in MarksGivenOutOfOrderLandInTheirGridCells with 3 rows, 5
            // columns and steps 2 and 1: k = 0 gives (0 - 2)·2 = -4 and (0 - 1)·1 = -1, and k =
            // 14, the last of 15 marks, gives (4 - 2)·2 = 4 and (2 - 1)·1 = 1.
            Assert.Equal("81,92,-4,-1", lines[1]);
            Assert.Equal("320,210,4,1", lines[15]);
        }

        [Fact]
        public void CreatCaliFileWithoutGridFailsAndStaysOpen()
        {
            UserSetCali form = Start(Picture);

            // Without StartWithGrid, the click yields only this one string and leaves DialogResult
            // at None, so the dialog stays open.
            Assert.Equal(new[] { "生成校正文件失败" }, Click(form, "btCreatCaliFile"));
            Assert.Equal(DialogResult.None, form.DialogResult);
            Assert.False(File.Exists(CaliFile));
        }

        [Fact]
        public void RecordKeepsTheResultSquaresInTheSearchArea()
        {
            UserSetCali form = Start(Picture);
            // Only two of the three dots are kept; the count of 2 and the second cross at (140,
            // 150) show that (320, 210) is the one dropped.
            RecordArea(form, Square(110, 120, 100), new[] { new PointF(80, 90), new PointF(140, 150), new PointF(320, 210) });

            Assert.Equal("1号搜索区域", Find<ComboBox>(form, "comboBox1").SelectedItem);
            Assert.Equal("区域1有效校正点数：2", Find<ListBox>(form, "listBox1").Items.Cast<string>().Last());
            Assert.Equal(new[] { Color.Green, Color.Green }, Crosses(form).Select(g => g.Color));
            AssertCentre(Crosses(form)[1].Rect, 140, 150);
        }

        [Fact]
        public void EditedAreaPointsAreRecordedWhereDragged()
        {
            UserSetCali form = Start(Picture);
            RecordArea(form, Square(110, 120, 100), new[] { new PointF(80, 90), new PointF(140, 150) });
            // button8 brings the recorded points back as interactive rects, and the second one
            // returns red at its recorded place before it is dragged.
            Click(form, "button8");
            Assert.Equal(Color.Red, Inter(form, "ResultRect1").Color);
            AssertCentre(Inter(form, "ResultRect1").Rect, 140, 150);

            Drag(form, "ResultRect1", Square(143, 154));
            Click(form, "button9");

            // The count stays at 2, so button9 moves the edited point rather than adding one.
            Assert.Equal(2, Crosses(form).Count);
            AssertCentre(Crosses(form)[1].Rect, 143, 154);
        }

        [Fact]
        public void ShowAllDrawsEveryRecordedArea()
        {
            UserSetCali form = Start(Picture);
            RecordArea(form, Square(110, 120, 100), new[] { new PointF(80, 90) });
            RecordArea(form, Square(290, 180, 100), new[] { new PointF(260, 150), new PointF(320, 210) });
            Click(form, "button8");
            Click(form, "button11");

            // Three crosses are the 1 + 2 recorded points, and the two green rects that are not
            // crosses are one per recorded area.
            Assert.Equal(3, Crosses(form).Count);
            Assert.Equal(2, Display(form).m_StaticGraphics.Count(g => g.Cross == false && g.Color == Color.Green));
        }

        [Fact]
        public void CreatCaliFileFromRecordedAreasNeedsEveryMark()
        {
            UserSetCali form = Start(Picture);
            Find<NumericUpDown>(form, "nudRow").Value = Rows;
            Find<NumericUpDown>(form, "nudCol").Value = Cols;
            PointF[] dots = Dots().ToArray();
            // The three areas split x from 0 to 400 at 170 and 230, and the filters put each dot
            // in exactly one: left of 170, on 200, or right of 230.
            RecordArea(form, new QilDll.QIL_RECTF { x = 0, y = 0, w = 170, h = 300 }, dots.Where(d => d.X < 170));
            RecordArea(form, new QilDll.QIL_RECTF { x = 170, y = 0, w = 60, h = 300 }, dots.Where(d => d.X == 200));
            RecordArea(form, new QilDll.QIL_RECTF { x = 230, y = 0, w = 170, h = 300 }, dots.Where(d => d.X > 230));
            Assert.Equal("区域3有效校正点数：6", Find<ListBox>(form, "listBox1").Items.Cast<string>().Last());

            Assert.Equal(new[] { "生成校正文件-->True" }, Click(form, "button7"));
            Assert.Equal(16, File.ReadAllLines(CaliFile).Length);

            // The file is deleted so that the last File.Exists check passes only if button7 writes
            // nothing when 15 marks fall short of the 21 needed for 7 columns.
            File.Delete(CaliFile);
            Find<NumericUpDown>(form, "nudCol").Value = 7;
            Assert.Empty(Click(form, "button7"));
            Assert.Equal("全部有效校正点数：15 需要校正点数：21", Find<ListBox>(form, "listBox1").Items.Cast<string>().Last());
            Assert.False(File.Exists(CaliFile));
        }

        [Fact]
        public void LoadCaliFileBringsBackTheMarks()
        {
            UserSetCali form = Start(Picture);
            Assert.Equal(new[] { "相机0没有校正文件" }, Click(form, "button10"));
            Assert.Empty(Display(form).m_InterGraphics);

            UserSetCali writer = StartWithGrid();
            // Pos4 is dragged to (142, 153) before the file is written, so the loaded position can
            // be told apart from any other.
            Drag(writer, "Pos4", Square(142, 153));
            Click(writer, "btCreatCaliFile");
            Click(form, "button10");

            Assert.Equal(Rows * Cols, Display(form).m_InterGraphics.Count);
            Assert.Equal(Color.Green, Inter(form, "Pos4").Color);
            AssertCentre(Inter(form, "Pos4").Rect, 142, 153);
            // The loaded marks alone are enough for btCreatCaliFile to succeed and close the first
            // dialog with OK.
            Click(form, "btCreatCaliFile");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        [Fact]
        public void MarksGivenOutOfOrderLandInTheirGridCells()
        {
            // k % 3 and k % 2 shift each dot by 0 to 2 px left and 0 to 1 px down, so the marks
            // sit off an exact lattice; the expected lines use these shifted values.
            List<double[]> grid = Dots().Select((d, k) => new double[] { d.X - k % 3, d.Y + k % 2 }).ToList();
            // The marks are handed over sorted by y and then by falling x, not in the order k, yet
            // the file must still list them by k.
            List<double[]> rowByRow = grid.OrderBy(m => m[1]).ThenByDescending(m => m[0]).ToList();
            Assert.True(Special.CreatCaliFileByBlobResult(rowByRow, 400, 300, Rows, Cols, 2, 3, 0));

            string[] lines = File.ReadAllLines(CaliFile);
            for (int k = 0; k < grid.Count; k++)
                Assert.Equal(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", grid[k][0], grid[k][1], (k / Rows - Cols / 2) * 2, (k % Rows - Rows / 2) * 3), lines[k + 1]);
        }

        [Fact]
        public void CaliFileIsNotWrittenForAWrongCountOrAnUnwritableFolder()
        {
            List<double[]> marks = Dots().Select(d => new double[] { d.X, d.Y }).ToList();
            // Skip(1) leaves one mark fewer than Rows × Cols, and the call must fail without
            // creating the file.
            Assert.False(Special.CreatCaliFileByBlobResult(marks.Skip(1).ToList(), 400, 300, Rows, Cols, 1, 1, 0));
            Assert.False(File.Exists(CaliFile));

            // A plain file is put where the CaliFile folder goes, so the write fails;
            // File.WriteAllText would throw if that folder already existed, and the file is
            // deleted afterwards so later tests can use the folder.
            File.WriteAllText(Path.GetDirectoryName(CaliFile), "");
            Assert.False(Special.CreatCaliFileByBlobResult(marks, 400, 300, Rows, Cols, 1, 1, 0));
            File.Delete(Path.GetDirectoryName(CaliFile));
        }

        [Fact]
        public void PointInRectIncludesTheEdges()
        {
            QilDll.QIL_RECTF rect = new QilDll.QIL_RECTF { x = 10, y = 20, w = 30, h = 40 };
            // Points on the left, bottom, right and top edges (x = 10, y = 20 + 40 = 60, x = 10 +
            // 30 = 40, y = 20) count as inside, while 0.01 past the right or top edge does not.
            Assert.True(Special.IsPointInRect(rect, new QilDll.QIL_POINTF { x = 10, y = 60 }));
            Assert.True(Special.IsPointInRect(rect, new QilDll.QIL_POINTF { x = 40, y = 20 }));
            Assert.False(Special.IsPointInRect(rect, new QilDll.QIL_POINTF { x = 40.01, y = 30 }));
            Assert.False(Special.IsPointInRect(rect, new QilDll.QIL_POINTF { x = 20, y = 19.99 }));
        }
    }
}
