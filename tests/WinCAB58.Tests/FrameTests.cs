using System.Collections.Generic;
using System.Linq;
using WinCAB58.UnicomMode;
using Xunit;

namespace WinCAB58.Tests
{
    public class FrameTests
    {
        /// <summary>AMPduHandler with its framing and checks, recording what it would hand on.</summary>
        private class Recorder : AMPduHandler
        {
            public readonly List<byte[]> Frames = new List<byte[]>();

            public override bool HandlePDU(int nHeader, byte[] pData, int nPos, int nPduLen)
            {
                Frames.Add(pData.Skip(nPos).Take(nPduLen).ToArray());
                return true;
            }
        }

        private static byte[] Frame(byte cmd, byte val)
        {
            byte[] buf;
            AMPduHandler.PackAMCmd_Short(out buf, cmd, val);
            return buf;
        }

        [Fact]
        public void SumAndXorAreChecked()
        {
            var r = new Recorder();
            byte[] good = Frame(0x40, 4);
            byte[] badSum = Frame(0x41, 30);
            badSum[badSum.Length - 2]++;
            byte[] badXor = Frame(0x42, 5);
            badXor[badXor.Length - 1]++;
            r.HandleData(badSum.Concat(badXor).Concat(good).ToArray());
            Assert.Single(r.Frames);
            Assert.Equal(0x40, r.Frames[0][0]);
            Assert.Equal(4, r.Frames[0][1]);
        }

        [Fact]
        public void SplitGluedAndJunkPrefixedFramesAreFound()
        {
            var r = new Recorder();
            byte[] a = Frame(0x40, 1), b = Frame(0x50, 2), c = Frame(0x49, 3);
            r.HandleData(new byte[] { 0x00, 0x55, 0x13 }.Concat(a).Concat(b.Take(6)).ToArray());
            Assert.Single(r.Frames);
            r.HandleData(b.Skip(6).Concat(c).ToArray());
            Assert.Equal(new byte[] { 0x40, 0x50, 0x49 }, r.Frames.Select(f => f[0]).ToArray());
        }

        [Fact]
        public void DebuggerFramesCarryTwoCommandBytes()
        {
            var r = new Recorder();
            byte[] buf;
            AMPduHandler.PackDeviceCtrlCmd(out buf, 2026, 12, 1, 58);
            Assert.Equal(new byte[] { 0x7F, 0x7F, 0x00, 0x0B, 0x0D, 0x01, 0x01, 0x07, 0xEA, 12, 1, 0x00, 0x3A }, buf.Take(13).ToArray());
            r.HandleData(buf);
            Assert.Single(r.Frames);
        }

        [Fact]
        public void ChipIdMustBeTwelveDigitsWithADate()
        {
            short year = 0, num = 0;
            byte mon = 0, day = 0;
            Assert.True(AMTools.ParseID2short("202612010058", ref year, ref mon, ref day, ref num));
            Assert.Equal(new[] { 2026, 12, 1, 58 }, new[] { (int)year, mon, day, num });
            Assert.False(AMTools.ParseID2short("2026120100", ref year, ref mon, ref day, ref num));
            Assert.False(AMTools.ParseID2short("2026xx010058", ref year, ref mon, ref day, ref num));
        }
    }
}
