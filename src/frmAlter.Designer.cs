using System;
using System.Windows.Forms;
using WinCAB58.UnicomMode;
using WinCAB58.SingleProtocol;
using WinCAB58.Business;
using System.Threading;
namespace WinCAB58
{
    partial class frmAlter
    {
        private System.Windows.Forms.Button button_Alter0;
        private System.Windows.Forms.Button button_Alter1;
        private System.Windows.Forms.Button button_Alter2;
        private System.Windows.Forms.Button button_Alter3;
        private System.Windows.Forms.Button button_Alter4;
        private System.Windows.Forms.Button button_Alter5;
        private System.Windows.Forms.Timer timer1;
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
            this.components = new System.ComponentModel.Container();
            this.button_Alter0 = new System.Windows.Forms.Button();
            this.button_Alter1 = new System.Windows.Forms.Button();
            this.button_Alter2 = new System.Windows.Forms.Button();
            this.button_Alter3 = new System.Windows.Forms.Button();
            this.button_Alter4 = new System.Windows.Forms.Button();
            this.button_Alter5 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // button_Alter0
            // 
            this.button_Alter0.Location = new System.Drawing.Point(13, 13);
            this.button_Alter0.Name = "button_Alter0";
            this.button_Alter0.Size = new System.Drawing.Size(100, 36);
            this.button_Alter0.TabIndex = 0;
            this.button_Alter0.Text = "报警总测试";
            this.button_Alter0.UseVisualStyleBackColor = true;
            this.button_Alter0.Click += new System.EventHandler(this.button_Alter0_Click);
            // 
            // button_Alter1
            // 
            this.button_Alter1.Location = new System.Drawing.Point(129, 13);
            this.button_Alter1.Name = "button_Alter1";
            this.button_Alter1.Size = new System.Drawing.Size(100, 36);
            this.button_Alter1.TabIndex = 0;
            this.button_Alter1.Text = "主天线LED测试";
            this.button_Alter1.UseVisualStyleBackColor = true;
            this.button_Alter1.Click += new System.EventHandler(this.button_Alter1_Click);
            // 
            // button_Alter2
            // 
            this.button_Alter2.Location = new System.Drawing.Point(13, 63);
            this.button_Alter2.Name = "button_Alter2";
            this.button_Alter2.Size = new System.Drawing.Size(100, 36);
            this.button_Alter2.TabIndex = 0;
            this.button_Alter2.Text = "主天线喇叭测试";
            this.button_Alter2.UseVisualStyleBackColor = true;
            this.button_Alter2.Click += new System.EventHandler(this.button_Alter2_Click);
            // 
            // button_Alter3
            // 
            this.button_Alter3.Location = new System.Drawing.Point(129, 63);
            this.button_Alter3.Name = "button_Alter3";
            this.button_Alter3.Size = new System.Drawing.Size(100, 36);
            this.button_Alter3.TabIndex = 0;
            this.button_Alter3.Text = "LAN2-LED测试";
            this.button_Alter3.UseVisualStyleBackColor = true;
            this.button_Alter3.Click += new System.EventHandler(this.button_Alter3_Click);
            // 
            // button_Alter4
            // 
            this.button_Alter4.Location = new System.Drawing.Point(12, 113);
            this.button_Alter4.Name = "button_Alter4";
            this.button_Alter4.Size = new System.Drawing.Size(100, 36);
            this.button_Alter4.TabIndex = 0;
            this.button_Alter4.Text = "LAN2-喇叭测试";
            this.button_Alter4.UseVisualStyleBackColor = true;
            this.button_Alter4.Click += new System.EventHandler(this.button_Alter4_Click);
            // 
            // button_Alter5
            // 
            this.button_Alter5.Location = new System.Drawing.Point(129, 113);
            this.button_Alter5.Name = "button_Alter5";
            this.button_Alter5.Size = new System.Drawing.Size(100, 36);
            this.button_Alter5.TabIndex = 0;
            this.button_Alter5.Text = "LAN3-LED测试";
            this.button_Alter5.UseVisualStyleBackColor = true;
            this.button_Alter5.Click += new System.EventHandler(this.button_Alter5_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmAlter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(244, 161);
            this.Controls.Add(this.button_Alter5);
            this.Controls.Add(this.button_Alter3);
            this.Controls.Add(this.button_Alter1);
            this.Controls.Add(this.button_Alter4);
            this.Controls.Add(this.button_Alter2);
            this.Controls.Add(this.button_Alter0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAlter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报警测试";
            this.Load += new System.EventHandler(this.frmAlter_Load);
            this.ResumeLayout(false);
        }
    }
}
