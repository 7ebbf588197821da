// Stand-in for JCZ's JczImageLib.QilDisplay, which can't be had: shows an image fitted to the control,
// with static graphics and named interactive rects that the user drags (inside) or sizes (bottom-right corner), in image pixels.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JczImageLib
{
    public class QilDisplay : Control
    {
        internal class Graphic
        {
            public string Name;
            public QilDll.QIL_RECTF Rect;
            public Color Color;
            public bool Cross;
        }

        internal static readonly List<QilDisplay> m_Displays = new List<QilDisplay>();
        internal readonly List<Graphic> m_StaticGraphics = new List<Graphic>();
        internal readonly List<Graphic> m_InterGraphics = new List<Graphic>();
        private QIL_ID m_Image = 0;
        private double m_dScale = 1;
        private double m_dOffsetX = 0;
        private double m_dOffsetY = 0;
        private Graphic m_Drag = null;
        private bool m_bResize = false;
        private PointF m_LastPt;
        private Timer m_LiveTimer = null;

        public QilDisplay()
        {
            DoubleBuffered = true;
            DisplayID = m_Displays.Count;
            m_Displays.Add(this);
        }

        public int DisplayID { get; private set; }
        public QilCamera Camera { get; set; }
        public bool DisableZoom { get; set; }
        public List<QilDll.QIL_POINTF> EditPointfList { get; set; }
        public bool EnableBoxPick { get; set; }
        public bool EnableScaleLine { get; set; }
        public int FrameUpdateTime { get; set; } = 100;
        public double MinScaleLineDis { get; set; }
        public int ScaleLineBaseHeight { get; set; }
        public int ScaleLineValueDisCount { get; set; }
        public int ScaleLineValueTextHeight { get; set; }
        public bool ShowAutoExposure { get; set; }
        public bool ShowCameraParam { get; set; }
        public bool ShowUserDefend { get; set; }
        public int UpdataTimeCount { get; set; }

        public QIL_ID Image
        {
            get { return m_Image; }
            set
            {
                m_Image = value;
                Invalidate();
            }
        }

        // 实时显示：立即取一帧，之后每 FrameUpdateTime 毫秒取一帧
        public void StartLive()
        {
            Image = Camera.Grab();
            m_LiveTimer = new Timer();
            m_LiveTimer.Interval = FrameUpdateTime;
            m_LiveTimer.Tick += (sender, e) =>
            {
                QIL_ID oldImage = Image;
                Image = Camera.Grab();
                QilDll.QIL_FreeImage(oldImage);
            };
            m_LiveTimer.Start();
        }

        public void ZoomFit()
        {
            int nWidth = QilDll.QIL_GetImageWidth(Image);
            int nHeight = QilDll.QIL_GetImageHeight(Image);
            if (nWidth > 0 && nHeight > 0)
            {
                m_dScale = Math.Min((double)ClientSize.Width / nWidth, (double)ClientSize.Height / nHeight);
                m_dOffsetX = (ClientSize.Width - nWidth * m_dScale) / 2;
                m_dOffsetY = (ClientSize.Height - nHeight * m_dScale) / 2;
            }
            Invalidate();
        }

        public void StaticGraphicsClear()
        {
            m_StaticGraphics.Clear();
        }

        public void StaticGraphicsAddRect(QilDll.QIL_RECTF rect, Color color)
        {
            m_StaticGraphics.Add(new Graphic { Rect = rect, Color = color });
        }

        public void StaticGraphicsAddCrossLine(QilDll.QIL_POINTF pt, double length, Color color)
        {
            QilDll.QIL_RECTF rect = new QilDll.QIL_RECTF { x = pt.x - length / 2, y = pt.y - length / 2, w = length, h = length };
            m_StaticGraphics.Add(new Graphic { Rect = rect, Color = color, Cross = true });
        }

        public void InteractiveGraphicsClear()
        {
            m_InterGraphics.Clear();
        }

        public void InteractiveGraphicsAddRect(QilDll.QIL_RECTF rect, Color color, string name)
        {
            m_InterGraphics.RemoveAll(g => g.Name == name);
            m_InterGraphics.Add(new Graphic { Name = name, Rect = rect, Color = color });
        }

        // 找不到时不改动调用者的 rect：取其地址即视为已赋值，不写入
        public unsafe bool GetInteractiveGraphicsRectByName(string name, out QilDll.QIL_RECTF rect)
        {
            fixed (QilDll.QIL_RECTF* pRect = &rect) { }
            Graphic graphic = m_InterGraphics.Find(g => g.Name == name);
            if (graphic == null)
                return false;
            rect = graphic.Rect;
            return true;
        }

        private PointF ToImage(Point pt)
        {
            return new PointF((float)((pt.X - m_dOffsetX) / m_dScale), (float)((pt.Y - m_dOffsetY) / m_dScale));
        }

        private RectangleF ToScreen(QilDll.QIL_RECTF rect)
        {
            return new RectangleF((float)(rect.x * m_dScale + m_dOffsetX), (float)(rect.y * m_dScale + m_dOffsetY), (float)(rect.w * m_dScale), (float)(rect.h * m_dScale));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ZoomFit();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_LastPt = ToImage(e.Location);
            double dTol = 6 / m_dScale;
            // 先找右下角（拉伸），再找框内（移动）
            foreach (bool bCorner in new[] { true, false })
            {
                for (int n = m_InterGraphics.Count - 1; n >= 0; n--)
                {
                    QilDll.QIL_RECTF rect = m_InterGraphics[n].Rect;
                    bool bHit = bCorner ? Math.Abs(m_LastPt.X - rect.x - rect.w) <= dTol && Math.Abs(m_LastPt.Y - rect.y - rect.h) <= dTol
                        : m_LastPt.X >= rect.x && m_LastPt.X <= rect.x + rect.w && m_LastPt.Y >= rect.y && m_LastPt.Y <= rect.y + rect.h;
                    if (bHit)
                    {
                        m_Drag = m_InterGraphics[n];
                        m_bResize = bCorner;
                        return;
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_Drag == null)
                return;
            PointF pt = ToImage(e.Location);
            if (m_bResize)
            {
                m_Drag.Rect.w = Math.Max(1, m_Drag.Rect.w + pt.X - m_LastPt.X);
                m_Drag.Rect.h = Math.Max(1, m_Drag.Rect.h + pt.Y - m_LastPt.Y);
            }
            else
            {
                m_Drag.Rect.x += pt.X - m_LastPt.X;
                m_Drag.Rect.y += pt.Y - m_LastPt.Y;
            }
            m_LastPt = pt;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_Drag = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Bitmap bmp = QilDll.GetBitmap(Image);
            if (bmp != null)
                e.Graphics.DrawImage(bmp, ToScreen(new QilDll.QIL_RECTF { w = bmp.Width, h = bmp.Height }));
            foreach (Graphic g in m_StaticGraphics.Concat(m_InterGraphics))
            {
                RectangleF rect = ToScreen(g.Rect);
                using (Pen pen = new Pen(g.Color, 2))
                {
                    if (g.Cross)
                    {
                        e.Graphics.DrawLine(pen, rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Top + rect.Height / 2);
                        e.Graphics.DrawLine(pen, rect.Left + rect.Width / 2, rect.Top, rect.Left + rect.Width / 2, rect.Bottom);
                    }
                    else
                    {
                        e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_LiveTimer != null)
                m_LiveTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
