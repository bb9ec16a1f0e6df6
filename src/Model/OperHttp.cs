/*
 * Sends HTTP requests and returns what comes back. HttpPost and HttpGet use HttpWebRequest, read
 * the whole reply as UTF-8 and return it as a string, letting network errors reach the caller.
 * Tcp_HttpPost writes an HTTP/1.0 POST by hand over a TcpClient and reads until the server closes.
 * It then either returns the raw reply when DIY is set or passes the body to BackXml.getXml for a
 * success flag and message; every exception it meets is logged and turned into a false result.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;

namespace WinCAB58.Model
{
    public class OperHttp
    {

        /// <summary>
        /// postDataStr goes out exactly as given, so it must already be form-urlencoded; nothing
        /// here escapes it.
        /// </summary>
        public string HttpPost(string Url, string postDataStr)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count, not the character count: "名a" is 2 characters
            // but 4 bytes.
            request.ContentLength = Encoding.UTF8.GetByteCount(postDataStr);
            Stream myRequestStream = request.GetRequestStream();
            StreamWriter myStreamWriter = new StreamWriter(myRequestStream, Encoding.GetEncoding("utf-8"));
            myStreamWriter.Write(postDataStr);
            // Closing the writer flushes the buffered text into the request stream and closes it
            // before the reply is asked for.
            myStreamWriter.Close();

            // The response is closed also when reading it throws, so the connection is released.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();

                return retString;
            }
        }

        public string HttpGet(string Url, string postDataStr)
        {
            // A "?" joins Url and postDataStr only when postDataStr is not empty, and neither part
            // is escaped.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url + (postDataStr == "" ? "" : "?") + postDataStr);
            request.Method = "GET";
            request.ContentType = "text/html;charset=UTF-8";
         
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();

                return retString;
            }
        }

        //TCP协议Http
        public static bool Tcp_HttpPost(string Url, string SendData, out string StrBak, bool DIY = false)
        {
            // Starts empty so it holds a value on every path, for example when the stream cannot
            // be read and the DIY return hands it back unchanged.
            StrBak = string.Empty;
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    Uri tUri = new Uri(Url);
                    // Host and port come from the URL; when it names no port, Uri supplies the
                    // scheme's default, 80 for http.
                    tcpClient.Connect(tUri.Host, tUri.Port);

                    NetworkStream childSocketStream = tcpClient.GetStream();
                    if (childSocketStream.CanWrite)
                    {
                        StringBuilder myHttpBuf = new StringBuilder();
                        // PathAndQuery keeps the URL's query string in the request line; SendData
                        // travels separately as the body.
                        myHttpBuf.Append("POST " + tUri.PathAndQuery + " HTTP/1.0\r\n");
                        myHttpBuf.Append("Host: " + tUri.Host + "\r\n");
                        myHttpBuf.Append("Content-Type: application/x-www-form-urlencoded\r\n");
                        myHttpBuf.Append("Content-Length: " + Encoding.UTF8.GetByteCount(SendData) + "\r\n");
                        myHttpBuf.Append("\r\n");
                        myHttpBuf.Append(SendData + "\r\n");
                        byte[] dataex = Encoding.UTF8.GetBytes(myHttpBuf.ToString());
                        childSocketStream.Write(dataex, 0, dataex.Length);
                        childSocketStream.Flush();//确保所有数据发出
                    }
                    if (childSocketStream.CanRead)
                    {
                        // The whole reply is read, up to the server closing the connection after
                        // it, as HTTP/1.0 has it, however long it takes and in however many packets.
                        string myCompleteMessage = new StreamReader(childSocketStream, Encoding.UTF8).ReadToEnd();
                        StrBak = myCompleteMessage;
                    }
                    tcpClient.Close();
                    childSocketStream.Close();

                    if (DIY)
                        return true;
                    
                    // The XML is the body, after the blank line that ends the status line and the
                    // headers. StrBak is both the input and the output, so on this path the raw
                    // reply is replaced by the parsed reason.
                    return BackXml.getXml(StrBak.Substring(StrBak.IndexOf("\r\n\r\n") + 4), out StrBak);
                }
            }
            catch (Exception ex)
            {
                // The exception message replaces whatever reply had been read, and false is
                // returned even with DIY set.
                StrBak = ex.Message;
                WinCAB58.Business.Loger.Text(ex, ex.Message);
                return false;
            }
        }

    }

}
