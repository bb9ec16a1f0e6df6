namespace WinCAB58
{
    partial class frmCab58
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

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelBar = new System.Windows.Forms.Label();
            this.BarConnect = new System.Windows.Forms.ProgressBar();
            this.labelConState = new System.Windows.Forms.Label();
            this.btnReadState = new System.Windows.Forms.Button();
            this.btn_Conn = new System.Windows.Forms.Button();
            this.cmb_Serial = new MyComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radNet = new MyRadioButton();
            this.radSingle = new MyRadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radlong = new MyRadioButton();
            this.radshort = new MyRadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.radFou = new MyRadioButton();
            this.radShi = new MyRadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.btn_ShowChart = new System.Windows.Forms.Button();
            this.CobClYs = new MyComboBox();
            this.btnSaveXy = new System.Windows.Forms.Button();
            this.comboBox2 = new MyComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBox1 = new MyComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_StXw = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmb_BjYs = new MyComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btn_BjTest = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.button_Single = new System.Windows.Forms.Button();
            this.gBoxFtx = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.BarZs2 = new VerticalProgressBar.VerticalProgressBar();
            this.BarXh2 = new VerticalProgressBar.VerticalProgressBar();
            this.lab_FTx = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labZs2 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labXh2 = new System.Windows.Forms.Label();
            this.gBoxZtx = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.BarZs1 = new VerticalProgressBar.VerticalProgressBar();
            this.BarXh1 = new VerticalProgressBar.VerticalProgressBar();
            this.label10 = new System.Windows.Forms.Label();
            this.labZs1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labXh1 = new System.Windows.Forms.Label();
            this.lab_ZTx = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnZsYz = new System.Windows.Forms.Button();
            this.txt_ZsYz = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radFs_C = new MyRadioButton();
            this.radFs_A = new MyRadioButton();
            this.label25 = new System.Windows.Forms.Label();
            this.radFs_D = new MyRadioButton();
            this.radFs_B = new MyRadioButton();
            this.radGb = new MyRadioButton();
            this.btnRestVer = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radPZhai = new MyRadioButton();
            this.radPk = new MyRadioButton();
            this.radPz = new MyRadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.radFtx = new MyRadioButton();
            this.radZtx = new MyRadioButton();
            this.cmb_WorkModel = new MyComboBox();
            this.btnYc = new System.Windows.Forms.Button();
            this.btnXl = new System.Windows.Forms.Button();
            this.btnMz = new System.Windows.Forms.Button();
            this.btnKgr = new System.Windows.Forms.Button();
            this.textJsYc = new System.Windows.Forms.TextBox();
            this.textQxd = new System.Windows.Forms.TextBox();
            this.btnLmd = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.textMz = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textKgr = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtLmd = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.gbox_Ver = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lab_VerID = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.txt_DevID = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbox_AE = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.button_Power = new System.Windows.Forms.Button();
            this.pg_coil_downB = new VerticalProgressBar.VerticalProgressBar();
            this.lb_coil_downB_value = new System.Windows.Forms.Label();
            this.pg_coil_downA = new VerticalProgressBar.VerticalProgressBar();
            this.lb_coil_downA_value = new System.Windows.Forms.Label();
            this.pg_coil_upB = new VerticalProgressBar.VerticalProgressBar();
            this.lb_coil_downB_name = new System.Windows.Forms.Label();
            this.lb_coil_upB_value = new System.Windows.Forms.Label();
            this.lb_coil_downA_name = new System.Windows.Forms.Label();
            this.pg_coil_upA = new VerticalProgressBar.VerticalProgressBar();
            this.lb_coil_upB_name = new System.Windows.Forms.Label();
            this.lb_coil_upA_value = new System.Windows.Forms.Label();
            this.lb_coil_upA_name = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.语言ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.中文ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.gBoxFtx.SuspendLayout();
            this.gBoxZtx.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gbox_Ver.SuspendLayout();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.gbox_AE.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelBar);
            this.groupBox1.Controls.Add(this.BarConnect);
            this.groupBox1.Controls.Add(this.labelConState);
            this.groupBox1.Controls.Add(this.btnReadState);
            this.groupBox1.Controls.Add(this.btn_Conn);
            this.groupBox1.Controls.Add(this.cmb_Serial);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radNet);
            this.groupBox1.Controls.Add(this.radSingle);
            this.groupBox1.Location = new System.Drawing.Point(11, 83);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(207, 181);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "连接选项";
            // 
            // labelBar
            // 
            this.labelBar.AutoSize = true;
            this.labelBar.Location = new System.Drawing.Point(166, 162);
            this.labelBar.Name = "labelBar";
            this.labelBar.Size = new System.Drawing.Size(0, 12);
            this.labelBar.TabIndex = 10;
            // 
            // BarConnect
            // 
            this.BarConnect.Location = new System.Drawing.Point(17, 156);
            this.BarConnect.Name = "BarConnect";
            this.BarConnect.Size = new System.Drawing.Size(144, 19);
            this.BarConnect.TabIndex = 9;
            // 
            // labelConState
            // 
            this.labelConState.AutoSize = true;
            this.labelConState.Location = new System.Drawing.Point(25, 142);
            this.labelConState.Name = "labelConState";
            this.labelConState.Size = new System.Drawing.Size(0, 12);
            this.labelConState.TabIndex = 8;
            // 
            // btnReadState
            // 
            this.btnReadState.Location = new System.Drawing.Point(108, 103);
            this.btnReadState.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnReadState.Name = "btnReadState";
            this.btnReadState.Size = new System.Drawing.Size(78, 22);
            this.btnReadState.TabIndex = 6;
            this.btnReadState.Text = "读   取";
            this.btnReadState.UseVisualStyleBackColor = true;
            this.btnReadState.Click += new System.EventHandler(this.btnReadState_Click);
            // 
            // btn_Conn
            // 
            this.btn_Conn.Location = new System.Drawing.Point(22, 103);
            this.btn_Conn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_Conn.Name = "btn_Conn";
            this.btn_Conn.Size = new System.Drawing.Size(76, 22);
            this.btn_Conn.TabIndex = 5;
            this.btn_Conn.Text = "连   接";
            this.btn_Conn.UseVisualStyleBackColor = true;
            this.btn_Conn.Click += new System.EventHandler(this.btn_Conn_Click);
            // 
            // cmb_Serial
            // 
            this.cmb_Serial.FormattingEnabled = true;
            this.cmb_Serial.Location = new System.Drawing.Point(80, 46);
            this.cmb_Serial.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmb_Serial.Name = "cmb_Serial";
            this.cmb_Serial.Size = new System.Drawing.Size(80, 20);
            this.cmb_Serial.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "串口号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // radNet
            // 
            this.radNet.AutoSize = true;
            this.radNet.Location = new System.Drawing.Point(18, 78);
            this.radNet.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radNet.Name = "radNet";
            this.radNet.Size = new System.Drawing.Size(71, 16);
            this.radNet.TabIndex = 2;
            this.radNet.Text = "网络连接";
            this.radNet.UseVisualStyleBackColor = true;
            // 
            // radSingle
            // 
            this.radSingle.AutoSize = true;
            this.radSingle.Checked = true;
            this.radSingle.Location = new System.Drawing.Point(18, 20);
            this.radSingle.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radSingle.Name = "radSingle";
            this.radSingle.Size = new System.Drawing.Size(71, 16);
            this.radSingle.TabIndex = 0;
            this.radSingle.TabStop = true;
            this.radSingle.Text = "串口连接";
            this.radSingle.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.groupBox9);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.hScrollBar1);
            this.groupBox2.Controls.Add(this.btn_ShowChart);
            this.groupBox2.Controls.Add(this.CobClYs);
            this.groupBox2.Controls.Add(this.btnSaveXy);
            this.groupBox2.Controls.Add(this.comboBox2);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.comboBox1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txt_StXw);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cmb_BjYs);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.btn_BjTest);
            this.groupBox2.Location = new System.Drawing.Point(544, 266);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(236, 250);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "全局配置";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.radlong);
            this.groupBox5.Controls.Add(this.radshort);
            this.groupBox5.Location = new System.Drawing.Point(8, 15);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(216, 36);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "接收时间";
            // 
            // radlong
            // 
            this.radlong.AutoSize = true;
            this.radlong.Location = new System.Drawing.Point(90, 13);
            this.radlong.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radlong.Name = "radlong";
            this.radlong.Size = new System.Drawing.Size(35, 16);
            this.radlong.TabIndex = 1;
            this.radlong.TabStop = true;
            this.radlong.Text = "长";
            this.radlong.UseVisualStyleBackColor = true;
            this.radlong.CheckedChanged += new System.EventHandler(this.radlong_CheckedChanged);
            // 
            // radshort
            // 
            this.radshort.AutoSize = true;
            this.radshort.Location = new System.Drawing.Point(159, 13);
            this.radshort.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radshort.Name = "radshort";
            this.radshort.Size = new System.Drawing.Size(35, 16);
            this.radshort.TabIndex = 0;
            this.radshort.TabStop = true;
            this.radshort.Text = "短";
            this.radshort.UseVisualStyleBackColor = true;
            this.radshort.CheckedChanged += new System.EventHandler(this.radshort_CheckedChanged);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label15);
            this.groupBox9.Controls.Add(this.radFou);
            this.groupBox9.Controls.Add(this.radShi);
            this.groupBox9.Location = new System.Drawing.Point(8, 42);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(216, 32);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(6, 12);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 12);
            this.label15.TabIndex = 1;
            this.label15.Text = "火零翻转";
            // 
            // radFou
            // 
            this.radFou.AutoSize = true;
            this.radFou.Location = new System.Drawing.Point(159, 10);
            this.radFou.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFou.Name = "radFou";
            this.radFou.Size = new System.Drawing.Size(35, 16);
            this.radFou.TabIndex = 0;
            this.radFou.TabStop = true;
            this.radFou.Text = "否";
            this.radFou.UseVisualStyleBackColor = true;
            // 
            // radShi
            // 
            this.radShi.AutoSize = true;
            this.radShi.Location = new System.Drawing.Point(90, 10);
            this.radShi.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radShi.Name = "radShi";
            this.radShi.Size = new System.Drawing.Size(35, 16);
            this.radShi.TabIndex = 1;
            this.radShi.TabStop = true;
            this.radShi.Text = "是";
            this.radShi.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label11.Location = new System.Drawing.Point(1, 120);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(233, 12);
            this.label11.TabIndex = 29;
            this.label11.Text = "--------------------------------------";
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Location = new System.Drawing.Point(7, 108);
            this.hScrollBar1.Maximum = 209;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(208, 12);
            this.hScrollBar1.TabIndex = 17;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // btn_ShowChart
            // 
            this.btn_ShowChart.Location = new System.Drawing.Point(169, 134);
            this.btn_ShowChart.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_ShowChart.Name = "btn_ShowChart";
            this.btn_ShowChart.Size = new System.Drawing.Size(61, 50);
            this.btn_ShowChart.TabIndex = 28;
            this.btn_ShowChart.Text = "可视化波形";
            this.btn_ShowChart.UseVisualStyleBackColor = true;
            this.btn_ShowChart.Click += new System.EventHandler(this.ShowChart_Click);
            // 
            // CobClYs
            // 
            this.CobClYs.FormattingEnabled = true;
            this.CobClYs.Items.AddRange(new object[] {
            "无",
            "蓝",
            "红",
            "绿",
            "黄",
            "白",
            "青",
            "紫"});
            this.CobClYs.Location = new System.Drawing.Point(98, 224);
            this.CobClYs.Margin = new System.Windows.Forms.Padding(2);
            this.CobClYs.Name = "CobClYs";
            this.CobClYs.Size = new System.Drawing.Size(62, 20);
            this.CobClYs.TabIndex = 27;
            // 
            // btnSaveXy
            // 
            this.btnSaveXy.AutoSize = true;
            this.btnSaveXy.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSaveXy.Location = new System.Drawing.Point(185, 79);
            this.btnSaveXy.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnSaveXy.Name = "btnSaveXy";
            this.btnSaveXy.Size = new System.Drawing.Size(39, 22);
            this.btnSaveXy.TabIndex = 1;
            this.btnSaveXy.Text = "保存";
            this.btnSaveXy.UseVisualStyleBackColor = true;
            this.btnSaveXy.Click += new System.EventHandler(this.btnSaveXy_Click);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "1s",
            "2s",
            "2.5s",
            "3s",
            "3.5s",
            "4s"});
            this.comboBox2.Location = new System.Drawing.Point(98, 194);
            this.comboBox2.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(62, 20);
            this.comboBox2.TabIndex = 27;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 86);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(95, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "同步相移(0-200)";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "快",
            "慢"});
            this.comboBox1.Location = new System.Drawing.Point(98, 164);
            this.comboBox1.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(62, 20);
            this.comboBox1.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(6, 232);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(86, 12);
            this.label7.TabIndex = 24;
            this.label7.Text = "常亮颜色";
            // 
            // txt_StXw
            // 
            this.txt_StXw.Location = new System.Drawing.Point(118, 80);
            this.txt_StXw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_StXw.Name = "txt_StXw";
            this.txt_StXw.Size = new System.Drawing.Size(60, 21);
            this.txt_StXw.TabIndex = 3;
            this.txt_StXw.TextChanged += new System.EventHandler(this.txt_StXw_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 201);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 12);
            this.label3.TabIndex = 21;
            this.label3.Text = "报警时间";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 170);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "报警速率";
            // 
            // cmb_BjYs
            // 
            this.cmb_BjYs.FormattingEnabled = true;
            this.cmb_BjYs.Items.AddRange(new object[] {
            "蓝",
            "红",
            "绿",
            "黄",
            "白",
            "青",
            "紫"});
            this.cmb_BjYs.Location = new System.Drawing.Point(98, 134);
            this.cmb_BjYs.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmb_BjYs.Name = "cmb_BjYs";
            this.cmb_BjYs.Size = new System.Drawing.Size(62, 20);
            this.cmb_BjYs.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 139);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(86, 12);
            this.label17.TabIndex = 6;
            this.label17.Text = "报警颜色";
            // 
            // btn_BjTest
            // 
            this.btn_BjTest.Location = new System.Drawing.Point(169, 192);
            this.btn_BjTest.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btn_BjTest.Name = "btn_BjTest";
            this.btn_BjTest.Size = new System.Drawing.Size(60, 52);
            this.btn_BjTest.TabIndex = 3;
            this.btn_BjTest.Text = "报警测试";
            this.btn_BjTest.UseVisualStyleBackColor = true;
            this.btn_BjTest.Click += new System.EventHandler(this.btn_BjTest_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button_Single);
            this.groupBox3.Controls.Add(this.gBoxFtx);
            this.groupBox3.Controls.Add(this.gBoxZtx);
            this.groupBox3.Location = new System.Drawing.Point(544, 27);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(236, 231);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "信号幅值";
            // 
            // button_Single
            // 
            this.button_Single.Location = new System.Drawing.Point(182, 0);
            this.button_Single.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_Single.Name = "button_Single";
            this.button_Single.Size = new System.Drawing.Size(52, 21);
            this.button_Single.TabIndex = 18;
            this.button_Single.Text = "关";
            this.button_Single.UseVisualStyleBackColor = true;
            this.button_Single.Click += new System.EventHandler(this.button_Single_Click);
            // 
            // gBoxFtx
            // 
            this.gBoxFtx.Controls.Add(this.label26);
            this.gBoxFtx.Controls.Add(this.BarZs2);
            this.gBoxFtx.Controls.Add(this.BarXh2);
            this.gBoxFtx.Controls.Add(this.lab_FTx);
            this.gBoxFtx.Controls.Add(this.label14);
            this.gBoxFtx.Controls.Add(this.labZs2);
            this.gBoxFtx.Controls.Add(this.label12);
            this.gBoxFtx.Controls.Add(this.labXh2);
            this.gBoxFtx.Location = new System.Drawing.Point(118, 14);
            this.gBoxFtx.Margin = new System.Windows.Forms.Padding(2);
            this.gBoxFtx.Name = "gBoxFtx";
            this.gBoxFtx.Padding = new System.Windows.Forms.Padding(2);
            this.gBoxFtx.Size = new System.Drawing.Size(116, 211);
            this.gBoxFtx.TabIndex = 33;
            this.gBoxFtx.TabStop = false;
            this.gBoxFtx.Paint += new System.Windows.Forms.PaintEventHandler(this.gBoxFtx_Paint);
            // 
            // label26
            // 
            this.label26.BackColor = System.Drawing.Color.LightGray;
            this.label26.Location = new System.Drawing.Point(49, 47);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(15, 15);
            this.label26.TabIndex = 9;
            this.label26.Visible = false;
            // 
            // BarZs2
            // 
            this.BarZs2.BackColor = System.Drawing.Color.Silver;
            this.BarZs2.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.BarZs2.Color = System.Drawing.Color.Red;
            this.BarZs2.Location = new System.Drawing.Point(70, 28);
            this.BarZs2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BarZs2.Maximum = 2500;
            this.BarZs2.Minimum = 0;
            this.BarZs2.Name = "BarZs2";
            this.BarZs2.Size = new System.Drawing.Size(20, 152);
            this.BarZs2.Step = 1;
            this.BarZs2.Style = (VerticalProgressBar.Styles)1;
            this.BarZs2.TabIndex = 29;
            this.BarZs2.Value = 0;
            // 
            // BarXh2
            // 
            this.BarXh2.BackColor = System.Drawing.Color.Silver;
            this.BarXh2.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.BarXh2.Color = System.Drawing.Color.Blue;
            this.BarXh2.Location = new System.Drawing.Point(22, 28);
            this.BarXh2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BarXh2.Maximum = 2500;
            this.BarXh2.Minimum = 0;
            this.BarXh2.Name = "BarXh2";
            this.BarXh2.Size = new System.Drawing.Size(20, 152);
            this.BarXh2.Step = 0;
            this.BarXh2.Style = (VerticalProgressBar.Styles)1;
            this.BarXh2.TabIndex = 28;
            this.BarXh2.Value = 0;
            // 
            // lab_FTx
            // 
            this.lab_FTx.Location = new System.Drawing.Point(13, 11);
            this.lab_FTx.Name = "lab_FTx";
            this.lab_FTx.Size = new System.Drawing.Size(90, 12);
            this.lab_FTx.TabIndex = 1;
            this.lab_FTx.Text = "副天线";
            this.lab_FTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(60, 195);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(54, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "噪声(mv)";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labZs2
            // 
            this.labZs2.Location = new System.Drawing.Point(66, 183);
            this.labZs2.Name = "labZs2";
            this.labZs2.Size = new System.Drawing.Size(29, 12);
            this.labZs2.TabIndex = 1;
            this.labZs2.Text = "0";
            this.labZs2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 195);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "信号(mv)";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labXh2
            // 
            this.labXh2.Location = new System.Drawing.Point(14, 183);
            this.labXh2.Name = "labXh2";
            this.labXh2.Size = new System.Drawing.Size(40, 12);
            this.labXh2.TabIndex = 1;
            this.labXh2.Text = "0";
            this.labXh2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gBoxZtx
            // 
            this.gBoxZtx.Controls.Add(this.label27);
            this.gBoxZtx.Controls.Add(this.BarZs1);
            this.gBoxZtx.Controls.Add(this.BarXh1);
            this.gBoxZtx.Controls.Add(this.label10);
            this.gBoxZtx.Controls.Add(this.labZs1);
            this.gBoxZtx.Controls.Add(this.label8);
            this.gBoxZtx.Controls.Add(this.labXh1);
            this.gBoxZtx.Controls.Add(this.lab_ZTx);
            this.gBoxZtx.Location = new System.Drawing.Point(4, 14);
            this.gBoxZtx.Margin = new System.Windows.Forms.Padding(2);
            this.gBoxZtx.Name = "gBoxZtx";
            this.gBoxZtx.Padding = new System.Windows.Forms.Padding(2);
            this.gBoxZtx.Size = new System.Drawing.Size(116, 211);
            this.gBoxZtx.TabIndex = 32;
            this.gBoxZtx.TabStop = false;
            this.gBoxZtx.Paint += new System.Windows.Forms.PaintEventHandler(this.gBoxZtx_Paint);
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.LightGray;
            this.label27.Location = new System.Drawing.Point(41, 47);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(15, 15);
            this.label27.TabIndex = 9;
            this.label27.Visible = false;
            // 
            // BarZs1
            // 
            this.BarZs1.BackColor = System.Drawing.Color.Silver;
            this.BarZs1.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.BarZs1.Color = System.Drawing.Color.Red;
            this.BarZs1.Location = new System.Drawing.Point(63, 28);
            this.BarZs1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BarZs1.Maximum = 2500;
            this.BarZs1.Minimum = 0;
            this.BarZs1.Name = "BarZs1";
            this.BarZs1.Size = new System.Drawing.Size(20, 152);
            this.BarZs1.Step = 1;
            this.BarZs1.Style = (VerticalProgressBar.Styles)1;
            this.BarZs1.TabIndex = 27;
            this.BarZs1.Value = 0;
            // 
            // BarXh1
            // 
            this.BarXh1.BackColor = System.Drawing.Color.Silver;
            this.BarXh1.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.BarXh1.Color = System.Drawing.Color.Lime;
            this.BarXh1.Location = new System.Drawing.Point(14, 29);
            this.BarXh1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BarXh1.Maximum = 2500;
            this.BarXh1.Minimum = 0;
            this.BarXh1.Name = "BarXh1";
            this.BarXh1.Size = new System.Drawing.Size(20, 152);
            this.BarXh1.Step = 0;
            this.BarXh1.Style = (VerticalProgressBar.Styles)1;
            this.BarXh1.TabIndex = 26;
            this.BarXh1.Value = 0;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(54, 195);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "噪声(mv)";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labZs1
            // 
            this.labZs1.Location = new System.Drawing.Point(60, 183);
            this.labZs1.Name = "labZs1";
            this.labZs1.Size = new System.Drawing.Size(30, 12);
            this.labZs1.TabIndex = 1;
            this.labZs1.Text = "0";
            this.labZs1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(1, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "信号(mv)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labXh1
            // 
            this.labXh1.Location = new System.Drawing.Point(12, 183);
            this.labXh1.Name = "labXh1";
            this.labXh1.Size = new System.Drawing.Size(30, 12);
            this.labXh1.TabIndex = 1;
            this.labXh1.Text = "0";
            this.labXh1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lab_ZTx
            // 
            this.lab_ZTx.Location = new System.Drawing.Point(5, 10);
            this.lab_ZTx.Name = "lab_ZTx";
            this.lab_ZTx.Size = new System.Drawing.Size(91, 12);
            this.lab_ZTx.TabIndex = 1;
            this.lab_ZTx.Text = "主天线";
            this.lab_ZTx.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.progressBar1);
            this.groupBox4.Controls.Add(this.btnZsYz);
            this.groupBox4.Controls.Add(this.txt_ZsYz);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.groupBox7);
            this.groupBox4.Controls.Add(this.btnRestVer);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.radFtx);
            this.groupBox4.Controls.Add(this.radZtx);
            this.groupBox4.Controls.Add(this.cmb_WorkModel);
            this.groupBox4.Controls.Add(this.btnYc);
            this.groupBox4.Controls.Add(this.btnXl);
            this.groupBox4.Controls.Add(this.btnMz);
            this.groupBox4.Controls.Add(this.btnKgr);
            this.groupBox4.Controls.Add(this.textJsYc);
            this.groupBox4.Controls.Add(this.textQxd);
            this.groupBox4.Controls.Add(this.btnLmd);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.textMz);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.textKgr);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label18);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.txtLmd);
            this.groupBox4.Controls.Add(this.label19);
            this.groupBox4.Location = new System.Drawing.Point(232, 26);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(298, 490);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "天线配置";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(142, 452);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(148, 23);
            this.progressBar1.TabIndex = 17;
            this.progressBar1.Visible = false;
            // 
            // btnZsYz
            // 
            this.btnZsYz.AutoSize = true;
            this.btnZsYz.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnZsYz.Location = new System.Drawing.Point(230, 242);
            this.btnZsYz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnZsYz.Name = "btnZsYz";
            this.btnZsYz.Size = new System.Drawing.Size(39, 22);
            this.btnZsYz.TabIndex = 16;
            this.btnZsYz.Text = "保存";
            this.btnZsYz.UseVisualStyleBackColor = true;
            this.btnZsYz.Click += new System.EventHandler(this.btnZsYz_Click);
            // 
            // txt_ZsYz
            // 
            this.txt_ZsYz.Location = new System.Drawing.Point(132, 242);
            this.txt_ZsYz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_ZsYz.Name = "txt_ZsYz";
            this.txt_ZsYz.Size = new System.Drawing.Size(96, 21);
            this.txt_ZsYz.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(25, 235);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 35);
            this.label9.TabIndex = 14;
            this.label9.Text = "噪声抑制(1-99)";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radFs_C);
            this.groupBox7.Controls.Add(this.radFs_A);
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.radFs_D);
            this.groupBox7.Controls.Add(this.radFs_B);
            this.groupBox7.Controls.Add(this.radGb);
            this.groupBox7.Location = new System.Drawing.Point(27, 369);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox7.Size = new System.Drawing.Size(267, 79);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            // 
            // radFs_C
            // 
            this.radFs_C.AutoSize = true;
            this.radFs_C.Location = new System.Drawing.Point(202, 22);
            this.radFs_C.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFs_C.Name = "radFs_C";
            this.radFs_C.Size = new System.Drawing.Size(29, 16);
            this.radFs_C.TabIndex = 15;
            this.radFs_C.TabStop = true;
            this.radFs_C.Text = "C";
            this.radFs_C.UseVisualStyleBackColor = true;
            // 
            // radFs_A
            // 
            this.radFs_A.AutoSize = true;
            this.radFs_A.Location = new System.Drawing.Point(71, 22);
            this.radFs_A.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFs_A.Name = "radFs_A";
            this.radFs_A.Size = new System.Drawing.Size(29, 16);
            this.radFs_A.TabIndex = 0;
            this.radFs_A.TabStop = true;
            this.radFs_A.Text = "A";
            this.radFs_A.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(3, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(53, 12);
            this.label25.TabIndex = 1;
            this.label25.Text = "发射开关";
            // 
            // radFs_D
            // 
            this.radFs_D.AutoSize = true;
            this.radFs_D.Location = new System.Drawing.Point(71, 46);
            this.radFs_D.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFs_D.Name = "radFs_D";
            this.radFs_D.Size = new System.Drawing.Size(29, 16);
            this.radFs_D.TabIndex = 2;
            this.radFs_D.TabStop = true;
            this.radFs_D.Text = "D";
            this.radFs_D.UseVisualStyleBackColor = true;
            // 
            // radFs_B
            // 
            this.radFs_B.AutoSize = true;
            this.radFs_B.Location = new System.Drawing.Point(134, 22);
            this.radFs_B.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFs_B.Name = "radFs_B";
            this.radFs_B.Size = new System.Drawing.Size(29, 16);
            this.radFs_B.TabIndex = 1;
            this.radFs_B.TabStop = true;
            this.radFs_B.Text = "B";
            this.radFs_B.UseVisualStyleBackColor = true;
            // 
            // radGb
            // 
            this.radGb.AutoSize = true;
            this.radGb.Location = new System.Drawing.Point(134, 46);
            this.radGb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radGb.Name = "radGb";
            this.radGb.Size = new System.Drawing.Size(47, 16);
            this.radGb.TabIndex = 3;
            this.radGb.TabStop = true;
            this.radGb.Text = "关闭";
            this.radGb.UseVisualStyleBackColor = true;
            // 
            // btnRestVer
            // 
            this.btnRestVer.Location = new System.Drawing.Point(27, 450);
            this.btnRestVer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRestVer.Name = "btnRestVer";
            this.btnRestVer.Size = new System.Drawing.Size(110, 26);
            this.btnRestVer.TabIndex = 3;
            this.btnRestVer.Text = "恢复出厂设置";
            this.btnRestVer.UseVisualStyleBackColor = true;
            this.btnRestVer.Click += new System.EventHandler(this.btnRestVer_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radPZhai);
            this.groupBox6.Controls.Add(this.radPk);
            this.groupBox6.Controls.Add(this.radPz);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Location = new System.Drawing.Point(27, 311);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox6.Size = new System.Drawing.Size(267, 52);
            this.groupBox6.TabIndex = 9;
            this.groupBox6.TabStop = false;
            // 
            // radPZhai
            // 
            this.radPZhai.AutoSize = true;
            this.radPZhai.Location = new System.Drawing.Point(202, 23);
            this.radPZhai.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radPZhai.Name = "radPZhai";
            this.radPZhai.Size = new System.Drawing.Size(35, 16);
            this.radPZhai.TabIndex = 2;
            this.radPZhai.TabStop = true;
            this.radPZhai.Text = "窄";
            this.radPZhai.UseVisualStyleBackColor = true;
            // 
            // radPk
            // 
            this.radPk.AutoSize = true;
            this.radPk.Location = new System.Drawing.Point(72, 23);
            this.radPk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radPk.Name = "radPk";
            this.radPk.Size = new System.Drawing.Size(35, 16);
            this.radPk.TabIndex = 0;
            this.radPk.TabStop = true;
            this.radPk.Text = "宽";
            this.radPk.UseVisualStyleBackColor = true;
            // 
            // radPz
            // 
            this.radPz.AutoSize = true;
            this.radPz.Location = new System.Drawing.Point(135, 23);
            this.radPz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radPz.Name = "radPz";
            this.radPz.Size = new System.Drawing.Size(35, 16);
            this.radPz.TabIndex = 1;
            this.radPz.TabStop = true;
            this.radPz.Text = "中";
            this.radPz.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(4, 25);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(53, 12);
            this.label24.TabIndex = 1;
            this.label24.Text = "频率范围";
            // 
            // radFtx
            // 
            this.radFtx.Location = new System.Drawing.Point(178, 20);
            this.radFtx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFtx.Name = "radFtx";
            this.radFtx.Size = new System.Drawing.Size(93, 19);
            this.radFtx.TabIndex = 1;
            this.radFtx.TabStop = true;
            this.radFtx.Text = "副天线";
            this.radFtx.UseVisualStyleBackColor = true;
            // 
            // radZtx
            // 
            this.radZtx.Location = new System.Drawing.Point(72, 20);
            this.radZtx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radZtx.Name = "radZtx";
            this.radZtx.Size = new System.Drawing.Size(93, 19);
            this.radZtx.TabIndex = 0;
            this.radZtx.TabStop = true;
            this.radZtx.Text = "主天线";
            this.radZtx.UseVisualStyleBackColor = true;
            // 
            // cmb_WorkModel
            // 
            this.cmb_WorkModel.FormattingEnabled = true;
            this.cmb_WorkModel.Items.AddRange(new object[] {
            "TC1_TC2",
            "TC1",
            "TC2",
            "TX1_RX2",
            "RX1_TX2",
            "RX1_TX2/TX1_RX2",
            "TC1_TX2",
            "TX1_TC2",
            "TX1_Rx3_TX2 "});
            this.cmb_WorkModel.Location = new System.Drawing.Point(132, 50);
            this.cmb_WorkModel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmb_WorkModel.Name = "cmb_WorkModel";
            this.cmb_WorkModel.Size = new System.Drawing.Size(139, 20);
            this.cmb_WorkModel.TabIndex = 2;
            // 
            // btnYc
            // 
            this.btnYc.AutoSize = true;
            this.btnYc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnYc.Location = new System.Drawing.Point(230, 280);
            this.btnYc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnYc.Name = "btnYc";
            this.btnYc.Size = new System.Drawing.Size(39, 22);
            this.btnYc.TabIndex = 13;
            this.btnYc.Text = "保存";
            this.btnYc.UseVisualStyleBackColor = true;
            this.btnYc.Click += new System.EventHandler(this.btnYc_Click);
            // 
            // btnXl
            // 
            this.btnXl.AutoSize = true;
            this.btnXl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnXl.Location = new System.Drawing.Point(230, 203);
            this.btnXl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnXl.Name = "btnXl";
            this.btnXl.Size = new System.Drawing.Size(39, 22);
            this.btnXl.TabIndex = 11;
            this.btnXl.Text = "保存";
            this.btnXl.UseVisualStyleBackColor = true;
            this.btnXl.Click += new System.EventHandler(this.btnXl_Click);
            // 
            // btnMz
            // 
            this.btnMz.AutoSize = true;
            this.btnMz.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnMz.Location = new System.Drawing.Point(230, 163);
            this.btnMz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnMz.Name = "btnMz";
            this.btnMz.Size = new System.Drawing.Size(39, 22);
            this.btnMz.TabIndex = 9;
            this.btnMz.Text = "保存";
            this.btnMz.UseVisualStyleBackColor = true;
            this.btnMz.Click += new System.EventHandler(this.btnMz_Click);
            // 
            // btnKgr
            // 
            this.btnKgr.AutoSize = true;
            this.btnKgr.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnKgr.Location = new System.Drawing.Point(230, 126);
            this.btnKgr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnKgr.Name = "btnKgr";
            this.btnKgr.Size = new System.Drawing.Size(39, 22);
            this.btnKgr.TabIndex = 7;
            this.btnKgr.Text = "保存";
            this.btnKgr.UseVisualStyleBackColor = true;
            this.btnKgr.Click += new System.EventHandler(this.btnKgr_Click);
            // 
            // textJsYc
            // 
            this.textJsYc.Location = new System.Drawing.Point(132, 281);
            this.textJsYc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textJsYc.Name = "textJsYc";
            this.textJsYc.Size = new System.Drawing.Size(96, 21);
            this.textJsYc.TabIndex = 12;
            // 
            // textQxd
            // 
            this.textQxd.Location = new System.Drawing.Point(132, 204);
            this.textQxd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textQxd.Name = "textQxd";
            this.textQxd.Size = new System.Drawing.Size(96, 21);
            this.textQxd.TabIndex = 10;
            // 
            // btnLmd
            // 
            this.btnLmd.AutoSize = true;
            this.btnLmd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnLmd.Location = new System.Drawing.Point(230, 86);
            this.btnLmd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnLmd.Name = "btnLmd";
            this.btnLmd.Size = new System.Drawing.Size(39, 22);
            this.btnLmd.TabIndex = 5;
            this.btnLmd.Text = "保存";
            this.btnLmd.UseVisualStyleBackColor = true;
            this.btnLmd.Click += new System.EventHandler(this.btnLmd_Click);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(25, 283);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(101, 12);
            this.label23.TabIndex = 1;
            this.label23.Text = "接收延迟(0-50)";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textMz
            // 
            this.textMz.Location = new System.Drawing.Point(132, 164);
            this.textMz.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textMz.Name = "textMz";
            this.textMz.Size = new System.Drawing.Size(96, 21);
            this.textMz.TabIndex = 8;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(25, 198);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(101, 37);
            this.label22.TabIndex = 1;
            this.label22.Text = "检测斜率(0-99)";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textKgr
            // 
            this.textKgr.Location = new System.Drawing.Point(132, 126);
            this.textKgr.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textKgr.Name = "textKgr";
            this.textKgr.Size = new System.Drawing.Size(96, 21);
            this.textKgr.TabIndex = 6;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(25, 160);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(99, 29);
            this.label21.TabIndex = 1;
            this.label21.Text = "命中次数(3-15)";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(25, 52);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(91, 12);
            this.label18.TabIndex = 1;
            this.label18.Text = "工作模式";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(25, 129);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(101, 12);
            this.label20.TabIndex = 1;
            this.label20.Text = "抗干扰(0-250)";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtLmd
            // 
            this.txtLmd.Location = new System.Drawing.Point(132, 87);
            this.txtLmd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLmd.Name = "txtLmd";
            this.txtLmd.Size = new System.Drawing.Size(96, 21);
            this.txtLmd.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(25, 89);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(101, 12);
            this.label19.TabIndex = 1;
            this.label19.Text = "灵敏度(1-7)";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbox_Ver
            // 
            this.gbox_Ver.Controls.Add(this.label5);
            this.gbox_Ver.Controls.Add(this.lab_VerID);
            this.gbox_Ver.Controls.Add(this.label6);
            this.gbox_Ver.Controls.Add(this.label13);
            this.gbox_Ver.Location = new System.Drawing.Point(11, 268);
            this.gbox_Ver.Margin = new System.Windows.Forms.Padding(2);
            this.gbox_Ver.Name = "gbox_Ver";
            this.gbox_Ver.Padding = new System.Windows.Forms.Padding(2);
            this.gbox_Ver.Size = new System.Drawing.Size(207, 49);
            this.gbox_Ver.TabIndex = 1;
            this.gbox_Ver.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "软件版本:";
            // 
            // lab_VerID
            // 
            this.lab_VerID.AutoSize = true;
            this.lab_VerID.Location = new System.Drawing.Point(106, 14);
            this.lab_VerID.Name = "lab_VerID";
            this.lab_VerID.Size = new System.Drawing.Size(11, 12);
            this.lab_VerID.TabIndex = 17;
            this.lab_VerID.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 12);
            this.label6.TabIndex = 19;
            this.label6.Text = "硬件版本:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(106, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(59, 12);
            this.label13.TabIndex = 21;
            this.label13.Text = "V 1.0.0.3";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.txt_DevID);
            this.groupBox8.Location = new System.Drawing.Point(11, 26);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox8.Size = new System.Drawing.Size(207, 49);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "平台ID";
            // 
            // txt_DevID
            // 
            this.txt_DevID.Location = new System.Drawing.Point(18, 18);
            this.txt_DevID.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txt_DevID.Name = "txt_DevID";
            this.txt_DevID.Size = new System.Drawing.Size(156, 21);
            this.txt_DevID.TabIndex = 17;
            this.txt_DevID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_DevID_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 35000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // gbox_AE
            // 
            this.gbox_AE.Controls.Add(this.label31);
            this.gbox_AE.Controls.Add(this.label29);
            this.gbox_AE.Controls.Add(this.label30);
            this.gbox_AE.Controls.Add(this.label28);
            this.gbox_AE.Controls.Add(this.button_Power);
            this.gbox_AE.Controls.Add(this.pg_coil_downB);
            this.gbox_AE.Controls.Add(this.lb_coil_downB_value);
            this.gbox_AE.Controls.Add(this.pg_coil_downA);
            this.gbox_AE.Controls.Add(this.lb_coil_downA_value);
            this.gbox_AE.Controls.Add(this.pg_coil_upB);
            this.gbox_AE.Controls.Add(this.lb_coil_downB_name);
            this.gbox_AE.Controls.Add(this.lb_coil_upB_value);
            this.gbox_AE.Controls.Add(this.lb_coil_downA_name);
            this.gbox_AE.Controls.Add(this.pg_coil_upA);
            this.gbox_AE.Controls.Add(this.lb_coil_upB_name);
            this.gbox_AE.Controls.Add(this.lb_coil_upA_value);
            this.gbox_AE.Controls.Add(this.lb_coil_upA_name);
            this.gbox_AE.Location = new System.Drawing.Point(11, 320);
            this.gbox_AE.Name = "gbox_AE";
            this.gbox_AE.Size = new System.Drawing.Size(207, 196);
            this.gbox_AE.TabIndex = 8;
            this.gbox_AE.TabStop = false;
            this.gbox_AE.Text = "副天线电流";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(175, 176);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(11, 12);
            this.label31.TabIndex = 27;
            this.label31.Text = "B";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(124, 176);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(11, 12);
            this.label29.TabIndex = 27;
            this.label29.Text = "B";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(70, 176);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(11, 12);
            this.label30.TabIndex = 27;
            this.label30.Text = "A";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(17, 176);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(11, 12);
            this.label28.TabIndex = 27;
            this.label28.Text = "A";
            // 
            // button_Power
            // 
            this.button_Power.Location = new System.Drawing.Point(153, 0);
            this.button_Power.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button_Power.Name = "button_Power";
            this.button_Power.Size = new System.Drawing.Size(52, 21);
            this.button_Power.TabIndex = 18;
            this.button_Power.Text = "关";
            this.button_Power.UseVisualStyleBackColor = true;
            this.button_Power.Click += new System.EventHandler(this.button_Power_Click);
            // 
            // pg_coil_downB
            // 
            this.pg_coil_downB.BackColor = System.Drawing.Color.Silver;
            this.pg_coil_downB.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.pg_coil_downB.Color = System.Drawing.Color.Lime;
            this.pg_coil_downB.Location = new System.Drawing.Point(170, 39);
            this.pg_coil_downB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pg_coil_downB.Maximum = 50;
            this.pg_coil_downB.Minimum = 0;
            this.pg_coil_downB.Name = "pg_coil_downB";
            this.pg_coil_downB.Size = new System.Drawing.Size(20, 121);
            this.pg_coil_downB.Step = 0;
            this.pg_coil_downB.Style = (VerticalProgressBar.Styles)1;
            this.pg_coil_downB.TabIndex = 26;
            this.pg_coil_downB.Value = 0;
            // 
            // lb_coil_downB_value
            // 
            this.lb_coil_downB_value.Location = new System.Drawing.Point(165, 25);
            this.lb_coil_downB_value.Name = "lb_coil_downB_value";
            this.lb_coil_downB_value.Size = new System.Drawing.Size(33, 12);
            this.lb_coil_downB_value.TabIndex = 1;
            this.lb_coil_downB_value.Text = "0";
            this.lb_coil_downB_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pg_coil_downA
            // 
            this.pg_coil_downA.BackColor = System.Drawing.Color.Silver;
            this.pg_coil_downA.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.pg_coil_downA.Color = System.Drawing.Color.Lime;
            this.pg_coil_downA.Location = new System.Drawing.Point(117, 39);
            this.pg_coil_downA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pg_coil_downA.Maximum = 50;
            this.pg_coil_downA.Minimum = 0;
            this.pg_coil_downA.Name = "pg_coil_downA";
            this.pg_coil_downA.Size = new System.Drawing.Size(20, 121);
            this.pg_coil_downA.Step = 0;
            this.pg_coil_downA.Style = (VerticalProgressBar.Styles)1;
            this.pg_coil_downA.TabIndex = 26;
            this.pg_coil_downA.Value = 0;
            // 
            // lb_coil_downA_value
            // 
            this.lb_coil_downA_value.Location = new System.Drawing.Point(111, 25);
            this.lb_coil_downA_value.Name = "lb_coil_downA_value";
            this.lb_coil_downA_value.Size = new System.Drawing.Size(33, 12);
            this.lb_coil_downA_value.TabIndex = 1;
            this.lb_coil_downA_value.Text = "0";
            this.lb_coil_downA_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pg_coil_upB
            // 
            this.pg_coil_upB.BackColor = System.Drawing.Color.Silver;
            this.pg_coil_upB.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.pg_coil_upB.Color = System.Drawing.Color.Lime;
            this.pg_coil_upB.Location = new System.Drawing.Point(64, 39);
            this.pg_coil_upB.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pg_coil_upB.Maximum = 50;
            this.pg_coil_upB.Minimum = 0;
            this.pg_coil_upB.Name = "pg_coil_upB";
            this.pg_coil_upB.Size = new System.Drawing.Size(20, 121);
            this.pg_coil_upB.Step = 0;
            this.pg_coil_upB.Style = (VerticalProgressBar.Styles)1;
            this.pg_coil_upB.TabIndex = 26;
            this.pg_coil_upB.Value = 0;
            // 
            // lb_coil_downB_name
            // 
            this.lb_coil_downB_name.Location = new System.Drawing.Point(159, 155);
            this.lb_coil_downB_name.Name = "lb_coil_downB_name";
            this.lb_coil_downB_name.Size = new System.Drawing.Size(47, 30);
            this.lb_coil_downB_name.TabIndex = 1;
            this.lb_coil_downB_name.Text = "下线圈";
            this.lb_coil_downB_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_coil_upB_value
            // 
            this.lb_coil_upB_value.Location = new System.Drawing.Point(59, 25);
            this.lb_coil_upB_value.Name = "lb_coil_upB_value";
            this.lb_coil_upB_value.Size = new System.Drawing.Size(33, 12);
            this.lb_coil_upB_value.TabIndex = 1;
            this.lb_coil_upB_value.Text = "0";
            this.lb_coil_upB_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_coil_downA_name
            // 
            this.lb_coil_downA_name.Location = new System.Drawing.Point(106, 155);
            this.lb_coil_downA_name.Name = "lb_coil_downA_name";
            this.lb_coil_downA_name.Size = new System.Drawing.Size(47, 30);
            this.lb_coil_downA_name.TabIndex = 1;
            this.lb_coil_downA_name.Text = "下线圈";
            this.lb_coil_downA_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pg_coil_upA
            // 
            this.pg_coil_upA.BackColor = System.Drawing.Color.Silver;
            this.pg_coil_upA.BorderStyle = (VerticalProgressBar.BorderStyles)1;
            this.pg_coil_upA.Color = System.Drawing.Color.Lime;
            this.pg_coil_upA.Location = new System.Drawing.Point(14, 39);
            this.pg_coil_upA.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pg_coil_upA.Maximum = 50;
            this.pg_coil_upA.Minimum = 0;
            this.pg_coil_upA.Name = "pg_coil_upA";
            this.pg_coil_upA.Size = new System.Drawing.Size(20, 121);
            this.pg_coil_upA.Step = 0;
            this.pg_coil_upA.Style = (VerticalProgressBar.Styles)1;
            this.pg_coil_upA.TabIndex = 26;
            this.pg_coil_upA.Value = 0;
            // 
            // lb_coil_upB_name
            // 
            this.lb_coil_upB_name.Location = new System.Drawing.Point(51, 155);
            this.lb_coil_upB_name.Name = "lb_coil_upB_name";
            this.lb_coil_upB_name.Size = new System.Drawing.Size(47, 30);
            this.lb_coil_upB_name.TabIndex = 1;
            this.lb_coil_upB_name.Text = "上线圈";
            this.lb_coil_upB_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_coil_upA_value
            // 
            this.lb_coil_upA_value.Location = new System.Drawing.Point(9, 25);
            this.lb_coil_upA_value.Name = "lb_coil_upA_value";
            this.lb_coil_upA_value.Size = new System.Drawing.Size(33, 12);
            this.lb_coil_upA_value.TabIndex = 1;
            this.lb_coil_upA_value.Text = "0";
            this.lb_coil_upA_value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lb_coil_upA_name
            // 
            this.lb_coil_upA_name.Location = new System.Drawing.Point(1, 155);
            this.lb_coil_upA_name.Name = "lb_coil_upA_name";
            this.lb_coil_upA_name.Size = new System.Drawing.Size(47, 30);
            this.lb_coil_upA_name.TabIndex = 1;
            this.lb_coil_upA_name.Text = "上线圈";
            this.lb_coil_upA_name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer2
            // 
            this.timer2.Interval = 120000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.语言ToolStripMenuItem,
            this.帮助ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(791, 25);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 语言ToolStripMenuItem
            // 
            this.语言ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.中文ToolStripMenuItem,
            this.englishToolStripMenuItem});
            this.语言ToolStripMenuItem.Name = "语言ToolStripMenuItem";
            this.语言ToolStripMenuItem.Size = new System.Drawing.Size(77, 21);
            this.语言ToolStripMenuItem.Text = "Language";
            // 
            // 中文ToolStripMenuItem
            // 
            this.中文ToolStripMenuItem.Name = "中文ToolStripMenuItem";
            this.中文ToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.中文ToolStripMenuItem.Text = "中文";
            this.中文ToolStripMenuItem.Click += new System.EventHandler(this.中文ToolStripMenuItem_Click);
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // 帮助ToolStripMenuItem
            // 
            this.帮助ToolStripMenuItem.Name = "帮助ToolStripMenuItem";
            this.帮助ToolStripMenuItem.Size = new System.Drawing.Size(47, 21);
            this.帮助ToolStripMenuItem.Text = "Help";
            // 
            // frmCab58
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(791, 492);
            this.Controls.Add(this.gbox_AE);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.gbox_Ver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "frmCab58";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AMC_G58";
            this.Load += new System.EventHandler(this.frmCab58_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.gBoxFtx.ResumeLayout(false);
            this.gBoxZtx.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gbox_Ver.ResumeLayout(false);
            this.gbox_Ver.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.gbox_AE.ResumeLayout(false);
            this.gbox_AE.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private MyComboBox cmb_Serial;
        private System.Windows.Forms.Label label1;
        private MyRadioButton radSingle;
        private System.Windows.Forms.Button btn_Conn;
        private MyRadioButton radNet;
        private System.Windows.Forms.Label lab_FTx;
        private System.Windows.Forms.Label lab_ZTx;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labZs2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labXh2;
        private MyRadioButton radFou;
        private MyRadioButton radShi;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnSaveXy;
        private System.Windows.Forms.TextBox txt_StXw;
        private MyComboBox cmb_BjYs;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btn_BjTest;
        private MyRadioButton radFtx;
        private MyRadioButton radZtx;
        private MyComboBox cmb_WorkModel;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Button btnLmd;
        private System.Windows.Forms.TextBox txtLmd;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Button btnKgr;
        private System.Windows.Forms.TextBox textKgr;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button btnMz;
        private System.Windows.Forms.TextBox textMz;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button btnXl;
        private System.Windows.Forms.TextBox textQxd;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnYc;
        private MyRadioButton radPZhai;
        private MyRadioButton radPz;
        private MyRadioButton radPk;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textJsYc;
        private System.Windows.Forms.Label label23;
        private MyRadioButton radGb;
        private MyRadioButton radFs_B;
        private MyRadioButton radFs_D;
        private MyRadioButton radFs_A;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnRestVer;
        private System.Windows.Forms.GroupBox gbox_Ver;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnReadState;
        private System.Windows.Forms.Button btnZsYz;
        private System.Windows.Forms.TextBox txt_ZsYz;
        private System.Windows.Forms.Label label9;
        private MyRadioButton radFs_C;
        private VerticalProgressBar.VerticalProgressBar BarZs2;
        private VerticalProgressBar.VerticalProgressBar BarXh2;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.TextBox txt_DevID;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lab_VerID;
        private MyComboBox CobClYs;
        private MyComboBox comboBox2;
        private MyComboBox comboBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btn_ShowChart;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ProgressBar progressBar1;
        private VerticalProgressBar.VerticalProgressBar BarZs1;
        private VerticalProgressBar.VerticalProgressBar BarXh1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labZs1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labXh1;
        private System.Windows.Forms.GroupBox gBoxZtx;
        private System.Windows.Forms.GroupBox gBoxFtx;
        public System.Windows.Forms.Label labelConState;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        public System.Windows.Forms.GroupBox groupBox4;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox gbox_AE;
        private VerticalProgressBar.VerticalProgressBar pg_coil_downB;
        private System.Windows.Forms.Label lb_coil_downB_value;
        private VerticalProgressBar.VerticalProgressBar pg_coil_downA;
        private System.Windows.Forms.Label lb_coil_downA_value;
        private VerticalProgressBar.VerticalProgressBar pg_coil_upB;
        private System.Windows.Forms.Label lb_coil_downB_name;
        private System.Windows.Forms.Label lb_coil_upB_value;
        private System.Windows.Forms.Label lb_coil_downA_name;
        private VerticalProgressBar.VerticalProgressBar pg_coil_upA;
        private System.Windows.Forms.Label lb_coil_upB_name;
        private System.Windows.Forms.Label lb_coil_upA_value;
        private System.Windows.Forms.Label lb_coil_upA_name;
        private System.Windows.Forms.Button button_Single;
        private System.Windows.Forms.Button button_Power;
        private System.Windows.Forms.Label label4;
        private MyRadioButton radshort;
        private MyRadioButton radlong;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 语言ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 中文ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ProgressBar BarConnect;
        private System.Windows.Forms.Label labelBar;
    }
}
