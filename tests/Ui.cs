/*
 * Shared test support that draws a 400 x 300 white picture with 15 black dots, starts the
 * calibration form as Program does, and presses its buttons while answering the modal dialogs they
 * open. Saved calibration tables and patterns are deleted on construction and again on Dispose, so
 * they do not carry over between tests. Controls and display graphics are looked up by name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JczImageLib;
using TelteLor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelteLor.Tests
{
    // 测试公用：画测试图、像 Program 一样启动窗体、点按钮并应答弹出的对话框
    public abstract class Ui : IDisposable
    {
        // 3 行 x 5 列黑点，间距 60，中心 (200, 150)
        public const int Rows = 3, Cols = 5, Spacing = 60;
        /// <summary>
        /// All tests share this file, the startup folders and Application.OpenForms, which is why
        /// parallel test runs are switched off.
        /// </summary>
        protected readonly string Picture = Path.Combine(Path.GetTempPath(), "TelteLorDots.png");
        private readonly List<Form> m_Forms = new List<Form>();

        protected Ui()
        {
            RemoveWrittenFolders();
            using (Bitmap bmp = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // Each dot is a 16-pixel disc centred on its Dots point.
                foreach (PointF dot in Dots())
                    g.FillEllipse(Brushes.Black, dot.X - 8, dot.Y - 8, 16, 16);
                bmp.Save(Picture);
            }
        }

        // 按列排列的点位中心，与 "Pos" 序号一致
        protected static IEnumerable<PointF> Dots()
        {
            for (int c = 0; c < Cols; c++)
                for (int r = 0; r < Rows; r++)
                    yield return new PointF(200 + (c - Cols / 2) * Spacing, 150 + (r - Rows / 2) * Spacing);
        }

        protected UserSetCali Start(params string[] args)
        {
            UserSetCali form = Program.CreateForm(args);
            m_Forms.Add(form);
            form.Show();
            // Pumping messages lets the shown form finish loading before the test inspects it.
            Application.DoEvents();
            return form;
        }

        // 程序写在自身目录下的校正表与模板
        private static void RemoveWrittenFolders()
        {
            foreach (string folder in new[] { "CaliFile", "ModelPattern" })
                if (Directory.Exists(Path.Combine(Application.StartupPath, folder)))
                    Directory.Delete(Path.Combine(Application.StartupPath, folder), true);
        }

        public void Dispose()
        {
            m_Forms.ForEach(f => f.Dispose());
            RemoveWrittenFolders();
        }

        protected static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; a missing name throws at the index.
            return (T)form.Controls.Find(name, true)[0];
        }

        protected static QilDisplay Display(Form form)
        {
            return Find<QilDisplay>(form, "qilDisplay1");
        }

        internal static QilDisplay.Graphic Inter(Form form, string name)
        {
            // Returns null when no graphic has that name.
            return Display(form).m_InterGraphics.Find(g => g.Name == name);
        }

        protected static QilDll.QIL_RECTF Square(double cx, double cy, double size = 50)
        {
            return new QilDll.QIL_RECTF { x = cx - size / 2, y = cy - size / 2, w = size, h = size };
        }

        // 如同用户拖动：同名的框移到新位置
        protected static void Drag(Form form, string name, QilDll.QIL_RECTF to)
        {
            Display(form).InteractiveGraphicsAddRect(to, Inter(form, name).Color, name);
        }

        protected static void AssertCentre(QilDll.QIL_RECTF rect, double cx, double cy, double tolerance = 0.01)
        {
            Assert.InRange(rect.x + rect.w / 2, cx - tolerance, cx + tolerance);
            Assert.InRange(rect.y + rect.h / 2, cy - tolerance, cy + tolerance);
        }

        protected static Action<Form> Press(DialogResult result)
        {
            // Setting DialogResult closes a modal dialog, so this answers it without clicking any
            // button.
            return dialog => dialog.DialogResult = result;
        }

        protected static void Ok(Form dialog)
        {
            Find<Button>(dialog, "btOK").PerformClick();
        }

        // 点按钮；其间弹出的对话框（消息框也算）依次交给 answers 应答，返回消息框的文字
        protected static List<string> Click(Form form, string button, params Action<Form>[] answers)
        {
            List<string> messages = new List<string>();
            int nNext = 0;
            Form last = null;
            // A WinForms timer still ticks inside the modal loop that PerformClick enters, which
            // is how dialogs get answered before the click returns.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form top = Application.OpenForms.Cast<Form>().Last();
                    // Skips the main form, the dialog just answered while it is still closing, and
                    // any form not yet visible.
                    if (top == form || top == last || top.Visible == false)
                        return;
                    last = top;
                    // A form with the private msgbox_text field is counted as a message box and
                    // its text is recorded.
                    FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        messages.Add((string)text.GetValue(top));
                    (nNext < answers.Length ? answers[nNext++] : Press(DialogResult.OK))(top);
                };
                timer.Start();
                Find<Button>(form, button).PerformClick();
            }
            Application.DoEvents();
            return messages;
        }
    }
}
