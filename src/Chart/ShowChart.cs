/*
 * Shows a sampled waveform read from a device, drawn under red transmit and lime receive window
 * outlines that a track bar shifts along the X axis. SetS stores how to reach the device (serial
 * port, or an HTTP URL with a device id), requests the waveform for the checked antenna and starts
 * the worker Go. Go takes packets from the shared static queue LiBxt and posts each one to the
 * window's thread, where SetData joins packet indexes 32 to 43 into 1200 points and redraws. The
 * timer repeats the request, Save sends the shift to the device, and closing or Stop sends channel
 * 3, which halts the stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using WinCAB58.Entity;
using WinCAB58.SingleProtocol;
using WinCAB58.Business;
using WinCAB58.UnicomMode;
using ZedGraph;
using BRARITOR.transfer;

namespace WinCAB58.Chart
{
    public partial class ShowChart : Form
    {
        /// <summary>
        /// Set by SendCmdOfReadChart: true after a stop or close request, false after any channel
        /// request. While it is true, SetData drops every packet.
        /// </summary>
        public static bool _bStop = false;
        /// <summary>
        /// Raw packets waiting for Go: byte 0 is the packet count, byte 1 the packet index, and
        /// samples start at byte 2. The list is static, so all instances share it, and it is used
        /// only under a lock on itself.
        /// </summary>
        public static List<byte[]> LiBxt = new List<byte[]>();

        /// <summary>
        /// Samples per packet: packet index n fills X positions 100*(n-32) to 100*(n-32)+99.
        /// </summary>
        private const int PACKAGE_POINT_COUNT = 100;

        /// <summary>
        /// Read once in the constructor; true halves the receive window width from 120 to 60.
        /// </summary>
        public static bool _bShort = false;
        private int _OneCycle = 400;//一个周期长度
        /// <summary>
        /// Equals _CycleCount * _OneCycle, and also 12 packets of 100 points; it is the X axis
        /// maximum and the capacity of each rolling list.
        /// </summary>
        private int _MaxPoint = 1200;//X轴最大长度
        private int _CycleCount = 3;//周期次数
        private int _MaxY = 180;//Y轴最大长度

        /// <summary>
        /// Widths in X units of the transmit window, the gap after it and the receive window;
        /// ShowSendRecvLine adds them in that order.
        /// </summary>
        private int _SendLine = 78;//Tx
        private int _WaitLine = 24;//Wait
        private int _RecvLine = 120;//Rx
        /// <summary>
        /// 0, 1 or 2 for the last antenna requested. The starting 3 means none, and if no antenna
        /// button is checked then, UpdateChart returns without adding curves.
        /// </summary>
        private int _LashSelect = 3;//当前选择 0 1 2

        /// <summary>
        /// Packets of the current frame keyed by their first X position, so sorting by key restores
        /// sample order.
        /// </summary>
        private Dictionary<int, byte[]> _AllData = new Dictionary<int, byte[]>();
        /// <summary>
        /// Waveform points; the two lists below hold the corners of the window outlines.
        /// </summary>
        private RollingPointPairList list1 = null;
        private RollingPointPairList listSendLine = null;
        private RollingPointPairList listRecvLine = null;
        private string Url = string.Empty;
        private string DevID = string.Empty;
        private SingSerial Serial = null;
        bool bSingle = true;

        /// <summary>
        /// Captured on the constructing thread, so calls that Go posts through it run SetData on
        /// that thread.
        /// </summary>
        private SynchronizationContext m_SyncContext = null;

        public ShowChart()
        {
            InitializeComponent();
            m_SyncContext = SynchronizationContext.Current;
            // Must run before ShowSendRecvLine below, which reads _RecvLine.
            _RecvLine = _bShort ? 60 : 120;
            frmCab58.s_bShowChart = true;
            CheckForIllegalCrossThreadCalls = false;

            //初始数据列表
            list1 = new RollingPointPairList(_MaxPoint);
            // The lists must exist before ShowSendRecvLine clears and fills them and before
            // InitChart binds them to curves.
            listSendLine = new RollingPointPairList(_MaxPoint);
            listRecvLine = new RollingPointPairList(_MaxPoint);
            // The stored shift becomes the bar's starting position; the setter throws
            // ArgumentOutOfRangeException for a value outside the bar's 0 to 200 range. The next
            // line builds the outlines from the same value.
            trackBar1.Value = AMParameters.Instance()._Stxw;
            this.ShowSendRecvLine(AMParameters.Instance()._Stxw);
            toolTip1.SetToolTip(trackBar1, trackBar1.Value.ToString());
            labelXY.Text = trackBar1.Value.ToString();
            // Runs last so the curves attach to lists that are already filled.
            this.InitChart();
        }

        /// <summary>
        /// 根据点线分布
        /// </summary>
        /// <param name="nMove">移动距离</param>
        private void ShowSendRecvLine(int nMove)
        {
            // Rebuilds both outlines. Each cycle adds four corners per list, going from -2 up to
            // _MaxY and back down. Example with nMove 10 and i 0: transmit spans 20 to 98, and
            // receive spans 20+78+24 = 122 to 242 (182 in short mode). The shift is doubled, so
            // the bar's 0 to 200 covers 0 to 400, one full cycle. Starting i at -1 adds the cycle
            // left of zero, which slides into view as the shift grows.
            listSendLine.Clear();
            listRecvLine.Clear();
            //Send Line
            for (int i = -1; i < _CycleCount; i++)
            {
                //Send
                listSendLine.Add(i * _OneCycle + nMove * 2, -2);
                listSendLine.Add(i * _OneCycle + nMove * 2, _MaxY);
                listSendLine.Add(i * _OneCycle + _SendLine + nMove * 2, _MaxY);
                listSendLine.Add(i * _OneCycle + _SendLine + nMove * 2, -2);
                //Recv
                listRecvLine.Add(i * _OneCycle + nMove * 2 + _SendLine + _WaitLine, -2);
                listRecvLine.Add(i * _OneCycle + nMove * 2 + _SendLine + _WaitLine, _MaxY);
                listRecvLine.Add(i * _OneCycle + nMove * 2 + _SendLine + _WaitLine + _RecvLine, _MaxY);
                listRecvLine.Add(i * _OneCycle + nMove * 2 + _SendLine + _WaitLine + _RecvLine, -2);
            }
        }

        /// <summary>
        /// Sets the title, label and button text from frmCab58's language; any language other than
        /// CHN gets English.
        /// </summary>
        private void ShowChart_Load(object sender, EventArgs e)
        {
            if (frmCab58._Language == Language.CHN)
            {
                this.Text = "波形图";
                label1.Text = "同步相移(0-200)";
                buttonSave.Text = "保存";
            }
            else
            {
                this.Text = "SyncWave";
                label1.Text = "Sync(0-200)";
                buttonSave.Text = "Save";
            }

        }

        /// <summary>
        /// Called once after construction: it stores the transport, sends the read request for the
        /// checked antenna and starts Go. The serial port is kept only in single mode; otherwise
        /// every send goes through TcpModel.Client with the HTTP URL built here from the IP and
        /// port, plus DevID.
        /// </summary>
        public void SetS(SingSerial serial, string _IP, int _Prot, string DevID, bool bSingle)
        {
            this.Url = "http://" + _IP + ":" + _Prot;
            this.bSingle = bSingle;
            this.DevID = DevID;
            if (bSingle)
            {
                this.Serial = serial;
            }

            this.SendCmdOfReadChart();
            // Records antenna 1 as the last selection, which matches the designer's default check
            // on Antenna1.
            _LashSelect = 0;
            this.AutoBxt_StartThread();
        }

        /// <summary>
        /// Runs on the window thread through Go. Packet 32 starts a frame and clears older parts,
        /// indexes above 43 are ignored, and a repeated start key keeps the first packet. On packet
        /// 43 the frame is drawn only if all 12 positions arrived; otherwise it is logged and
        /// dropped. Example: index 35 gives start 300, and its bytes 2 to 101 become points at X
        /// 300 to 399, with Y the byte value 0 to 255.
        /// </summary>
        public void SetData(int nPackCount, int nPackageIdx, byte[] data)
        {
            lock (this)
            {
                if (_bStop)
                {
                    return;
                }
            }
            int start = PACKAGE_POINT_COUNT * (nPackageIdx - 32);
            if (nPackageIdx == 32) _AllData.Clear();
            if (nPackageIdx > 43) return;
            if (!_AllData.ContainsKey(start)) _AllData.Add(start, data);
            if (nPackageIdx == 43)
            {
                if (_AllData.Count == 12)//数据发送完整，更新到图表上
                {
                    list1.Clear();
                    // Dictionary enumeration order is not defined, so the entries are copied and
                    // sorted by X before their points are added.
                    List<KeyValuePair<int, byte[]>> _aList = new List<KeyValuePair<int, byte[]>>(_AllData);
                    _aList.Sort((s1, s2) => s1.Key.CompareTo(s2.Key));
                    _AllData.Clear();
                    foreach (KeyValuePair<int, byte[]> kyLine in _aList)
                    {
                        // Bytes 0 and 1 carry the count and index, so samples start at byte 2. A
                        // short packet yields fewer points; for example, 52 bytes give 50.
                        for (int i = 0; i < PACKAGE_POINT_COUNT && i + 2 < kyLine.Value.Length; i++)
                            list1.Add(kyLine.Key + i, kyLine.Value[i + 2]);
                    }
                    UpdateChart();
                }
                else 
                {
                    Loger.Text(null, "package : not all data recv!!");
                    _AllData.Clear();
                }
            }
        }

        /// <summary>
        /// 图标基本设置
        /// </summary>
        public void InitChart()
        {
            // Builds the first curves: the waveform in the checked antenna's color (no waveform
            // curve if none is checked), then the two outlines at width 2. Y is set to 0 to 260,
            // above the outline height of 180 and the byte maximum of 255. Zoom is turned off, and
            // AxisChange recalculates the scales before Refresh repaints.
            zedGraphControl1.GraphPane.CurveList.Clear();
            GraphPane myPane = zedGraphControl1.GraphPane;
            // Set the titles and axis labels
            myPane.Title.Text = "";
            myPane.YAxis.Title.Text = "";
            myPane.XAxis.Title.Text = "";
            myPane.YAxis.Scale.Min = 0;
            myPane.YAxis.Scale.Max = 260;
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = _MaxPoint;

            if (myRadLOOP1.Checked)
            {
                myPane.AddCurve("", list1, Color.Blue, SymbolType.None);
            }
            else if (myRadLOOP2.Checked)
            {
                myPane.AddCurve("", list1, Color.DeepSkyBlue, SymbolType.None);
            }
            else if (myRadLOOP3.Checked)
            {
                myPane.AddCurve("", list1, Color.Green, SymbolType.None);
            }
            zedGraphControl1.IsEnableHZoom = false;
            zedGraphControl1.IsEnableVZoom = false;
            LineItem myCurveSend = myPane.AddCurve("TX Window", listSendLine, Color.Red, SymbolType.None);
            LineItem myCurveRecv = myPane.AddCurve("RX Window", listRecvLine, Color.Lime, SymbolType.None);
            myCurveSend.Line.Width = 2;
            myCurveRecv.Line.Width = 2;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Refresh();
        }

        /// <summary>
        /// 图标更新
        /// </summary>
        public void UpdateChart()
        {
            // Rebuilds every curve from the current lists, after a full frame or a bar move. The
            // waveform color follows the checked antenna; when none of the three is checked, it
            // follows the last antenna requested. With no request yet (_LashSelect 3), the method
            // returns with the curve list already cleared. The waveform is drawn filled in its
            // color.
            zedGraphControl1.GraphPane.CurveList.Clear();
            GraphPane myPane = zedGraphControl1.GraphPane;
            Color curClr = Color.Blue;
            if (myRadLOOP1.Checked)
            {
                curClr = Color.Blue;
            }
            else if (myRadLOOP2.Checked)
            {
                curClr = Color.DeepSkyBlue;
            }
            else if (myRadLOOP3.Checked)
            {
                curClr = Color.Green;
            }
            else//処於settring狀態, 直接顯示為當前回路的數據
            {
                if (this._LashSelect == 0)
                    curClr = Color.Blue;
                else if (this._LashSelect == 1)
                    curClr = Color.DeepSkyBlue;
                else if (this._LashSelect == 2)
                    curClr = Color.Green;
                else return;

                myPane.AddCurve("", list1, curClr, SymbolType.None);
            }

            LineItem myCurve2 = myPane.AddCurve("", list1, curClr, SymbolType.None);
            myCurve2.Line.Fill = new Fill(curClr);
            LineItem myCurveSend = myPane.AddCurve("Tx Window", listSendLine, Color.Red, SymbolType.None);
            LineItem myCurveRecv = myPane.AddCurve("Rx Window", listRecvLine, Color.Lime, SymbolType.None);
            myCurveSend.Line.Width = 2;
            myCurveRecv.Line.Width = 2;
            zedGraphControl1.AxisChange();
            zedGraphControl1.Refresh();
        }

        /// <summary>
        /// Asks the device to stream one antenna's waveform, or to stop. Channel 0, 1 or 2 follows
        /// the checked antenna, and 3 is sent when none is checked or bClose is true. Channel 3
        /// stops the timer and any other channel restarts it, so the request repeats every two
        /// minutes while a channel is selected. Failed sends and exceptions are only logged.
        /// </summary>
        private void SendCmdOfReadChart(bool bClose = false)
        {
            lock (LiBxt)
            {
                // The stop flag is set and the queue emptied under the lock that the worker thread
                // and the receive thread hold while they use the queue.
                _bStop = bClose;
                // Queued packets belong to the previous request, so they are dropped before the
                // new one goes out.
                LiBxt.Clear();
            }
            string _errMsg = string.Empty;
            try
            {
                byte _Sel = 0x00;
                byte _Ctl = 0x00;
                if (myRadLOOP1.Checked)
                    _Ctl = 0;
                else if (myRadLOOP2.Checked)
                    _Ctl = 1;
                else if (myRadLOOP3.Checked)
                    _Ctl = 2;
                else _Ctl = 3;

                if (bClose)
                    _Ctl = 3;

                if (_Ctl == 3)
                    this.timer1.Stop();
                else timer1.Start();

                byte[] _Send = null;
                // Packs the wave command with the channel and a zero selector; its hex form is
                // logged before sending.
                AMPduHandler.PackAMCmd_Short(out _Send, (byte)PduBase.PDU_AM_WAVE, _Ctl, _Sel);
                string to = ABase.ToHexString(_Send, 0);
                Loger.Text(null, "发送信号条数据Start：" + to);
                if (bSingle)
                {
                    if (!this.Serial.Write(_Send, out to)) Loger.Text(null, "发送信号条Err：" + to);
                }
                else
                {
                    if (!TcpModel.Client(this.Url, this.DevID, _Send, out to)) Loger.Text(null, "发送信号条Err：" + to);
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                Loger.Text(null, "发送信号条Err：" + _errMsg);
            }
        }

        /// <summary>
        /// Sends the bar position (0 to 200, which fits in one byte) as a phase-move command over
        /// the same transport. Only Save calls it, so dragging the bar alone changes just the
        /// drawing.
        /// </summary>
        private void SendCmdOfPhaseMove()
        {
            string _errMsg = string.Empty;
            try
            {
                byte[] _Send = null;
                AMPduHandler.PackAMCmd_Short(out _Send, (byte)PduBase.PDU_AM_PHASE_MOVE, (byte)trackBar1.Value, 0x00);
                string to = ABase.ToHexString(_Send, 0);
                Loger.Text(null, "发送信号条数据Start：" + to);
                if (bSingle)
                {
                    if (!this.Serial.Write(_Send, out to)) Loger.Text(null, "发送信号条Err：" + to);
                }
                else
                {
                    if (!TcpModel.Client(this.Url, this.DevID, _Send, out to)) Loger.Text(null, "发送信号条Err：" + to);
                }
            }
            catch (Exception ex)
            {
                _errMsg = ex.Message;
                Loger.Text(null, "发送信号条Err：" + _errMsg);
            }
        }

        /// <summary>
        /// Clears frmCab58's shown flag, stops Go, empties the queue and sends channel 3. Channel 3
        /// also stops the timer and sets _bStop, so SetData drops any calls still posted.
        /// </summary>
        private void ShowChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmCab58.s_bShowChart = false;
            this.AutoBxt_StopThread();
            lock (LiBxt)
            {
                LiBxt.Clear();
            }
            this.SendCmdOfReadChart(true);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Acts only when this button becomes checked: it records the antenna for UpdateChart and
        /// requests its waveform. The Antenna2 and Antenna3 handlers do the same with 1 and 2.
        /// </summary>
        private void myRadLOOP1_CheckedChanged(object sender, EventArgs e)
        {
            if (myRadLOOP1.Checked)
            {
                _LashSelect = 0;
                this.SendCmdOfReadChart();
            }
        }

        private void myRadLOOP2_CheckedChanged(object sender, EventArgs e)
        {
            if (myRadLOOP2.Checked)
            {
                _LashSelect = 1;
                this.SendCmdOfReadChart();
            }
        }

        private void myRadLOOP3_CheckedChanged(object sender, EventArgs e)
        {
            if (myRadLOOP3.Checked)
            {
                _LashSelect = 2;
                this.SendCmdOfReadChart();
            }
        }

        /// <summary>
        /// Checking Stop sends channel 3 and sets _bStop; an antenna handler clears the flag again
        /// when it requests a channel.
        /// </summary>
        private void myRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (myRadioButton1.Checked)
                this.SendCmdOfReadChart(true);
        }

        /// <summary>
        /// Moves only the drawn windows; the value reaches the device only through Save.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(trackBar1, trackBar1.Value.ToString());
            this.ShowSendRecvLine(trackBar1.Value);
            labelXY.Text = trackBar1.Value.ToString();
            UpdateChart();
        }

        /// <summary>
        /// The timer is stopped first, and SendCmdOfReadChart restarts it for channels 0 to 2,
        /// which gives one request per interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Business.Loger.Text(null, "发送信号条计时器：");
            timer1.Stop();
            this.SendCmdOfReadChart();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SendCmdOfPhaseMove();
        }

        /// <summary>
        /// The designer container disposed here owns the tooltip and the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 线程处理
        /// </summary>
        Thread AutoBxt_Thread = null;
        /// <summary>
        /// Loop flag for Go, cleared by AutoBxt_StopThread.
        /// </summary>
        public bool AutoBxt_BoolRun = false;

        private void Sleep(int SleepTime = 500)
        {
            System.Threading.Thread.Sleep(SleepTime);
        }

        /// <summary>
        /// 启动线程
        /// </summary>
        private void AutoBxt_StartThread()
        {
            // A running worker is stopped first so that only one thread drains LiBxt; Go does not
            // read the string argument.
            if (this.AutoBxt_Thread != null)
                AutoBxt_StopThread();
            AutoBxt_BoolRun = true;
            AutoBxt_Thread = new Thread(new ParameterizedThreadStart(Go));
            AutoBxt_Thread.Start("a");
        }

        /// <summary>
        /// 关闭线程
        /// </summary>
        private void AutoBxt_StopThread()
        {
            // Clears the flag and waits 200 ms, twice Go's 100 ms wait, so the loop can leave on
            // its own before Abort. If SetS never ran, the thread field is null, and the resulting
            // exception is caught like any other.
            try
            {
                AutoBxt_BoolRun = false;
                Thread.Sleep(200);
                AutoBxt_Thread.Abort();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 线程
        /// </summary>
        /// <param name="message"></param>
        private void Go(object message)
        {
            // Each packet is taken from LiBxt here and handed to SetData on the window's thread,
            // which owns the point lists and the curves.
            while (AutoBxt_BoolRun)
            {
                lock (LiBxt)
                {
                    if (LiBxt.Count > 0)
                    {
                        byte[] _rcvClient = LiBxt[0];
                        LiBxt.RemoveAt(0);
                        // The locals are declared inside the loop, so each posted call gets its
                        // own packet and header values. Post returns at once, and SetData runs
                        // later on the window thread.
                        int nPackCount = _rcvClient[0];
                        int nPackageIdx = _rcvClient[1];
                        m_SyncContext.Post(o => this.SetData(nPackCount, nPackageIdx, _rcvClient), null);
                        System.Threading.Thread.Sleep(5);
                    }
                    else // Waits with the lock released, so the receive thread can add packets.
                        System.Threading.Monitor.Wait(LiBxt, 100);
                }
            }
        }
    }
}
