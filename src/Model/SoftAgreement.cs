/*
 * Serializable holder of DevID, Command and ComCount; the strings start null, ComCount starts at 7
 * unless set, and each setter stores its value unchanged.
 */
using System;

namespace WinCAB58.Model
{
    [Serializable]
    public class SoftAgreement
    {
        private string _DevID;
        public string DevID
        {
            get
            {
                return _DevID;
            }
            set
            {
                _DevID = value;
            }
        }

        private string _Command;
        public string Command
        {
            get
            {
                return _Command;
            }
            set
            {
                _Command = value;
            }
        }
        private int _ComCount = 7;
        public int ComCount
        {
            get { return _ComCount; }
            set { _ComCount = value; }
        }
    }


}
