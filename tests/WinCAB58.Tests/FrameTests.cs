/*
 * Checks AMPduHandler's byte-stream framing and checks, SingleCab58's value-frame reader, the
 * debugger frame packer and the chip ID parser, with no window or board involved. Recorder keeps
 * AMPduHandler's framing and checks and overrides only HandlePDU, so the tests see exactly which
 * frames passed. Frames come from the program's own packers and are then corrupted, split, glued
 * together or prefixed with junk before going to HandleData.
 */
using System.Collections.Generic;
using System.Linq;
using WinCAB58.SingleProtocol;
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

            /// <summary>
            /// Copies the nPduLen bytes handed on from nPos, whose first byte is the command, and
            /// returns true to accept them.
            /// </summary>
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
            // Bumping the next-to-last byte breaks the sum check, and bumping the last byte breaks
            // the XOR check.
            badSum[badSum.Length - 2]++;
            byte[] badXor = Frame(0x42, 5);
            badXor[badXor.Length - 1]++;
            r.HandleData(badSum.Concat(badXor).Concat(good).ToArray());
            // Both bad frames sit ahead of the good one in a single buffer, and only the good one
            // is handed on. A failed check therefore does not swallow the frame that follows.
            Assert.Single(r.Frames);
            Assert.Equal(0x40, r.Frames[0][0]);
            Assert.Equal(4, r.Frames[0][1]);
        }

        [Fact]
        public void SplitGluedAndJunkPrefixedFramesAreFound()
        {
            var r = new Recorder();
            byte[] a = Frame(0x40, 1), b = Frame(0x50, 2), c = Frame(0x49, 3);
            // The junk 00 55 13 gives a false start on 0x55, and frame b is cut after 6 bytes, so
            // only a is complete after the first read.
            r.HandleData(new byte[] { 0x00, 0x55, 0x13 }.Concat(a).Concat(b.Take(6)).ToArray());
            Assert.Single(r.Frames);
            r.HandleData(b.Skip(6).Concat(c).ToArray());
            // The rest of b arrives together with c; b is joined across the two reads and arrival
            // order is kept.
            Assert.Equal(new byte[] { 0x40, 0x50, 0x49 }, r.Frames.Select(f => f[0]).ToArray());
        }

        [Fact]
        public void LongFrameSplitOverReadsIsKeptAndGarbageIsNot()
        {
            var r = new Recorder();
            // A 1100-byte body (bodies of 100 bytes or more carry no check), its first 1050 bytes
            // in one read.
            byte[] frame = new byte[] { 0x55, 0x5A, 0x04, 0x4C }.Concat(Enumerable.Repeat((byte)0x4D, 1100)).ToArray();
            // Bytes 04 4C are 1100 read big-endian, so 1050 bytes are not enough and nothing is
            // handed on yet.
            r.HandleData(frame.Take(1050).ToArray());
            Assert.Empty(r.Frames);
            r.HandleData(frame.Skip(1050).ToArray());
            Assert.Equal(1100, Assert.Single(r.Frames).Length);
            // 3000 bytes without a header are cut down, and the frame after them is found.
            r.HandleData(new byte[3000]);
            r.HandleData(Frame(0x40, 1));
            Assert.Equal(2, r.Frames.Count);
        }

        [Fact]
        public void SevenByteValueFrameIsRefusedOnABadCheck()
        {
            // head, reply, action, value 0x012C, sum, XOR; the check covers the action with its
            // two hex digits swapped (0x14 is checked as 0x41)
            byte[] f = { 0x55, 0x5A, 0x14, 0x01, 0x2C, 0, 0 };
            // The sum is kept to one byte by unchecked: 0x55 + 0x5A + 0x41 + 0x01 + 0x2C = 0x11D,
            // which is stored as 0x1D.
            f[5] = unchecked((byte)(0x55 + 0x5A + 0x41 + 0x01 + 0x2C));
            f[6] = (byte)(0x55 ^ 0x5A ^ 0x41 ^ 0x01 ^ 0x2C);
            int val;
            string msg;
            byte[] bad = (byte[])f.Clone();
            bad[5]++;
            Assert.True(SingleCab58.ReadByteVal((byte[])f.Clone(), 0x55, 0x5A, out val, out msg));
            // The value bytes 01 2C, read big-endian, give 300.
            Assert.Equal(300, val);
            Assert.False(SingleCab58.ReadByteVal(bad, 0x55, 0x5A, out val, out msg));
            // A refused frame sets val to -1.
            Assert.Equal(-1, val);
            // The other form takes the action as a number: 65 is 0x41.
            Assert.True(SingleCab58.ReadByteVal((byte[])f.Clone(), "65", out val, out msg));
            Assert.Equal(300, val);
            Assert.False(SingleCab58.ReadByteVal((byte[])f.Clone(), "66", out val, out msg));
            Assert.Equal(-1, val);
        }

        [Fact]
        public void DebuggerFramesCarryTwoCommandBytes()
        {
            var r = new Recorder();
            byte[] buf;
            AMPduHandler.PackDeviceCtrlCmd(out buf, 2026, 12, 1, 58);
            // The numbers appear big-endian: year 2026 as 07 EA, then 12 and 1, then 58 as 00 3A.
            Assert.Equal(new byte[] { 0x7F, 0x7F, 0x00, 0x0B, 0x0D, 0x01, 0x01, 0x07, 0xEA, 12, 1, 0x00, 0x3A }, buf.Take(13).ToArray());
            r.HandleData(buf);
            Assert.Single(r.Frames);
        }

        [Fact]
        public void ChipIdMustBeTwelveDigitsWithADate()
        {
            short year = 0, num = 0;
            byte mon = 0, day = 0;
            // Twelve digits split as year, month, day and a four-digit number, giving 2026, 12, 1
            // and 58. A ten-digit ID or letters in place of digits fail.
            Assert.True(AMTools.ParseID2short("202612010058", ref year, ref mon, ref day, ref num));
            Assert.Equal(new[] { 2026, 12, 1, 58 }, new[] { (int)year, mon, day, num });
            Assert.False(AMTools.ParseID2short("2026120100", ref year, ref mon, ref day, ref num));
            Assert.False(AMTools.ParseID2short("2026xx010058", ref year, ref mon, ref day, ref num));
        }
    }
}
