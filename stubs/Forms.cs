// Stand-ins for JCZ's JczImageLib dialogs (FormInputOne, FormNewSearchPattern, FormSelectSearchPattern), which can't be had.
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace JczImageLib
{
    internal static class DialogButtons
    {
        // 在对话框底部加“确定”“取消”，返回“确定”
        public static Button Add(Form form, int y)
        {
            Button btOK = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(form.ClientSize.Width - 170, y) };
            Button btCancel = new Button { Name = "btCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(form.ClientSize.Width - 85, y) };
            form.Controls.Add(btOK);
            form.Controls.Add(btCancel);
            form.AcceptButton = btOK;
            form.CancelButton = btCancel;
            return btOK;
        }
    }

    public class FormInputOne : Form
    {
        public string m_strTitle;
        public string m_strPrompt;
        public string m_strText;
        public string m_strUnit;

        protected override void OnLoad(EventArgs e)
        {
            Text = m_strTitle;
            ClientSize = new Size(360, 80);
            TextBox tbText = new TextBox { Name = "tbText", Text = m_strText, Location = new Point(100, 12), Width = 180 };
            Controls.Add(new Label { Text = m_strPrompt, Location = new Point(12, 15), Width = 85 });
            Controls.Add(tbText);
            Controls.Add(new Label { Text = m_strUnit, Location = new Point(285, 15), Width = 70 });
            DialogButtons.Add(this, 45).Click += (sender, args) => m_strText = tbText.Text;
            base.OnLoad(e);
        }
    }

    public class FormNewSearchPattern : Form
    {
        public QIL_ID Image;
        public bool m_bLineExtend = false;
        public QilDll.QIL_RECTF m_rectTrain;
        public double m_drectTrainAngle = 0;
        public QilDll.QIL_POINTF m_pTrainOrigin;
        public double m_pTrainOriginXLen = 0;
        public double m_pTrainOriginYLen = 0;
        public double m_pTrainOriginAng = 0;
        public int m_nPatternType = 0;
        public QilDll.QIL_POINTF m_ptCen;
        public double m_dParam1 = 0;
        public double m_dParam2 = 0;
        public double m_dParam3 = 0;
        public double m_dParam4 = 0;
        public bool m_bCirlceExtend = false;
        public bool m_bAimIsWhite = false;
        public bool m_bOptimizeEnable = false;
        public int m_nOptimizeMode = 0;
        public int m_nOptimizeCount = 1;

        protected override void OnLoad(EventArgs e)
        {
            Text = "New search pattern";
            ClientSize = new Size(640, 520);
            QilDisplay display = new QilDisplay { Name = "qilDisplay", Size = new Size(640, 480), BackColor = Color.Black, Image = Image };
            CheckBox cbOptimize = new CheckBox { Name = "cbOptimize", Text = "Optimize", Location = new Point(12, 488) };
            Controls.Add(display);
            Controls.Add(cbOptimize);
            // 训练框：初始在图像中心，用户拖动、拉伸到一个标记上
            QilDll.QIL_RECTF rect = new QilDll.QIL_RECTF { w = 64, h = 64 };
            rect.x = QilDll.QIL_GetImageWidth(Image) / 2 - rect.w / 2;
            rect.y = QilDll.QIL_GetImageHeight(Image) / 2 - rect.h / 2;
            display.InteractiveGraphicsAddRect(rect, Color.Lime, "TrainRect");
            display.ZoomFit();
            DialogButtons.Add(this, 488).Click += (sender, args) =>
            {
                display.GetInteractiveGraphicsRectByName("TrainRect", out m_rectTrain);
                m_pTrainOrigin.x = m_rectTrain.x + m_rectTrain.w / 2;
                m_pTrainOrigin.y = m_rectTrain.y + m_rectTrain.h / 2;
                m_bOptimizeEnable = cbOptimize.Checked;
            };
            base.OnLoad(e);
        }
    }

    public class FormSelectSearchPattern : Form
    {
        public string StrLibFolder { get; set; }
        public string StrCurModelName { get; set; }
        public QIL_ID SrcImage { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            Text = "Select search pattern";
            ClientSize = new Size(300, 300);
            ListBox lbModels = new ListBox { Name = "lbModels", Location = new Point(12, 12), Size = new Size(276, 240) };
            lbModels.Items.AddRange((JczTool.JFileTool.GetAllFileInFolder(StrLibFolder, "*.img") ?? new string[0]).Select(Path.GetFileNameWithoutExtension).ToArray());
            lbModels.SelectedItem = StrCurModelName;
            Controls.Add(lbModels);
            DialogButtons.Add(this, 265).Click += (sender, args) => StrCurModelName = (string)lbModels.SelectedItem;
            base.OnLoad(e);
        }
    }
}
