/*
 * Runs alarm tests on a device and reports the outcome in a message box. SetS must be called
 * first: it picks TCP (Url plus DevID) or a serial port. A button click passes a test number of 0
 * to 5 to SendAlter, which packs one command, sends it and, for numbers above 0, locks buttons 1
 * to 5 and starts the 5-second timer1. A reply enters through RecvAlter, which records it under
 * lock and marshals DoRecvAlter onto the UI thread. If no successful reply arrives first,
 * timer1_Tick shows the failure instead.
 */
using System;
using System.Windows.Forms;
using WinCAB58.UnicomMode;
using WinCAB58.SingleProtocol;
using WinCAB58.Business;
using System.Threading;
using BRARITOR.transfer;

namespace WinCAB58
{
    public partial class frmAlter : Form
    {
        private string Url = string.Empty;
        private string DevID = string.Empty;

        /// <summary>
        /// Assigned by SetS only in serial mode; SendDataToCom writes through it.
        /// </summary>
        private SingSerial Serial = null;
        private bool bNet = true;

        /// <summary>
        /// bRecv and _nType are written under lock(this) by both SendAlter and RecvAlter, so a
        /// reply handled off the UI thread and a new send do not interleave their two writes.
        /// </summary>
        private bool bRecv = false;
        private byte _nType = 0;

        /// <summary>
        /// Captured in the constructor, so the form must be created on the UI thread for
        /// RecvAlter's Send to run DoRecvAlter there.
        /// </summary>
        private SynchronizationContext m_SyncContext = null;

        public frmAlter()
        {
            InitializeComponent();
            m_SyncContext = SynchronizationContext.Current; 
        }

        /// <summary>
        /// The Url is built from the IP and port, without a path. Serial is kept only when bNet is
        /// false.
        /// </summary>
        public void SetS(SingSerial serial,String _IP, int _Prot,String DevID ,bool bNet)
        {
            Url = "http://" + _IP + ":" + _Prot;
            this.bNet = bNet;
            this.DevID = DevID;
            if (!bNet)
            {
                Serial=serial;
            }
        }

