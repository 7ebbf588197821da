// Stand-ins for JCZ's pattern tools (Extend_Wlf.WQilSearchPatternTool, Extend_Wlf.WImage, QilImageBinaryTool), which can't be had:
// the pattern is the grey train rect, found again by normalized cross-correlation.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace JczImageLib
{
    internal static class GreyImage
    {
        public static float[] FromBitmap(Bitmap bmp)
        {
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] argb = new int[bmp.Width * bmp.Height];
            for (int y = 0; y < bmp.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * bmp.Width, bmp.Width);
            bmp.UnlockBits(data);
            return argb.Select(c => (((c >> 16) & 255) + ((c >> 8) & 255) + (c & 255)) / 3f).ToArray();
        }

        public static Bitmap ToBitmap(float[] grey, int w, int h)
        {
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            int[] argb = grey.Select(g => (int)Math.Max(0, Math.Min(255, g))).Select(v => unchecked((int)0xFF000000) | v << 16 | v << 8 | v).ToArray();
            for (int y = 0; y < h; y++)
                Marshal.Copy(argb, y * w, data.Scan0 + y * data.Stride, w);
            bmp.UnlockBits(data);
            return bmp;
        }
    }

    public class QilImageBinaryTool : IDisposable
    {
        private QIL_ID m_OutputImage = 0;

        public bool AutoBinary { get; set; }

        // 输入后立即二值化：自动阈值为图像平均灰度
        public void SetInputImage(QIL_ID image)
        {
            Bitmap bmp = QilDll.GetBitmap(image);
            float[] grey = GreyImage.FromBitmap(bmp);
            double dThreshold = AutoBinary ? grey.Average() : 127.5;
            QilDll.QIL_FreeImage(m_OutputImage);
            m_OutputImage = QilDll.AddImage(GreyImage.ToBitmap(grey.Select(g => g > dThreshold ? 255f : 0f).ToArray(), bmp.Width, bmp.Height));
        }

        public QIL_ID GetOutputImage()
        {
            QIL_ID copy = 0;
            QilDll.QIL_GetImageCopy(m_OutputImage, ref copy);
            return copy;
        }

        public void Dispose()
        {
            QilDll.QIL_FreeImage(m_OutputImage);
        }
    }
}

