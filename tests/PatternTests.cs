/*
 * Drives training, loading and finding of patterns through the calibration form's buttons,
 * answering each dialog in the order it appears. Training saves an .img file under ModelPattern in
 * the startup folder and puts the current pattern's name on the Find button. Found reads the
 * matches back as sorted centres of blue ResultRect boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JczImageLib;
using Xunit;

namespace TelteLor.Tests
{
    public class PatternTests : Ui
    {
        private static string PatternFile(string name)
        {
            return Path.Combine(Application.StartupPath, "ModelPattern", name + ".img");
        }

        // 训练对话框中把训练框拖到 (cx, cy)，确定
        private static Action<Form> TrainAt(double cx, double cy)
        {
            return dialog =>
            {
                // A 40-pixel square: at (140, 150) it covers a whole dot, while at (30, 30) it
                // covers only white background.
                Find<QilDisplay>(dialog, "qilDisplay").InteractiveGraphicsAddRect(Square(cx, cy, 40), Color.Lime, "TrainRect");
                Ok(dialog);
            };
        }

        private static List<PointF> Found(Form form)
        {
            // Sorting by X then Y gives the same column-major order as Dots, so the two lists
            // compare element by element.
            return Display(form).m_InterGraphics.Where(g => g.Name.StartsWith("ResultRect") && g.Color == Color.Blue)
                .Select(g => new PointF((float)(g.Rect.x + g.Rect.w / 2), (float)(g.Rect.y + g.Rect.h / 2))).OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
        }

        [Fact]
        public void TrainSavesANamedPatternThatFindUses()
        {
            UserSetCali form = Start(Picture);
            List<string> seen = new List<string>();
            Action<Form> name = d => { seen.Add(Find<TextBox>(d, "tbText").Text); Ok(d); };
            Action<Form> select = d => { seen.Add((string)Find<ListBox>(d, "lbModels").SelectedItem); Ok(d); };
            // button2 opens three dialogs in turn: training, the name box and the model list.
            Click(form, "button2", TrainAt(140, 150), name, select);
            Assert.True(File.Exists(PatternFile("pattern1")));
            Assert.Equal("Find->\rpattern1", Find<Button>(form, "button3").Text);

            Action<Form> nameExisting = d => { seen.Add(Find<TextBox>(d, "tbText").Text); Find<TextBox>(d, "tbText").Text = "pattern1"; Ok(d); };
            // Typing the existing pattern1 brings up the overwrite question. Answering No reopens
            // the name box, which again suggests pattern2, so seen holds pattern2 three times.
            List<string> messages = Click(form, "button2", TrainAt(140, 150), nameExisting, Press(DialogResult.No), name, select);

            Assert.Equal(new[] { "The pattern already is exist,overwrite it?" }, messages);
            Assert.Equal(new[] { "pattern1", "pattern1", "pattern2", "pattern2", "pattern2" }, seen);
            Assert.True(File.Exists(PatternFile("pattern2")));
            Assert.Equal("Find->\rpattern2", Find<Button>(form, "button3").Text);
        }

        [Fact]
        public void LoadedPatternBecomesTheOneFindUses()
        {
            UserSetCali form = Start(Picture);
            Click(form, "button2", TrainAt(140, 150), Ok, Ok);
            // The pattern trained on blank background becomes the current one and finds nothing.
            Click(form, "button2", TrainAt(30, 30), Ok, Ok);
            Click(form, "button3");
            Assert.Empty(Found(form));

            Click(form, "button4", d => { Find<ListBox>(d, "lbModels").SelectedItem = "pattern1"; Ok(d); });
            Click(form, "button3");

            Assert.Equal("Find->\rpattern1", Find<Button>(form, "button3").Text);
            Assert.Equal(4, Found(form).Count);
        }

        [Fact]
        public void FindMarksEveryDotInsideTheSearchArea()
        {
            UserSetCali form = Start(Picture);
            Assert.Equal(new[] { "Pattern is not Train!" }, Click(form, "button3"));

            Click(form, "button2", TrainAt(140, 150), Ok, Ok);
            Click(form, "button3");

            Assert.Equal("SearchResultCount:4", Find<ListBox>(form, "listBox1").Items.Cast<string>().Last());
            // Dots span x 80..320 and y 90..210, so x and y below 200 leave four: (80, 90), (80,
            // 150), (140, 90) and (140, 150).
            Assert.Equal(Dots().Where(d => d.X < 200 && d.Y < 200).OrderBy(p => p.X).ThenBy(p => p.Y), Found(form));
        }
    }
}
