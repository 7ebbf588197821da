// Stand-in for JCZ's JczImageLib (QIL_ID, QilDll, QilCamera), which can't be had: images are System.Drawing bitmaps kept under handles.
using System.Collections.Generic;
using System.Drawing;

namespace JczImageLib
{
    public struct QIL_ID
    {
        private readonly int m_nId;

        private QIL_ID(int nId)
        {
            m_nId = nId;
        }

        public static implicit operator QIL_ID(int nId)
        {
            return new QIL_ID(nId);
        }

        public static implicit operator int(QIL_ID id)
        {
            return id.m_nId;
        }
    }

    public static class QilDll
    {
        public struct QIL_POINTF
        {
            public double x;
            public double y;
        }

        public struct QIL_RECTF
        {
            public double x;
            public double y;
            public double w;
            public double h;
        }

        public class CQilSearchResult
        {
            public double fOriginX;
            public double fOriginY;
        }

        private static readonly Dictionary<int, Bitmap> m_Images = new Dictionary<int, Bitmap>();
        private static int m_nLastId = 0;

        internal static QIL_ID AddImage(Bitmap bmp)
        {
            m_nLastId += 1;
            m_Images[m_nLastId] = bmp;
            return m_nLastId;
        }

        internal static Bitmap GetBitmap(QIL_ID id)
        {
            Bitmap bmp;
            return m_Images.TryGetValue(id, out bmp) ? bmp : null;
        }

        internal static void SetBitmap(QIL_ID id, Bitmap bmp)
        {
            m_Images[id].Dispose();
            m_Images[id] = bmp;
        }

        public static QIL_ID QIL_LoadImage(string fileName)
        {
            using (Bitmap bmp = new Bitmap(JczTool.JFileTool.LocalPath(fileName)))
            {
                return AddImage(new Bitmap(bmp));
            }
        }

        public static int QIL_GetImageWidth(QIL_ID id)
        {
            Bitmap bmp = GetBitmap(id);
            return bmp == null ? 0 : bmp.Width;
        }

        public static int QIL_GetImageHeight(QIL_ID id)
        {
            Bitmap bmp = GetBitmap(id);
            return bmp == null ? 0 : bmp.Height;
        }

        public static void QIL_GetImageCopy(QIL_ID src, ref QIL_ID dst)
        {
            Bitmap bmp = GetBitmap(src);
            dst = bmp == null ? (QIL_ID)0 : AddImage(new Bitmap(bmp));
        }

        public static void QIL_GetDisplayImageCopy(int displayId, ref QIL_ID dst)
        {
            QIL_GetImageCopy(QilDisplay.m_Displays[displayId].Image, ref dst);
        }

        public static void QIL_FreeImage(QIL_ID id)
        {
            Bitmap bmp = GetBitmap(id);
            if (bmp != null)
            {
                bmp.Dispose();
                m_Images.Remove(id);
            }
        }
    }

    // 相机替身：以一张图片文件充当相机，每次取像得到它的一张新图像
    public class QilCamera
    {
        private readonly string m_strFile;

        public QilCamera(string fileName)
        {
            m_strFile = fileName;
        }

        public QIL_ID Grab()
        {
            return QilDll.QIL_LoadImage(m_strFile);
        }
    }
}
