/*
 * Main window for setting up an antenna device over either a serial port or a remote server
 * connection. Load reads the config file (language, baud rate, server URLs, display toggles) and
 * leaves the setting panels disabled. Connecting sends a query, and timer1 resends it every second
 * until CmdStateMap reports every expected reply; timer1 then enables the panels and hands polling
 * to timer2. Each edit handler checks its input, stores the value in AMParameters for the antenna
 * that radMain selects, packs a one-byte command with AMPduHandler, and sends it through
 * TcpModel.Client or SendDataToCom. Replies come back through HandlePDU, which updates
 * AMParameters and the controls and marks each reply type as received.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using WinCAB58.SingleProtocol;
using WinCAB58.Entity;
using WinCAB58.Business;
using WinCAB58.Chart;
using WinCAB58.UnicomMode;
using WinCAB58.util;
using BRARITOR.transfer;

namespace WinCAB58
{
    public partial class frmCab58 : Form
    {
        /// <summary>
        /// Cleared to null at the start of every connection attempt. Go declares a local of the
        /// same name, so serial reads never write this field.
        /// </summary>
        public static byte[] ReByte = null;       //远程连接成功返回数据
        /// <summary>
        /// Set at load from the "Talk" setting and by the two language menu items. Every message
        /// box, button label and list text in this class branches on it.
        /// </summary>
        public static Language _Language = Language.CHN;
        public static string _IP = string.Empty;
        /// <summary>
        /// Port from the same "Url" setting. When the URL gives no explicit port, Uri supplies the
        /// scheme's default, for example 80 for http.
        /// </summary>
        public static int _Prot = 0;
        /// <summary>
        /// True from each SendQueryCmd call until timer1 finds every expected reply and clears it.
        /// </summary>
        public static bool boolCC = false;
        /// <summary>
        /// Raw "Talk" setting. The value "cn" in any letter case selects Chinese, and any other
        /// value selects English.
        /// </summary>
        public static string Talk = string.Empty;
        /// <summary>
        /// One handler shared by the whole program. Load registers this form with SetFrame, and the
        /// reader thread Go passes every block of serial bytes to its HandleData.
        /// </summary>
        public static AMPduHandler _Handler = new AMPduHandler();

        #region 断开网络服务器
        /// <summary>
        /// Parameterless delegate type used to run btn_OnDisconn on the main form's thread.
        /// </summary>
        private delegate void BtnOnDisconnDelegate();
        /// <summary>
        /// Built in the constructor. OnDevCtrlResponse invokes it on Program.s_fm when the last
        /// error tip says the device is unconnected while the button still shows a live connection.
        /// </summary>
        private BtnOnDisconnDelegate btnOnDisconnDelegate;
        #endregion

        /// <summary>
        /// Non-null only while the alarm-test dialog is open. HandlePDU forwards alarm-button
        /// replies to it only during that window.
        /// </summary>
        private frmAlter alter = null;


        /// <summary>
        /// Fill brushes for the two status dots painted by gBoxZtx_Paint and gBoxFtx_Paint. AlarmZ
        /// and AlarmF swap them from their own threads and then invalidate the group box.
        /// </summary>
        private Brush brushMain = Brushes.LightGray;
        private Brush brushSec = Brushes.LightGray;
        /// <summary>
        /// Shared scratch string. Load uses it for each config value, and most send paths write
        /// error text into it. Each handler resets it first, so it only ever holds the latest
        /// result.
        /// </summary>
        private String BakStr = String.Empty;

        //参数Serial 波特率
        int SingleRate = 0;

        // 参数Serial 端口号
        string SingleNo = String.Empty;

        // 参数Next Http IP
        string Http_IP = String.Empty;

        // 参数Next Http Prot
        int Http_Prot = 0;

        //TC1
        bool radMain = true;

        /// <summary>
        /// Starts at -1. SetWorkMode's parameter of the same name hides this field inside that
        /// method, and HandlePDU stores the reported mode in AMParameters._WorkMode.
        /// </summary>
        public int WorkModel = -1;              //工作协议

        /// <summary>
        /// Created by btn_Conn_Click for a serial connection. It is set back to null on disconnect
        /// only after Free succeeds, and on closing. All serial writes and the reader loop go
        /// through it.
        /// </summary>
        private SingSerial Serial = null;       //单片机通讯

        #region 开始断开做个标记
        /// <summary>
        /// Cleared around each serial query write, and while the chart dialog opens with timer1
        /// running. Set back to true once the write finishes or the dialog closes with OK.
        /// </summary>
        private bool S_Bar = false;
        /// <summary>
        /// Whether the coil-current stream is on. Load reads the default from "ShowPower", the
        /// button toggles it, and SendQueryPowerCmd writes it back to the config file. timer2 polls
        /// current only while this is true.
        /// </summary>
        private bool bPower = true;
        /// <summary>
        /// Whether the signal and noise bars are on. Load reads the default from "ShowSingle", and
        /// SendQuerySinalCmd saves it back. HandlePDU ignores bar packets while it is false.
        /// </summary>
        private bool bSingle = true;

        /// <summary>
        /// Holds one boolean behind a lock on the instance itself. Its only operation is an
        /// exchange, so a caller tests and sets the flag in one step.
        /// </summary>
        private class ResetLock
        {
            /// <summary>
            /// Sets the flag and returns the value it had, in one locked step.
            /// </summary>
            public bool Reset(bool b)
            {
                lock (this)
                {
                    bool bOld = bReset;
                    bReset = b;
                    return bOld;
                }
            }

            /// <summary>
            /// Starts false, so the first Reset(true) after construction returns false and claims
            /// the re-read.
            /// </summary>
            private bool bReset = false;
        }
        /// <summary>
        /// One instance per form. btnRestVer_Click clears it before each factory restore. After
        /// that, the restore wait and the reset reply in HandlePDU each call Reset(true).
        /// </summary>
        private ResetLock bReset = new ResetLock();
        #endregion

        /// <summary>
        /// A new chart dialog is created on each click of the chart button. This field keeps only
        /// the most recent one.
        /// </summary>
        private ShowChart _ShowChart = null;
        #region
        /// <summary>
        /// ChangeSize measures the border and margins only while this is true, then clears it.
        /// Later calls reuse the stored numbers.
        /// </summary>
        bool _bFirstChangeSize = true;
        /// <summary>
        /// Outer window height minus client height, measured on the first ChangeSize call.
        /// </summary>
        int _nBorderWinHight = 0;
        /// <summary>
        /// Outer window width minus client width, measured on the first ChangeSize call.
        /// </summary>
        int _nBorderWinWidth = 0;
        /// <summary>
        /// Client space below the reference group box at the first ChangeSize call. It is added
        /// back when the window is resized.
        /// </summary>
        int _nMarginHight = 0;
        /// <summary>
        /// Client space to the right of the reference group box at the first ChangeSize call.
        /// </summary>
        int _nMarginWidth = 0;
        #endregion

        /// <summary>
        /// Loop condition for Go. AutoState_StartThread sets it, and AutoState_StopThread and
        /// btn_OnDisconn clear it.
        /// </summary>
        public bool AutoState_BoolRun = false;
        /// <summary>
        /// Reader thread running Go. It exists only for serial connections.
        /// </summary>
        System.Threading.Thread AutoState_Thread = null;

        #region 界面初始化
        /// <summary>
        /// Builds the designer controls, loads the saved device ID, and wires the list and radio
        /// handlers. Each MyComboBox and MyRadioButton gets its handler stored in its own
        /// MyComboBoxEventHandler or MyRadioButtonEventHandler property as well as subscribed to
        /// its change event.
        /// </summary>
        public frmCab58()
        {
            InitializeComponent();

            // Turns off the check that throws when a control is used from a thread other than the
            // one that created it. AlarmZ and AlarmF call Invalidate on group boxes from threads
            // started by this class.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Shows the saved device ID. Load later locks this box when the saved ID is not blank.
            txt_DevID.Text = ConfigParam.DevID;


            // The closing handler stops both timers and the reader thread and frees the serial
            // port.
            this.FormClosing += new FormClosingEventHandler(frmCab58_FormClosing);
            this.cmb_WorkModel.MyComboBoxEventHandler = new EventHandler(cmb_WorkModel_SelectedIndexChanged);
            this.cmb_WorkModel.SelectedIndexChanged += this.cmb_WorkModel.MyComboBoxEventHandler;
            this.cmb_BjYs.MyComboBoxEventHandler = new EventHandler(cmb_BjYs_SelectedIndexChanged);
            this.cmb_BjYs.SelectedIndexChanged += this.cmb_BjYs.MyComboBoxEventHandler;
            this.cmb_Serial.MyComboBoxEventHandler = new EventHandler(this.cmb_Serial_SelectedIndexChanged);
            this.cmb_Serial.SelectedIndexChanged += this.cmb_Serial.MyComboBoxEventHandler;
            this.radFtx.MyRadioButtonEventHandler = new EventHandler(this.radFtx_CheckedChanged);
            this.radFtx.CheckedChanged += this.radFtx.MyRadioButtonEventHandler;
            this.radZtx.MyRadioButtonEventHandler = new EventHandler(this.radZtx_CheckedChanged);
            this.radZtx.CheckedChanged += this.radZtx.MyRadioButtonEventHandler;
            this.radShi.MyRadioButtonEventHandler = new EventHandler(this.radShi_CheckedChanged);
            this.radShi.CheckedChanged += this.radShi.MyRadioButtonEventHandler;
            // radFou shares radShi's handler. That handler looks at which of the two radios is
            // checked to decide the value it sends.
            this.radFou.MyRadioButtonEventHandler = new EventHandler(this.radShi_CheckedChanged);
            this.radFou.CheckedChanged += this.radFou.MyRadioButtonEventHandler;
            this.radFs_A.MyRadioButtonEventHandler = new EventHandler(this.radFs_A_CheckedChanged);
            this.radFs_A.CheckedChanged += this.radFs_A.MyRadioButtonEventHandler;
            // All five transmit-switch radios share one handler. SetRadFsFx reads which radio is
            // checked rather than using the sender.
            this.radFs_B.MyRadioButtonEventHandler = new EventHandler(this.radFs_A_CheckedChanged);
            this.radFs_B.CheckedChanged += this.radFs_B.MyRadioButtonEventHandler;
            this.radFs_C.MyRadioButtonEventHandler = new EventHandler(this.radFs_A_CheckedChanged);
            this.radFs_C.CheckedChanged += this.radFs_C.MyRadioButtonEventHandler;
            this.radFs_D.MyRadioButtonEventHandler = new EventHandler(this.radFs_A_CheckedChanged);
            this.radFs_D.CheckedChanged += this.radFs_D.MyRadioButtonEventHandler;
            this.radGb.MyRadioButtonEventHandler = new EventHandler(this.radFs_A_CheckedChanged);
            this.radGb.CheckedChanged += this.radGb.MyRadioButtonEventHandler;
            // The three bandwidth radios share one handler. SetPlFw maps whichever radio is
            // checked to an EFrequencyRange value.
            this.radPZhai.MyRadioButtonEventHandler = new EventHandler(this.radPk_CheckedChanged);
            this.radPZhai.CheckedChanged += this.radPZhai.MyRadioButtonEventHandler;
            this.radPk.MyRadioButtonEventHandler = new EventHandler(this.radPk_CheckedChanged);
            this.radPk.CheckedChanged += this.radPk.MyRadioButtonEventHandler;
            this.radPz.MyRadioButtonEventHandler = new EventHandler(this.radPk_CheckedChanged);
            this.radPz.CheckedChanged += this.radPz.MyRadioButtonEventHandler;
            this.comboBox1.MyComboBoxEventHandler = new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.SelectedIndexChanged += this.comboBox1.MyComboBoxEventHandler;
            this.comboBox2.MyComboBoxEventHandler = new EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox2.SelectedIndexChanged += this.comboBox2.MyComboBoxEventHandler;
            // The steady-colour list is wired to comboBox3_SelectedIndexChanged, which reads
            // CobClYs.
            this.CobClYs.MyComboBoxEventHandler = new EventHandler(this.comboBox3_SelectedIndexChanged);
            this.CobClYs.SelectedIndexChanged += this.CobClYs.MyComboBoxEventHandler;

            // Wraps btn_OnDisconn so OnDevCtrlResponse can marshal it onto the main form's thread
            // with Invoke.
            this.btnOnDisconnDelegate = new BtnOnDisconnDelegate(() => { btn_OnDisconn(); });
        }
        #endregion
        /// <summary>
        /// Refills the six numeric boxes and the bandwidth and transmit radios from the stored
        /// values of one antenna, then recolours the coil panel. Both callers pass radMain, and the
        /// body tests radMain itself. Switching antennas therefore shows the last values the device
        /// reported or the user saved, without a new query.
        /// </summary>
        private void SetState(bool _Main)
        {
            // One shared parameter store. HandlePDU writes it from device replies and the save
            // handlers write it from user input, so both antennas' values stay available for this
            // method.
            AMParameters _Setting = AMParameters.Instance();
            if (radMain)
            {
                SingleProtocol.ABase.ShowTextBox(txtLmd, _Setting._Main_DB.ToString());
                SingleProtocol.ABase.ShowTextBox(textKgr, _Setting._Main_Threshold.ToString());
                SingleProtocol.ABase.ShowTextBox(textMz, _Setting._Main_Count.ToString());
                SingleProtocol.ABase.ShowTextBox(textQxd, _Setting._Main_Slope.ToString());
                SingleProtocol.ABase.ShowTextBox(textJsYc, _Setting._Main_Delay.ToString());
                SingleProtocol.ABase.ShowTextBox(txt_ZsYz, _Setting._Main_NR.ToString());
                SetFrequencyRange(_Setting._Main_Frequency);
                SetLauchDirection(_Setting._Main_TX);
            }
            else
            {
                SingleProtocol.ABase.ShowTextBox(txtLmd, _Setting._Aux_DB.ToString());
                SingleProtocol.ABase.ShowTextBox(textKgr, _Setting._Aux_Threshold.ToString());
                SingleProtocol.ABase.ShowTextBox(textMz, _Setting._Aux_Count.ToString());
                SingleProtocol.ABase.ShowTextBox(textQxd, _Setting._Aux_Slope.ToString());
                SingleProtocol.ABase.ShowTextBox(textJsYc, _Setting._Aux_Delay.ToString());
                SingleProtocol.ABase.ShowTextBox(txt_ZsYz, _Setting._Aux_NR.ToString());
                SetFrequencyRange(_Setting._Aux_Frequency);
                SetLauchDirection(_Setting._Aux_TX);
            }
            // Sets the coil panel title and bar colour for the chosen antenna: lime for main, blue
            // for auxiliary.
            SetLineMode(radMain);
        }


        #region 界面处理
        /// <summary>
        /// Prepares the window. The four setting panels stay disabled until a query cycle finishes.
        /// Settings are read in a fixed order: Talk, SingleRate, Url, HttpUrl, then the optional
        /// display toggles and Later. A missing or invalid required value shows a message and
        /// returns at once. In that case the port list, version maps, display flags and window size
        /// are never set up.
        /// </summary>
        private void frmCab58_Load(object sender, EventArgs e)
        {
            this.groupBox4.Enabled = false;
            this.groupBox3.Enabled = false;
            this.groupBox2.Enabled = false;
            this.gbox_AE.Enabled = false;


            // Drops the designer's list items. useChn or useEng, called just below, refill all
            // four lists in the chosen language.
            this.cmb_BjYs.Items.Clear();
            this.comboBox1.Items.Clear();
            this.comboBox2.Items.Clear();
            this.CobClYs.Items.Clear();

            // Each setting is read through the appSettings indexer, so each key read here has to
            // exist in the executable's config file.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            Talk = config.AppSettings.Settings["Talk"].Value;
            if (String.IsNullOrWhiteSpace(Talk))
            {
                if (Talk.ToLower() == "cn")
                {
                    MessageBox.Show(ErrorMgr.GetErrorMsg(ErrorMgr.err_config_talk_cant_null, Language.CHN));
                    return;
                }
                else
                {
                    MessageBox.Show(ErrorMgr.GetErrorMsg(ErrorMgr.err_config_talk_cant_null, Language.ENG));
                    return;
                }
            }
            else
            {
                // "cn", compared in lower case, selects Chinese. Any other text selects English
                // and relabels every control in it.
                if (Talk.ToLower() == "cn")
                {
                    _Language = Language.CHN;
                    useChn();
                }
                else
                {
                    _Language = Language.ENG;
                    useEng();
                }
            }
            // Ticks the menu item that matches the chosen language.
            SetLanguageCheck();

            // Baud rate for the serial port. The value has to pass TcpModel.IsNumberic, which also
            // writes the parsed number into SingleRate.
            BakStr = config.AppSettings.Settings["SingleRate"].Value;
            if (String.IsNullOrWhiteSpace(BakStr))
            {
                if (Talk.ToLower() == "cn")
                {
                    MessageBox.Show("配置文件中的【SingleRate】配置错误，应大于等于 0 的整数");
                }
                else
                {
                    MessageBox.Show("Configuration【SingleRate】Error");
                }
                return;
            }
            else
            {
                // An unparsable value stops Load with the message for the current language.
                // Nothing after this point is configured.
                if (!TcpModel.IsNumberic(BakStr, out SingleRate))
                {
                    if (Talk.ToLower() == "cn")
                    {
                        MessageBox.Show("配置文件中的【SingleRate】配置错误，应大于等于 0 的整数");
                    }
                    else
                    {
                        MessageBox.Show("Configuration【SingleRate】Error");
                    }
                    return;
                }
            }


            // Address of the remote server used for all network sends. Only its host and port are
            // kept.
            BakStr = config.AppSettings.Settings["Url"].Value;
            if (String.IsNullOrWhiteSpace(BakStr))
            {
                if (Talk.ToLower() == "cn")
                {
                    MessageBox.Show("配置文件中的【Url】配置不可空");
                }
                else
                {
                    MessageBox.Show("Configuration【Url】can't be null");
                }
                return;
            }
            else
            {
                Uri Url;
                try
                {
                    // The Uri constructor throws for a relative or malformed string. The catch
                    // shows a message and abandons Load.
                    Url = new Uri(BakStr);
                    _IP = Url.Host;
                    _Prot = Url.Port;
                }
                catch (Exception ex)
                {
                    if (Talk.ToLower() == "cn")
                    {
                        MessageBox.Show("配置文件中的【Url】不是有效的Url地址");
                    }
                    else
                    {
                        MessageBox.Show("Configuration【Url】Error");
                    }
                    return;
                }

                // Second server address, stored in Http_IP and Http_Prot. Its empty and invalid
                // messages reuse the wording of the Url checks.
                BakStr = config.AppSettings.Settings["HttpUrl"].Value;
                if (String.IsNullOrWhiteSpace(BakStr))
                {
                    if (Talk.ToLower() == "cn")
                    {
                        MessageBox.Show("配置文件中的【Url】配置不可空");
                    }
                    else
                    {
                        MessageBox.Show("Configuration【Url】Not Null");
                    }
                    return;
                }
                else
                {
                    try
                    {
                        Url = new Uri(BakStr);
                        Http_IP = Url.Host;
                        Http_Prot = Url.Port;
                    }
                    catch (Exception ex)
                    {
                        if (Talk.ToLower() == "cn")
                        {
                            MessageBox.Show("配置文件中的【Url】不是有效的Url地址");
                        }
                        else
                        {
                            MessageBox.Show("Configuration【Url】Err.");
                        }
                        return;
                    }
                }
            }

            //枚举连接端口
            SingleSerialPort.GetPortNames(ref cmb_Serial, out BakStr);

            //设置默认固件和协议包版本
            CmdStateMap.DevToOurSerial.Add("58", 0x12);
            // Registers device code "58" and pairs version key 0x12 with its string in CmdStateMap
            // before any connection is made.
            CmdStateMap.VerToDate.Add(0x12, "160921000");

            // Optional setting. When present, bool.Parse accepts "true" or "false" in any letter
            // case and throws on any other text. When blank, the field keeps its default of true.
            BakStr = config.AppSettings.Settings["ShowPower"].Value;
            if (!String.IsNullOrWhiteSpace(BakStr))
            {
                bPower = bool.Parse(BakStr);
            }
            BakStr = config.AppSettings.Settings["ShowSingle"].Value;
            if (!String.IsNullOrWhiteSpace(BakStr))
            {
                bSingle = bool.Parse(BakStr);
            }

            // Switches between two device variants. Empty: three fixed frames are registered in
            // CmdStateMap.Cmd58 and the alarm speed, alarm time and steady-colour lists stay
            // usable. Non-empty: the baud rate read above is overridden with 19200 and those three
            // lists are disabled.
            BakStr = config.AppSettings.Settings["Later"].Value;
            if (String.IsNullOrEmpty(BakStr))
            {
                CmdStateMap.Cmd58.Add("A5", "55 5A A5 00 05 09 55");
                CmdStateMap.Cmd58.Add("95", "55 5A 95 00 01 08 56");
                CmdStateMap.Cmd58.Add("C5", "55 5A C5 00 07 0B 53");
                comboBox1.Enabled = true;
                comboBox2.Enabled = true;
                CobClYs.Enabled = true;
            }
            else
            {
                SingleRate = 19200;
                comboBox1.Enabled = false;
                comboBox2.Enabled = false;
                CobClYs.Enabled = false;
            }

            // A saved device ID preselects network mode.
            if (!String.IsNullOrEmpty(ConfigParam.DevID)) radNet.Checked = true;
            // Registers this form with the shared handler before any bytes can arrive.
            _Handler.SetFrame(this);

            // Overrides the designer's 35000 ms interval, so the query is resent once a second
            // while timer1 runs.
            timer1.Interval = 1000;//定时器采用1秒定时 2022-3-15

            // A saved ID locks the ID box. Only a key press in that box clears ConfigParam.DevID.
            if (!String.IsNullOrWhiteSpace(ConfigParam.DevID))
            {

                txt_DevID.Enabled = false;

            }
            // Starts with the window shrunk to the connection column. timer1 widens it once all
            // replies are in.
            ChangeSize(2);
        }

        /// <summary>
        /// Returns the window to the disconnected state. It shrinks the layout, stops both timers
        /// and the reader loop, closes the link, restores the Connect label, blanks every setting
        /// field and resets the reply map, so the next connection starts a complete new read. The
        /// network branch also zeroes the signal bars and disables three panels. The serial branch
        /// leaves the panels as they are.
        /// </summary>
        private void btn_OnDisconn()
        {
            ChangeSize(2);

            timer1.Stop();
            timer2.Stop();
            if (radNet.Checked)
            {
                AutoState_BoolRun = false;
                // The loop flag is cleared first, so Go would also end at its next check. Abort
                // stops the thread at once, even while it sleeps.
                if (AutoState_Thread != null) AutoState_Thread.Abort();
                // Closes the server connection. Any error text goes into BakStr and is not shown.
                TcpModel.Close(out BakStr);
                if (_Language == Language.CHN)
                {
                    btn_Conn.Text = "连   接";
                }
                else
                {
                    btn_Conn.Text = "Connect";
                }
                SetBarVal();
                groupBox4.Enabled = false;
                groupBox3.Enabled = false;
                groupBox2.Enabled = false;
            }
            else
            {
                AutoState_BoolRun = false;
                if (AutoState_Thread != null) AutoState_Thread.Abort();
                if (Serial != null)
                {
                    // Serial keeps the old object when Free reports failure.
                    if (Serial.Free(out BakStr)) Serial = null;
                }
                if (_Language == Language.CHN)
                {
                    btn_Conn.Text = "连   接";
                }
                else
                {
                    btn_Conn.Text = "Connect";
                }
            }
            // Blanks the fields before the reply map is reset, so no value from the old session
            // stays on screen.
            ClearShowCap();
            // Resets the reply map, so IsCmdComplete counts from zero on the next connection.
            CmdStateMap.ResetCmdState();
        }

        /// <summary>
        /// One button both connects and disconnects. Its text is the state: either language's
        /// "connect" label means disconnected, and any other text means connected, so this click
        /// disconnects. The progress bar and its label are reset on every click.
        /// </summary>
        private void btn_Conn_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;

            BarConnect.Value = 0;
            labelBar.ResetText();
            // Depends on useChn and useEng mapping the button text between the two languages'
            // labels. Otherwise a language switch would make an idle button look connected.
            if ((btn_Conn.Text != "连   接") && (btn_Conn.Text != "Connect"))
            {
                btn_OnDisconn();
            }
            else
            {
                ReByte = null;
                if (radNet.Checked)
                {
                    #region 远程连接
                    short uYear = 0, uNum = 0;
                    byte bMon = 0, bDay = 0;
                    //解析ID命令编号
                    if (String.IsNullOrWhiteSpace(ConfigParam.DevID))
                    {
                        // The typed ID is used only when no ID is saved. It is then stored in
                        // ConfigParam.DevID and reused by every later network send.
                        ConfigParam.DevID = txt_DevID.Text;
                    }
                    // The ID must parse into year, month, day and number, or no connection is
                    // attempted.
                    if (!AMTools.ParseID2short(ConfigParam.DevID, ref uYear, ref bMon, ref bDay, ref uNum))
                    {
                        string msg = ErrorMgr.GetErrorMsg(ErrorMgr.err_invalid_id, _Language);
                        MessageBox.Show(msg);
                        return;
                    }
                    else
                    {
                        //打包报文指令
                        Byte[] WrByte = null;
                        // Packs the device-control frame from the year, month, day and number
                        // parsed out of the ID.
                        AMPduHandler.PackDeviceCtrlCmd(out WrByte, uYear, bMon, bDay, uNum);
                        //连接服务器
                        String Url = "http://" + _IP + ":" + _Prot;
                        // Success here only changes the button text and clears the bars. timer1
                        // starts later, when OnDevCtrlResponse receives dcs_success from the
                        // server.
                        if (TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr))
                        {
                            if (_Language == Language.CHN)
                            {
                                btn_Conn.Text = "断   开";
                            }
                            else
                            {
                                btn_Conn.Text = "DisConn";
                            }
                            SetBarVal();
                        }
                        else
                        {
                            // A failed connection is only logged. The button keeps its Connect
                            // label, so the user can try again.
                            Loger.Text(null, BakStr);
                        }
                    }
                    #endregion
                }
                else if (radSingle.Checked)
                {
                    #region 串口连接
                    // A port has to be chosen first. SingleNo itself is updated only by the list's
                    // selection handler.
                    if (String.IsNullOrEmpty(cmb_Serial.Text))
                    {
                        if (_Language == Language.CHN)
                        {
                            MessageBox.Show("请选择串口！");
                        }
                        else
                        {
                            MessageBox.Show("Select Serial No");
                        }
                        return;
                    }
                    // Opens on the port chosen in the list, at the configured rate or at the 19200
                    // forced by the "Later" setting.
                    Serial = new SingSerial(SingleNo, SingleRate);
                    // Valid false drops the object and shows the open-failure message. The window
                    // stays disconnected.
                    if (Serial.Valid)
                    {
                        //打开通讯口
                        if (!Serial.IsOpen())
                        {
                            // Opens the port only if it is not already open. The IsOpen check that
                            // follows decides between success and failure.
                            Serial.Open();
                        }
                        if (Serial.IsOpen())
                        {
                            if (_Language == Language.CHN)
                            {
                                btn_Conn.Text = "断   开";
                            }
                            else
                            {
                                btn_Conn.Text = "DisConn";
                            }
                            // The first query goes out before the reader thread and timer1 start.
                            // timer1 then resends the query every second until CmdStateMap reports
                            // completion.
                            SendQueryCmd();
                            SetBarVal();
                            AutoState_StartThread();
                            timer1.Start();
                        }
                        else
                        {
                            Loger.Text(null, BakStr);
                            if (_Language == Language.CHN)
                            {
                                MessageBox.Show("打开端口失败");
                            }
                            else
                            {
                                MessageBox.Show("Open Serial Err.");
                            }
                        }
                    }
                    else
                    {
                        // The object that failed validation is dropped, so Serial is null again.
                        Serial = null;
                        Loger.Text(null, BakStr);
                        if (_Language == Language.CHN)
                        {
                            MessageBox.Show("打开端口失败");
                        }
                        else
                        {
                            MessageBox.Show("Open Serial Err.");
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Blanks every setting control and unchecks every radio, so values from the previous
        /// session, or from before a factory restore, are not left on screen. The version label
        /// goes back to "-". The signal bars and coil currents are not touched here.
        /// </summary>
        private void ClearShowCap()
        {
            SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "");
            SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "");
            SingleProtocol.ABase.ShowTextBox(txtLmd, "");
            SingleProtocol.ABase.ShowTextBox(textKgr, "");
            SingleProtocol.ABase.ShowTextBox(textMz, "");
            SingleProtocol.ABase.ShowTextBox(textQxd, "");
            SingleProtocol.ABase.ShowTextBox(textJsYc, "");
            SingleProtocol.ABase.ShowTextBox(txt_StXw, "");
            SingleProtocol.ABase.ShowTextBox(txt_ZsYz, "");
            SingleProtocol.ABase.ShowLabel(lab_VerID, "-");

            SingleProtocol.ABase.ShowMyRadioButton(radZtx, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFtx, false);
            SingleProtocol.ABase.ShowMyRadioButton(radPk, false);
            SingleProtocol.ABase.ShowMyRadioButton(radPz, false);
            SingleProtocol.ABase.ShowMyRadioButton(radPZhai, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFs_A, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFs_B, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFs_C, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFs_D, false);
            SingleProtocol.ABase.ShowMyRadioButton(radGb, false);
            SingleProtocol.ABase.ShowMyRadioButton(radShi, false);
            SingleProtocol.ABase.ShowMyRadioButton(radFou, false);
            SingleProtocol.ABase.ShowMyComboBox(comboBox1, "");
            SingleProtocol.ABase.ShowMyComboBox(comboBox2, "");
            SingleProtocol.ABase.ShowMyComboBox(CobClYs, "");

        }

        /// <summary>
        /// Records the chosen port name. btn_Conn_Click opens whatever this field holds.
        /// </summary>
        private void cmb_Serial_SelectedIndexChanged(object sender, EventArgs e)
        {
            SingleNo = cmb_Serial.Text;
        }

        /// <summary>
        /// Opens the alarm-test dialog modally. It receives the serial object, the server address,
        /// the device ID and whether the network is in use. While the dialog is open, alter is
        /// non-null, so HandlePDU can pass alarm-button replies to it. It is cleared when the
        /// dialog closes.
        /// </summary>
        private void btn_BjTest_Click(object sender, EventArgs e)
        {
            // 添加界面
            alter = new frmAlter();
            alter.SetS(Serial, _IP, _Prot, ConfigParam.DevID, radNet.Checked);
            // 显示界面
            alter.ShowDialog(this);
            // 释放资源
            alter = null;

        }

        /// <summary>
        /// Saves sensitivity for the chosen antenna. Text that does not parse, or a number outside
        /// 1-7, shows a warning, puts "3" back in the box and sends nothing. Example: "8" is
        /// rejected and the box reads 3. "5" with the main antenna selected stores _Main_DB = 5 and
        /// sends one DB1 frame carrying 5.
        /// </summary>
        private void btnLmd_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal;
                if (!int.TryParse(txtLmd.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(1-7)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(1-7)", "warning");
                    }
                    txtLmd.Text = "3";
                    return;
                }

                if ((nVal < 1) || (nVal > 7))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("灵敏度的有效范围是(1-7)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(1-7)", "warning");
                    }
                    txtLmd.Text = "3";
                    return;
                }

                if (nVal != 0)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;
                    if (radMain)
                    {
                        // radMain picks both the command type and the AMParameters field, so a
                        // save always goes to the antenna being shown.
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_DB1;
                        AMParameters.Instance()._Main_DB = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_DB2;
                        AMParameters.Instance()._Aux_DB = nVal;
                    }

                    // The value is cast to a byte. The 1-7 range keeps the cast exact.
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);

                    // The connection mode chooses the route: the server for network mode,
                    // SendDataToCom with its 30 ms pause for serial.
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are only stored in BakStr. The user sees no message from this
                // handler.
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Saves the anti-interference threshold for the chosen antenna. Text that does not parse,
        /// or a number outside 0-250, resets the box to "30" and sends nothing. A valid value goes
        /// into _Main_Threshold or _Aux_Threshold and into a THRESHOLD1 or THRESHOLD2 frame.
        /// </summary>
        private void btnKgr_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal;
                if (!int.TryParse(textKgr.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(0-250)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-250)", "warning");
                    }
                    textKgr.Text = "30";
                    return;
                }

                // The upper bound of 250 keeps the byte cast below exact. For example, 250 is sent
                // as byte 250.
                if ((nVal < 0) || (nVal > 250))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("抗干扰的有效范围是(0-250)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-250)", "warning");
                    }
                    textKgr.Text = "30";
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_THRESHOLD1;
                        AMParameters.Instance()._Main_Threshold = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_THRESHOLD2;
                        AMParameters.Instance()._Aux_Threshold = nVal;
                    }
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);

                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Saves the hit count for the chosen antenna. Only 3-15 is accepted. Anything else shows a
        /// warning, puts "5" back and sends nothing. For example, "2" is rejected and "9" is stored
        /// and sent as 9.
        /// </summary>
        private void btnMz_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal;
                if (!int.TryParse(textMz.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(3-15)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(3-15)", "warning");

                    }
                    textMz.Text = "5";
                    return;
                }

                if ((nVal < 3) || (nVal > 15))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("命中次数的有效范围是(3-15)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(3-15)", "warning");
                    }
                    textMz.Text = "5";
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;
                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_COUNT1;
                        AMParameters.Instance()._Main_Count = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_COUNT2;
                        AMParameters.Instance()._Aux_Count = nVal;
                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }




        /// <summary>
        /// Saves the detection slope for the chosen antenna. Only 0-99 is accepted. Rejected input
        /// resets the box to "0". A valid value goes into _Main_Slope or _Aux_Slope and into a
        /// SLOPE1 or SLOPE2 frame.
        /// </summary>
        private void btnXl_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal;
                if (!int.TryParse(textQxd.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(0-99)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-99)", "warning");
                    }
                    textQxd.Text = "0";
                    return;
                }

                if ((nVal < 0) || (nVal > 99))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("检测斜率的有效范围是(0-99)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-99)", "warning");
                    }
                    textQxd.Text = "0";
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_SLOPE1;
                        AMParameters.Instance()._Main_Slope = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_SLOPE2;
                        AMParameters.Instance()._Aux_Slope = nVal;
                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Saves the receive delay for the chosen antenna. Only 0-50 is accepted. Rejected input
        /// resets the box to "0". A valid value goes into _Main_Delay or _Aux_Delay and into a
        /// DELAY1 or DELAY2 frame.
        /// </summary>
        private void btnYc_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal;
                if (!int.TryParse(textJsYc.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(0-50)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-50)", "warning");
                    }
                    textJsYc.Text = "0";
                    return;
                }

                if ((nVal < 0) || (nVal > 50))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("接收延迟的有效范围是(0-50)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-50)", "warning");
                    }
                    textJsYc.Text = "0";
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_DELAY1;
                        AMParameters.Instance()._Main_Delay = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_DELAY2;
                        AMParameters.Instance()._Aux_Delay = nVal;
                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }



        /// <summary>
        /// Sends the bandwidth of whichever radio is checked for the chosen antenna. If none is
        /// checked, nVal stays -1 and nothing is sent. Its caller runs it only for the radio that
        /// became checked, so one click sends one frame.
        /// </summary>
        private void SetPlFw()
        {
            BakStr = String.Empty;
            try
            {
                int nVal = -1;

                if (radPk.Checked) nVal = (int)EFrequencyRange.frWide;
                else if (radPz.Checked) nVal = (int)EFrequencyRange.frMid;
                else if (radPZhai.Checked) nVal = (int)EFrequencyRange.frNarrow;

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_FREQUENCY1;
                        AMParameters.Instance()._Main_Frequency = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_FREQUENCY2;
                        AMParameters.Instance()._Aux_Frequency = nVal;
                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);

                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Sends the phase-reversal choice: 1 for yes, 0 for no. It is one command for both
        /// antennas. The value is not stored here; HandlePDU stores _PR when the device reports it.
        /// Errors are shown in a message box.
        /// </summary>
        private void SetHlFz(Boolean Fz)
        {
            BakStr = String.Empty;
            try
            {
                int nVal = 0;
                if (Fz) nVal = 1;
                Byte[] WrByte = null;

                byte MsgType = 0x00;

                MsgType = (byte)AMS_TYPEC.AMS_TYPEC_PHASE_REVERSAL;


                AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                }
                else
                {
                    SendDataToCom(WrByte);
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }

        /// <summary>
        /// Sends the receive-time choice: long is 0 and short is 1. SetRecvTime uses the same
        /// mapping when the device reports back, where 1 selects the short radio.
        /// </summary>
        private void SetRcevTime()
        {
            bool bLong = radlong.Checked;
            BakStr = String.Empty;
            try
            {
                int nVal = 1;
                if (bLong) nVal = 0;
                Byte[] WrByte = null;

                byte MsgType = 0x00;

                MsgType = (byte)AMS_TYPEC.AMS_TYPEC_RECE_TIME;


                AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                }
                else
                {
                    SendDataToCom(WrByte);
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }


        /// <summary>
        /// Saves the sync phase shift, 0-200. It is one setting for both antennas and is not stored
        /// in AMParameters. Unlike the antenna boxes, rejected text is left as typed rather than
        /// reset.
        /// </summary>
        private void btnSaveXy_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal = -1;

                if (!int.TryParse(txt_StXw.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(0-200)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-200)", "warning");
                    }
                    return;
                }

                if ((nVal < 0) || (nVal > 200))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("同步相移的有效范围是(0-200)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(0-200)", "warning");
                    }
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = (byte)AMS_TYPEC.AMS_TYPEC_STXW;

                    // Sent with the AMS_TYPEC_STXW type.
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);

                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }
                else
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("输入数据错误");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number", "warning");
                    }
                }
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }

        /// <summary>
        /// Factory restore. It asks for confirmation, clears the reset flag and sends
        /// AMS_TYPEC_DEFAULT, then blocks the UI for about 10 seconds with a progress bar while the
        /// device restarts. If no reset reply has started a re-read by then, it starts one itself.
        /// </summary>
        private void btnRestVer_Click(object sender, EventArgs e)
        {
            string strFname = "";
            string strft = "";
            if ((_Language == Language.CHN))
            {
                strFname = "您确认要恢复出厂吗？";
                strft = "警告";
            }
            else
            {
                strFname = "Are you sure want to restore the factory?";
                strft = "warning";
            }

            if (MessageBox.Show(strFname, strft, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                BakStr = String.Empty;
                // The flag is cleared before sending, so that the reset reply, handled as case
                // 0x4F even while the send is still pausing, or the code after the wait, can claim
                // the re-read exactly once.
                bReset.Reset(false);
                try
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_DEFAULT;

                    // The restore command carries a zero value byte.
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, 0x00);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }
                catch (Exception ex)
                {
                    BakStr = ex.Message;
                }

                progressBar1.Visible = true;
                progressBar1.Maximum = 100;
                progressBar1.Minimum = 0;
                progressBar1.Value = 0;
                progressBar1.Refresh();
                // Steps the bar through 10, 20, … 100 with one-second sleeps. Refresh forces each
                // step to paint, because the sleeping UI thread handles no other messages
                // meanwhile.
                for (int i = 1; i < 11; i++)
                {
                    progressBar1.Value = i * 10;
                    progressBar1.Refresh();
                    Thread.Sleep(1000);
                }
                progressBar1.Visible = false;
                #region 设置栏显示
                // Clears the four signal bars and their labels before the fields are blanked.
                SetBarVal();
                #endregion

                ClearShowCap();
                #region 恢复出厂后若尚未收到复位应答，则重新读取全部状态
                // Starts timer1 directly, because this code runs on the window's own thread. The
                // reset case in HandlePDU reaches timer1 through BeginInvoke instead.
                if (!bReset.Reset(true))
                {
                    CmdStateMap.ResetCmdState();
                    timer1.Start();
                    SendQueryCmd();
                }



                #endregion
            }
        }

        /// <summary>
        /// Starts or repeats a full read of the device settings. It sets boolCC, replaces RECmd58
        /// with an empty dictionary and packs PDU_AM_QUERY_CMD with a zero value. Network mode
        /// returns true whatever the server call reports. Serial mode writes straight to the port
        /// with only a 10 ms pause. A serial error is caught and logged, so false comes back only
        /// when an exception escapes the inner handler, for example from packing or from the
        /// network call.
        /// </summary>
        private bool SendQueryCmd()
        {
            boolCC = true;
            // Each query round starts with an empty dictionary.
            CmdStateMap.RECmd58 = new Dictionary<String, byte[]>();
            Console.WriteLine("send CC cmd! \r\n");
            #region 当Serial口发送的时候立刻发送命令
            try
            {

                Byte[] WrByte = null;
                byte MsgType = 0x00;
                MsgType = (byte)PduBase.PDU_AM_QUERY_CMD;
                AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, 0x00);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    // In network mode the flag goes to true without the serial write pause.
                    S_Bar = true;
                    return true;
                }
                else
                {
                    CmdStateMap.RECmd58 = new Dictionary<String, byte[]>();
                    // Hex text of the frame, used only for the log lines below.
                    String val = WrByte.ToHexString(0);
                    Loger.Text(null, "发送指令：" + val);
                    try
                    {
                        S_Bar = false;
                        // One serial write; a failed one is logged, and timer1 sends the query
                        // again at its next tick. The 10 ms pause after success spaces this frame
                        // from the next command.
                        if (Serial.Write(WrByte, out val))
                        {
                            Thread.Sleep(10);
                        }
                        else
                        {
                            Loger.Text(null, "发送Err：" + val);
                        }
                    }
                    catch (Exception ex)
                    {
                        Loger.Text(null, "申请读取Err：" + val);
                    }
                    // The flag is restored even when the write failed or threw.
                    S_Bar = true;
                    return true;
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Re-reads every setting on request. It clears the reply dictionary and map, restarts
        /// timer1 and sends one query at once. timer1 then repeats the query until every reply is
        /// marked.
        /// </summary>
        private void btnReadState_Click(object sender, EventArgs e)
        {
            CmdStateMap.RECmd58 = new Dictionary<String, byte[]>();
            CmdStateMap.ResetCmdState();
            timer1.Start();
            SendQueryCmd();
        }

        /// <summary>
        /// Asks for the hardware and then the firmware version. Each request has its own try block,
        /// so a failure on the first still lets the second go out. It then waits 500 ms on the
        /// calling thread.
        /// </summary>
        private void OpReadVer()
        {
            BakStr = String.Empty;
            try
            {
                Byte[] WrVerByte = null;

                byte MsgType = 0x00;

                MsgType = (byte)AMS_TYPEC.AMS_TYPEC_HARDWARE;

                AMPduHandler.PackAMCmd_Short(out WrVerByte, MsgType, 0x00);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrVerByte, out BakStr);

                }
                else
                {
                    SendDataToCom(WrVerByte);
                }
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }

            BakStr = String.Empty;
            try
            {
                Byte[] WrByte = null;

                byte MsgType = 0x00;

                MsgType = (byte)AMS_TYPEC.AMS_TYPEC_FIRMWARE;

                AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, 0x00);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                }
                else
                {
                    SendDataToCom(WrByte);
                }
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
            Thread.Sleep(500);
        }

        /// <summary>
        /// Saves noise suppression for the chosen antenna. Only 1-99 is accepted. Rejected input
        /// resets the box to "12". A valid value goes into _Main_NR or _Aux_NR and into an NR1 or
        /// NR2 frame.
        /// </summary>
        private void btnZsYz_Click(object sender, EventArgs e)
        {
            BakStr = String.Empty;
            try
            {
                int nVal = 1;
                if (!int.TryParse(txt_ZsYz.Text, out nVal))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("请输入有效数字(1-99)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(1-99)", "warning");
                    }
                    txt_ZsYz.Text = "12";
                    return;
                }

                if ((nVal < 1) || (nVal > 99))
                {
                    if (_Language == Language.CHN)
                    {
                        MessageBox.Show("噪声抑制的有效范围是(1-99)", "警告");
                    }
                    else
                    {
                        MessageBox.Show("Please enter a valid number(1-99)", "warning");
                    }
                    txt_ZsYz.Text = "12";
                    return;
                }

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;
                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_NR1;
                        AMParameters.Instance()._Main_NR = nVal;
                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_NR2;
                        AMParameters.Instance()._Aux_NR = nVal;
                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);


                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }


        /// <summary>
        /// Sends the transmit switch (A, B, C, D or off) for the chosen antenna and stores it in
        /// _Main_TX or _Aux_TX. When no radio is checked, nVal is -1 and nothing is sent.
        /// </summary>
        private void SetRadFsFx()
        {
            BakStr = String.Empty;
            try
            {
                int nVal = -1;

                if (radFs_A.Checked) nVal = (int)ELaunchDirection.ldA;
                else if (radFs_B.Checked) nVal = (int)ELaunchDirection.ldB;
                else if (radFs_C.Checked) nVal = (int)ELaunchDirection.ldC;
                else if (radFs_D.Checked) nVal = (int)ELaunchDirection.ldD;
                else if (radGb.Checked) nVal = (int)ELaunchDirection.ldClose;
                else nVal = -1;

                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;
                    if (radMain)
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_TX1;
                        AMParameters.Instance()._Main_TX = nVal;

                    }
                    else
                    {
                        MsgType = (byte)AMS_TYPEC.AMS_TYPEC_TX2;
                        AMParameters.Instance()._Aux_TX = nVal;

                    }

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Moves the scroll bar to match the text only when it parses as an integer within the
        /// bar's range of 0 to 209. For example, "150" moves the thumb, while "250" or "abc" leave
        /// it in place.
        /// </summary>
        private void txt_StXw_TextChanged(object sender, EventArgs e)
        {
            int n;
            if (int.TryParse(txt_StXw.Text, out n) && n >= hScrollBar1.Minimum && n <= hScrollBar1.Maximum)
                hScrollBar1.Value = n;
        }

        /// <summary>
        /// Only user dragging raises Scroll, not setting Value in code. The TextChanged handler
        /// therefore sets Value back to the same number without starting a loop. With LargeChange
        /// at its default of 10, dragging reaches at most 209 − 10 + 1 = 200, which is the top of
        /// the 0-200 range.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            txt_StXw.Text = hScrollBar1.Value.ToString();
        }


        //离开输入框执行
        private void txt_DevID_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key press in the box clears the saved ID. btn_Conn_Click then copies the box
            // text into ConfigParam.DevID on the next connect.
            ConfigParam.DevID = "";
        }
        #endregion
        #region 定时Tick事件
        /// <summary>
        /// Runs every second during a read. IsCmdComplete returns how many expected replies have
        /// arrived and how many there are. Until they match, the bar shows progress and the whole
        /// query is resent. Example: with 7 of 30 the label reads "7/30" and another query goes
        /// out. Once complete, it enables the four panels, clears boolCC, sends the stop, bar and
        /// current commands, swaps timer1 for timer2 and widens the window.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int nValue = 0;
            int nMax = 0;
            if (!CmdStateMap.IsCmdComplete(out nValue, out nMax))
            {
                DrawProcessValue(nValue, nMax);
                SendQueryCmd();
            }
            else
            {
                DrawProcessValue(nValue, nMax);
                groupBox4.Enabled = true;
                groupBox3.Enabled = true;
                groupBox2.Enabled = true;
                gbox_AE.Enabled = true;
                boolCC = false;
                // The stop command goes out first, then the bar and current commands carrying the
                // saved on or off flags. Each of those two also saves its flag to the config file.
                SendCmdOfStopReadChart();
                SendQuerySinalCmd(bSingle);
                SendQueryPowerCmd(bPower);
                timer1.Stop();
                timer2.Start();
                ChangeSize(1);
            }
        }

        /// <summary>
        /// Shows progress as "received/total" and moves the connection bar to match.
        /// </summary>
        private void DrawProcessValue(int nValue, int nMax)
        {
            String msg = nValue + "/" + nMax;
            labelBar.Text = msg;
            BarConnect.Value = nValue;
            BarConnect.Maximum = nMax;
            BarConnect.Refresh();
        }
        #endregion
        //发送信号条命令
        private void SendQuerySinalCmd(bool bShow = true)
        {
            Byte[] WrByte = null;

            byte param2 = (byte)(bShow ? 1 : 0);
            byte MsgType = 0x00;
            MsgType = (byte)PduBase.PDU_AM_SIGNAL_BAR;
            AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, param2);
            if (radNet.Checked)
            {
                String Url = "http://" + _IP + ":" + _Prot;
                TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

            }
            else if (radSingle.Checked)
            {
                try
                {
                    if (!Serial.Write(WrByte, out BakStr))
                        Loger.Text(null, "发送信号条Err：" + BakStr);
                }
                catch (Exception ex)
                {
                    BakStr = ex.Message;
                }
            }

            bSingle = bShow;
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (bShow)
            {
                if (_Language == Language.CHN)
                    button_Single.Text = "关";
                else
                    button_Single.Text = "Stop";
                // The "ShowSingle" key has to exist in the config file for this assignment to
                // work.
                config.AppSettings.Settings["ShowSingle"].Value = "true";
            }
            else
            {
                if (_Language == Language.CHN)
                    button_Single.Text = "开";
                else
                    button_Single.Text = "Start";
                config.AppSettings.Settings["ShowSingle"].Value = "false";

                SingleProtocol.ABase.ShowVerticalProgressBar(BarXh1, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(BarZs1, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(BarXh2, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(BarZs2, 0);

                SingleProtocol.ABase.ShowLabel(labXh1, "0");
                SingleProtocol.ABase.ShowLabel(labZs1, "0");
                SingleProtocol.ABase.ShowLabel(labXh2, "0");
                SingleProtocol.ABase.ShowLabel(labZs2, "0");
            }
            // The config file is saved on every call, including each timer2 poll.
            config.Save();
        }
        //发送电流命令
        private void SendQueryPowerCmd(bool bShow = true)
        {
            Byte[] WrByte = null;

            byte param2 = (byte)(bShow ? 1 : 0);
            byte MsgType = 0x00;
            MsgType = (byte)AMS_TYPEC.AMS_TYPEC_COIL_ELECTRIC;
            AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, param2);
            if (radNet.Checked)
            {
                String Url = "http://" + _IP + ":" + _Prot;
                TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
            }
            else if (radSingle.Checked)
            {
                try
                {
                    if (!Serial.Write(WrByte, out BakStr))
                        Loger.Text(null, "发送信号条Err：" + BakStr);
                }
                catch (Exception ex)
                {
                    BakStr = ex.Message;
                }
            }

            bPower = bShow;
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (bShow)
            {
                if (_Language == Language.CHN)
                    button_Power.Text = "关";
                else
                    button_Power.Text = "Stop";
                config.AppSettings.Settings["ShowPower"].Value = "true";
            }
            else
            {
                if (_Language == Language.CHN)
                    button_Power.Text = "开";
                else
                    button_Power.Text = "Start";
                config.AppSettings.Settings["ShowPower"].Value = "false";

                SingleProtocol.ABase.ShowVerticalProgressBar(pg_coil_upA, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(pg_coil_upB, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(pg_coil_downA, 0);
                SingleProtocol.ABase.ShowVerticalProgressBar(pg_coil_downB, 0);

                SingleProtocol.ABase.ShowLabel(lb_coil_upA_value, "0");
                SingleProtocol.ABase.ShowLabel(lb_coil_upB_value, "0");
                SingleProtocol.ABase.ShowLabel(lb_coil_downA_value, "0");
                SingleProtocol.ABase.ShowLabel(lb_coil_downB_value, "0");
            }
            config.Save();
        }

        #region 组合框更改时执行
        /// <summary>
        /// Sends the selected list index, 0-8, as the work mode. The list order matches the case
        /// numbers in SetWorkMode. Index -1, meaning no selection, sends nothing.
        /// </summary>
        private void cmb_WorkModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmb_WorkModel.SelectedIndex == -1) return;
            BakStr = String.Empty;
            try
            {
                int nVal = this.cmb_WorkModel.SelectedIndex;
                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_WORKMOD;


                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);

                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);
                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
            }
        }

        /// <summary>
        /// Sends the alarm colour index, 0-6. The order is the one SetWarningColor uses: 0 is blue
        /// and 6 is purple.
        /// </summary>
        private void cmb_BjYs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmb_BjYs.SelectedIndex == -1) return;
            BakStr = String.Empty;
            try
            {
                int nVal = this.cmb_BjYs.SelectedIndex;
                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_WARNING_COLOR;

                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }

        /// <summary>
        /// Acts only when this radio becomes checked. SetWorkMode also calls it directly, with null
        /// event arguments, to reload the fields.
        /// </summary>
        public void radZtx_CheckedChanged(object sender, EventArgs e)
        {
            if (radZtx.Checked)
            {
                radMain = true;
                SetState(radMain);
            }
        }

        /// <summary>
        /// Same as radZtx_CheckedChanged for the auxiliary antenna: clears radMain and reloads that
        /// antenna's values.
        /// </summary>
        public void radFtx_CheckedChanged(object sender, EventArgs e)
        {
            if (radFtx.Checked)
            {
                radMain = false;
                SetState(radMain);
            }
        }

        /// <summary>
        /// Acts only for the radio that became checked. The event from the radio losing its check
        /// returns early.
        /// </summary>
        private void radPk_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked) SetPlFw();
        }

        private void radFs_A_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                SetRadFsFx();
            }
        }

        /// <summary>
        /// The sender test drops the event from the radio losing its check. Checking which of the
        /// two radios is now checked chooses true or false.
        /// </summary>
        private void radShi_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                if (radShi.Checked) SetHlFz(true);
                else if (radFou.Checked) SetHlFz(false);

            }
        }

        /// <summary>
        /// Sends the alarm speed index: 0 is fast and 1 is slow, as in SetWarnningSpeed.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedIndex == -1) return;
            BakStr = String.Empty;
            try
            {

                int nVal = this.comboBox1.SelectedIndex;
                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_WARNING_TYPE;
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }

        /// <summary>
        /// Sends the alarm duration index. Indexes 0-5 match 1s, 2s, 2.5s, 3s, 3.5s and 4s, as in
        /// SetWarningTime.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBox2.SelectedIndex == -1) return;
            BakStr = String.Empty;
            try
            {

                int nVal = this.comboBox2.SelectedIndex;
                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_WARNING_TIME;
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }

            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }


        /// <summary>
        /// Sends the steady LED colour index: 0 is none and 1-7 are the colours in
        /// SetNormalColour's order.
        /// </summary>
        private void comboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.CobClYs.SelectedIndex == -1) return;
            BakStr = String.Empty;
            try
            {

                int nVal = this.CobClYs.SelectedIndex;
                if (nVal != -1)
                {
                    Byte[] WrByte = null;

                    byte MsgType = 0x00;

                    MsgType = (byte)AMS_TYPEC.AMS_TYPEC_NORMAL_COLOR;
                    AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, (byte)nVal);
                    if (radNet.Checked)
                    {
                        String Url = "http://" + _IP + ":" + _Prot;
                        TcpModel.Client(Url, ConfigParam.DevID, WrByte, out BakStr);

                    }
                    else
                    {
                        SendDataToCom(WrByte);
                    }
                }


            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                MessageBox.Show(BakStr);
            }
        }

        /// <summary>
        /// Opens the chart dialog modally. S_Bar is cleared while the dialog opens if timer1 is
        /// running, and set back to true only when the dialog returns OK. The last argument passed
        /// is radSingle.Checked, whereas frmAlter receives radNet.Checked.
        /// </summary>
        private void ShowChart_Click(object sender, EventArgs e)
        {
            if (timer1.Enabled)
            {
                S_Bar = false;
            }
            _ShowChart = new ShowChart();
            _ShowChart.SetS(Serial, _IP, _Prot, ConfigParam.DevID, radSingle.Checked);
            if (_ShowChart.ShowDialog() == DialogResult.OK)
            {
                S_Bar = true;
            }
        }
        #endregion
        #region 主动响应的东西
        /// <summary>
        /// Stops both timers, disables three panels on the form held in Program.s_fm and blanks the
        /// setting fields.
        /// </summary>
        public void OnDisnconnected()
        {

            timer1.Stop();
            timer2.Stop();
            string msg = ErrorMgr.GetErrorMsg(ErrorMgr.err_dev_unconnected, _Language);
            Program.s_fm.groupBox4.Enabled = false;
            Program.s_fm.groupBox3.Enabled = false;
            Program.s_fm.groupBox2.Enabled = false;
            ClearShowCap();
        }



        /// <summary>
        /// Flips the coil-current stream. SendQueryPowerCmd stores the new state and relabels the
        /// button.
        /// </summary>
        private void button_Power_Click(object sender, EventArgs e)
        {
            SendQueryPowerCmd(!bPower);
        }

        /// <summary>
        /// Flips the signal-bar stream in the same way through SendQuerySinalCmd.
        /// </summary>
        private void button_Single_Click(object sender, EventArgs e)
        {
            SendQuerySinalCmd(!bSingle);
        }

        /// <summary>
        /// Sends only when this radio becomes checked. SetRcevTime reads radlong itself to choose
        /// the value.
        /// </summary>
        private void radlong_CheckedChanged(object sender, EventArgs e)
        {
            if (radlong.Checked) SetRcevTime();
        }

        /// <summary>
        /// Same as radlong_CheckedChanged for the short radio: sends only when it becomes checked.
        /// </summary>
        private void radshort_CheckedChanged(object sender, EventArgs e)
        {
            if (radshort.Checked) SetRcevTime();
        }


        /// <summary>
        /// Runs every 120 s after a read completes. It re-sends the show command for each stream
        /// that is still on, with 150 ms between the current and bar commands.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            if (bPower)
            {
                SendQueryPowerCmd(true);
                Thread.Sleep(150);//在另一个发送指令前有150ms延时 2022-3-15  
            }
            if (bSingle)
            {
                SendQuerySinalCmd(true);
            }
        }

        /// <summary>
        /// Draws an 18×18 status dot for the main antenna. Hidden label27 supplies only the x
        /// position, minus 2, and BarXh1 supplies y. With the designer values that gives (39, 29).
        /// The colour is whatever brushMain holds, so AlarmZ makes it flash.
        /// </summary>
        private void gBoxZtx_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(label27.Left - 2, this.BarXh1.Top, 18, 18);
            g.FillEllipse(brushMain, r);
        }

        /// <summary>
        /// Draws the auxiliary antenna's dot from label26's left minus 2 and BarXh2's top, (47, 28)
        /// with the designer values, filled with brushSec.
        /// </summary>
        private void gBoxFtx_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(label26.Left - 2, this.BarXh2.Top, 18, 18);
            g.FillEllipse(brushSec, r);
        }
        #endregion
        #region 切换语言
        /// <summary>
        /// Switches to Chinese. It writes "cn" to "Talk" in the config file, so the choice survives
        /// a restart, then relabels the controls and ticks this menu item.
        /// </summary>
        private void 中文ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Language = Language.CHN;
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["Talk"].Value = "cn";
            config.Save();
            useChn();
            SetLanguageCheck();
        }

        /// <summary>
        /// Switches to English and saves "en". Load treats any value other than "cn" as English.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _Language = Language.ENG;
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings["Talk"].Value = "en";
            config.Save();
            useEng();
            SetLanguageCheck();
        }

        /// <summary>
        /// Keeps exactly one of the two language items ticked.
        /// </summary>
        private void SetLanguageCheck()
        {
            if (_Language == Language.CHN)
            {
                中文ToolStripMenuItem.Checked = true;
                englishToolStripMenuItem.Checked = false;
            }
            else
            {
                中文ToolStripMenuItem.Checked = false;
                englishToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Relabels every control in Chinese. The status label is rebuilt from ErrorMgr's last
        /// error tip.
        /// </summary>
        private void useChn()
        {
            
            this.labelConState.Text = ErrorMgr.GetErrorMsg_CHN(ErrorMgr._LastErrTip);
            groupBox1.Text = "连接选项";
            btnReadState.Text = "读   取";
            // Maps the connect button's label between languages, so btn_Conn_Click's two-label
            // state test still works after a switch.
            if (btn_Conn.Text == "Connect") btn_Conn.Text = "连   接";
            else if (btn_Conn.Text == "DisConn") btn_Conn.Text = "断   开";
            label1.Text = "串口号";
            radNet.Text = "网络连接";
            radSingle.Text = "串口连接";

            groupBox2.Text = "全局配置";

            label5.Text = "软件版本:";
            btn_ShowChart.Text = "可视化波形";
            // Each list is refilled in the new language and its previous index is put back. The
            // item order is the same in both languages, so the index keeps its meaning.
            int nVal = CobClYs.SelectedIndex;
            CobClYs.Items.Clear();
            CobClYs.Items.AddRange(new object[] { "无", "蓝", "红", "绿", "黄", "白", "青", "紫" });
            CobClYs.SelectedIndex = nVal;
            nVal = comboBox2.SelectedIndex;
            comboBox2.Items.Clear();
            comboBox2.Items.AddRange(new object[] { "1s", "2s", "2.5s", "3s", "3.5s", "4s" });
            comboBox2.SelectedIndex = nVal;
            btnSaveXy.Text = "保存";
            label16.Text = "同步相移(0-200)";
            nVal = comboBox1.SelectedIndex;
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(new object[] { "快", "慢" });
            comboBox1.SelectedIndex = nVal;
            label7.Text = "常亮颜色";
            label3.Text = "报警时间";
            label2.Text = "报警速率";
            nVal = cmb_BjYs.SelectedIndex;
            cmb_BjYs.Items.Clear();
            cmb_BjYs.Items.AddRange(new object[] { "蓝", "红", "绿", "黄", "白", "青", "紫" });
            cmb_BjYs.SelectedIndex = nVal;
            label17.Text = "报警颜色";
            btn_BjTest.Text = "报警测试";
            radFou.Text = "否";
            radShi.Text = "是";
            label15.Text = "火零翻转";

            groupBox3.Text = "信号幅值";
            lab_FTx.Text = "副天线";
            label14.Text = "噪声(mv)";
            label10.Text = "噪声(mv)";
            label12.Text = "信号(mv)";
            label8.Text = "信号(mv)";
            lab_ZTx.Text = "主天线";

            groupBox4.Text = "天线配置";
            btnZsYz.Text = "保存";
            label9.Text = "噪声抑制(1-99)";
            label25.Text = "发射开关";
            radGb.Text = "关闭";
            btnRestVer.Text = "恢复出厂设置";
            radPZhai.Text = "窄";
            radPk.Text = "宽";
            radPz.Text = "中";
            label24.Text = "频率范围";
            radFtx.Text = "副天线";
            radZtx.Text = "主天线";
            btnYc.Text = "保存";
            btnXl.Text = "保存";
            btnMz.Text = "保存";
            btnKgr.Text = "保存";
            btnLmd.Text = "保存";
            label23.Text = "接收延迟(0-50)";
            label22.Text = "检测斜率(0-99)";
            label21.Text = "命中次数(3-15)";
            label18.Text = "工作模式";
            label20.Text = "抗干扰(0-250)";
            label19.Text = "灵敏度(1-7)";
            label6.Text = "硬件版本:";
            label13.Text = "V1.0.1";

            groupBox8.Text = "平台ID";

            lb_coil_upA_name.Text = "上线圈";
            lb_coil_upB_name.Text = "下线圈";
            lb_coil_downA_name.Text = "上线圈";
            lb_coil_downB_name.Text = "下线圈";

            gbox_AE.Text = "主天线电流";

            label4.Text = "接收时间";
            radlong.Text = "长";
            radshort.Text = "短";
            button_Power.Text = "关";
            button_Single.Text = "关";
        }

        /// <summary>
        /// English counterpart of useChn. It uses the same steps, including keeping the connect
        /// button's state and each list's selected index.
        /// </summary>
        private void useEng()
        {

            this.labelConState.Text = ErrorMgr.GetErrorMsg_ENG(ErrorMgr._LastErrTip);
            groupBox1.Text = "Connection";
            btnReadState.Text = "Read";
            // Maps the Chinese connect or disconnect label to its English form, keeping the
            // button's state readable by btn_Conn_Click.
            if (btn_Conn.Text == "连   接") btn_Conn.Text = "Connect";
            else if (btn_Conn.Text == "断   开") btn_Conn.Text = "DisConn";
            label1.Text = "Port";
            radNet.Text = "Network Connection";
            radSingle.Text = "Serial Connection";

            groupBox2.Text = "Global Configuration";
            btn_ShowChart.Text = "SyncWave";
            int nVal = CobClYs.SelectedIndex;
            CobClYs.Items.Clear();
            CobClYs.Items.AddRange(new object[] { "Null", "Blue", "Red", "Green", "Yellow", "White", "Cyan", "Purple" });
            CobClYs.SelectedIndex = nVal;
            nVal = comboBox2.SelectedIndex;
            comboBox2.Items.Clear();
            comboBox2.Items.AddRange(new object[] { "1s", "2s", "2.5s", "3s", "3.5s", "4s" });
            comboBox2.SelectedIndex = nVal;
            btnSaveXy.Text = "Save";
            label16.Text = " Sync(0-200)";
            nVal = comboBox1.SelectedIndex;
            comboBox1.Items.Clear();
            comboBox1.Items.AddRange(new object[] { "Quick", "Slow" });
            comboBox1.SelectedIndex = nVal;
            label7.Text = "BgColor";
            label3.Text = "AlarmDura";
            label2.Text = "AlarmSpeed";
            nVal = cmb_BjYs.SelectedIndex;
            cmb_BjYs.Items.Clear();
            cmb_BjYs.Items.AddRange(new object[] { "Blue", "Red", "Green", "Yellow", "White", "Cyan", "Purple" });
            cmb_BjYs.SelectedIndex = nVal;
            label17.Text = "AlarmColor";
            btn_BjTest.Text = "Alarm\n\rTest";
            radFou.Text = "180";
            radShi.Text = "0";
            label15.Text = "N/L";

            groupBox3.Text = "Signal Amplitude";
            lab_FTx.Text = "Slave";
            label14.Text = "Noise";
            label10.Text = "Noise";
            label12.Text = "Signal";
            label8.Text = "Signal";
            lab_ZTx.Text = "Master";

            groupBox4.Text = "Antenna  Configuration";
            btnZsYz.Text = "Save";
            label9.Text = "AntiNoise(1-99)";
            label25.Text = "TX Switch";
            radGb.Text = "Stop";
            btnRestVer.Text = "FactoryDefault";
            radPZhai.Text = "Narrow";
            radPk.Text = "Wide";
            radPz.Text = "Mid";
            label24.Text = "Bandwidth";
            radFtx.Text = "Slave antenna";
            radZtx.Text = "Master antenna";
            btnYc.Text = "Save";
            btnXl.Text = "Save";
            btnMz.Text = "Save";
            btnKgr.Text = "Save";
            btnLmd.Text = "Save";
            label23.Text = "RX_Delay(0-50)";
            label22.Text = "Slope(0-99)";
            label21.Text = "NumOfHits(3-15)";
            label18.Text = "AntennaMode";
            label20.Text = "Threshold(0-250)";
            label19.Text = "Sensitivity(1-7)";
            label6.Text = "Fireware:";
            label13.Text = "V1.0.1";
            label5.Text = "AMC_G58:";

            groupBox8.Text = "ChipID";

            lb_coil_upA_name.Text = "Coil1";
            lb_coil_upB_name.Text = "Coil2";
            lb_coil_downA_name.Text = "Coil1";
            lb_coil_downB_name.Text = "Coil2";

            gbox_AE.Text = "Master Current";

            label4.Text = "RX_Dura";
            radlong.Text = "Long";
            radshort.Text = "Short";


            button_Power.Text = "Stop";
            button_Single.Text = "Stop";
        }
        #endregion
        #region 通过本地口来发送图像相关命令
        /// <summary>
        /// Sends AMS_TYPEC_STOP_COIL_ELECTRIC with the fixed value 0x03. Errors go into a local
        /// string and are dropped. timer1 calls it once a read completes, before the bar and
        /// current commands.
        /// </summary>
        private void SendCmdOfStopReadChart()
        {
            String val = String.Empty;
            try
            {

                byte param2 = 0x03;
                Byte[] WrByte = null;

                byte MsgType = (byte)AMS_TYPEC.AMS_TYPEC_STOP_COIL_ELECTRIC;

                AMPduHandler.PackAMCmd_Short(out WrByte, MsgType, param2);
                if (radNet.Checked)
                {
                    String Url = "http://" + _IP + ":" + _Prot;
                    TcpModel.Client(Url, ConfigParam.DevID, WrByte, out val);

                }
                else
                {
                    SendDataToCom(WrByte);
                }
            }
            catch (Exception ex)
            {
                val = ex.Message;
            }
        }
        #endregion
        #region 自动调节窗体大小
        /// <summary>
        /// Resizes the window to one of two layouts. The first call measures the border as outer
        /// size minus client size, and the margins right of and below groupBox2 (or groupBox1 if
        /// the client area ends before groupBox2). It then turns AutoSize off so later Size
        /// assignments hold. Type 1 ends the window at groupBox2's edges, and other types at
        /// groupBox1's. Example: a 791×492 client with groupBox2 ending at (780, 516) gives margins
        /// of 11 and −24.
        /// </summary>
        private void ChangeSize(int type)
        {
            if (_bFirstChangeSize)
            {
                _nBorderWinHight = this.Size.Height - ClientSize.Height;     //获得窗体边框高度
                _nBorderWinWidth = this.Size.Width - this.ClientSize.Width;   //获得窗体边框宽度
                                                                              //设定窗体的底边据 groupBox2 底边的距离
                if (this.ClientSize.Width > this.groupBox2.Location.X)
                {
                    _nMarginHight = this.ClientSize.Height - (this.groupBox2.Location.Y + this.groupBox2.Height);
                    _nMarginWidth = this.ClientSize.Width - (this.groupBox2.Location.X + this.groupBox2.Width);

                }
                else
                {
                    _nMarginHight = this.ClientSize.Height - (this.groupBox1.Location.Y + this.groupBox1.Height);
                    _nMarginWidth = this.ClientSize.Width - (this.groupBox1.Location.X + this.groupBox1.Width);
                }
                _bFirstChangeSize = false;
                // Turning AutoSize off stops the form from growing back over the explicit sizes
                // set below.
                this.AutoSize = false;
            }

            if (type == 1)
            {
                this.Size = new Size(this.groupBox2.Location.X + this.groupBox2.Width + _nMarginWidth + _nBorderWinWidth, this.groupBox2.Location.Y + this.groupBox2.Height + _nMarginHight + _nBorderWinHight);
            }
            else
            {
                this.Size = new Size(this.groupBox1.Location.X + this.groupBox1.Size.Width + _nMarginWidth + _nBorderWinWidth, this.groupBox1.Location.Y + this.groupBox1.Height + _nMarginHight + _nBorderWinHight);
            }
        }
        #endregion

        #region 显示或更改界面状态指令

        #region 处理下位机返回的报文
        /// <summary>
        /// Handles one reply. A debugger header carries a two-byte type; any other header carries a
        /// one-byte type. Most cases read one value byte, store it in AMParameters and update a
        /// control only if that value belongs to the antenna on screen. The other antenna's values
        /// stay stored for SetState. Afterwards every tracked type is marked received in CmdAM,
        /// which is what IsCmdComplete counts. It always returns true.
        /// </summary>
        public bool HandlePDU(int nHeader, byte[] pData, int nPos, int nPduLen)
        {
            int nCur = nPos;
            int nType = 0;
            if (nHeader == PduBase.CMD_TYPE_DEBUGGER)
            {
                nType = BRARITOR.transfer.PduBase.GetShort(pData, nCur);
                nCur += 2;
            }
            else
            {
                nType = pData[nCur++];
            }
            // First payload byte, read before the switch. Only the version case uses it.
            int nFirst = pData[nCur];
            int nVal = 0;
            AMParameters _Setting = AMParameters.Instance();

            switch (nType)
            {
                case PduBase.PDU_AM_DB_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_DB = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(txtLmd, nVal.ToString());
                    break;
                case PduBase.PDU_AM_THRESHOLD_VALUE_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_Threshold = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(textKgr, nVal.ToString());
                    break;
                case PduBase.PDU_AM_COUNT_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_Count = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(textMz, nVal.ToString());
                    break;
                case PduBase.PDU_AM_FREQUENCY_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_Frequency = nVal;
                    if (radMain) SetFrequencyRange(nVal);
                    break;
                case PduBase.PDU_AM_SLOPE_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_Slope = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(textQxd, nVal.ToString());
                    break;
                case PduBase.PDU_AM_DELAY_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_Delay = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(textJsYc, nVal.ToString());
                    break;
                case PduBase.PDU_AM_TX_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_TX = nVal;
                    if (radMain) SetLauchDirection(nVal);
                    break;
                case PduBase.PDU_AM_SI_MAIN_AERIAL:
                    break;
                case PduBase.PDU_AM_NR_MAIN_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Main_NR = nVal;
                    if (radMain) SingleProtocol.ABase.ShowTextBox(txt_ZsYz, nVal.ToString());
                    break;
                case PduBase.PDU_AM_WORK_MODE:
                    nVal = pData[nCur++];
                    _Setting._WorkMode = nVal;
                    SetWorkMode(nVal);
                    break;
                case PduBase.PDU_AM_PHASE_REVERSAL:
                    nVal = pData[nCur++];
                    _Setting._PR = nVal;
                    SetPhaseReversal(nVal);
                    break;
                case PduBase.PDU_AM_PHASE_MOVE:
                    nVal = pData[nCur++];
                    _Setting._Stxw = nVal;
                    SingleProtocol.ABase.ShowTextBox(txt_StXw, nVal.ToString());
                    break;
                case PduBase.PDU_AM_WORNING_COLOUR:
                    nVal = pData[nCur++];
                    _Setting._WarnningClr = nVal;
                    SetWarningColor(_Language, nVal);
                    // Passes the displayed colour text on with code 6000. Speed, duration and
                    // steady colour use codes 6001, 6002 and 6003.
                    MessageSender.SendMsg(6000, cmb_BjYs.Text);
                    break;
                case PduBase.PDU_AM_WAVE:
                    {
                        //波形数据
                        byte[] chart = new byte[104];
                        Array.Copy(pData, nCur, chart, 0, 104);
                        if (!ShowChart._bStop)
                        {
                            lock (ShowChart.LiBxt)
                            {
                                ShowChart.LiBxt.Add(chart);
                            }
                        }
                    }
                    break;
                case PduBase.PDU_AM_WORNING_BUTTON:
                    nVal = pData[nCur++];
                    // Passed on only while the alarm-test dialog is open and the value is above
                    // zero.
                    if (alter != null && nVal > 0) alter.RecvAlter((byte)nVal, true);
                    break;
                case PduBase.PDU_AM_RESET:
                    Console.WriteLine("handle PDU_AMS_RESET_REP \r\n");
                    // The reset reply and the end of the factory-restore wait both start a full
                    // re-read. The ResetLock flag, checked and set in one step, lets only the first
                    // of the two start it, so the query cycle is not restarted twice. timer1 is
                    // started on the window's thread, whose message loop makes it tick.
                    if (!bReset.Reset(true))
                    {
                        CmdStateMap.ResetCmdState();
                        this.BeginInvoke(new Action(timer1.Start));
                        SendQueryCmd();
                    }
                    break;
                case PduBase.PDU_AM_DB_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_DB = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(txtLmd, nVal.ToString());
                    break;
                case PduBase.PDU_AM_THRESHOLD_VALUE_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_Threshold = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(textKgr, nVal.ToString());
                    break;
                case PduBase.PDU_AM_COUNT_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_Count = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(textMz, nVal.ToString());
                    break;
                case PduBase.PDU_AM_FREQUENCY_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_Frequency = nVal;
                    if (!radMain) SetFrequencyRange(nVal);
                    break;
                case PduBase.PDU_AM_SLOPE_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_Slope = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(textQxd, nVal.ToString());
                    break;
                case PduBase.PDU_AM_DELAY_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_Delay = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(textJsYc, nVal.ToString());
                    break;
                case PduBase.PDU_AM_TX_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_TX = nVal;
                    if (!radMain) SetLauchDirection(nVal);
                    break;
                case PduBase.PDU_AM_SI_AUX_AERIAL:
                    break;
                case PduBase.PDU_AM_NR_AUX_AERIAL:
                    nVal = pData[nCur++];
                    _Setting._Aux_NR = nVal;
                    if (!radMain) SingleProtocol.ABase.ShowTextBox(txt_ZsYz, nVal.ToString());
                    break;
                case PduBase.PDU_AM_WORNING_SPEED:
                    nVal = pData[nCur++];
                    _Setting._WarnningSpeed = nVal;
                    SetWarnningSpeed(_Language, nVal);
                    MessageSender.SendMsg(6001, comboBox1.Text);
                    break;
                case PduBase.PDU_AM_WORNING_TIME:
                    nVal = pData[nCur++];
                    SetWarningTime(nVal);
                    MessageSender.SendMsg(6002, comboBox2.Text);
                    break;
                case PduBase.PDU_AM_LED_OPEN:
                    nVal = pData[nCur++];
                    SetNormalColour(_Language, nVal);
                    MessageSender.SendMsg(6003, CobClYs.Text);
                    break;
                case PduBase.PDU_AM_READ_ID:
                    nVal = pData[nCur++];
                    break;
                case PduBase.PDU_AM_GET_VERSION:
                    {
                        //硬件版本，高4位为主版本，低4位为次版本
                        nCur++;
                        // The high nibble gives the major version and the low nibble the minor.
                        // Example: 0x23 shows as "2.3".
                        int nMajor = (nFirst & 0xF0) >> 4;
                        int nMinor = nFirst & 0x0F;
                        SingleProtocol.ABase.ShowLabel(lab_VerID, String.Format("{0:D}.{1:D}", nMajor, nMinor));
                    }
                    break;
                case PduBase.PDU_AM_RECV_TIME:
                    nVal = pData[nCur++];
                    SetRecvTime(nVal);
                    break;
                case PduBase.PDU_AMS_MS_WARNING:
                    {
                        Console.WriteLine("handle PDU_AMS_MS_WARNING \r\n");
                        // Each alarm starts its own thread, so the three-second flash does not
                        // hold up reply handling. Overlapping alarms run side by side and toggle
                        // the same brush.
                        Thread th = new Thread(new ParameterizedThreadStart(AlarmZ));
                        th.Start("AlarmZ");
                    }
                    break;
                case PduBase.PDU_AMS_AUX_WARNING:
                    {
                        Console.WriteLine("handle PDU_AMS_AUX_WARNING \r\n");
                        Thread th = new Thread(new ParameterizedThreadStart(AlarmF));
                        th.Start("AlarmF");
                    }
                    break;
                case PduBase.PDU_AMS_MS_SIGNAL_BAR:
                    Console.WriteLine("handle PDU_AMS_MS_SIGNAL_BAR \r\n");
                    if (bSingle)
                    {
                        // The two bytes are read low byte first. Example: 0x10 then 0x02 gives
                        // 0x0210 = 528 before BarStepSwap. The bar and label show 0 while the
                        // bar's group box is disabled.
                        nVal = SingleProtocol.SingleCab58.BarStepSwap(pData[nCur] + (pData[nCur + 1] << 8));
                        nCur += 2;
                        SingleProtocol.ABase.ShowVerticalProgressBar(BarXh1, BarXh1.Parent.Enabled ? nVal : 0);
                        SingleProtocol.ABase.ShowLabel(labXh1, BarXh1.Parent.Enabled ? nVal.ToString() : "0");
                    }
                    break;
                case PduBase.PDU_AMS_MS_NOISE_BAR:
                    Console.WriteLine("handle PDU_AMS_MS_NOISE_BAR \r\n");
                    if (bSingle)
                    {
                        nVal = SingleProtocol.SingleCab58.BarStepSwap(pData[nCur] + (pData[nCur + 1] << 8));
                        nCur += 2;
                        SingleProtocol.ABase.ShowVerticalProgressBar(BarZs1, BarZs1.Parent.Enabled ? nVal : 0);
                        SingleProtocol.ABase.ShowLabel(labZs1, BarZs1.Parent.Enabled ? nVal.ToString() : "0");
                    }
                    break;
                case PduBase.PDU_AMS_AUX_SIGNAL_BAR:
                    Console.WriteLine("handle PDU_AMS_AUX_SIGNAL_BAR \r\n");
                    if (bSingle)
                    {
                        nVal = SingleProtocol.SingleCab58.BarStepSwap(pData[nCur] + (pData[nCur + 1] << 8));
                        nCur += 2;
                        SingleProtocol.ABase.ShowVerticalProgressBar(BarXh2, BarXh2.Parent.Enabled ? nVal : 0);
                        SingleProtocol.ABase.ShowLabel(labXh2, BarXh2.Parent.Enabled ? nVal.ToString() : "0");
                    }
                    break;
                case PduBase.PDU_AMS_AUX_NOISE_BAR:
                    Console.WriteLine("handle PDU_AMS_AUX_NOISE_BAR \r\n");
                    if (bSingle)
                    {
                        nVal = SingleProtocol.SingleCab58.BarStepSwap(pData[nCur] + (pData[nCur + 1] << 8));
                        nCur += 2;
                        SingleProtocol.ABase.ShowVerticalProgressBar(BarZs2, BarZs2.Parent.Enabled ? nVal : 0);
                        SingleProtocol.ABase.ShowLabel(labZs2, BarZs2.Parent.Enabled ? nVal.ToString() : "0");
                    }
                    break;
                case PduBase.PDU_AM_POWER_SHOW:
                    {
                        Console.WriteLine("handle PDU_AM_POWER_SHOW \r\n");
                        //前4个为主天线线圈电流，后4个为副天线线圈电流，上限50
                        byte[] coil = new byte[8];
                        // Each of the eight bytes is capped at 50, the coil bars' Maximum. For
                        // example, 73 is shown as 50.
                        for (int i = 0; i < 8; i++)
                        {
                            coil[i] = pData[nCur++];
                            if (coil[i] > 50) coil[i] = 50;
                        }
                        // Only the four values of the antenna on screen are displayed. The other
                        // four are dropped.
                        if (radMain)
                            SetAerialElectric(coil[0], coil[1], coil[2], coil[3]);
                        else
                            SetAerialElectric(coil[4], coil[5], coil[6], coil[7]);
                    }
                    break;
                case PduBase.PDU_DBG_CTRL_DEVICE_REP:
                    Console.WriteLine("handle PDU_DBG_CTRL_DEVICE_REP \r\n");
                    // The byte after the type is cast straight to DevCtrlState.
                    OnDevCtrlResponse((DevCtrlState)pData[nCur++]);
                    break;
                case PduBase.PDU_DBG_HEARTBEAT:
                    Console.WriteLine("handle PDU_DBG_HEARTBEAT \r\n");
                    OnHeartbeat();
                    break;
                default:
                    break;
            }

            // Only types listed in CmdAM count toward completing a read. Other types are handled
            // but not tracked.
            if (CmdStateMap.CmdAM.ContainsKey(nType)) CmdStateMap.CmdAM[nType] = 1;
            return true;
        }
        #endregion

        #region 当收到设备控制命令后调用
        /// <summary>
        /// Shows the server's verdict on the device. Failure and offline stop timer1; success
        /// starts it, which begins the query cycle that a network connection waits for. The timer
        /// calls go through Invoke onto the window's thread. Any other state leaves the message
        /// empty. The disconnect check reads ErrorMgr._LastErrTip, not dcs, and fires only while
        /// the button still shows a live connection.
        /// </summary>
        public void OnDevCtrlResponse(DevCtrlState dcs)
        {
            String strMsg = "";
            if (dcs == DevCtrlState.dcs_failed)
            {
                strMsg = ErrorMgr.GetErrorMsg(ErrorMgr.err_dev_unconnected, _Language);
                Action failed = () => { timer1.Stop(); };
                this.Invoke(failed);
            }
            else if (dcs == DevCtrlState.dcs_success)
            {
                strMsg = ErrorMgr.GetErrorMsg(ErrorMgr.err_dev_connected, _Language);
                Action success = () => { timer1.Start(); };
                this.Invoke(success);
            }
            else if (dcs == DevCtrlState.dcs_offline)
            {
                strMsg = ErrorMgr.GetErrorMsg(ErrorMgr.err_dev_unconnected, _Language);
                Action offline = () => { timer1.Stop(); };
                this.Invoke(offline);
            }
            if ((ErrorMgr.err_dev_unconnected == ErrorMgr._LastErrTip) && (btnOnDisconnDelegate != null)
                && (btn_Conn.Text != "连   接") && (btn_Conn.Text != "Connect"))
            {
                // Runs btn_OnDisconn on the main form's thread.
                Program.s_fm.Invoke(btnOnDisconnDelegate);
            }
            // The status label gets the message, or is blanked for any state not handled above.
            SingleProtocol.ABase.ShowLabel(labelConState, strMsg);
        }
        #endregion
        #region 当收到心跳后调用
        /// <summary>
        /// Answers a heartbeat with a PDU_DBG_HEARTBEAT debugger frame carrying two zero bytes. It
        /// always goes to the server, whatever the connection mode.
        /// </summary>
        public void OnHeartbeat()
        {
            Byte[] ba = null;
            byte[] p = new byte[2];       //p[0],p[1] is Network Order
            AMPduHandler.PackDebuggerCmd(out ba, (int)(SessionMesg.PDU_DBG_HEARTBEAT), p);
            String Url = "http://" + _IP + ":" + _Prot;
            TcpModel.Client(Url, ConfigParam.DevID, ba, out BakStr);
        }
        #endregion

        #region 设置 TX（TX1_RX2设置) 发射方向            
        /// <summary>
        /// Checks the radio for the reported transmit switch. An unknown value leaves all five
        /// radios as they are.
        /// </summary>
        public void SetLauchDirection(int value)
        {
            if (value == (int)ELaunchDirection.ldClose)
                SingleProtocol.ABase.ShowMyRadioButton(radGb, true);
            else if (value == (int)ELaunchDirection.ldD)
                SingleProtocol.ABase.ShowMyRadioButton(radFs_D, true);
            else if (value == (int)ELaunchDirection.ldC)
                SingleProtocol.ABase.ShowMyRadioButton(radFs_C, true);
            else if (value == (int)ELaunchDirection.ldB)
                SingleProtocol.ABase.ShowMyRadioButton(radFs_B, true);
            else if (value == (int)ELaunchDirection.ldA)
                SingleProtocol.ABase.ShowMyRadioButton(radFs_A, true);
        }
        #endregion

        #region 设置 频带  频率范围
        /// <summary>
        /// Checks the radio for the reported bandwidth. An unknown value changes nothing.
        /// </summary>
        public void SetFrequencyRange(int value)
        {
            if (value == (int)EFrequencyRange.frNarrow)
                SingleProtocol.ABase.ShowMyRadioButton(radPZhai, true);
            else if (value == (int)EFrequencyRange.frMid)
                SingleProtocol.ABase.ShowMyRadioButton(radPz, true);
            else if (value == (int)EFrequencyRange.frWide)
                SingleProtocol.ABase.ShowMyRadioButton(radPk, true);
        }
        #endregion

        #region 设置工作模式
        /// <summary>
        /// Applies a reported work mode. Cases 0-8 follow the order of the work-mode list. Each
        /// case sets the list text, enables the antenna radios the mode allows, selects a default
        /// antenna, shows or hides the two signal panels and sets the coil colour. Modes 2 and 4
        /// use only the auxiliary side and select radFtx. Any other value writes an error text with
        /// the number and leaves the radios alone.
        /// </summary>
        public void SetWorkMode(int WorkModel)
        {
            switch (WorkModel)
            {
                case 0://TC1_TC2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TC1_TC2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(true);
                    break;
                case 1://TC1
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TC1");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, false);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, false);
                    SetLineMode(true);
                    break;
                case 2://TC2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TC2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, false);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, false);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(false);
                    break;
                case 3://TX1_RX2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TX1_RX2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, false);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, false);
                    SetLineMode(true);
                    break;
                case 4://RX1_TX2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "RX1_TX2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, false);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, false);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(false);
                    break;
                case 5://RX1_TX2/TX1_RX2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "RX1_TX2/TX1_RX2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(true);
                    break;
                case 6://TC1_TX2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TC1_TX2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(true);
                    break;
                case 7://TX1_TC2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TX1_TC2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(true);
                    break;
                case 8://TX1_Rx3_TX2
                    SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "TX1_Rx3_TX2");
                    SingleProtocol.ABase.EnRadioButton(radZtx, true);
                    SingleProtocol.ABase.EnRadioButton(radFtx, true);
                    SingleProtocol.ABase.ShowMyRadioButton(radZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxZtx, true);
                    SingleProtocol.ABase.ShowGroupBox(this.gBoxFtx, true);
                    SetLineMode(true);
                    break;
                default:
                    if(_Language==Language.CHN)
                    { SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "模式异常：" + WorkModel.ToString()); }
                    else
                    { SingleProtocol.ABase.ShowMyComboBox(cmb_WorkModel, "Schema exception：" + WorkModel.ToString()); }
                    
                    break;
            }
            // Both handlers are called directly, so the checked antenna's fields reload through
            // SetState even when the check did not change and no event fired.
            radZtx_CheckedChanged(radZtx, null);
            radFtx_CheckedChanged(radFtx, null);
        }
        #endregion

        #region 注意设置软件反转
        /// <summary>
        /// A value of 1 checks "yes". Every other value, not just 0, checks "no".
        /// </summary>
        public void SetPhaseReversal(int value)
        {
            if (value == 1) SingleProtocol.ABase.ShowMyRadioButton(radShi, true);
            else SingleProtocol.ABase.ShowMyRadioButton(radFou, true);
        }
        #endregion 

        /// <summary>
        /// A value of 1 selects short and every other value selects long. The chart's _bShort flag
        /// is kept in step.
        /// </summary>
        public void SetRecvTime(int value)
        {
            if (value == 1)
            {
                SingleProtocol.ABase.ShowMyRadioButton(radshort, true);
                ShowChart._bShort = true;
            }
            else
            {
                SingleProtocol.ABase.ShowMyRadioButton(radlong, true);
                ShowChart._bShort = false;
            }
        }

        #region 设置报警颜色
        /// <summary>
        /// Shows the alarm colour for 0-6, in the same order as cmb_BjYs. Any other value shows an
        /// error text containing the number.
        /// </summary>
        public void SetWarningColor(Language lan, int value)
        {
            if (lan == Language.CHN)
            {
                if (value == 0) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "蓝");
                else if (value == 1) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "红");
                else if (value == 2) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "绿");
                else if (value == 3) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "黄");
                else if (value == 4) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "白");
                else if (value == 5) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "青");
                else if (value == 6) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "紫");
                else SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "颜色异常：" + value.ToString());
            }
            else
            {
                if (value == 0) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Blue");
                else if (value == 1) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Red");
                else if (value == 2) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Green");
                else if (value == 3) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Yellow");
                else if (value == 4) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "White");
                else if (value == 5) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Cyan");
                else if (value == 6) SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Purple");
                else SingleProtocol.ABase.ShowMyComboBox(cmb_BjYs, "Abnormal color" + value.ToString());
            }
        }
        #endregion

        #region 设置报警速率
        /// <summary>
        /// Shows 0 as fast and 1 as slow. Any other value appears as a labelled number.
        /// </summary>
        public void SetWarnningSpeed(Language lan, int value)
        {
            if (lan == Language.CHN)
            {
                if (value == 0)
                    SingleProtocol.ABase.ShowMyComboBox(comboBox1, "快");
                else if (value == 1)
                    SingleProtocol.ABase.ShowMyComboBox(comboBox1, "慢");
                else
                    SingleProtocol.ABase.ShowMyComboBox(comboBox1, "报警快慢：" + value.ToString());
            }
            else
            {
                if (value == 0)
                    SingleProtocol.ABase.ShowMyComboBox(comboBox1, "Quick");
                else if (value == 1)
                    SingleProtocol.ABase.ShowMyComboBox(comboBox1, "Slow");
                else SingleProtocol.ABase.ShowMyComboBox(comboBox1, "Alarm speed：" + value.ToString());
            }
        }
        #endregion

        #region 设置报警间隔时间
        /// <summary>
        /// Shows 0-5 as 1s to 4s. Values outside that range leave the list unchanged.
        /// </summary>
        public void SetWarningTime(int value)
        {
            switch (value)
            {
                case 0:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "1s");
                    break;
                case 1:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "2s");
                    break;
                case 2:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "2.5s");
                    break;
                case 3:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "3s");
                    break;
                case 4:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "3.5s");
                    break;
                case 5:
                    SingleProtocol.ABase.ShowMyComboBox(comboBox2, "4s");
                    break;
            }
        }
        #endregion

        #region 设置常亮颜色
        /// <summary>
        /// Shows 0 as none and 1-7 as blue through purple, in CobClYs's order. Any other value
        /// shows an error text.
        /// </summary>
        public void SetNormalColour(Language lan, int value)
        {
            if (lan == Language.CHN)
            {
                if (value == 0) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "无");
                else if (value == 1) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "蓝");
                else if (value == 2) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "红");
                else if (value == 3) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "绿");
                else if (value == 4) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "黄");
                else if (value == 5) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "白");
                else if (value == 6) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "青");
                else if (value == 7) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "紫");
                else SingleProtocol.ABase.ShowMyComboBox(CobClYs, "LED 常亮颜色错误：" + value.ToString());
            }
            else
            {
                if (value == 0) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Null");
                else if (value == 1) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Blue");
                else if (value == 2) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Red");
                else if (value == 3) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Green");
                else if (value == 4) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Yellow");
                else if (value == 5) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "White");
                else if (value == 6) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Cyan");
                else if (value == 7) SingleProtocol.ABase.ShowMyComboBox(CobClYs, "Purple");
                else SingleProtocol.ABase.ShowMyComboBox(CobClYs, "LED Color Err：" + value.ToString());
            }
        }
        #endregion

        #region 设置天线电流
        /// <summary>
        /// Shows the four coil currents as bars and as labels with an "A" suffix, for example 12
        /// becomes "12A". Both the bar and the label show 0 while their group box is disabled.
        /// </summary>
        public void SetAerialElectric(byte bUpperA, byte bUpperB, byte bBelowA, byte bBelowB)
        {
            SingleProtocol.ABase.ShowVerticalProgressBar(this.pg_coil_upA, !pg_coil_upA.Parent.Enabled ? 0 : bUpperA);
            SingleProtocol.ABase.ShowVerticalProgressBar(this.pg_coil_upB, !pg_coil_upB.Parent.Enabled ? 0 : bUpperB);
            SingleProtocol.ABase.ShowVerticalProgressBar(this.pg_coil_downA, !pg_coil_downA.Parent.Enabled ? 0 : bBelowA);
            SingleProtocol.ABase.ShowVerticalProgressBar(this.pg_coil_downB, !pg_coil_downB.Parent.Enabled ? 0 : bBelowB);

            String val;

            val = String.Format("{0:D}A", (!lb_coil_upA_value.Parent.Enabled ? 0 : bUpperA));

            SingleProtocol.ABase.ShowLabel(this.lb_coil_upA_value, val);
            val = String.Format("{0:D}A", (!lb_coil_upB_value.Parent.Enabled ? 0 : bUpperB));
            SingleProtocol.ABase.ShowLabel(this.lb_coil_upB_value, val);
            val = String.Format("{0:D}A", (!lb_coil_downA_value.Parent.Enabled ? 0 : bBelowA));
            SingleProtocol.ABase.ShowLabel(this.lb_coil_downA_value, val);
            val = String.Format("{0:D}A", (!lb_coil_downB_value.Parent.Enabled ? 0 : bBelowB));
            SingleProtocol.ABase.ShowLabel(this.lb_coil_downB_value, val);
        }
        #endregion

        #region 设置主天线或副天线电流显示
        /// <summary>
        /// 主天线为TRUE, 副天线为FALSE
        /// </summary>
        /// <param name="bMain">主天线或副天线</param>
        public void SetLineMode(bool bMain)
        {
            if (bMain)
            {
                if (_Language == Language.CHN)
                {
                    gbox_AE.Text = "主天线电流";
                }
                else
                {
                    gbox_AE.Text = "Master Current";
                }
                // Lime matches the main antenna's signal bar and AlarmZ's flash colour.
                pg_coil_upA.Color = Color.Lime;
                pg_coil_upB.Color = Color.Lime;
                pg_coil_downA.Color = Color.Lime;
                pg_coil_downB.Color = Color.Lime;
            }
            else
            {
                if (_Language == Language.CHN)
                {
                    gbox_AE.Text = "副天线电流";
                }
                else
                {
                    gbox_AE.Text = "Slave Current";
                }
                // Blue matches the auxiliary signal bar and AlarmF's flash colour.
                pg_coil_upA.Color = Color.Blue;
                pg_coil_upB.Color = Color.Blue;
                pg_coil_downA.Color = Color.Blue;
                pg_coil_downB.Color = Color.Blue;
            }
        }
        #endregion

        #region 报警闪烁
        /// <summary>
        /// Flashes the main antenna's dot three times: 500 ms lime, then 500 ms grey, about 3 s in
        /// all. It runs on its own thread, sets brushMain and invalidates the group box so the
        /// paint handler redraws the dot.
        /// </summary>
        private void AlarmZ(Object message)
        {
            for (int i = 0; i < 3; i++)
            {
                brushMain = Brushes.Lime;
                this.gBoxZtx.Invalidate();
                Thread.Sleep(500);
                brushMain = Brushes.LightGray;
                this.gBoxZtx.Invalidate();
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Same three-second flash for the auxiliary dot, using blue and brushSec.
        /// </summary>
        private void AlarmF(Object message)
        {
            for (int i = 0; i < 3; i++)
            {
                brushSec = Brushes.Blue;
                this.gBoxFtx.Invalidate();
                Thread.Sleep(500);
                brushSec = Brushes.LightGray;
                this.gBoxFtx.Invalidate();
                Thread.Sleep(500);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Starts the serial reader, stopping any earlier one first. A new Thread is a foreground
        /// thread by default, so it keeps the process alive until the flag is cleared. FormClosing
        /// therefore stops it.
        /// </summary>
        private void AutoState_StartThread()
        {
            if (AutoState_Thread != null) AutoState_StopThread();
            //循环开始标志
            AutoState_BoolRun = true;
            AutoState_Thread = new Thread(new ParameterizedThreadStart(Go));
            //用对象刚才绑定的方法，执行一次
            AutoState_Thread.Start("a");
        }

        /// <summary>
        /// Clears the loop flag and waits 200 ms, long enough for Go to notice after a 50 ms sleep,
        /// then aborts the thread. Any exception is swallowed.
        /// </summary>
        private void AutoState_StopThread()
        {
            try
            {
                //循环结束标志
                AutoState_BoolRun = false;
                Thread.Sleep(200);
                if (AutoState_Thread != null) AutoState_Thread.Abort();
            }
            catch (Exception)
            { }
        }



        /// <summary>
        /// Reader loop for the serial link. While the flag is set and the port is open, each
        /// successful Read passes its bytes to _Handler.HandleData. It sleeps 250 ms between polls
        /// while the chart is showing and 50 ms otherwise.
        /// </summary>
        void Go(Object message)
        {
            string errMsg = String.Empty;
            //线程结束时，AutoState_BoolRun为false
            while (AutoState_BoolRun)
            {
                #region 单片机处理
                if (Serial != null)
                {
                    if (Serial.IsOpen())
                    {
                        // Local buffer; it hides the static ReByte field.
                        Byte[] ReByte = null;
                        if (Serial.Read(out ReByte, out errMsg))
                        {
                            _Handler.HandleData(ReByte);

                        }
                    }
                }
                #endregion
                if (s_bShowChart)
                    Thread.Sleep(250);
                else
                    Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Stops both timers before the reader thread, so no new sends start, then frees the port
        /// if it is open.
        /// </summary>
        private void frmCab58_FormClosing(object sender, FormClosingEventArgs e)
        {
            timer1.Stop();
            timer2.Stop();
            AutoState_StopThread();
            string errMsg = string.Empty;
            if (Serial != null)
            {
                if (Serial.IsOpen()) Serial.Free(out errMsg);
                Serial = null;
            }
        }


        #region 设置栏
        /// <summary>
        /// Resets all four signal and noise bars to the range 0 up to the given value (2500 by
        /// default, as in the designer), zeroes them and blanks their labels.
        /// </summary>
        private void SetBarVal(int BarStepVal=2500)
        {
            int min = 0;
            int max = BarStepVal;

            BarXh1.Minimum = min;
            BarXh1.Maximum = max;
            SingleProtocol.ABase.ShowVerticalProgressBar(BarXh1, 0);
            SingleProtocol.ABase.ShowLabel(labXh1, "");

            BarZs1.Minimum = min;
            BarZs1.Maximum = max;
            SingleProtocol.ABase.ShowVerticalProgressBar(BarZs1, 0);
            SingleProtocol.ABase.ShowLabel(labZs1, "");

            BarXh2.Minimum = min;
            BarXh2.Maximum = max;
            SingleProtocol.ABase.ShowVerticalProgressBar(BarXh2, 0);
            SingleProtocol.ABase.ShowLabel(labXh2, "");

            BarZs2.Minimum = min;
            BarZs2.Maximum = max;
            SingleProtocol.ABase.ShowVerticalProgressBar(BarZs2, 0);
            SingleProtocol.ABase.ShowLabel(labZs2, "");
        }


        #endregion

        /// <summary>
        /// Static buffers of 30000 and 1024 bytes with position counters. s_bHead holds the first
        /// two bytes of s_bxt.
        /// </summary>
        public static int s_nBxtCurPos = 0;
        public static Byte[] s_bxtBuffer = new Byte[30000];
        public static int s_nCurPos = 0;
        public static Byte[] s_buffer = new Byte[1024];
        public static Byte[] s_bxt = new Byte[] { 0x55, 0x5A, 0xD4 };
        public static Byte[] s_bHead = new Byte[] { 0x55, 0x5A };
        #region 发送数据
        /// <summary>
        /// Writes one frame to the serial port and logs it in hex. A failed write and any
        /// exception, including a null Serial, are only logged. The 30 ms pause always follows, so
        /// frames sent one after another on the window's thread are spaced apart.
        /// </summary>
        void SendDataToCom(Byte[] _WrByte)
        {
            String val = _WrByte.ToHexString(0);
            String ErrMsg = String.Empty;
            try
            {
                Loger.Text(null, "发送数据：" + val);
                if (!Serial.Write(_WrByte, out ErrMsg))
                {
                    Loger.Text(null, "发送Err：" + ErrMsg);
                }

            }
            catch (Exception ex)
            {
                Loger.Text(null, "发送指令[" + val + "]异常Err：" + ex.Message);
            }
            //延迟30毫秒
            Thread.Sleep(30);
        }
        #endregion
        #region 单片机通讯

        /// <summary>
        /// Read by Go to choose between its 250 ms and 50 ms poll intervals.
        /// </summary>
        public static bool s_bShowChart = false;
        #endregion
    }
}
