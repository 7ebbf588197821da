/*
 * Collects image-space calibration points for one camera and passes them, with image size, grid
 * row and column counts and physical spacings, to Special.CreatCaliFileByBlobResult. Points come
 * either from a generated or file-loaded grid of green squares named "Pos0", "Pos1"…, or from
 * pattern searches inside a red "FindROI" rectangle, whose blue "ResultRect" squares are recorded
 * per area into CaliList. The display graphics are the shared state: handlers find squares again
 * by name, so names and counters must stay in step. UserSetCali_Load must run first, because it
 * creates qilDisplay1 and reads the image size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JczImageLib;

namespace TelteLor
{
    public partial class UserSetCali : Form
    {
        /// <summary>
        /// qilDisplay1 is not created here; it exists only after UserSetCali_Load has called
        /// AddDisplay, so no member may touch it before the form loads.
        /// </summary>
        public UserSetCali()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Builds the image display in code and puts it in panel1; with Dock set to Fill, the
        /// Location and Size given below are replaced by the panel's bounds.
        /// </summary>
        private void AddDisplay()
        {
            qilDisplay1 = new JczImageLib.QilDisplay();
            qilDisplay1.BackColor = System.Drawing.SystemColors.MenuHighlight;
            qilDisplay1.Camera = null;
            qilDisplay1.Dock = System.Windows.Forms.DockStyle.Fill;
            qilDisplay1.DisableZoom = false;
            qilDisplay1.EditPointfList = null;
            qilDisplay1.EnableBoxPick = false;
            qilDisplay1.EnableScaleLine = false;
            qilDisplay1.FrameUpdateTime = 100;
            qilDisplay1.Location = new System.Drawing.Point(48, 34);
            qilDisplay1.Margin = new System.Windows.Forms.Padding(0);
            qilDisplay1.MinScaleLineDis = 0.5D;
            qilDisplay1.Name = "qilDisplay1";
            qilDisplay1.ScaleLineBaseHeight = 10;
            qilDisplay1.ScaleLineValueDisCount = 10;
            qilDisplay1.ScaleLineValueTextHeight = 18;
            qilDisplay1.ShowAutoExposure = false;
            qilDisplay1.ShowCameraParam = false;
            qilDisplay1.ShowUserDefend = false;
            qilDisplay1.Size = new System.Drawing.Size(433, 371);
            qilDisplay1.TabIndex = 0;
            qilDisplay1.UpdataTimeCount = 0;
            this.panel1.Controls.Add(qilDisplay1);
        }
        /// <summary>
        /// Image handle shown when no camera is set; its width and height become the image size
        /// that is passed to the calibration file.
        /// </summary>
        public QIL_ID Image;
        /// <summary>
        /// When set before the form loads, the display runs live from this camera instead of
        /// showing Image.
        /// </summary>
        public QilCamera QilCamera = null;
        public int CameraIndex { get; set; } = 0;
        /// <summary>
        /// Side length, in image pixels, of every marker square drawn here, and the length of the
        /// cross lines; each stored point is the square's top-left corner plus half this length.
        /// </summary>
        public double DrawLength { get ; set; } = 50;



        /// <summary>
        /// Chooses the image source, records its size and seeds the pixel-centre boxes with the
        /// image centre. A 2448 x 2048 image gives 1224 and 1024; the boxes allow at most 10000, so
        /// half of either side must stay within that.
        /// </summary>
        private void UserSetCali_Load(object sender, EventArgs e)
        {
            AddDisplay();
            if (this.QilCamera != null)
            {
                this.qilDisplay1.ShowCameraParam = true;
                this.qilDisplay1.Camera = this.QilCamera;
                this.qilDisplay1.StartLive();
                this.qilDisplay1.StaticGraphicsClear();
                this.qilDisplay1.InteractiveGraphicsClear();
                this.qilDisplay1.ZoomFit();
                this.qilDisplay1.Invalidate();

                // In live mode the size is taken from the display's current image, not from Image.
                m_nImageWidth = JczImageLib.QilDll.QIL_GetImageWidth(qilDisplay1.Image);
                m_nImageHeight = JczImageLib.QilDll.QIL_GetImageHeight(qilDisplay1.Image);
            }
            else
            {
                qilDisplay1.Image = this.Image;
                m_nImageWidth = JczImageLib.QilDll.QIL_GetImageWidth(this.Image);
                m_nImageHeight = JczImageLib.QilDll.QIL_GetImageHeight(this.Image);

            }

            nudPcenX.Value = (decimal)m_nImageWidth / 2;
            nudPcenY.Value = (decimal)m_nImageHeight / 2;
            qilDisplay1.ZoomFit();
            // Only width and height are set; x and y keep the zero from the field initializer, so
            // the starting search rectangle is 200 x 200 at the image origin.
            SearchRect.w = 200;
            SearchRect.h = 200;
        }

    
        /// <summary>
        /// Image size in pixels, set once on load and passed unchanged to every calibration-file
        /// call.
        /// </summary>
        int m_nImageWidth = 0;
        int m_nImageHeight = 0;





        /// <summary>
        /// Loads the camera's stored point list and draws each point as a square named "Pos" plus
        /// its list index, so btCreatCaliFile_Click can read the squares back in the same order
        /// after the user moves them.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            List<double[]> Datas = Special.ReadCaliFile(this.CameraIndex, out int nRow, out int nCol);
            if (Datas == null)
            {
                MessageBox.Show("相机" + this.CameraIndex.ToString() + "没有校正文件");
                return;
            }
            // The row and column counts come from the file, so the later read-back loop covers
            // exactly nRow * nCol names.
            m_nRow = nRow;
            m_nCol = nCol;
            QilDll.QIL_RECTF rect;
            rect.w = DrawLength;
            rect.h = DrawLength;
            qilDisplay1.InteractiveGraphicsClear();
            for (int k = 0; k < Datas.Count; k++)
            {
                // Centres the square on the stored point: a point at (300, 200) with DrawLength 50
                // gives a corner at (275, 175).
                rect.x = Datas[k][0] - DrawLength / 2;
                rect.y = Datas[k][1] - DrawLength / 2;
                qilDisplay1.InteractiveGraphicsAddRect(rect, Color.Green, "Pos" + k.ToString());
            }
            qilDisplay1.Invalidate();
        }


        /// <summary>
        /// Grid size and physical spacing of the last grid drawn or loaded; btCreatCaliFile_Click
        /// uses the counts to know how many "Pos" squares to read.
        /// </summary>
        int m_nRow=0;
        int m_nCol=0;
        double m_dSpacingX = 0;
        double m_dSpacingY = 0;








        /// <summary>
        /// Reads the grid settings from the panel; the Y pixel spacing is the distance between rows
        /// and the X spacing the distance between columns.
        /// </summary>
        private void btAddPos_Click(object sender, EventArgs e)
        {
            int nRow = (int)nudRow.Value;
            int nCol = (int)nudCol.Value;
            double dRowDist = (double)nudPdistY.Value;
            double dColDist = (double)nudPdistX.Value;
            QilDll.QIL_POINTF CenPt;
            CenPt.x = (double)nudPcenX.Value;
            CenPt.y = (double)nudPcenY.Value;

            AddPos(nRow,nCol,dRowDist,dColDist,CenPt);
        }

     

        /// <summary>
        /// Draws an nRow x nCol grid of squares centred on CenPt and replaces all interactive
        /// graphics. Both counts must be odd so one column and one row fall exactly on the centre;
        /// with an even count nothing is drawn and m_nRow and m_nCol keep their old values.
        /// </summary>
        private void AddPos(int nRow, int nCol, double dRowDist, double dColDist, QilDll.QIL_POINTF CenPt)
        {
            QilDll.QIL_RECTF rect;
            rect.w = DrawLength;

            rect.h = DrawLength;
  
            if (nRow % 2 != 0 && nCol % 2 != 0)//必须是奇数
            {
                m_nRow = nRow;
                m_nCol = nCol;
                qilDisplay1.InteractiveGraphicsClear();
                // Offsets are measured from the middle index nCol / 2. With nCol 3, dColDist 100,
                // centre x 500 and DrawLength 50, columns 0, 1 and 2 get corner x 375, 475 and
                // 575.
                for (int n = 0; n < nCol; n++)
                {
                    if (n < (nCol / 2))
                    {
                        rect.x = CenPt.x - ((nCol / 2) - n) * dColDist - DrawLength / 2;
                    }
                    else if (n == (nCol / 2))
                    {
                        rect.x = CenPt.x - DrawLength / 2;
                    }
                    else
                    {
                        rect.x = CenPt.x + (n - (nCol / 2)) * dColDist - DrawLength / 2;
                    }

                    // Rows use the same scheme as columns around nRow / 2, so squares are evenly
                    // spaced above and below the centre row.
                    for (int m = 0; m < nRow; m++)
                    {
                        if (m < (nRow / 2))
                        {
                            rect.y = CenPt.y - ((nRow / 2) - m) * dRowDist - DrawLength / 2;
                        }
                        else if (m == (nRow / 2))
                        {
                            rect.y = CenPt.y - DrawLength / 2;
                        }
                        else
                        {
                            rect.y = CenPt.y + (m - (nRow / 2)) * dRowDist - DrawLength / 2;
                        }
                        // Names are numbered column by column: with nRow 3, column 1 row 2 is
                        // "Pos5". btCreatCaliFile_Click reads them in this same order.
                        qilDisplay1.InteractiveGraphicsAddRect(rect, Color.Green, "Pos" + (n * nRow + m).ToString());
                    }
                }
                qilDisplay1.Invalidate();
            }
        }

        /// <summary>
        /// Turns the "Pos" squares back into square-centre points and creates the calibration file;
        /// on success the dialog closes with OK.
        /// </summary>
        private void btCreatCaliFile_Click(object sender, EventArgs e)
        {
            m_dSpacingX = (double)nudSdistX.Value;
            m_dSpacingY = (double)nudSdistY.Value;

            QilDll.QIL_RECTF rect;
            // Both counts stay zero until AddPos or button10_Click has set them, and then an empty
            // list is passed on.
            int nCount = m_nRow * m_nCol;
            List<double[]> Datas = new List<double[]>();
            for (int n = 0; n < nCount; n++)
            {
                double[] data = new double[2];
                // A name that is not found leaves its entry at (0, 0), so the list still holds
                // exactly nCount entries in name order.
                if (qilDisplay1.GetInteractiveGraphicsRectByName("Pos" + n.ToString(), out rect))
                {

                    data[0] = rect.x + rect.w / 2;
                    data[1] = rect.y + rect.h / 2;

                }
                Datas.Add(data);

            }



            // The points are passed together with the image size, grid counts, physical spacings
            // and the camera index, which selects the file being written.
            bool ret = TelteLor.Special.CreatCaliFileByBlobResult(Datas,m_nImageWidth, m_nImageHeight, m_nRow, m_nCol, m_dSpacingX, m_dSpacingY, this.CameraIndex);
            if(ret == false)
            {
                MessageBox.Show("生成校正文件失败");
                return;
            }
            DialogResult = DialogResult.OK;
        }






        /// <summary>
        /// Last search rectangle taken from the "FindROI" graphic; button6_Click copies it into
        /// each recorded area.
        /// </summary>
        QilDll.QIL_RECTF SearchRect = new QilDll.QIL_RECTF();

        /// <summary>
        /// Count of "ResultRect" squares made since the last reset; it is both the next name suffix
        /// and the upper bound of the read-back loop in button6_Click.
        /// </summary>
        int m_nCurrentAreaIndex = 0;
        /// <summary>
        /// Saves the current "FindROI" rectangle, then removes every interactive graphic and
        /// redraws only that rectangle, so earlier result squares disappear and numbering restarts
        /// at "ResultRect0".
        /// </summary>
        private void ResetSearchRect()
        {
            qilDisplay1.GetInteractiveGraphicsRectByName("FindROI", out SearchRect);
            m_nCurrentAreaIndex = 0;
            qilDisplay1.InteractiveGraphicsClear();
            qilDisplay1.InteractiveGraphicsAddRect(SearchRect, Color.Red, "FindROI");
            this.qilDisplay1.Invalidate();
        }
        private void button1_Click(object sender, EventArgs e)
        {
            ResetSearchRect();
        }

        /// <summary>
        /// One recorded search area: the rectangle searched and the accepted points, held as two
        /// parallel lists where the square and its centre share an index.
        /// </summary>
        public class CaliDataMes
        {
            public CaliDataMes()
            {
                SearchRect = new QilDll.QIL_RECTF();
                SearchResultRect = new List<QilDll.QIL_RECTF>();
                SearchResultCen = new List<QilDll.QIL_POINTF>();
            }

            public QilDll.QIL_RECTF SearchRect;
            public List<QilDll.QIL_RECTF> SearchResultRect;
            public List<QilDll.QIL_POINTF> SearchResultCen;
        }
        /// <summary>
        /// Trains a search pattern on a copy of the displayed image, saves it under ModelPattern
        /// with a name the user confirms, then lets the user pick the pattern for searching. Any
        /// exception is caught and shown as a message.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                JczImageLib.FormNewSearchPattern pF = new JczImageLib.FormNewSearchPattern();
                QIL_ID ImageCopy = 0;
                QilDll.QIL_GetImageCopy(qilDisplay1.Image, ref ImageCopy);
                pF.Image = ImageCopy;
                if (pF.ShowDialog() == DialogResult.OK)
                {
                    string ModelPatternFolder = Application.StartupPath + "\\ModelPattern";
                    JczTool.JFileTool.IsFolderExistOrCreate(ModelPatternFolder);//检查文件夹是否存在，不存在则创建此文件夹
                    string[] FileList = JczTool.JFileTool.GetAllFileInFolder(ModelPatternFolder, "*.img");
                    string[] FileNameList = null;
                    if (FileList != null)
                    {
                        FileNameList = new string[FileList.Length];
                        for (int n = 0; n < FileList.Length; n++)
                        {
                            FileNameList[n] = System.IO.Path.GetFileNameWithoutExtension(FileList[n]).ToLower();
                        }
                    }
                    // Proposes the first free "patternN" name: if pattern1 and pattern2 files
                    // exist, the proposal is pattern3; with no file list it stays pattern1.
                    string NewName = "pattern1";
                    if (FileList != null)
                    {
                        for (int n = 1; n < 10000; n++)
                        {
                            NewName = "pattern" + n.ToString();
                            bool isExist = false;
                            for (int n1 = 0; n1 < FileList.Length; n1++)
                            {
                                if (FileNameList[n1] == NewName)
                                {
                                    isExist = true;
                                    break;
                                }
                            }
                            if (isExist == false)
                                break;
                        }
                    }
                    // Asks for a name until one is accepted; an existing name is used only after
                    // the overwrite prompt gets Yes, otherwise the prompt repeats. Cancelling
                    // returns without training.
                    while (true)
                    {

                        JczImageLib.FormInputOne pInputForm = new JczImageLib.FormInputOne();
                        pInputForm.m_strTitle = JczTool.JLangFile.Str("INPUTNEWSERACHPATTERNNAME", "Input the new search pattern name");
                        pInputForm.m_strPrompt = JczTool.JLangFile.Str("NAME", "Name");
                        pInputForm.m_strUnit = "";
                        pInputForm.StartPosition = FormStartPosition.CenterScreen;
                        pInputForm.m_strText = NewName;
                        pInputForm.StartPosition = FormStartPosition.CenterScreen;
                        if (pInputForm.ShowDialog() == DialogResult.OK)
                        {
                            bool bHas = false;
                            if (FileList != null)
                            {
                                for (int n = 0; n < FileList.Length; n++)
                                {
                                    if (FileNameList[n] == pInputForm.m_strText)
                                    {
                                        bHas = true;
                                        break;
                                    }
                                }
                            }
                            if (bHas && MessageBox.Show(JczTool.JLangFile.Str("PATTERNALREADYEXIST", "The pattern already is exist,overwrite it?"), JczTool.JLangFile.Str("WARNING", "Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                                continue;
                            NewName = pInputForm.m_strText;
                            break;

                        }
                        else
                        {
                            return;
                        }
                    }

       

                    // Training uses a second copy of the displayed image; a zero handle means the
                    // copy failed and training stops.
                    JczImageLib.QIL_ID outputImage = 0;
                    JczImageLib.QilDll.QIL_GetImageCopy(qilDisplay1.Image, ref outputImage);
                    if (outputImage == 0)//输出输入图像不正常
                    {
                        System.Windows.Forms.MessageBox.Show("Current input image is null");
                        return;
                    }

                    JczImageLib.Extend_Wlf.WQilSearchPatternTool pQilSearchPatternTool = new JczImageLib.Extend_Wlf.WQilSearchPatternTool();
                    pQilSearchPatternTool.SetTrainImage(outputImage);
                    pQilSearchPatternTool.FindLineMode = pF.m_bLineExtend;
                    if (pF.m_bLineExtend)
                    {
                        pQilSearchPatternTool.SetTrainRectAffine(pF.m_rectTrain, pF.m_drectTrainAngle);
                        pQilSearchPatternTool.EnabelAffineRect = true;
                    }
                    else
                    {
                        pQilSearchPatternTool.SetTrainRect(pF.m_rectTrain);
                    }
                    pQilSearchPatternTool.SetTrainOrigin(pF.m_pTrainOrigin, pF.m_pTrainOriginXLen, pF.m_pTrainOriginYLen, pF.m_pTrainOriginAng);
                    pQilSearchPatternTool.SetPatternParam(pF.m_nPatternType, pF.m_ptCen, pF.m_dParam1, pF.m_dParam2, pF.m_dParam3, pF.m_dParam4);
                    pQilSearchPatternTool.ModelIsExtend = pF.m_bCirlceExtend;
                    pQilSearchPatternTool.AimIsWhite = pF.m_bAimIsWhite;
                    pQilSearchPatternTool.EnableOptimize = pF.m_bOptimizeEnable;
                    pQilSearchPatternTool.OptimizeMode = pF.m_nOptimizeMode;
                    pQilSearchPatternTool.OptimizeCount = pF.m_nOptimizeCount;

                    // With optimisation on, the training image is replaced by an enhanced copy of
                    // what the display shows; an error message from the enhancement ends the
                    // handler silently.
                    if (pQilSearchPatternTool.EnableOptimize)
                    {
                        //将图像根据设定进行特征增强
                        QIL_ID RetImage = 0;
                        QilDll.QIL_GetDisplayImageCopy(qilDisplay1.DisplayID, ref RetImage);
                        string ErrMes = null;
                        RetImage = JczImageLib.Extend_Wlf.WImage.ImageOptimize(pQilSearchPatternTool.OptimizeMode, pQilSearchPatternTool.OptimizeCount, RetImage, out ErrMes);
                        if (!string.IsNullOrEmpty(ErrMes))
                        {
                            return;
                        }

                        // The binary tool receives the enhanced image, that image is freed, and
                        // the binary output becomes the new training image.
                        if (pQilSearchPatternTool.EnBinary == true)
                        {//需要二值化
                            JczImageLib.QilImageBinaryTool pQilImageBinaryTool = new QilImageBinaryTool();
                            pQilImageBinaryTool.AutoBinary = true;
                            pQilImageBinaryTool.SetInputImage(RetImage);
                            JczImageLib.QilDll.QIL_FreeImage(RetImage);
                            RetImage = pQilImageBinaryTool.GetOutputImage();
                      
                            pQilImageBinaryTool.Dispose();
                        }
                        pQilSearchPatternTool.SetTrainImage(RetImage);
                    }
                    //正式训练模板
                    //此模板的精度一定要设置最高，0，否则会有重复匹配的结果，后续也会出现问题
                    pQilSearchPatternTool.SearchAcuracy = 0;
                    pQilSearchPatternTool.Train();

 
                    // The file name is the chosen name plus ".img" in ModelPattern; button3_Click
                    // rebuilds this path from the button caption.
                    pQilSearchPatternTool.SaveParamToFile(ModelPatternFolder + "\\" +NewName+".img");
   

                    JczImageLib.FormSelectSearchPattern pSelForm = new JczImageLib.FormSelectSearchPattern();
                    pSelForm.StrLibFolder = (ModelPatternFolder);
                    pSelForm.StrCurModelName = NewName;
                    pSelForm.StartPosition = FormStartPosition.CenterScreen;
                    if (pSelForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(pSelForm.StrCurModelName))
                        {
                            string fileName = System.Windows.Forms.Application.StartupPath + "\\ModelPattern\\" + pSelForm.StrCurModelName + ".img";
                            if (pQilSearchPatternTool.LoadParamFromFile(fileName) == false)
                            {
                                System.Windows.Forms.MessageBox.Show("Load " + fileName + " fail");
                            }
                            else
                            {
                                // The selected pattern name is kept only in button3's caption
                                // after the "Find->\r" prefix, which button3_Click strips to find
                                // the file.
                                button3.Text = "Find->\r" + pSelForm.StrCurModelName;
                            }
                        }


                    }



                }
            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show("ERR:" + e1.Message);
            }
        }










        /// <summary>
        /// Searches the displayed image for the pattern named in button3's caption and marks each
        /// hit with a blue square, numbering them from "ResultRect0". ResetSearchRect runs first,
        /// so old result squares are cleared and the counter starts at zero.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ResetSearchRect();


            if (qilDisplay1.Image == 0)
            {
                MessageBox.Show("Null Image");
                return;
            }

            // This local hides the field of the same name; the field has just been refreshed by
            // ResetSearchRect. The full image is the fallback when "FindROI" cannot be read.
            QilDll.QIL_RECTF SearchRect = new QilDll.QIL_RECTF();
            SearchRect.x = 0; SearchRect.y = 0;
            SearchRect.w = QilDll.QIL_GetImageWidth(qilDisplay1.Image);
            SearchRect.h = QilDll.QIL_GetImageHeight(qilDisplay1.Image);

            try
            {
                if (qilDisplay1.GetInteractiveGraphicsRectByName("FindROI", out JczImageLib.QilDll.QIL_RECTF dRect) == false)
                {
                    MessageBox.Show("Get Rect Fail");
                }
                else
                {
                    SearchRect = dRect;
                }
            }
            catch
            {
                MessageBox.Show("Get Rect Fail");
            }






            try
            {
                JczImageLib.Extend_Wlf.WQilSearchPatternTool MyPattern = new JczImageLib.Extend_Wlf.WQilSearchPatternTool();
                MyPattern.LoadParamFromFile(Application.StartupPath + "\\ModelPattern\\" + button3.Text.Replace("Find->\r", "") + ".img");
                if (MyPattern.IsTrained())//已训练成功
                {
                    MyPattern.SetSearchRect(SearchRect);//设置查找范围
                    //模板查找
                    MyPattern.GetPatternParam_Extend();


                    QIL_ID _src_img = 0;
                    QilDll.QIL_GetImageCopy(qilDisplay1.Image, ref _src_img);

                    MyPattern.SetInputImage(_src_img);
                    MyPattern.Run_Extend(false, qilDisplay1);

                    // After the loop m_nCurrentAreaIndex equals the hit count, which lets
                    // button6_Click read every result square by name.
                    if (MyPattern.SearchResultCount > 0)
                    {
                        this.listBox1.Items.Add("SearchResultCount:" + MyPattern.SearchResultCount);
                        QilDll.QIL_RECTF rt = new QilDll.QIL_RECTF();
                        rt.w = DrawLength;
                        rt.h = DrawLength;

                        for (int n = 0; n < MyPattern.SearchResultCount; n++)
                        {
                            QilDll.CQilSearchResult R1 = MyPattern.SearchResultList[n];

                            // Each square is centred on the hit's origin, so the centre later
                            // recovered from the square equals that origin unless the user moves
                            // it.
                            rt.x = R1.fOriginX - rt.w / 2;
                            rt.y = R1.fOriginY - rt.h / 2;
                            qilDisplay1.InteractiveGraphicsAddRect(rt, Color.Blue, "ResultRect" + n.ToString());
                            m_nCurrentAreaIndex += 1;
                        }

                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Pattern is not Train!");
                }
                // The tool is disposed only when no exception occurs before this point; the image
                // copy is handed to the tool.
                MyPattern.Dispose();
            }
            catch (Exception e2)
            {
                MessageBox.Show("err:" + e2.Message);
            }

            this.qilDisplay1.Invalidate();
        }

        /// <summary>
        /// Lets the user choose a stored pattern, with a copy of the displayed image given to the
        /// chooser; the choice is stored in button3's caption for button3_Click.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            JczImageLib.QIL_ID outputImage = 0;
            JczImageLib.QilDll.QIL_GetDisplayImageCopy(qilDisplay1.DisplayID, ref outputImage);

            // 加载模板

            JczImageLib.FormSelectSearchPattern pSelForm = new JczImageLib.FormSelectSearchPattern();
            pSelForm.StrLibFolder = (System.Windows.Forms.Application.StartupPath + "\\ModelPattern");
            pSelForm.SrcImage = outputImage;
            if (pSelForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(pSelForm.StrCurModelName))
                {
                    button3.Text = "Find->\r" + pSelForm.StrCurModelName;
                }

            }
        }


        /// <summary>
        /// Adds one blue square at the image origin with the next "ResultRect" number for the user
        /// to drag onto a point the search missed; raising the counter brings it into the next
        /// recording.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            QilDll.QIL_RECTF rt = new QilDll.QIL_RECTF();
            rt.w = DrawLength;
            rt.h = DrawLength;

            qilDisplay1.InteractiveGraphicsAddRect(rt, Color.Blue, "ResultRect" + m_nCurrentAreaIndex.ToString());
            this.qilDisplay1.Invalidate();
            m_nCurrentAreaIndex += 1;
        }






        /// <summary>
        /// Recorded search areas in recording order; their order and point order set the order of
        /// the calibration point list.
        /// </summary>
        List<CaliDataMes> CaliList = new List<CaliDataMes>();
        /// <summary>
        /// Records the current search area with the centres of the "ResultRect" squares now on
        /// display. The first area keeps centres inside its own rectangle; each later area keeps
        /// only centres that lie in no earlier area's rectangle, so a point in overlapping regions
        /// is counted once.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            int nCount = CaliList.Count;
            CaliDataMes CaliData = new CaliDataMes();
            CaliData.SearchRect = SearchRect;
            for (int n = 0; n < m_nCurrentAreaIndex; n++)
            {
                QilDll.QIL_RECTF rect;
                QilDll.QIL_POINTF cenPt;
                if (qilDisplay1.GetInteractiveGraphicsRectByName("ResultRect" + n.ToString(), out rect))
                {
                    cenPt.x = rect.x + rect.w / 2;
                    cenPt.y = rect.y + rect.h / 2;
                    if (nCount > 0)
                    {
                        if (CaliList.All(c => Special.IsPointInRect(c.SearchRect, cenPt) == false))
                        {
                            CaliData.SearchResultRect.Add(rect);
                            CaliData.SearchResultCen.Add(cenPt);
                        }
                    }
                    else
                    {
                        if (Special.IsPointInRect(CaliData.SearchRect, cenPt))
                        {
                            CaliData.SearchResultRect.Add(rect);
                            CaliData.SearchResultCen.Add(cenPt);
                        }
                    }

                }
            }

            CaliList.Add(CaliData);
            // Combo entries are added in step with CaliList, so a combo index is also a CaliList
            // index for button8_Click and button9_Click.
            this.comboBox1.Items.Add((nCount + 1).ToString() + "号搜索区域");
            this.comboBox1.SelectedIndex = comboBox1.Items.Count - 1;

            int nNewCount = CaliList.Count;
            listBox1.Items.Add("区域" + nNewCount.ToString() + "有效校正点数：" + CaliList[nNewCount - 1].SearchResultCen.Count);

            DrawStaticCurveByCaliData(nNewCount-1);
        }

        /// <summary>
        /// Shows one area as fixed green marks: its rectangle and a cross at each point. Only
        /// interactive graphics are cleared, so repeated calls build up marks for several areas.
        /// </summary>
        void DrawStaticCurveByCaliData(int nIndex)
        {
            int nCount = CaliList.Count;
            if (nIndex < nCount)
            {
                qilDisplay1.InteractiveGraphicsClear();
                qilDisplay1.StaticGraphicsAddRect(CaliList[nIndex].SearchRect, Color.Green);
                int nSearchCount = CaliList[nIndex].SearchResultCen.Count;
                for (int m = 0; m < nSearchCount; m++)
                {
                    qilDisplay1.StaticGraphicsAddCrossLine(CaliList[nIndex].SearchResultCen[m], this.DrawLength, Color.Green);
                }
                qilDisplay1.Invalidate();
            }
        }

        /// <summary>
        /// Shows one area for editing: static marks are cleared, the rectangle is drawn in red and
        /// each point's square becomes an interactive "ResultRect" whose number is its list index,
        /// which button9_Click depends on.
        /// </summary>
        void DrawInterCurveByCaliData(int nIndex)
        {
            int nCount = CaliList.Count;
            if (nIndex >= 0 && nIndex < nCount)
            {
                qilDisplay1.StaticGraphicsClear();
                qilDisplay1.StaticGraphicsAddRect(CaliList[nIndex].SearchRect, Color.Red);
                int nSearchCount = CaliList[nIndex].SearchResultCen.Count;
                for (int m = 0; m < nSearchCount; m++)
                {
                    qilDisplay1.InteractiveGraphicsAddRect(CaliList[nIndex].SearchResultRect[m], Color.Red, "ResultRect" + m.ToString());
                }
                qilDisplay1.Invalidate();
            }
        }

        /// <summary>
        /// Flattens all areas into {x, y} pairs, area by area in recording order, points in stored
        /// order; two areas of 100 and 125 points give 225 entries.
        /// </summary>
        List<double[]> GetCaliData()
        {
            List<double[]> CaliDatas = new List<double[]>();
            int nCount = CaliList.Count;
            for (int n = 0; n < nCount; n++)
            {
                int nSearchCount = CaliList[n].SearchResultCen.Count;
                double[] Data = new double[2];
                for (int m = 0; m < nSearchCount; m++)
                {
                    Data = new double[2];
                    Data[0] = CaliList[n].SearchResultCen[m].x;
                    Data[1] = CaliList[n].SearchResultCen[m].y;
                    CaliDatas.Add(Data);
                }
            }
            return CaliDatas;
        }
        /// <summary>
        /// Creates the calibration file from the recorded areas using the current grid settings.
        /// The total point count must equal rows times columns, 225 for 15 x 15; otherwise only
        /// both counts are logged.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            int nRow = (int)nudRow.Value;
            int nCol = (int)nudCol.Value;
            m_nRow = nRow;
            m_nCol = nCol;
            m_dSpacingX = (double)nudSdistX.Value;
            m_dSpacingY = (double)nudSdistY.Value;
            int nCount = m_nRow * m_nCol;


            List<double[]> CaliDatas = GetCaliData();
            if (CaliDatas.Count == nCount)
            {
                bool ret = Special.CreatCaliFileByBlobResult(CaliDatas, m_nImageWidth, m_nImageHeight, m_nRow, m_nCol, m_dSpacingX, m_dSpacingY, this.CameraIndex);
                MessageBox.Show("生成校正文件-->" + ret.ToString());
            }
            else
            {
                listBox1.Items.Add("全部有效校正点数：" + CaliDatas.Count + " 需要校正点数：" + nCount);
            }

        }

        /// <summary>
        /// A value of -1, meaning nothing is selected, is ignored by DrawInterCurveByCaliData.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            //显示区域标记
            int nIndex = comboBox1.SelectedIndex;
            DrawInterCurveByCaliData(nIndex);
        }

        /// <summary>
        /// Writes back squares the user moved after button8_Click. Square n replaces point n of the
        /// selected area only when its new centre lies inside that area's rectangle; otherwise the
        /// stored point stays. The selected combo index is used directly as a CaliList index.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {

            int nCount = CaliList.Count;
            int nIndex = comboBox1.SelectedIndex;
            int nSearchCount = CaliList[nIndex].SearchResultRect.Count;
            for (int n = 0; n < nSearchCount; n++)
            {
                QilDll.QIL_RECTF rect;
                QilDll.QIL_POINTF cenPt;
                if (qilDisplay1.GetInteractiveGraphicsRectByName("ResultRect" + n.ToString(), out rect))
                {
                    cenPt.x = rect.x + rect.w / 2;
                    cenPt.y = rect.y + rect.h / 2;
                    if (nCount > 0)
                    {
                        for (int m = 0; m < nCount; m++)
                        {
                            if (Special.IsPointInRect(CaliList[m].SearchRect, cenPt))
                            {
                                if (nIndex == m)
                                {
                                    CaliList[nIndex].SearchResultRect[n] = rect;
                                    CaliList[nIndex].SearchResultCen[n] = cenPt;
                                }
                            }
                        }

                    }
                }
            }
            // Redraws the selected area as fixed marks, which also removes the editable squares.
            DrawStaticCurveByCaliData(nIndex);

        }

        /// <summary>
        /// Because DrawStaticCurveByCaliData never clears static graphics, drawing each area in
        /// turn leaves every recorded area and point on display at once.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            int nCount = CaliList.Count;
            for (int n = 0; n < nCount; n++)
                 DrawStaticCurveByCaliData(n);
        }
    }
}
