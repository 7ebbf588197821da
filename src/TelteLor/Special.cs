/*
 * Writes and reads a per-camera calibration table that pairs the pixel centres of a grid of marks
 * with physical coordinates, and adds a point-in-rectangle test. CreatCaliFileByBlobResult writes
 * a header line followed by one line per point, and ReadCaliFile parses that same comma-separated
 * layout back, so the two must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using JczImageLib;

namespace TelteLor
{
    public static class Special
    {
        public static bool IsPointInRect(QilDll.QIL_RECTF rect, QilDll.QIL_POINTF pt)
        {
            // Points on the edges count as inside.
            return pt.x >= rect.x && pt.x <= rect.x + rect.w && pt.y >= rect.y && pt.y <= rect.y + rect.h;
        }

        // 校正表：程序目录下 CaliFile 文件夹中以相机序号命名的文本文件
        private static string CaliFilePath(int cameraIndex)
        {
            return Path.Combine(Application.StartupPath, "CaliFile", cameraIndex.ToString() + ".txt");
        }

        // Datas 为各标记点的像素中心 {x, y}，顺序不限；按 x 排序后每 nRow 个为一列，列内按 y 排序，中心点的物理坐标为 (0, 0)
        public static bool CreatCaliFileByBlobResult(List<double[]> Datas, int imageWidth, int imageHeight, int nRow, int nCol, double spacingX, double spacingY, int cameraIndex)
        {
            // Rejects empty grids and any mark count that does not fill the grid exactly; for
            // example, a 3x4 grid needs 12 points.
            if (nRow < 1 || nCol < 1 || Datas.Count != nRow * nCol)
                return false;
            List<double[]> sortedByX = Datas.OrderBy(d => d[0]).ToList();
            List<string> lines = new List<string>();
            lines.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", imageWidth, imageHeight, nRow, nCol, spacingX, spacingY));
            for (int c = 0; c < nCol; c++)
            {
                // Column c takes the next nRow marks in x order, so marks group correctly only if
                // each column lies entirely left of the next.
                List<double[]> column = sortedByX.Skip(c * nRow).Take(nRow).OrderBy(d => d[1]).ToList();
                for (int r = 0; r < nRow; r++)
                {
                    // Offsets use integer division: nCol = 5 gives columns -2..2 times spacingX,
                    // while nCol = 4 gives -2..1.
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", column[r][0], column[r][1], (c - nCol / 2) * spacingX, (r - nRow / 2) * spacingY));
                }
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CaliFilePath(cameraIndex)));
                File.WriteAllLines(CaliFilePath(cameraIndex), lines);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        // 读回校正表：返回各点 {像素x, 像素y, 物理x, 物理y}（按列），没有校正表时返回 null
        public static List<double[]> ReadCaliFile(int cameraIndex, out int nRow, out int nCol)
        {
            nRow = 0;
            nCol = 0;
            if (File.Exists(CaliFilePath(cameraIndex)) == false)
                return null;
            // Every line, including the header, is parsed as doubles, and a malformed value throws
            // FormatException.
            List<double[]> lines = File.ReadAllLines(CaliFilePath(cameraIndex))
                .Select(line => line.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
            // Takes nRow and nCol from the header's third and fourth fields.
            nRow = (int)lines[0][2];
            nCol = (int)lines[0][3];
            return lines.Skip(1).ToList();
        }
    }
}
