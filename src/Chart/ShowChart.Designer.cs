using System;
using System.Windows.Forms;
using ZedGraph;

namespace WinCAB58.Chart
{
    partial class ShowChart
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelXY = new System.Windows.Forms.Label();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.myRadioButton1 = new MyRadioButton();
            this.myRadLOOP3 = new MyRadioButton();
            this.myRadLOOP2 = new MyRadioButton();
            this.myRadLOOP1 = new MyRadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Font = new System.Drawing.Font("宋体", 5.25F);
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 46);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(2, 32, 2, 2);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(756, 428);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelXY);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.trackBar1);
            this.panel1.Controls.Add(this.myRadioButton1);
            this.panel1.Controls.Add(this.myRadLOOP3);
            this.panel1.Controls.Add(this.myRadLOOP2);
            this.panel1.Controls.Add(this.myRadLOOP1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(756, 46);
            this.panel1.TabIndex = 1;
            // 
            // labelXY
            // 
            this.labelXY.Location = new System.Drawing.Point(660, 11);
            this.labelXY.Name = "labelXY";
            this.labelXY.Size = new System.Drawing.Size(41, 16);
            this.labelXY.TabIndex = 6;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(707, 6);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(46, 23);
            this.buttonSave.TabIndex = 5;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(280, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "同步相移(0-200)";
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(381, 8);
            this.trackBar1.Maximum = 200;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(282, 45);
            this.trackBar1.TabIndex = 4;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // myRadioButton1
            // 
            this.myRadioButton1.AutoSize = true;
            this.myRadioButton1.Location = new System.Drawing.Point(226, 11);
            this.myRadioButton1.Margin = new System.Windows.Forms.Padding(2);
            this.myRadioButton1.Name = "myRadioButton1";
            this.myRadioButton1.Size = new System.Drawing.Size(47, 16);
            this.myRadioButton1.TabIndex = 3;
            this.myRadioButton1.Text = "Stop";
            this.myRadioButton1.UseVisualStyleBackColor = true;
            this.myRadioButton1.CheckedChanged += new System.EventHandler(this.myRadioButton1_CheckedChanged);
            // 
            // myRadLOOP3
            // 
            this.myRadLOOP3.AutoSize = true;
            this.myRadLOOP3.ForeColor = System.Drawing.Color.Green;
            this.myRadLOOP3.Location = new System.Drawing.Point(155, 11);
            this.myRadLOOP3.Margin = new System.Windows.Forms.Padding(2);
            this.myRadLOOP3.Name = "myRadLOOP3";
            this.myRadLOOP3.Size = new System.Drawing.Size(71, 16);
            this.myRadLOOP3.TabIndex = 2;
            this.myRadLOOP3.Text = "Antenna3";
            this.myRadLOOP3.UseVisualStyleBackColor = true;
            this.myRadLOOP3.CheckedChanged += new System.EventHandler(this.myRadLOOP3_CheckedChanged);
            // 
            // myRadLOOP2
            // 
            this.myRadLOOP2.AutoSize = true;
            this.myRadLOOP2.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.myRadLOOP2.Location = new System.Drawing.Point(84, 11);
            this.myRadLOOP2.Margin = new System.Windows.Forms.Padding(2);
            this.myRadLOOP2.Name = "myRadLOOP2";
            this.myRadLOOP2.Size = new System.Drawing.Size(71, 16);
            this.myRadLOOP2.TabIndex = 1;
            this.myRadLOOP2.Text = "Antenna2";
            this.myRadLOOP2.UseVisualStyleBackColor = true;
            this.myRadLOOP2.CheckedChanged += new System.EventHandler(this.myRadLOOP2_CheckedChanged);
            // 
            // myRadLOOP1
            // 
            this.myRadLOOP1.AutoSize = true;
            this.myRadLOOP1.BackColor = System.Drawing.SystemColors.Control;
            this.myRadLOOP1.Checked = true;
            this.myRadLOOP1.ForeColor = System.Drawing.Color.Blue;
            this.myRadLOOP1.Location = new System.Drawing.Point(13, 11);
            this.myRadLOOP1.Margin = new System.Windows.Forms.Padding(2);
            this.myRadLOOP1.Name = "myRadLOOP1";
            this.myRadLOOP1.Size = new System.Drawing.Size(71, 16);
            this.myRadLOOP1.TabIndex = 0;
            this.myRadLOOP1.TabStop = true;
            this.myRadLOOP1.Text = "Antenna1";
            this.myRadLOOP1.UseVisualStyleBackColor = false;
            this.myRadLOOP1.CheckedChanged += new System.EventHandler(this.myRadLOOP1_CheckedChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 120000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ShowChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 474);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ShowChart";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShowChart_FormClosing);
            this.Load += new System.EventHandler(this.ShowChart_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);
        }

        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.Panel panel1;
        private MyRadioButton myRadLOOP3;
        private MyRadioButton myRadLOOP2;
        private MyRadioButton myRadLOOP1;
        private MyRadioButton myRadioButton1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labelXY;
    }
}
