namespace CYDENEX
{
    using System;


    using System.ComponentModel;

    using System.Drawing;

    using System.Drawing.Imaging;

    using System.IO;

    using System.Text;

    using System.Threading;

    using System.Windows.Forms;

    using System.Windows.Forms.DataVisualization.Charting;

    public class PulseCounter : Form
    {
        public PulseCounter()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public void handler(object o, EventArgs e)
        {
            if ((pulseNumber < ymin_point) && (pulseNumber > ymax_point))
            {
                this.count_calc2();
            }
        }

        private void InitializeComponent()
        {
            ChartArea area = new ChartArea();
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PulseCounter));
            Series series = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            Title title = new Title();
            object[] itemArray = new object[11];
            itemArray[0] = manager.GetString("comboBox3.Items");
            itemArray[1] = manager.GetString("comboBox3.Items1");
            itemArray[2] = manager.GetString("comboBox3.Items2");
            itemArray[3] = manager.GetString("comboBox3.Items3");
            itemArray[4] = manager.GetString("comboBox3.Items4");
            itemArray[5] = manager.GetString("comboBox3.Items5");
            itemArray[6] = manager.GetString("comboBox3.Items6");
            itemArray[7] = manager.GetString("comboBox3.Items7");
            itemArray[8] = manager.GetString("comboBox3.Items8");
            itemArray[9] = manager.GetString("comboBox3.Items9");
            itemArray[10] = manager.GetString("comboBox3.Items10");
            object[] objArray2 = new object[20];
            objArray2[0] = manager.GetString("comboBox4.Items");
            objArray2[1] = manager.GetString("comboBox4.Items1");
            objArray2[2] = manager.GetString("comboBox4.Items2");
            objArray2[3] = manager.GetString("comboBox4.Items3");
            objArray2[4] = manager.GetString("comboBox4.Items4");
            objArray2[5] = manager.GetString("comboBox4.Items5");
            objArray2[6] = manager.GetString("comboBox4.Items6");
            objArray2[7] = manager.GetString("comboBox4.Items7");
            objArray2[8] = manager.GetString("comboBox4.Items8");
            objArray2[9] = manager.GetString("comboBox4.Items9");
            objArray2[10] = manager.GetString("comboBox4.Items10");
            objArray2[11] = manager.GetString("comboBox4.Items11");
            objArray2[12] = manager.GetString("comboBox4.Items12");
            objArray2[13] = manager.GetString("comboBox4.Items13");
            objArray2[14] = manager.GetString("comboBox4.Items14");
            objArray2[15] = manager.GetString("comboBox4.Items15");
            objArray2[16] = manager.GetString("comboBox4.Items16");
            objArray2[17] = manager.GetString("comboBox4.Items17");
            objArray2[18] = manager.GetString("comboBox4.Items18");
            objArray2[19] = manager.GetString("comboBox4.Items19");
            Legend legend = new Legend();
            this.chart1 = new Chart();
            this.textBox1 = new TextBox();
            this.button3 = new Button();
            this.button4 = new Button();
            this.checkBox1 = new CheckBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.button6 = new Button();
            this.groupBox1 = new GroupBox();
            this.textBox5 = new TextBox();
            this.button5 = new Button();
            this.textBox4 = new TextBox();
            this.button2 = new Button();
            this.textBox2 = new TextBox();
            this.button1 = new Button();
            this.label20 = new Label();
            this.textBox11 = new TextBox();
            this.comboBox3 = new ComboBox();
            this.label2 = new Label();
            this.groupBox8 = new GroupBox();
            this.checkBox7 = new CheckBox();
            this.checkBox3 = new CheckBox();
            this.checkBox2 = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.label4 = new Label();
            this.comboBox4 = new ComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox5 = new GroupBox();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.textBox3 = new TextBox();
            this.textBox10 = new TextBox();
            this.label17 = new Label();
            this.checkBox6 = new CheckBox();
            this.textBox6 = new TextBox();
            this.groupBox3 = new GroupBox();
            this.radioButton3 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.radioButton1 = new RadioButton();
            ((ISupportInitialize) this.chart1).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.chart1, "chart1");
            this.chart1.BackColor = Color.Silver;
            this.chart1.AxisViewChanged += this.chart1_AxisViewChanged;
            area.AxisX.Enabled = AxisEnabled.True;
            area.AxisX.IsLabelAutoFit = false;
            area.AxisX.LabelAutoFitMinFontSize = 10;
            area.AxisX.LabelStyle.Enabled = false;
            area.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
            area.AxisX.MajorGrid.LineColor = Color.Gray;
            area.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            area.AxisX.ScrollBar.BackColor = Color.Silver;
            area.AxisX.ScrollBar.ButtonColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            area.AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
            area.AxisX.ScrollBar.LineColor = Color.Black;
            area.AxisX.TextOrientation = TextOrientation.Horizontal;
            area.AxisX2.LineDashStyle = ChartDashStyle.NotSet;
            area.AxisY.Enabled = AxisEnabled.True;
            area.AxisY.MajorGrid.LineColor = Color.Gray;
            area.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            area.AxisY.Title = "速度[m/s]";
            area.AxisY2.Enabled = AxisEnabled.False;
            area.AxisY2.Interval = 0.85;
            area.AxisY2.IntervalAutoMode = IntervalAutoMode.VariableCount;
            area.AxisY2.IsStartedFromZero = false;
            area.AxisY2.LabelStyle.Interval = 0.825;
            area.AxisY2.MajorGrid.LineColor = Color.Red;
            area.AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dash;
            area.AxisY2.Maximum = 1.65;
            area.AxisY2.MaximumAutoSize = 50f;
            area.AxisY2.Minimum = 1.65;
            area.AxisY2.Title = "測定値[V]";
            area.BackColor = Color.Black;
            area.CursorX.IsUserSelectionEnabled = true;
            area.CursorX.SelectionColor = Color.Empty;
            area.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(area);
            legend.BackColor = Color.Transparent;
            legend.Docking = Docking.Bottom;
            legend.ItemColumnSpacing = 5;
            legend.Name = "Legend1";
            legend.TextWrapThreshold = 0;
            this.chart1.Legends.Add(legend);
            this.chart1.Name = "chart1";
            series.BorderWidth = 3;
            series.ChartArea = "ChartArea1";
            series.ChartType = SeriesChartType.FastLine;
            series.Legend = "Legend1";
            series.Name = "速度";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = SeriesChartType.FastLine;
            series2.Legend = "Legend1";
            series2.Name = "接近";
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = SeriesChartType.FastLine;
            series3.Legend = "Legend1";
            series3.Name = "離反";
            this.chart1.Series.Add(series);
            this.chart1.Series.Add(series2);
            this.chart1.Series.Add(series3);
            title.Alignment = ContentAlignment.TopCenter;
            title.DockedToChartArea = "ChartArea1";
            title.DockingOffset = 3;
            title.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
            title.IsDockedInsideChartArea = false;
            title.Name = "Title1";
            title.Text = "Movement Speed";
            this.chart1.Titles.Add(title);
            manager.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            manager.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            manager.ApplyResources(this.button4, "button4");
            this.button4.BackColor = Color.Transparent;
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            manager.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            manager.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            manager.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            manager.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            manager.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.textBox5);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.textBox4);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            manager.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            this.textBox5.KeyPress += new KeyPressEventHandler(this.textBox5_KeyPress);
            manager.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            manager.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            this.textBox4.KeyPress += new KeyPressEventHandler(this.textBox4_KeyPress);
            manager.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            manager.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.KeyPress += new KeyPressEventHandler(this.textBox2_KeyPress);
            manager.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            manager.ApplyResources(this.label20, "label20");
            this.label20.BackColor = Color.Transparent;
            this.label20.Name = "label20";
            manager.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.Name = "textBox11";
            this.textBox11.KeyPress += new KeyPressEventHandler(this.textBox11_KeyPress);
            manager.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(itemArray);
            this.comboBox3.Name = "comboBox3";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Controls.Add(this.checkBox7);
            this.groupBox8.Controls.Add(this.checkBox3);
            this.groupBox8.Controls.Add(this.checkBox2);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            manager.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.BackColor = Color.Transparent;
            this.checkBox7.FlatAppearance.BorderColor = Color.Black;
            this.checkBox7.FlatAppearance.CheckedBackColor = Color.DarkGray;
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.UseVisualStyleBackColor = false;
            this.checkBox7.CheckedChanged += new EventHandler(this.checkBox7_CheckedChanged);
            manager.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.BackColor = Color.Transparent;
            this.checkBox3.FlatAppearance.BorderColor = Color.Black;
            this.checkBox3.FlatAppearance.CheckedBackColor = Color.DarkGray;
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = false;
            this.checkBox3.CheckedChanged += new EventHandler(this.checkBox3_CheckedChanged);
            manager.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.BackColor = Color.Transparent;
            this.checkBox2.Checked = true;
            this.checkBox2.CheckState = CheckState.Checked;
            this.checkBox2.FlatAppearance.BorderColor = Color.Black;
            this.checkBox2.FlatAppearance.CheckedBackColor = Color.DarkGray;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = false;
            this.checkBox2.CheckedChanged += new EventHandler(this.checkBox2_CheckedChanged);
            manager.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackColor = Color.Silver;
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            manager.ApplyResources(this.comboBox4, "comboBox4");
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Items.AddRange(objArray2);
            this.comboBox4.Name = "comboBox4";
            this.timer1.Enabled = true;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            manager.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.label19);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.textBox3);
            this.groupBox5.Controls.Add(this.textBox10);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            manager.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            manager.ApplyResources(this.label6, "label6");
            this.label6.BackColor = Color.Transparent;
            this.label6.Name = "label6";
            manager.ApplyResources(this.label19, "label19");
            this.label19.BackColor = Color.Transparent;
            this.label19.Name = "label19";
            manager.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            manager.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.KeyPress += new KeyPressEventHandler(this.textBox3_KeyPress);
            manager.ApplyResources(this.textBox10, "textBox10");
            this.textBox10.Name = "textBox10";
            this.textBox10.KeyPress += new KeyPressEventHandler(this.textBox10_KeyPress);
            manager.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            manager.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            manager.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.radioButton3);
            this.groupBox3.Controls.Add(this.radioButton2);
            this.groupBox3.Controls.Add(this.radioButton1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            manager.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.Silver;
            base.Controls.Add(this.textBox6);
            base.Controls.Add(this.checkBox6);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.comboBox4);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox8);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.comboBox3);
            base.Controls.Add(this.label20);
            base.Controls.Add(this.label17);
            base.Controls.Add(this.textBox11);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.checkBox1);
            base.Controls.Add(this.button4);
            base.Controls.Add(this.button3);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.chart1);
            base.Controls.Add(this.groupBox3);
            base.Name = "PulseCounter";
            base.FormClosing += new FormClosingEventHandler(this.PulseCounter_FormClosing);
            base.Load += new EventHandler(this.PulseCounter_Load);
            base.Resize += new EventHandler(this.PulseCounter_Resize);
            ((ISupportInitialize) this.chart1).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void plotfunc()
        {
            double speed;
            double speed_approach;
            double speed_leave;
            while (plot_clear == 1)
            {
                main_counter = 0;
                this.chart1.Series[0].Points.Clear();
                this.chart1.Series[1].Points.Clear();
                this.chart1.Series[2].Points.Clear();
                plot_clear = 0;
            }
            if (bank == 1)
            {
                if (Convert.ToInt32(this.checkBox1.Checked) == 0)
                {
                    speed = plotdata_A;
                    if (plotdata_phase[0] == 1)
                    {
                        speed_approach = plotdata_A;
                        speed_leave = 0.0;
                    }
                    else
                    {
                        speed_approach = 0.0;
                        speed_leave = plotdata_A;
                    }
                }
                else
                {
                    speed = plotdata_A * 3.6;
                    if (plotdata_phase[0] == 1)
                    {
                        speed_approach = plotdata_A * 3.6;
                        speed_leave = 0.0;
                    }
                    else
                    {
                        speed_approach = 0.0;
                        speed_leave = plotdata_A * 3.6;
                    }
                }
            }
            else if (Convert.ToInt32(this.checkBox1.Checked) == 0)
            {
                speed = plotdata_B;
                if (plotdata_phase[0] == 1)
                {
                    speed_approach = plotdata_B;
                    speed_leave = 0.0;
                }
                else
                {
                    speed_approach = 0.0;
                    speed_leave = plotdata_B;
                }
            }
            else
            {
                speed = plotdata_B * 3.6;
                if (plotdata_phase[0] == 1)
                {
                    speed_approach = plotdata_B * 3.6;
                    speed_leave = 0.0;
                }
                else
                {
                    speed_approach = 0.0;
                    speed_leave = plotdata_B * 3.6;
                }
            }
            if (this.checkBox6.Checked)
            {
                double num = Convert.ToDouble(this.comboBox3.SelectedItem);
                double suml = 0.0;
                int num3 = ((int) num) - 1;
                while (num3 > 0)
                {
                    plotdata2[num3] = plotdata2[num3 - 1];
                    suml = plotdata2[num3] + suml;
                    num3--;
                }
                plotdata2[0] = speed;
                suml = plotdata2[0] + suml;
                speed = suml / num;
            }
            this.chart1.Series[0].Points.AddXY(main_counter, speed);
            this.chart1.Series[1].Points.AddXY(main_counter, speed_approach);
            this.chart1.Series[2].Points.AddXY(main_counter, speed_leave);
            if (log_flag == 1)
            {
                this.datalog(speed);
            }
            if (main_counter >= 1024)
            {
                main_counter = 0;
                this.chart1.Series[0].Points.Clear();
                this.chart1.Series[1].Points.Clear();
                this.chart1.Series[2].Points.Clear();
            }
            if (Convert.ToInt32(this.checkBox2.Checked) == 0)
            {
                this.chart1.Series[0].Points.Clear();
            }
            if (Convert.ToInt32(this.checkBox3.Checked) == 0)
            {
                this.chart1.Series[1].Points.Clear();
            }
            if (Convert.ToInt32(this.checkBox7.Checked) == 0)
            {
                this.chart1.Series[2].Points.Clear();
            }
        }

        private void PulseCounter_Load(object sender, EventArgs e)
        {
            if (Convert.ToString(Thread.CurrentThread.CurrentUICulture) != "ja-JP")
            {
                this.chart1.ChartAreas[0].AxisY.Title = "Signal level [V]";
                this.chart1.Series[0].Name = "Speed";
                this.chart1.Series[1].Name = "Approach";
                this.chart1.Series[2].Name = "Leave";
            }
            this.textBox2.AppendText("3");
            this.textBox4.AppendText("3");
            this.textBox5.AppendText("3");
            this.comboBox3.SelectedIndex = 9;
            this.comboBox4.SelectedIndex = 9;
            plotmax = datamax;
            this.chart1.Series[0].Color = Color.Yellow;
            color_flag = 0;
            Sampletime_old = -1.0;
            log_flag = 0;
            start_flag = 0;
            data_count = 0;
            maxdata = 0.0;
            ysize_tmp = 0.0;
            this.checkBox2.BackColor = Color.SkyBlue;
            main_counter = 0;
            stop_counter = 0;
            ymax_data = 200.0;
            ymin_data = 0.0;
            this.textBox10.AppendText("0");
            this.textBox3.AppendText("200");
            this.label20.Visible = false;
            this.label17.Visible = false;
            this.textBox11.Visible = false;
            bank = 0;
            this.chart1.ChartAreas[0].AxisX.Maximum = 1024.0;
            this.chart1.ChartAreas[0].AxisX.Minimum = 0.0;
            this.YscaleCheck();
            ymin_point = 4.294967296E+09;
            ymax_point = 0.0;
            plot_clear = 0;
            plotdata_A = 0.0;
            plotdata_B = 0.0;
            this.textBox1.Visible = false;
        }

        private void PulseCounter_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                base.Hide();
            }
        }

        public void pushQueueThread()
        {
            base.Invoke(new AddDataDelegate(this.plotfunc));
        }

        private void AxisXrewrite()
        {
            this.chart1.ChartAreas[0].AxisX.CustomLabels.Clear();
        }

        private void PulseCounter_Resize(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Rectangle bounds = this.Bounds;
            Image image = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.CopyFromScreen(bounds.Left, bounds.Top, 0, 0, bounds.Size);
            }
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "bmp files (*.bmp)|*.bmp|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.OverwritePrompt = true;
            if ((dialog.ShowDialog() == DialogResult.OK) && (dialog.FileName != ""))
            {
                using (Stream fileToSave = dialog.OpenFile())
                {
                    image.Save(fileToSave, ImageFormat.Bmp);
                }
            }
            dialog.Dispose();
            image.Dispose();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            if (log_flag == 0)
            {
                this.opendialog();
                this.checkBox1.Enabled = false;
            }
            else
            {
                this.footer();
                log_flag = 0;
                data_count = 0;
                this.checkBox1.Enabled = true;
                this.button4.BackColor = Color.Transparent;
                this.button4.ForeColor = Color.Black;
                this.button4.Text = "保存開始";
            }
        }

        private void YscaleCheck()
        {
            if (Convert.ToInt32(this.checkBox1.Checked) == 0)
            {
                if (Convert.ToString(Thread.CurrentThread.CurrentUICulture) == "ja-JP")
                {
                    this.chart1.ChartAreas[0].AxisY.Title = "速度[m/s]";
                }
                else
                {
                    this.chart1.ChartAreas[0].AxisY.Title = "Speed [m/s]";
                }
                this.label17.Text = "[m/s]";
                this.label7.Text = "[m/s]";
            }
            else
            {
                if (Convert.ToString(Thread.CurrentThread.CurrentUICulture) == "ja-JP")
                {
                    this.chart1.ChartAreas[0].AxisY.Title = "速度[km/h]";
                }
                else
                {
                    this.chart1.ChartAreas[0].AxisY.Title = "Speed [km/h]";
                }
                this.label17.Text = "[km/h]";
                this.label7.Text = "[km/h]";
            }
            this.chart1.ChartAreas[0].AxisY.Minimum = ymin_data;
            this.chart1.ChartAreas[0].AxisY.Maximum = ymax_data;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.checkBox1.Checked) == 0)
            {
                ysize_tmp *= 0.25;
            }
            else
            {
                ysize_tmp *= 4.0;
            }
            this.textBox11.Clear();
            this.textBox11.AppendText(ysize_tmp.ToString());
            this.chart1.Series[0].Points.Clear();
            plot_clear = 1;
            this.textRewrite();
            this.YscaleCheck();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.AllowFullOpen = true;
            dialog.ShowHelp = true;
            dialog.Color = this.button6.BackColor;
            if (color_flag == 1)
            {
                dialog.CustomColors = KeepColor;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.chart1.Series[0].Color = dialog.Color;
                KeepColor = dialog.CustomColors;
                color_flag = 1;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.AllowFullOpen = true;
            dialog.ShowHelp = true;
            dialog.Color = this.button2.BackColor;
            if (color_flag == 1)
            {
                dialog.CustomColors = KeepColor;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.chart1.Series[1].Color = dialog.Color;
                KeepColor = dialog.CustomColors;
                color_flag = 1;
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.AllowFullOpen = true;
            dialog.ShowHelp = true;
            dialog.Color = this.button5.BackColor;
            if (color_flag == 1)
            {
                dialog.CustomColors = KeepColor;
            }
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.chart1.Series[2].Color = dialog.Color;
                KeepColor = dialog.CustomColors;
                color_flag = 1;
            }
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                int num = 0;
                int length = this.textBox2.Text.Length;
                string text = this.textBox2.Text;
                if (0 < length)
                {
                    do
                    {
                        if ((text[num] < '0') || (text[num] > '9'))
                        {
                            break;
                        }
                        num++;
                    }
                    while (num < length);
                }
                if (length == 0)
                {
                    if (num == 0)
                    {
                        this.chart1.Series[0].BorderWidth = 1;
                        this.textBox2.AppendText("1");
                    }
                    else
                    {
                        MessageBox.Show("Please enter Integer only");
                    }
                }
                else if (num == length)
                {
                    int borderWidth;
                    if (int.TryParse(this.textBox2.Text, out borderWidth) && (borderWidth > 0) && (borderWidth <= 5))
                    {
                        this.chart1.Series[0].BorderWidth = borderWidth;
                    }
                    else
                    {
                        MessageBox.Show("Enter number between 1 and 5");
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Integer only");
                }
                e.Handled = true;
            }
        }

        private void textBox4_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                int num = 0;
                int length = this.textBox4.Text.Length;
                string text = this.textBox4.Text;
                if (0 < length)
                {
                    do
                    {
                        if ((text[num] < '0') || (text[num] > '9'))
                        {
                            break;
                        }
                        num++;
                    }
                    while (num < length);
                }
                if (length == 0)
                {
                    if (num == 0)
                    {
                        this.chart1.Series[1].BorderWidth = 1;
                        this.textBox4.AppendText("1");
                    }
                    else
                    {
                        MessageBox.Show("Please enter Integer only");
                    }
                }
                else if (num == length)
                {
                    int borderWidth;
                    if (int.TryParse(this.textBox4.Text, out borderWidth) && (borderWidth > 0) && (borderWidth <= 5))
                    {
                        this.chart1.Series[1].BorderWidth = borderWidth;
                    }
                    else
                    {
                        MessageBox.Show("Enter number between 1 and 5");
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Integer only");
                }
                e.Handled = true;
            }
        }

        private void textBox5_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                int num = 0;
                int length = this.textBox5.Text.Length;
                string text = this.textBox5.Text;
                if (0 < length)
                {
                    do
                    {
                        if ((text[num] < '0') || (text[num] > '9'))
                        {
                            break;
                        }
                        num++;
                    }
                    while (num < length);
                }
                if (length == 0)
                {
                    if (num == 0)
                    {
                        this.chart1.Series[2].BorderWidth = 1;
                        this.textBox5.AppendText("1");
                    }
                    else
                    {
                        MessageBox.Show("Please enter Integer only");
                    }
                }
                else if (num == length)
                {
                    int borderWidth;
                    if (int.TryParse(this.textBox5.Text, out borderWidth) && (borderWidth > 0) && (borderWidth <= 5))
                    {
                        this.chart1.Series[2].BorderWidth = borderWidth;
                    }
                    else
                    {
                        MessageBox.Show("Enter number between 1 and 5");
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Integer only");
                }
                e.Handled = true;
            }
        }

        private void opendialog()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.OverwritePrompt = true;
            if ((dialog.ShowDialog() == DialogResult.OK) && (dialog.FileName != ""))
            {
                StreamWriter writer = new StreamWriter(dialog.FileName, false, Encoding.ASCII);
                outfile = dialog.FileName;
                writer.Write("*******************************************" + "\r\n");
                writer.Write("Pulse Counter Data" + "\r\n");
                writer.Write(" Sampling time = " + Sampletime + "us" + "\r\n");
                writer.Write("                " + DateTime.Now + " (start)\r\n");
                string str = "\r\n";
                writer.Write("*******************************************" + str + str);
                writer.Write("     No.   data");
                string str2 = (Convert.ToInt32(this.checkBox1.Checked) == 0) ? ("[m/s]" + "\r\n") : ("[km/h]" + "\r\n");
                writer.WriteLine(str2);
                writer.Close();
                log_flag = 1;
                this.button4.BackColor = Color.Red;
                this.button4.ForeColor = Color.White;
                this.button4.Text = "保存中";
            }
        }

        private void datalog(double data)
        {
            StreamWriter writer = new StreamWriter(outfile, true, Encoding.ASCII);
            string str = string.Format("{0,7} {1,10:F3}", data_count, data);
            writer.WriteLine(str);
            data_count++;
            writer.Close();
            if (data_count > 0xffff)
            {
                this.footer();
                log_flag = 0;
                data_count = 0;
                this.checkBox1.Enabled = true;
                this.button4.BackColor = Color.Transparent;
                this.button4.ForeColor = Color.Black;
                this.button4.Text = "保存開始";
            }
        }

        private void footer()
        {
            StreamWriter writer = new StreamWriter(outfile, true, Encoding.ASCII);
            string str = "\r\n";
            writer.Write(str + "Copyright (C) 2012 CYNETRA All Rights Reserved." + str);
            writer.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            maxdata = 0.0;
            this.label10.Text = "0[m/s]";
            this.label11.Text = "0[km/h]";
            this.chart1.Series[0].Points.Clear();
            this.YscaleCheck();
            plot_clear = 1;
        }

        private void textBox11_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                int length = this.textBox11.Text.Length;
                string s = this.textBox11.Text;
                if (length == 0)
                {
                    ysize_tmp = 0.0;
                }
                else
                {
                    double result = 0.0;
                    if (double.TryParse(s, out result))
                    {
                        ysize_tmp = Convert.ToDouble(this.textBox11.Text);
                        if (ysize_tmp < 0.0)
                        {
                            ysize_tmp = 0.0;
                            MessageBox.Show("Please enter Positive Numbers only");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please enter Numbers only");
                    }
                }
                this.YscaleCheck();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.checkBox2.Checked) == 1)
            {
                this.checkBox2.BackColor = Color.SkyBlue;
            }
            else
            {
                this.checkBox2.BackColor = Color.Transparent;
            }
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.checkBox3.Checked) == 1)
            {
                this.checkBox3.BackColor = Color.SkyBlue;
            }
            else
            {
                this.checkBox3.BackColor = Color.Transparent;
            }
        }

        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.checkBox7.Checked) == 1)
            {
                this.checkBox7.BackColor = Color.SkyBlue;
            }
            else
            {
                this.checkBox7.BackColor = Color.Transparent;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if ((stop_counter > 5) && (stop_counter < 20))
            {
                pulseNumber = 100000000;
                this.count_calc2();
                stop_counter++;
            }
            else
            {
                stop_counter++;
                if (stop_counter > 20)
                {
                    stop_counter = 20;
                }
            }
        }

        private void textBox10_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                double num;
                int length = this.textBox10.Text.Length;
                string s = this.textBox10.Text;
                if (length == 0)
                {
                    this.textBox10.AppendText(ymin_data.ToString("F1"));
                }
                else if (double.TryParse(s, out num))
                {
                    double value = Convert.ToDouble(this.textBox10.Text);
                    if (value < 0.0)
                    {
                        MessageBox.Show("Please enter Positive Numbers only");
                    }
                    else if (value < ymax_data)
                    {
                        ymin_data = value;
                        this.data_to_point();
                        this.chart1.ChartAreas[0].AxisY.Minimum = ymin_data;
                        this.chart1.ChartAreas[0].AxisY.Maximum = ymax_data;
                        this.chart1.Series[0].Points.Clear();
                        plot_clear = 1;
                    }
                    else
                    {
                        MessageBox.Show("Enter MIN < MAX");
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Numbers only");
                }
                e.Handled = true;
            }
        }

        private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                double num;
                int length = this.textBox3.Text.Length;
                string s = this.textBox3.Text;
                if (length == 0)
                {
                    this.textBox3.AppendText(ymax_data.ToString("F1"));
                }
                else if (double.TryParse(s, out num))
                {
                    double value = Convert.ToDouble(this.textBox3.Text);
                    if (value < 0.0)
                    {
                        MessageBox.Show("Please enter Positive Numbers only");
                    }
                    else if (value > ymin_data)
                    {
                        ymax_data = value;
                        this.data_to_point();
                        this.chart1.ChartAreas[0].AxisY.Minimum = ymin_data;
                        this.chart1.ChartAreas[0].AxisY.Maximum = ymax_data;
                        this.chart1.Series[0].Points.Clear();
                        plot_clear = 1;
                    }
                    else
                    {
                        MessageBox.Show("Enter MIN < MAX");
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Numbers only");
                }
                e.Handled = true;
            }
        }

        private void data_to_point()
        {
            if (Convert.ToInt32(this.checkBox1.Checked) == 0)
            {
                if (ymin_data == 0.0)
                {
                    ymin_point = 4.294967296E+09;
                }
                else
                {
                    ymin_point = c0 * (1000000.0 / Sampletime) / (fc * 2.0) / ymin_data;
                }
                ymax_point = c0 * (1000000.0 / Sampletime) / (fc * 2.0) / ymax_data;
            }
            else
            {
                if (ymin_data == 0.0)
                {
                    ymin_point = 4.294967296E+09;
                }
                else
                {
                    ymin_point = (c0 * (1000000.0 / Sampletime) / (fc * 2.0) / ymin_data) * 3.6;
                }
                ymax_point = (c0 * (1000000.0 / Sampletime) / (fc * 2.0) / ymax_data) * 3.6;
            }
            this.chart1.Series[0].Points.AddXY(100000.0, -1.0);
            this.chart1.Series[1].Points.AddXY(100000.0, -1.0);
            this.chart1.Series[2].Points.AddXY(100000.0, -1.0);
        }

        private void textRewrite()
        {
            this.textBox10.Clear();
            this.textBox3.Clear();
            if (Convert.ToInt32(this.checkBox1.Checked) == 0)
            {
                ymin_data = Math.Floor(ymin_data / 3.6);
                this.textBox10.AppendText(ymin_data.ToString("F1"));
                ymax_data = Math.Floor(ymax_data / 3.6);
                if (ymin_data >= ymax_data)
                {
                    ymax_data += 1.0;
                }
                this.textBox3.AppendText(ymax_data.ToString("F1"));
                this.chart1.ChartAreas[0].AxisY.Minimum = ymin_data;
                this.chart1.ChartAreas[0].AxisY.Maximum = ymax_data;
            }
            else
            {
                ymin_data = Math.Floor(ymin_data * 3.6);
                this.textBox10.AppendText(ymin_data.ToString("F1"));
                ymax_data = Math.Floor(ymax_data * 3.6);
                if (ymin_data >= ymax_data)
                {
                    ymax_data += 1.0;
                }
                this.textBox3.AppendText(ymax_data.ToString("F1"));
                this.chart1.ChartAreas[0].AxisY.Minimum = ymin_data;
                this.chart1.ChartAreas[0].AxisY.Maximum = ymax_data;
            }
            this.chart1.Series[0].Points.AddXY(100000.0, -1.0);
            this.chart1.Series[1].Points.AddXY(100000.0, -1.0);
            this.chart1.Series[2].Points.AddXY(100000.0, -1.0);
        }

        private void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            this.chart1.ChartAreas[0].AxisX.ScaleView.Size = 1024.0;
        }

        private void chart1_MouseDown(object sender, MouseEventArgs e)
        {
            this.chart1.ChartAreas[0].AxisX.ScaleView.Position = datamax - 1025;
        }

        private void count_calc2()
        {
            double count;
            int index = 19;
            do
            {
                plotdata[index] = plotdata[index - 1];
                index--;
            }
            while (index > 0);
            plotdata[0] = pulseNumber;
            if (this.radioButton3.Checked)
            {
                count = pulseNumber;
            }
            else
            {
                count = this.filter_out();
            }
            if (bank == 0)
            {
                plotdata_A = c0 * (1000000.0 / (Sampletime * count)) / (fc * 2.0);
                bank = 1;
                plotdata_phase[0] = (sbyte) direction;
                if (plotdata_A > maxdata)
                {
                    maxdata = plotdata_A;
                }
                if (plotdata_B > maxdata)
                {
                    maxdata = plotdata_B;
                }
                this.label10.Text = maxdata.ToString("f2") + "[m/s]";
                this.label11.Text = (maxdata * 3.6).ToString("f2") + "[km/h]";
                this.addDataRunner = new Thread(new ThreadStart(this.pushQueueThread));
                this.addDataRunner.Start();
                main_counter++;
            }
            else
            {
                plotdata_B = c0 * (1000000.0 / (Sampletime * count)) / (fc * 2.0);
                bank = 0;
                plotdata_phase[0] = (sbyte) direction;
                if (plotdata_A > maxdata)
                {
                    maxdata = plotdata_A;
                }
                if (plotdata_B > maxdata)
                {
                    maxdata = plotdata_B;
                }
                this.label10.Text = maxdata.ToString("f2") + "[m/s]";
                this.label11.Text = (maxdata * 3.6).ToString("f2") + "[km/h]";
                this.addDataRunner = new Thread(new ThreadStart(this.pushQueueThread));
                this.addDataRunner.Start();
                main_counter++;
            }
        }

        private double filter_out()
        {
            double[] numArray = new double[20];
            int num = 0;
            int num4 = Convert.ToInt32(this.comboBox4.SelectedItem);
            if (0 < num4)
            {
                do
                {
                    numArray[num] = plotdata[num];
                    num++;
                }
                while (num < num4);
            }
            num = 0;
            int num3 = num4 - 1;
            if (0 < num3)
            {
                do
                {
                    int index = num3;
                    if (index > num)
                    {
                        do
                        {
                            if (numArray[index] < numArray[num])
                            {
                                double num5 = numArray[num];
                                numArray[num] = numArray[index];
                                numArray[index] = num5;
                            }
                            index--;
                        }
                        while (index > num);
                    }
                    num++;
                }
                while (num < num3);
            }
            if (this.radioButton1.Checked)
            {
                return numArray[num3];
            }
            return numArray[num4 / 2];
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }


        private Chart chart1;
        private TextBox textBox1;
        private Button button3;
        private Button button4;
        private CheckBox checkBox1;
        private Label label10;
        private Label label11;
        private Button button6;
        private GroupBox groupBox1;
        private TextBox textBox2;
        private Button button1;
        private Label label20;
        private TextBox textBox11;
        private ComboBox comboBox3;
        private Label label2;
        private GroupBox groupBox8;
        private CheckBox checkBox3;
        private CheckBox checkBox2;
        private GroupBox groupBox2;
        private Label label4;
        private ComboBox comboBox4;
        private System.Windows.Forms.Timer timer1;
        private GroupBox groupBox5;
        private Label label7;
        private Label label6;
        private Label label19;
        private Label label18;
        private TextBox textBox3;
        private TextBox textBox10;
        private Label label17;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private TextBox textBox5;
        private Button button5;
        private TextBox textBox4;
        private Button button2;
        private IContainer components;
        private TextBox textBox6;
        private GroupBox groupBox3;
        private RadioButton radioButton1;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private Thread addDataRunner;
        public static double[] plotdata = new double[65536];
        public static double[] plotdata2 = new double[65536];
        public static sbyte[] plotdata_phase = new sbyte[65536];
        public static double[] average = new double[100];
        public static int[] KeepColor = new int[16];
        public static double Sampletime;
        public static double fc = 2.415e+10;
        public static double c0 = 3e+08;
        public static uint pulseNumber;
        public static byte direction;
        public static int color_flag;
        public static int plotmax;
        public static double Sampletime_old;
        public static int log_flag;
        public static int start_flag;
        public static int data_count;
        public static double maxdata;
        public static string outfile;
        public static int datamax = 8192;
        public static double ysize_tmp;
        public static int main_counter;
        public static uint pulseNumber_old;
        public static int stop_counter;
        public static double ymax_data;
        public static double ymin_data;
        public static double ymax_point;
        public static double ymin_point;
        public static int bank;
        public static int plot_clear;
        public static double plotdata_A;
        public static double plotdata_B;

        public delegate void AddDataDelegate();
    }
}
