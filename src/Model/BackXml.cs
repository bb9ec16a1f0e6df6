/*
 * Turns a server's XML reply into a pass/fail flag and a message. getXml deserializes the text as
 * a bare response element through XmlUtil. A success value of "true" counts as success in any
 * letter case and with surrounding spaces, and reasonDesc comes back as the message. The responses
 * and responseItems classes nest that same element two levels down.
 */
using System;
using System.Xml.Serialization;
using WinCAB58.Business;

namespace WinCAB58.Model
{
    class BackXml
    {
        public static bool getXml(string xml, out string strBak)
        {
            bool result = false;
            try
            {
                // Empty or all-space input skips parsing; result stays false and strBak gets a
                // fixed message.
                if (xml.Trim() != "")
                {
                    // If the object is not a response, the as cast gives null and reading success
                    // throws into the catch; either way, any message Deserialize put in strBak is
                    // overwritten.
                    response res = XmlUtil.Deserialize(typeof(response), xml, out strBak) as response;
                    if (res.success.Trim().ToLower() == "true")
                        result = true;
                    strBak = res.reasonDesc;
                }
                else
                {
                    strBak = "报文为空";
                }

            }
            catch (System.Exception ex)
            {
                strBak = "异常" + ex.Message;
            }

            return result;
        }


    }

    public class responses
    {
        private responseItems _responseItems;

        public responseItems responseItems
        {
            get { return _responseItems; }
            set { _responseItems = value; }
        }



    }
    public class responseItems
    {
        private response _response;

        public response response
        {
            get { return _response; }
            set { _response = value; }
        }

    }
    public class response
    {
        private string _success;

        public string success
        {
            get { return _success; }
            set { _success = value; }
        }
        private string _reason;

        public string reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        private string _reasonDesc;

        public string reasonDesc
        {
            get { return _reasonDesc; }
            set { _reasonDesc = value; }
        }
    }
}
