using System;
using System.Windows.Forms;

namespace WinCAB58
{
    /// <summary>
    /// 自定义RadioButton,带delegate事件响应
    /// </summary>
    public class MyRadioButton : RadioButton
    {
        /// <summary>
        /// 自定义操作事件
        /// </summary>
        public EventHandler MyRadioButtonEventHandler = null;

        /// <summary>
        /// 添加事件
        /// </summary>
        /// <param name="delegateobj">事件操作</param>
        public void AddEventDelegate(EventHandler delegateobj)
        {
            // Adding the same delegate twice makes it run twice, so each add should be paired with
            // a remove.
            this.CheckedChanged += delegateobj;
        }

        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="delegateobj">事件操作</param>
        public void ReMoveEventDelegate(EventHandler delegateobj)
        {
            this.CheckedChanged -= delegateobj;
        }

    }
}