namespace JczImageLib.Extend_Wlf
{
    public static class WImage
    {
        // 模式 0：3x3 均值平滑 count 次
        public static QIL_ID ImageOptimize(int mode, int count, QIL_ID image, out string errMes)
        {
            errMes = null;
            if (mode != 0)
            {
                errMes = "Unknown optimize mode " + mode;
                return image;
            }
            Bitmap bmp = QilDll.GetBitmap(image);
            int w = bmp.Width, h = bmp.Height;
            float[] grey = GreyImage.FromBitmap(bmp);
            for (int n = 0; n < count; n++)
            {
                float[] smooth = new float[grey.Length];
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        float sum = 0;
                        for (int j = -1; j <= 1; j++)
                            for (int i = -1; i <= 1; i++)
                                sum += grey[Math.Max(0, Math.Min(h - 1, y + j)) * w + Math.Max(0, Math.Min(w - 1, x + i))];
                        smooth[y * w + x] = sum / 9;
                    }
                grey = smooth;
            }
            QilDll.SetBitmap(image, GreyImage.ToBitmap(grey, w, h));
            return image;
        }
    }

    public class WQilSearchPatternTool : IDisposable
    {
        private const double MinScore = 0.7;
        private QIL_ID m_TrainImage = 0;
        private QIL_ID m_InputImage = 0;
        private QilDll.QIL_RECTF m_TrainRect;
        private double m_dTrainAngle = 0;
        private QilDll.QIL_POINTF m_TrainOrigin;
        private double[] m_TrainOriginParam = new double[3];
        private int m_nPatternType = 0;
        private QilDll.QIL_POINTF m_PatternCen;
        private double[] m_PatternParam = new double[4];
        private QilDll.QIL_RECTF m_SearchRect;
        // 模板：灰度、宽高、原点相对模板左上角
        private float[] m_Pattern = null;
        private int m_nPatternW = 0;
        private int m_nPatternH = 0;
        private double m_dOriginX = 0;
        private double m_dOriginY = 0;

        public bool FindLineMode { get; set; }
        public bool EnabelAffineRect { get; set; }
        public bool ModelIsExtend { get; set; }
        public bool AimIsWhite { get; set; }
        public bool EnableOptimize { get; set; }
        public int OptimizeMode { get; set; }
        public int OptimizeCount { get; set; }
        public bool EnBinary { get; set; }
        public int SearchAcuracy { get; set; }
        public int SearchResultCount { get; private set; }
        public List<QilDll.CQilSearchResult> SearchResultList { get; } = new List<QilDll.CQilSearchResult>();

        public void SetTrainImage(QIL_ID image)
        {
            m_TrainImage = image;
        }

        public void SetTrainRect(QilDll.QIL_RECTF rect)
        {
            m_TrainRect = rect;
        }

        public void SetTrainRectAffine(QilDll.QIL_RECTF rect, double angle)
        {
            m_TrainRect = rect;
            m_dTrainAngle = angle;
        }

        public void SetTrainOrigin(QilDll.QIL_POINTF origin, double xLen, double yLen, double angle)
        {
            m_TrainOrigin = origin;
            m_TrainOriginParam = new double[] { xLen, yLen, angle };
        }

        public void SetPatternParam(int patternType, QilDll.QIL_POINTF cen, double param1, double param2, double param3, double param4)
        {
            m_nPatternType = patternType;
            m_PatternCen = cen;
            m_PatternParam = new double[] { param1, param2, param3, param4 };
        }

        public int GetPatternParam_Extend()
        {
            return m_nPatternType;
        }

        public void SetSearchRect(QilDll.QIL_RECTF rect)
        {
            m_SearchRect = rect;
        }

        public void SetInputImage(QIL_ID image)
        {
            m_InputImage = image;
        }

        public bool IsTrained()
        {
            return m_Pattern != null;
        }

        // 从训练图像中截取训练框作为模板
        public bool Train()
        {
            Bitmap bmp = QilDll.GetBitmap(m_TrainImage);
            int x0 = Math.Max(0, (int)Math.Round(m_TrainRect.x));
            int y0 = Math.Max(0, (int)Math.Round(m_TrainRect.y));
            int w = Math.Min(bmp.Width - x0, (int)Math.Round(m_TrainRect.w));
            int h = Math.Min(bmp.Height - y0, (int)Math.Round(m_TrainRect.h));
            if (w < 2 || h < 2)
                return false;
            float[] grey = GreyImage.FromBitmap(bmp);
            m_Pattern = new float[w * h];
            for (int y = 0; y < h; y++)
                Array.Copy(grey, (y0 + y) * bmp.Width + x0, m_Pattern, y * w, w);
            m_nPatternW = w;
            m_nPatternH = h;
            m_dOriginX = m_TrainOrigin.x - x0;
            m_dOriginY = m_TrainOrigin.y - y0;
            return true;
        }

        public bool SaveParamToFile(string fileName)
        {
            if (m_Pattern == null)
                return false;
            try
            {
                using (BinaryWriter writer = new BinaryWriter(File.Create(JczTool.JFileTool.LocalPath(fileName))))
                {
                    writer.Write(m_nPatternW);
                    writer.Write(m_nPatternH);
                    writer.Write(m_dOriginX);
                    writer.Write(m_dOriginY);
                    foreach (float g in m_Pattern)
                        writer.Write(g);
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public bool LoadParamFromFile(string fileName)
        {
            try
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(JczTool.JFileTool.LocalPath(fileName))))
                {
                    int w = reader.ReadInt32();
                    int h = reader.ReadInt32();
                    double dOriginX = reader.ReadDouble();
                    double dOriginY = reader.ReadDouble();
                    float[] pattern = new float[w * h];
                    for (int n = 0; n < pattern.Length; n++)
                        pattern[n] = reader.ReadSingle();
                    m_nPatternW = w;
                    m_nPatternH = h;
                    m_dOriginX = dOriginX;
                    m_dOriginY = dOriginY;
                    m_Pattern = pattern;
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static double Ncc(float[] image, int imageW, float[] pattern, int w, int h, int x, int y)
        {
            double sI = 0, sII = 0, sP = 0, sPP = 0, sIP = 0;
            for (int j = 0; j < h; j++)
            {
                int nRow = (y + j) * imageW + x;
                for (int i = 0; i < w; i++)
                {
                    double a = image[nRow + i], b = pattern[j * w + i];
                    sI += a; sII += a * a; sP += b; sPP += b * b; sIP += a * b;
                }
            }
            int nCount = w * h;
            double dVar = (sII - sI * sI / nCount) * (sPP - sP * sP / nCount);
            return dVar > 1e-6 ? (sIP - sI * sP / nCount) / Math.Sqrt(dVar) : 0;
        }

        private static float[] Shrink(float[] image, int w, int h, int f, out int sw, out int sh)
        {
            sw = w / f;
            sh = h / f;
            float[] small = new float[sw * sh];
            for (int y = 0; y < sh * f; y++)
                for (int x = 0; x < sw * f; x++)
                    small[y / f * sw + x / f] += image[y * w + x] / (f * f);
            return small;
        }

        // 相距不到模板尺寸的结果只留分数最高的一个
        private List<Tuple<double, int, int>> KeepBest(IEnumerable<Tuple<double, int, int>> hits)
        {
            List<Tuple<double, int, int>> kept = new List<Tuple<double, int, int>>();
            foreach (Tuple<double, int, int> hit in hits.OrderByDescending(t => t.Item1))
                if (kept.All(k => Math.Abs(k.Item2 - hit.Item2) >= m_nPatternW || Math.Abs(k.Item3 - hit.Item3) >= m_nPatternH))
                    kept.Add(hit);
            return kept;
        }

        // 在查找框内找出所有匹配：先在缩小的图像上粗找，再在原图上细找
        public bool Run_Extend(bool bShowResult, QilDisplay display)
        {
            SearchResultList.Clear();
            SearchResultCount = 0;
            Bitmap bmp = QilDll.GetBitmap(m_InputImage);
            if (bmp == null || m_Pattern == null)
                return false;
            int w = bmp.Width, h = bmp.Height;
            float[] image = GreyImage.FromBitmap(bmp);
            int x0 = Math.Max(0, (int)Math.Ceiling(m_SearchRect.x)), y0 = Math.Max(0, (int)Math.Ceiling(m_SearchRect.y));
            int x1 = Math.Min(w, (int)Math.Floor(m_SearchRect.x + m_SearchRect.w)) - m_nPatternW;
            int y1 = Math.Min(h, (int)Math.Floor(m_SearchRect.y + m_SearchRect.h)) - m_nPatternH;

            int f = Math.Max(1, Math.Min(m_nPatternW, m_nPatternH) / 8);
            int sw, sh, spw, sph;
            float[] smallImage = Shrink(image, w, h, f, out sw, out sh);
            float[] smallPattern = Shrink(m_Pattern, m_nPatternW, m_nPatternH, f, out spw, out sph);
            List<Tuple<double, int, int>> coarse = new List<Tuple<double, int, int>>();
            for (int y = (y0 + f - 1) / f; y * f <= y1; y++)
                for (int x = (x0 + f - 1) / f; x * f <= x1; x++)
                {
                    double dScore = Ncc(smallImage, sw, smallPattern, spw, sph, x, y);
                    if (dScore >= MinScore - 0.2)
                        coarse.Add(Tuple.Create(dScore, x * f, y * f));
                }

            List<Tuple<double, int, int>> fine = new List<Tuple<double, int, int>>();
            foreach (Tuple<double, int, int> hit in KeepBest(coarse))
            {
                Tuple<double, int, int> best = Tuple.Create(double.MinValue, 0, 0);
                for (int y = Math.Max(y0, hit.Item3 - f); y <= Math.Min(y1, hit.Item3 + f); y++)
                    for (int x = Math.Max(x0, hit.Item2 - f); x <= Math.Min(x1, hit.Item2 + f); x++)
                    {
                        double dScore = Ncc(image, w, m_Pattern, m_nPatternW, m_nPatternH, x, y);
                        if (dScore > best.Item1)
                            best = Tuple.Create(dScore, x, y);
                    }
                if (best.Item1 >= MinScore)
                    fine.Add(best);
            }

            foreach (Tuple<double, int, int> hit in KeepBest(fine))
                SearchResultList.Add(new QilDll.CQilSearchResult { fOriginX = hit.Item2 + m_dOriginX, fOriginY = hit.Item3 + m_dOriginY });
            SearchResultCount = SearchResultList.Count;
            return SearchResultCount > 0;
        }

        public void Dispose()
        {
            QilDll.QIL_FreeImage(m_InputImage);
            QilDll.QIL_FreeImage(m_TrainImage);
        }
    }
}
