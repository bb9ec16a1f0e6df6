/*
 * Static helpers for byte buffers, hex text and cross-thread WinForms updates. Two searches return
 * the first index of a byte pattern, and four OperByte overloads append to, split or copy from a
 * buffer, most of them replacing the caller's array through ref. Each Show, Set and En helper
 * checks InvokeRequired and, on a worker thread, re-posts itself to the control's UI thread, where
 * the second pass writes the value. The MyComboBox and MyRadioButton variants detach the control's
 * stored handler around that write. The conversions move between strings and UTF-8, ASCII or hex
 * bytes and report failure through a bool plus a message string.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using VerticalProgressBar;

namespace WinCAB58.SingleProtocol
{
    public class ABase
    {
        //字节比较
        public static int IndexOf(byte[] srcBytes, byte[] searchBytes)
        {
            // Any null or empty input, or a pattern longer than the source, returns -1 before the
            // scan starts.
            if (srcBytes == null)
            {
                return -1;
            }
            if (searchBytes == null)
            {
                return -1;
            }

            if (srcBytes.Length == 0)
            {
                return -1;
            }
            if (searchBytes.Length == 0)
            {
                return -1;
            }
            if (srcBytes.Length < searchBytes.Length)
            {
                return -1;
            }

            // Tries each start position where the pattern still fits, comparing the rest only
            // after the first byte matches; the first full match wins. Example: src 01 02 03 02 03
            // with search 02 03 gives 1.
            for (int i = 0; i <= srcBytes.Length - searchBytes.Length; i++)
            {
                if (srcBytes[i] == searchBytes[0])
                {
                    if (searchBytes.Length == 1)
                    {
                        return i;
                    }

                    bool flag = true;
                    for (int j = 1; j < searchBytes.Length; j++)
                    {
                        if (srcBytes[i + j] != searchBytes[j])
                        {
                            flag = false;
                            break;
                        }
                    }

                    if (flag)
                    {
                        return i;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Same result as IndexOf but beginning at start and without its guards: a null array or an
        /// empty find throws, and a start past the last position where find fits returns -1.
        /// </summary>
        public static int ByteIndexOf(byte[] searched, byte[] find, int start)
        {
            bool match = false;
            int maxpos = find.Length - 1;
            int jump = 0;
            for (int i = start; i <= searched.Length - find.Length; i++)
            {
                // match is reset at every position, since a failed inner loop leaves it false.
                match = true;
                jump = 0;
                // A position is rejected cheaply by its first and last bytes before any loop; for
                // a one-byte find both tests compare the same byte.
                if (find[0] != searched[i] || find[maxpos] != searched[i + maxpos])
                    continue;
                jump++;
                // Patterns of 12 bytes or more (maxpos above 10) also compare the second and
                // second-to-last bytes up front, leaving jump at 2.
                if (maxpos > 10)
                {
                    if (find[jump] != searched[i + jump] || find[maxpos - jump] != searched[i + maxpos - jump])
                        continue;
                    jump++;
                }
                // Only the bytes between those already compared are looped over. A 3-byte find has
                // jump 1, so j covers index 1 alone; for 1 or 2 bytes the loop is empty and the
                // end checks decide.
                for (int j = jump; j < find.Length - jump; j++)
                {
                    if (find[j] != searched[i + j])
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    return i;
                }
            }

            return -1;
        }

        //数组拷贝
        public static bool OperByte(byte[] _src, ref byte[] _dest, out string _BakStr)
        {
            _BakStr = string.Empty;
            try
            {
                // Appends _src after _dest. A null _src fails with a message and leaves _dest as
                // it was.
                if (_src == null)
                {
                    _BakStr = "源数组不可空!";
                    return false;
                }
                if (_dest == null)
                {
                    // With no buffer yet, _dest becomes the very array passed as _src, so later
                    // writes into either are seen through both.
                    _dest = _src;
                }
                else
                {
                    // Otherwise a new array of the summed length replaces _dest: _dest 01 02 plus
                    // _src 03 gives 01 02 03, and neither input array is changed.
                    byte[] Byte = new byte[_src.Length + _dest.Length];
                    Array.Copy(_dest, 0, Byte, 0, _dest.Length);
                    Array.Copy(_src, 0, Byte, _dest.Length, _src.Length);
                    _dest = Byte;
                }
                return true;
            }
            catch (Exception ex)
            {
                _BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, _BakStr);
                return false;
            }
        }

        //数组截取
        public static bool OperByte(int _Length, out byte[] _src, ref byte[] _dest, out string _BakStr)
        {
            _BakStr = string.Empty;
            // _src is allocated before the checks, so after the length failure it is a zero-filled
            // array of _Length bytes rather than null.
            _src = new byte[_Length];
            try
            {
                // Takes the first _Length bytes off the front of _dest into _src and keeps the
                // rest in _dest. A null _dest throws on Length and lands in the catch.
                if (_Length > _dest.Length)
                {
                    _BakStr = "截取长度不可大于目的数组长度!";
                    return false;
                }
                if (_Length == _dest.Length)
                {
                    // When every byte is taken, _src is the old _dest array itself and _dest
                    // becomes null rather than empty, so the next append through the first
                    // overload takes its _src array as the new buffer.
                    _src = _dest;
                    _dest = null;
                }
                else
                {
                    // Example: _dest 01 02 03 04 05 with _Length 2 gives _src 01 02 and _dest 03
                    // 04 05.
                    byte[] Byte = new byte[_dest.Length - _Length];
                    Array.Copy(_dest, _Length, Byte, 0, Byte.Length);
                    Array.Copy(_dest, 0, _src, 0, _Length);
                    _dest = Byte;
                }
                return true;
            }
            catch (Exception ex)
            {
                _BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, _BakStr);
                return false;
            }
        }

        //数组截取
        public static bool OperByte(int _Length, ref byte[] _dest, out string _BakStr)
        {
            _BakStr = string.Empty;
            try
            {
                // Drops the first _Length bytes of _dest. Unlike the splitting overload, taking
                // every byte leaves a zero-length array, not null: 01 02 03 with 3 gives an empty
                // _dest, while 0 gives a same-length copy.
                if (_Length > _dest.Length)
                {
                    _BakStr = "截取长度不可大于目的数组长度!";
                    return false;
                }
                byte[] Byte = new byte[_dest.Length - _Length];
                Array.Copy(_dest, _Length, Byte, 0, Byte.Length);
                _dest = Byte;
                return true;
            }
            catch (Exception ex)
            {
                _BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, _BakStr);
                return false;
            }
        }

        //数组截取
        public static bool OperByte(int _Length, out byte[] _src, byte[] _dest, out string _BakStr)
        {
            // Copies the first _Length bytes of _dest into a new _src and leaves _dest as it was.
            // The signature differs from the splitting overload only in _dest not being ref, so
            // the call site's ref or plain argument picks the overload. _src stays null after the
            // length failure.
            _src = null;
            _BakStr = string.Empty;
            try
            {
                if (_Length > _dest.Length)
                {
                    _BakStr = "截取长度不可大于目的数组长度!";
                    return false;
                }
                _src = new byte[_Length];
                Array.Copy(_dest, 0, _src, 0, _src.Length);
                return true;
            }
            catch (Exception ex)
            {
                _BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, _BakStr);
                return false;
            }
        }

        #region DelegateEvent 委托声明 以及 控件线程安全操作
        /// <summary>
        /// 进度条操作
        /// </summary>
        /// <param name="ProgressBar">进度条</param>
        /// <param name="message">值</param>
        private delegate void ShowProgressBarDelegate(ProgressBar _ProgressBar, int message);
        public static void ShowProgressBar(ProgressBar _ProgressBar, int message)
        {
            // Uses the blocking Invoke, so a worker thread waits until the UI thread has set and
            // repainted the bar; a value outside Minimum..Maximum throws and, through Invoke,
            // reaches that worker.
            if (_ProgressBar.InvokeRequired)
            {
                // The delegate points back at this same method; on the UI thread InvokeRequired is
                // false and the else branch does the write.
                ShowProgressBarDelegate Del = new ShowProgressBarDelegate(ABase.ShowProgressBar);
                _ProgressBar.Invoke(Del, new object[] { _ProgressBar, message });
            }
            else
            {
                _ProgressBar.Value = message;
                _ProgressBar.Refresh();
            }
        }

        /// <summary>
        /// 竖形进度条
        /// </summary>
        /// <param name="VerticalProgressBar">竖形进度条</param>
        /// <param name="message">值</param>
        private delegate void ShowVerticalProgressBarDelegate(VerticalProgressBar.VerticalProgressBar _VerticalProgressBar, int message);
        public static void ShowVerticalProgressBar(VerticalProgressBar.VerticalProgressBar _VerticalProgressBar, int message)
        {
            // Same blocking pattern as ShowProgressBar, for the VerticalProgressBar control type.
            if (_VerticalProgressBar.InvokeRequired)
            {
                ShowVerticalProgressBarDelegate Del = new ShowVerticalProgressBarDelegate(ABase.ShowVerticalProgressBar);
                _VerticalProgressBar.Invoke(Del, new object[] { _VerticalProgressBar, message });
            }
            else
            {
                _VerticalProgressBar.Value = message;
                _VerticalProgressBar.Refresh();
            }
        }

        /// <summary>
        /// 文本域输出至界面
        /// </summary>
        /// <param name="_RichTextBox">文本域控件</param>
        /// <param name="message">输出</param>
        private delegate void ShowRichTextBoxDelegate(RichTextBox _RichTextBox, string message);
        public static void ShowRichTextBox(RichTextBox _RichTextBox, string message)
        {
            // BeginInvoke queues the write and returns at once, so the caller does not wait for
            // the UI thread; the remaining helpers work the same way.
            if (_RichTextBox.InvokeRequired)
            {
                ShowRichTextBoxDelegate Del = new ShowRichTextBoxDelegate(ABase.ShowRichTextBox);
                _RichTextBox.BeginInvoke(Del, new object[] { _RichTextBox, message });
            }
            else
            {
                // Replaces the whole text rather than appending to it.
                _RichTextBox.Text = message;
            }
        }

        /// <summary>
        /// 文本输出至界面
        /// </summary>
        /// <param name="_TextBox">文本控件</param>
        /// <param name="message">输出</param>
        private delegate void ShowTextBoxDelegate(TextBox _TextBox, string message);
        public static void ShowTextBox(TextBox _TextBox, string message)
        {
            if (_TextBox.InvokeRequired)
            {
                ShowTextBoxDelegate Del = new ShowTextBoxDelegate(ABase.ShowTextBox);
                _TextBox.BeginInvoke(Del, new object[] { _TextBox, message });
            }
            else
            {
                _TextBox.Text = message;
            }
        }


        /// <summary>
        /// 下拉选择操作
        /// </summary>
        /// <param name="ComboBox">下拉</param>
        /// <param name="message">值</param>
        private delegate void SetMyCboBoxIndexDelegate(MyComboBox _MyComboBox, int message);
        public static void SetMyCboBoxIndex(MyComboBox _MyComboBox, int message)
        {
            if (_MyComboBox.InvokeRequired)
            {
                SetMyCboBoxIndexDelegate Del = new SetMyCboBoxIndexDelegate(ABase.SetMyCboBoxIndex);
                _MyComboBox.BeginInvoke(Del, new object[] { _MyComboBox, message });
            }
            else
            {
                // The stored MyComboBoxEventHandler is detached while SelectedIndex is written and
                // attached again after, so this programmatic selection does not run it; other
                // SelectedIndexChanged subscribers still fire. Reattaching subscribes the handler
                // even if it was not subscribed before, and a null stored handler makes both calls
                // no-ops.
                _MyComboBox.ReMoveEventDelegate(_MyComboBox.MyComboBoxEventHandler);
                // An index outside -1..Count-1 makes the setter throw on the UI thread.
                _MyComboBox.SelectedIndex = message;
                _MyComboBox.Refresh();
                _MyComboBox.AddEventDelegate(_MyComboBox.MyComboBoxEventHandler);
            }
        }

        /// <summary>
        /// 下拉选择显示操作
        /// </summary>
        /// <param name="ComboBox">下拉</param>
        /// <param name="message">值</param>
        private delegate void ShowMyComboBoxDelegate(MyComboBox _MyComboBox, string message);
        public static void ShowMyComboBox(MyComboBox _MyComboBox, string message)
        {
            if (_MyComboBox.InvokeRequired)
            {
                ShowMyComboBoxDelegate Del = new ShowMyComboBoxDelegate(ABase.ShowMyComboBox);
                _MyComboBox.BeginInvoke(Del, new object[] { _MyComboBox, message });
            }
            else
            {
                // Same detach, write, reattach order as SetMyCboBoxIndex, here around the Text
                // setter.
                _MyComboBox.ReMoveEventDelegate(_MyComboBox.MyComboBoxEventHandler);
                _MyComboBox.Text = message;
                _MyComboBox.AddEventDelegate(_MyComboBox.MyComboBoxEventHandler);
            }
        }

        /// <summary>
        /// 下拉选择显示操作
        /// </summary>
        /// <param name="ComboBox">下拉</param>
        /// <param name="message">值</param>
        private delegate void ShowComboBoxDelegate(ComboBox _ComboBox, string message);
        public static void ShowComboBox(ComboBox _ComboBox, string message)
        {
            if (_ComboBox.InvokeRequired)
            {
                ShowComboBoxDelegate Del = new ShowComboBoxDelegate(ABase.ShowComboBox);
                _ComboBox.BeginInvoke(Del, new object[] { _ComboBox, message });
            }
            else
            {
                _ComboBox.Text = message;
            }
        }


        /// <summary>
        /// 多选框操作
        /// </summary>
        /// <param name="CheckBox">多选框</param>
        /// <param name="message">值</param>
        private delegate void ShowCheckBoxDelegate(CheckBox _CheckBox, bool message);
        public static void ShowCheckBox(CheckBox _CheckBox, bool message)
        {
            if (_CheckBox.InvokeRequired)
            {
                ShowCheckBoxDelegate Del = new ShowCheckBoxDelegate(ABase.ShowCheckBox);
                _CheckBox.BeginInvoke(Del, new object[] { _CheckBox, message });
            }
            else
            {
                _CheckBox.Checked = message;
            }
        }

        /// <summary>
        /// 选项框操作
        /// </summary>
        /// <param name="RadioButton">选项框</param>
        /// <param name="message">值</param>
        private delegate void ShowRadioButtonDelegate(RadioButton _RadioButton, bool message);
        public static void ShowRadioButton(RadioButton _RadioButton, bool message)
        {
            if (_RadioButton.InvokeRequired)
            {
                ShowRadioButtonDelegate Del = new ShowRadioButtonDelegate(ABase.ShowRadioButton);
                _RadioButton.BeginInvoke(Del, new object[] { _RadioButton, message });
            }
            else
            {
                // A change of Checked here runs every CheckedChanged handler; ShowMyRadioButton is
                // the variant that holds its stored handler back.
                _RadioButton.Checked = message;
            }
        }


        /// <summary>
        /// 选项框操作
        /// </summary>
        /// <param name="RadioButton">选项框</param>
        /// <param name="message">值</param>
        private delegate void ShowMyRadioButtonDelegate(MyRadioButton _MyRadioButton, bool message);
        public static void ShowMyRadioButton(MyRadioButton _MyRadioButton, bool message)
        {
            if (_MyRadioButton.InvokeRequired)
            {
                ShowMyRadioButtonDelegate Del = new ShowMyRadioButtonDelegate(ABase.ShowMyRadioButton);
                _MyRadioButton.BeginInvoke(Del, new object[] { _MyRadioButton, message });
            }
            else
            {
                // Detaches MyRadioButtonEventHandler around the write, as SetMyCboBoxIndex does
                // for combo boxes, and attaches it again afterwards.
                _MyRadioButton.ReMoveEventDelegate(_MyRadioButton.MyRadioButtonEventHandler);
                _MyRadioButton.Checked = message;
                _MyRadioButton.AddEventDelegate(_MyRadioButton.MyRadioButtonEventHandler);
            }
        }

        /// <summary>
        /// 更新组件操作
        /// </summary>
        /// <param name="RadioButton">组件</param>
        /// <param name="message">值</param>
        private delegate void ShowGroupBoxDelegate(GroupBox _GroupBox, bool message);
        public static void ShowGroupBox(GroupBox _GroupBox, bool message)
        {
            if (_GroupBox.InvokeRequired)
            {
                ShowGroupBoxDelegate Del = new ShowGroupBoxDelegate(ABase.ShowGroupBox);
                _GroupBox.BeginInvoke(Del, new object[] { _GroupBox, message });
            }
            else
            {
                // Disabling a GroupBox also disables every control inside it.
                _GroupBox.Enabled = message;
            }
        }

        private delegate void EnRadioButtonDelegate(RadioButton _RadioButton, bool message);
        public static void EnRadioButton(RadioButton _RadioButton, bool message)
        {
            if (_RadioButton.InvokeRequired)
            {
                ABase.EnRadioButtonDelegate Del = new ABase.EnRadioButtonDelegate(ABase.EnRadioButton);
                _RadioButton.BeginInvoke(Del, new object[] { _RadioButton, message });
            }
            else
            {
                _RadioButton.Enabled = message;
            }
        }

        private delegate void EnabledButtonDelegate(Button _Button, bool message);
        public static void EnabledButton(Button _Button, bool message)
        {
            if (_Button.InvokeRequired)
            {
                ABase.EnabledButtonDelegate Del = new ABase.EnabledButtonDelegate(ABase.EnabledButton);
                _Button.BeginInvoke(Del, new object[] { _Button, message });
            }
            else
            {
                _Button.Enabled = message;
            }
        }



        /// <summary>
        /// string 转 byte
        /// </summary>
        /// <param name="Src">转换的字符串</param>
        /// <param name="DescArray">目标数组</param>
        /// <param name="BakStr">错误消息</param>
        /// <returns>成功和失败</returns>
        public static bool StringToByte(string Src, out byte[] DescArray, out string BakStr)
        {
            BakStr = string.Empty;
            DescArray = null;
            try
            {
                // A null Src throws ArgumentNullException, which is caught: DescArray stays null
                // and the method returns false.
                DescArray = System.Text.Encoding.UTF8.GetBytes(Src);
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 字符串转换
        /// </summary>
        /// <param name="byteArray"></param>
        /// <param name="BakStr"></param>
        /// <returns></returns>
        public static bool ByteToString(byte[] byteArray, out string BakStr)
        {
            BakStr = string.Empty;
            try
            {
                // BakStr holds the decoded text on success but the exception message on failure,
                // so callers check the return value before using it. Invalid UTF-8 sequences
                // decode to U+FFFD instead of throwing.
                BakStr = System.Text.Encoding.UTF8.GetString(byteArray);
                return true;
            }
            catch (Exception ex)
            {
                BakStr = ex.Message;
                WinCAB58.Business.Loger.Text(ex, BakStr);
                return false;
            }
        }

        /// <summary>
        /// 接收结果
        /// </summary>
        /// <param name="label2"></param>
        /// <param name="result"></param>
        public delegate void SetTextHandler(Label label2, int result);
        /// <summary>
        /// Unlike the other helpers this is an instance method, so it needs an ABase object, and
        /// the re-posted delegate calls that same instance.
        /// </summary>
        public void SetCalResult(Label label2, int result)
        {
            if (label2.InvokeRequired)
            {
                SetTextHandler ste = new SetTextHandler(SetCalResult);
                label2.BeginInvoke(ste, new object[] { label2, result });
            }
            else
                label2.Text = result.ToString();
        }


        /// <summary>
        /// 在线状态
        /// </summary>
        /// <param name="RadioButton">Label</param>
        /// <param name="message">值</param>
        private delegate void SetLabelDelegate(Label _Label, string message);
        public static void SetLabel(Label _Label, string message)
        {
            if (_Label.InvokeRequired)
            {
                SetLabelDelegate Del = new SetLabelDelegate(ABase.SetLabel);
                _Label.BeginInvoke(Del, new object[] { _Label, message });
            }
            else
            {
                // Every call also paints the label gold; SetColorLabel can set another background
                // afterwards.
                _Label.BackColor = Color.Gold;
                _Label.Text = message;
            }
        }

        private delegate void SetColorLabelDelegate(Label _Label, Color A);
        public static void SetColorLabel(Label _Label, Color A)
        {
            if (_Label.InvokeRequired)
            {
                SetColorLabelDelegate Del = new SetColorLabelDelegate(ABase.SetColorLabel);
                _Label.BeginInvoke(Del, new object[] { _Label, A });
            }
            else
            {
                _Label.BackColor = A;
            }
        }

        private delegate void ShowLabelDelegate(Label _Label, string message);
        public static void ShowLabel(Label _Label, string message)
        {
            if (_Label.InvokeRequired)
            {
                ShowLabelDelegate Del = new ShowLabelDelegate(ABase.ShowLabel);
                _Label.BeginInvoke(Del, new object[] { _Label, message });
            }
            else
            {
                _Label.Text = message;
            }
        }



        #endregion


        /// <summary>
        /// 十六进制转换成byte[]
        /// </summary>
        /// <param name="mHex"></param>
        /// <param name="byts"></param>
        /// <param name="StrBak"></param>
        /// <returns></returns>
        public static bool HexToStr(string mHex, out byte[] byts, out string StrBak)
        {
            byts = null;
            StrBak = string.Empty;
            try
            {
                // Spaces are stripped first, so "0A FF" and "0AFF" both give 0A FF.
                mHex = mHex.Replace(" ", "");
                if (mHex.Length > 0)
                {
                    // Each pair of digits becomes one byte, and a pair that does not parse, such
                    // as "G1", becomes 0 instead of failing. An odd digit count makes the last
                    // Substring run past the end; that throws into the catch and returns false
                    // with byts already partly filled.
                    byts = new byte[mHex.Length / 2];
                    for (int i = 0; i < mHex.Length; i = i + 2)
                        if (!byte.TryParse(mHex.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out byts[i / 2]))
                            byts[i / 2] = 0;
                    return true;
                }
                else
                {
                    StrBak = "转换的字符串为空!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                StrBak = ex.Message;
                WinCAB58.Business.Loger.Text(ex, StrBak);
                return false;
            }
        }

        /// <summary>
        /// 字符串转换为16进制
        /// </summary>
        /// <param name="mStr">字符串</param>
        /// <returns></returns>
        public static string StrToHex(string mStr)
        {
            // ASCII encoding turns each character outside 0..127 into '?' (3F). Bytes are joined
            // by single spaces with none at the end: "AB" gives "41 42".
            return BitConverter.ToString(Encoding.ASCII.GetBytes(mStr)).Replace("-", " ");
        }


        /// <summary>
        /// 十六进制转换成byte[]
        /// </summary>
        /// <param name="mHex"></param>
        /// <param name="byts"></param>
        /// <param name="StrBak"></param>
        /// <returns></returns>
        public static bool StrToHex(string mHex, out byte[] byts, out string StrBak)
        {
            byts = null;
            StrBak = string.Empty;
            try
            {
                // Same parse as HexToStr, including 0 for bad pairs and failure on an odd digit
                // count.
                mHex = mHex.Replace(" ", "");
                if (mHex.Length > 0)
                {
                    byts = new byte[mHex.Length / 2];
                    for (int i = 0; i < mHex.Length; i = i + 2)
                        if (!byte.TryParse(mHex.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out byts[i / 2]))
                            byts[i / 2] = 0;
                    return true;
                }
                else
                {
                    StrBak = "转换的字符串为空!";
                    return false;
                }
            }
            catch (Exception ex)
            {
                StrBak = ex.Message;
                WinCAB58.Business.Loger.Text(ex, StrBak);
                return false;
            }
        }

        public static byte[] Str16ToHexByte(string hexString)
        {
            // Unlike the parsers above, this one throws on bad digits instead of substituting 0. A
            // last lone digit is a byte of its own: "ABC" gives AB 0C.
            hexString = hexString.Replace(" ", "");
            // Padding with a space keeps the last Substring inside the string, and Trim then hands
            // the lone digit to Convert.
            if (hexString.Length % 2 != 0)
                hexString += " ";

            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Trim(), 16);
            return returnBytes;
        }

        /// <summary>
        /// 16进制转换
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bytes, int pos = 0)
        {
            // Null gives an empty string. Each byte from pos on becomes two upper-case digits plus
            // a space, the last one included: 0A FF gives "0A FF ". A pos at or past the end also
            // gives an empty string.
            string hexString = string.Empty;

            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();
                for (int i = pos; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2") + " ");
                }
                hexString = strB.ToString();
            }
            return hexString;
        }
    }
}