        /// <summary>
        /// A failed reply leaves bRecv and _nType unchanged, so DoRecvAlter reports failure under
        /// the type from the last SendAlter. Send blocks until the UI thread has shown and closed
        /// the message box.
        /// </summary>
        public void RecvAlter(byte nType, bool bSuccess)
        {
            if (bSuccess)
            {
                lock (this)
                {
                    bRecv = true;
                    _nType = nType;
                }
            }
            Loger.Text(null, "收到命令返回 ：" + nType);
            m_SyncContext.Send(DoRecvAlter, null); 
        }
        /// <summary>
        /// This runs for every reply and for each timeout. It stops the timer and unlocks the
        /// buttons. The label comes from the button text for _nType 1 to 5, so the text tracks the
        /// language set in frmAlter_Load. For 0, the message is only the suffix. Example: _nType 3
        /// in English with bRecv true gives "LAN2_LED Success！".
        /// </summary>
        private void DoRecvAlter(Object o)
        {
            Loger.Text(null, "UI提示 ：" + _nType+" 成功 ： "+bRecv);
            timer1.Stop();

            button_Alter1.Enabled = true;
            button_Alter2.Enabled = true;
            button_Alter3.Enabled = true;
            button_Alter4.Enabled = true;
            button_Alter5.Enabled = true;

            string s = "";
            string c = "提示";
            if (_nType == 1)
                s = button_Alter1.Text;
            else 
                if (_nType == 2)
                    s = button_Alter2.Text;
                else
                    if (_nType == 3)
                        s = button_Alter3.Text;
                    else
                        if (_nType == 4)
                            s = button_Alter4.Text;
                        else
                            if (_nType == 5)
                                s = button_Alter5.Text; 
            if (frmCab58._Language == Language.CHN)
            {
                 c = "提示";
                 if (bRecv)
                     s = s + " 成功！";
                 else
                     s = s + " 失败！";
             }
             else
             {
                 c = "Tips";
                 if (bRecv)
                     s = s + " Success！";
                 else
                     s = s + " Failed！";
            }

            MessageBox.Show(this, s, c, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 发送报警测试口令
        /// </summary>
        /// <param name="nType"></param>
        private void SendAlter(byte nType)
        {

            // Test 0 neither locks the buttons nor starts the timer, so it shows no timeout
            // message.
            if (nType > 0)
            {
                button_Alter1.Enabled = false;
                button_Alter2.Enabled = false;
                button_Alter3.Enabled = false;
                button_Alter4.Enabled = false;
                button_Alter5.Enabled = false;
            }
            Loger.Text(null, "测试 ：" + nType);
            // The flag is cleared before the send, so a reply that RecvAlter handles while the
            // send is still pausing counts.
            lock (this)
            {
                bRecv = false;
                _nType = nType;
            }
            string strGet = string.Empty;
            // Packing or sending errors are caught here, so the timer still starts and the user
            // gets the failure message once 5 seconds pass without a reply.
            try
            {
                byte[] RData = null;
                // Every alarm test sends the same command code; nType selects which light or
                // buzzer.
                AMPduHandler.PackAMCmd_Short(out RData, (byte)PduBase.PDU_AM_WORNING_BUTTON, nType, 0);

                if (bNet)
                {
                    TcpModel.Client(Url, DevID, RData, out strGet);
                }
                else
                {
                    SendDataToCom(RData);
                }
            }
            catch (Exception ex)
            {
                strGet = ex.Message;
            }
            if (nType > 0)
            {
                timer1.Start();
            }
        }

        /// <summary>
        /// Write failures and exceptions are only logged, never raised, so the caller cannot tell
        /// that a serial send failed.
        /// </summary>
        private void SendDataToCom(byte[] _WrByte)
        {
            String hs = ABase.ToHexString(_WrByte, 0);
            String msg = String.Empty;
            try
            {
                Loger.Text(null, "发送数据：" + hs);

                if (!Serial.Write(_WrByte, out msg))
                {
                    Loger.Text(null, "发送Err：" + msg);
                }

            }
            catch (Exception ex)
            {
                Loger.Text(null, "发送指令[" + hs + "]异常Err：" + ex.Message);
            }
        }

        private void button_Alter0_Click(object sender, EventArgs e)
        {
            SendAlter(0);
        }

        private void button_Alter1_Click(object sender, EventArgs e)
        {
            SendAlter(1);
 
        }

        private void button_Alter2_Click(object sender, EventArgs e)
        {
            SendAlter(2);
 
        }

        private void button_Alter3_Click(object sender, EventArgs e)
        {
            SendAlter(3);
 
        }

        private void button_Alter4_Click(object sender, EventArgs e)
        {
            SendAlter(4);
        }

        private void button_Alter5_Click(object sender, EventArgs e)
        {
            SendAlter(5);
 
        }

        /// <summary>
        /// The buttons and the form caption switch to English unless frmCab58._Language is CHN.
        /// </summary>
        private void frmAlter_Load(object sender, EventArgs e)
        {
            if (frmCab58._Language == Language.CHN)
            {
                this.Text = "报警测试";
                button_Alter0.Text = "报警总测试";
                button_Alter1.Text = "主天线LED测试";
                button_Alter2.Text = "主天线喇叭测试";
                button_Alter3.Text = "LAN2-LED测试";
                button_Alter4.Text = "LAN2-喇叭测试";
                button_Alter5.Text = "LAN3-LED测试";
            }
            else
            {
                this.Text = "AlarmTest";
                button_Alter0.Text = "Alarm";
                button_Alter1.Text = "MasterLED";
                button_Alter2.Text = "MasterBuzzer";
                button_Alter3.Text = "LAN2_LED";
                button_Alter4.Text = "LAN2_buzzer";
                button_Alter5.Text = "LAN3_LED";
            
            }
        }

        /// <summary>
        /// The timer fires 5000 ms after SendAlter starts it. If a successful reply has already
        /// stopped it, this does not run; otherwise it reports failure through the same DoRecvAlter
        /// path.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Loger.Text(null, "计时器时间到 ：" + _nType);
            if (!bRecv)
            {
                 DoRecvAlter(null);
            }
            timer1.Stop();
        }


      
     
    }
}
