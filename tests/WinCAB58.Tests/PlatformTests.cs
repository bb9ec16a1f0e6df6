/*
 * Tests the platform's HTTP and XML helpers without the form. A loopback listener on a free port
 * plays the platform server for OperHttp.Tcp_HttpPost, and XmlUtil is called directly.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WinCAB58.Business;
using WinCAB58.Model;
using Xunit;

namespace WinCAB58.Tests
{
    /// <summary>The platform's HTTP reply and its XML.</summary>
    public class PlatformTests
    {
        [Fact]
        public void HttpPostReadsTheWholeReplyAndParsesItsBody()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            // The server reads the request once, up to 4096 bytes, and writes the head and the
            // body apart. Tcp_HttpPost must therefore keep reading past the first packet to see
            // the body.
            var t = new Thread(() =>
            {
                using (TcpClient c = server.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    s.Read(new byte[4096], 0, 4096);
                    byte[] head = Encoding.UTF8.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    // The body comes in a later packet.
                    Thread.Sleep(300);
                    byte[] body = Encoding.UTF8.GetBytes("<response><success>true</success><reasonDesc>A &amp; B</reasonDesc></response>");
                    s.Write(body, 0, body.Length);
                }
            });
            t.Start();
            string reason;
            // The reason is also the assertion's message, so a failure shows what the post
            // reported.
            Assert.True(OperHttp.Tcp_HttpPost("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/chip", "a=1", out reason), reason);
            // The &amp; comes back as &, so the body was parsed as XML, not cut out as text.
            Assert.Equal("A & B", reason);
            t.Join();
            server.Stop();
        }

        [Fact]
        public void XmlUtilReportsItsErrorAndLeavesOutTheHead()
        {
            string msg;
            // A type without a parameterless constructor fails with no inner exception.
            Assert.Null(XmlUtil.Deserialize(typeof(Uri), "<Uri />", out msg));
            Assert.Contains("parameterless", msg);
            // With true the XML declaration is left out. ComCount 7 is never set here, so it comes
            // from SoftAgreement's own default.
            Assert.Equal("<SoftAgreement><DevID>" + Board.Id + "</DevID><ComCount>7</ComCount></SoftAgreement>",
                XmlUtil.SerializeObj(new SoftAgreement { DevID = Board.Id }, true));
        }
    }
}
