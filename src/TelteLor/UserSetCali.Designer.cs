namespace TelteLor
{
    partial class UserSetCali
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button10 = new System.Windows.Forms.Button();
            this.nudCol = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.nudRow = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.btCreatCaliFile = new System.Windows.Forms.Button();
            this.btAddPos = new System.Windows.Forms.Button();
            this.nudSdistY = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudSdistX = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.nudScenY = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.nudScenX = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudPdistY = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.nudPdistX = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.nudPcenY = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.nudPcenX = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button9 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button11 = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSdistY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSdistX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScenY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScenX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPdistY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPdistX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPcenY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPcenX)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(739, 673);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button10);
            this.panel2.Controls.Add(this.nudCol);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.nudRow);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.btCreatCaliFile);
            this.panel2.Controls.Add(this.btAddPos);
            this.panel2.Controls.Add(this.nudSdistY);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.nudSdistX);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.nudScenY);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.nudScenX);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.nudPdistY);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.nudPdistX);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.nudPcenY);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.nudPcenX);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(767, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(246, 673);
            this.panel2.TabIndex = 1;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(30, 279);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(95, 53);
            this.button10.TabIndex = 23;
            this.button10.Text = "加载校正表生成点位";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // nudCol
            // 
            this.nudCol.Location = new System.Drawing.Point(107, 52);
            this.nudCol.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudCol.Name = "nudCol";
            this.nudCol.Size = new System.Drawing.Size(120, 25);
            this.nudCol.TabIndex = 22;
            this.nudCol.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(27, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(37, 15);
            this.label9.TabIndex = 21;
            this.label9.Text = "列数";
            // 
            // nudRow
            // 
            this.nudRow.Location = new System.Drawing.Point(107, 12);
            this.nudRow.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRow.Name = "nudRow";
            this.nudRow.Size = new System.Drawing.Size(120, 25);
            this.nudRow.TabIndex = 20;
            this.nudRow.Value = new decimal(new int[] { 15, 0, 0, 0 });
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(37, 15);
            this.label10.TabIndex = 19;
            this.label10.Text = "行数";
            // 
            // btCreatCaliFile
            // 
            this.btCreatCaliFile.Location = new System.Drawing.Point(73, 554);
            this.btCreatCaliFile.Name = "btCreatCaliFile";
            this.btCreatCaliFile.Size = new System.Drawing.Size(118, 53);
            this.btCreatCaliFile.TabIndex = 18;
            this.btCreatCaliFile.Text = "生成校正文件";
            this.btCreatCaliFile.UseVisualStyleBackColor = true;
            this.btCreatCaliFile.Click += new System.EventHandler(this.btCreatCaliFile_Click);
            // 
            // btAddPos
            // 
            this.btAddPos.Location = new System.Drawing.Point(142, 279);
            this.btAddPos.Name = "btAddPos";
            this.btAddPos.Size = new System.Drawing.Size(85, 53);
            this.btAddPos.TabIndex = 16;
            this.btAddPos.Text = "添加理论点位";
            this.btAddPos.UseVisualStyleBackColor = true;
            this.btAddPos.Click += new System.EventHandler(this.btAddPos_Click);
            // 
            // nudSdistY
            // 
            this.nudSdistY.DecimalPlaces = 3;
            this.nudSdistY.Location = new System.Drawing.Point(107, 513);
            this.nudSdistY.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudSdistY.Name = "nudSdistY";
            this.nudSdistY.Size = new System.Drawing.Size(120, 25);
            this.nudSdistY.TabIndex = 15;
            this.nudSdistY.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(27, 515);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(75, 15);
            this.label7.TabIndex = 14;
            this.label7.Text = "物理间距Y";
            // 
            // nudSdistX
            // 
            this.nudSdistX.DecimalPlaces = 3;
            this.nudSdistX.Location = new System.Drawing.Point(107, 469);
            this.nudSdistX.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudSdistX.Name = "nudSdistX";
            this.nudSdistX.Size = new System.Drawing.Size(120, 25);
            this.nudSdistX.TabIndex = 13;
            this.nudSdistX.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(27, 471);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(75, 15);
            this.label8.TabIndex = 12;
            this.label8.Text = "物理间距X";
            // 
            // nudScenY
            // 
            this.nudScenY.DecimalPlaces = 3;
            this.nudScenY.Location = new System.Drawing.Point(107, 420);
            this.nudScenY.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudScenY.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.nudScenY.Name = "nudScenY";
            this.nudScenY.Size = new System.Drawing.Size(120, 25);
            this.nudScenY.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(27, 422);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "振镜中心Y";
            // 
            // nudScenX
            // 
            this.nudScenX.DecimalPlaces = 3;
            this.nudScenX.Location = new System.Drawing.Point(107, 376);
            this.nudScenX.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudScenX.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.nudScenX.Name = "nudScenX";
            this.nudScenX.Size = new System.Drawing.Size(120, 25);
            this.nudScenX.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 376);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 15);
            this.label6.TabIndex = 8;
            this.label6.Text = "振镜中心X";
            // 
            // nudPdistY
            // 
            this.nudPdistY.DecimalPlaces = 2;
            this.nudPdistY.Location = new System.Drawing.Point(107, 227);
            this.nudPdistY.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudPdistY.Name = "nudPdistY";
            this.nudPdistY.Size = new System.Drawing.Size(120, 25);
            this.nudPdistY.TabIndex = 7;
            this.nudPdistY.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 229);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "像素间距Y";
            // 
            // nudPdistX
            // 
            this.nudPdistX.DecimalPlaces = 2;
            this.nudPdistX.Location = new System.Drawing.Point(107, 183);
            this.nudPdistX.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.nudPdistX.Name = "nudPdistX";
            this.nudPdistX.Size = new System.Drawing.Size(120, 25);
            this.nudPdistX.TabIndex = 5;
            this.nudPdistX.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 15);
            this.label4.TabIndex = 4;
            this.label4.Text = "像素间距X";
            // 
            // nudPcenY
            // 
            this.nudPcenY.DecimalPlaces = 2;
            this.nudPcenY.Location = new System.Drawing.Point(107, 140);
            this.nudPcenY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudPcenY.Name = "nudPcenY";
            this.nudPcenY.Size = new System.Drawing.Size(120, 25);
            this.nudPcenY.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(27, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "像素中心Y";
            // 
            // nudPcenX
            // 
            this.nudPcenX.DecimalPlaces = 2;
            this.nudPcenX.Location = new System.Drawing.Point(107, 96);
            this.nudPcenX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudPcenX.Name = "nudPcenX";
            this.nudPcenX.Size = new System.Drawing.Size(120, 25);
            this.nudPcenX.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 98);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "像素中心X";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button11);
            this.groupBox1.Controls.Add(this.button9);
            this.groupBox1.Controls.Add(this.comboBox1);
            this.groupBox1.Controls.Add(this.button8);
            this.groupBox1.Controls.Add(this.button7);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(1019, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(146, 673);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(10, 414);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(115, 46);
            this.button9.TabIndex = 9;
            this.button9.Text = "当前选区点位记录";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(10, 331);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(115, 23);
            this.comboBox1.TabIndex = 8;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(10, 362);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(115, 46);
            this.button8.TabIndex = 7;
            this.button8.Text = "编辑选区点位";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(10, 518);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(115, 46);
            this.button7.TabIndex = 6;
            this.button7.Text = "生成校正文件";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(10, 265);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(115, 46);
            this.button6.TabIndex = 5;
            this.button6.Text = "当前区域点位记录";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(10, 213);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(115, 46);
            this.button5.TabIndex = 4;
            this.button5.Text = "手动添加点位";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(10, 117);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(115, 40);
            this.button4.TabIndex = 3;
            this.button4.Text = "加载模板";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(10, 162);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(115, 46);
            this.button3.TabIndex = 2;
            this.button3.Text = "查找";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(10, 73);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(115, 40);
            this.button2.TabIndex = 1;
            this.button2.Text = "训练模板";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 24);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 40);
            this.button1.TabIndex = 0;
            this.button1.Text = "复位查找区域";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 15;
            this.listBox1.Location = new System.Drawing.Point(11, 24);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(235, 274);
            this.listBox1.TabIndex = 3;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBox1);
            this.groupBox2.Location = new System.Drawing.Point(1171, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(252, 311);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "0";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(10, 466);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(115, 46);
            this.button11.TabIndex = 10;
            this.button11.Text = "显示全部已校正点";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // UserSetCali
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1445, 699);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserSetCali";
            this.Text = "UserSetCali";
            this.Load += new System.EventHandler(this.UserSetCali_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSdistY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudSdistX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScenY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudScenX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPdistY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPdistX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPcenY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPcenX)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private JczImageLib.QilDisplay qilDisplay1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btCreatCaliFile;
        private System.Windows.Forms.Button btAddPos;
        private System.Windows.Forms.NumericUpDown nudSdistY;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudSdistX;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown nudScenY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudScenX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudPdistY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudPdistX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudPcenY;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudPcenX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudCol;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown nudRow;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
    }
}
