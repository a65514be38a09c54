/*
 * Each test calls one helper directly and checks its result: a hash table's load factor, a UDP
 * send from a buffer offset, the end of a stream reader, text between two markers, a color name
 * lookup and a file move. The only shared state is ColorUnit.IWColors, a static table that one
 * test sets and resets.
 */
using System.Net;
using System.Net.Sockets;
using Elrevia.Vcl;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's hash table, socket stack, random-access in-stream, string and file helpers, called through
    /// their public calls.
    /// </summary>
    public class FrameworkUtilsTests
    {
        [Fact]
        public void HashTable_LoadFactorIsEntriesPerBucket()
        {
            // The third argument gives each key its hash, here its length. Two entries over five
            // buckets give 2 / 5 = 0.4.
            THashTable LTable = new THashTable(5, string.CompareOrdinal, s => (ushort)s.Length);
            LTable.Add("a", 1);
            LTable.Add("bb", 2);

            Assert.Equal(0.4, LTable.LoadFactor, 6);
        }

        [Fact]
        public void SendTo_SendsTheBufferFromItsOffset()
        {
            Socket LReceiver = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Port 0 lets the system pick a free port, which is read back from LocalEndPoint.
            LReceiver.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            // The timeout makes Receive fail after five seconds instead of hanging if nothing
            // arrives.
            LReceiver.ReceiveTimeout = 5000;
            Socket LSender = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            int LPort = ((IPEndPoint)LReceiver.LocalEndPoint).Port;

            // Sending from offset 2 of the four-byte buffer leaves bytes 3 and 4. Two bytes are
            // expected both as the return value and at the receiver.
            int LSent = new TInStackDotNet().SendTo(LSender, new byte[] { 1, 2, 3, 4 }, 2, "127.0.0.1", LPort, TIdIPVersion.Id_IPv4);

            byte[] LData = new byte[16];
            int LCount = LReceiver.Receive(LData);
            Assert.Equal(2, LSent);
            Assert.Equal(new byte[] { 3, 4 }, new byte[] { LData[0], LData[1] });
            Assert.Equal(2, LCount);
            LSender.Close();
            LReceiver.Close();
        }

        [Fact]
        public void EOF_IsFalseWhileTheLastByteIsUnread()
        {
            TMemoryStream LStream = new TMemoryStream();
            LStream.Write(new byte[10], 10);
            TInStreamVCL LIn = new TInStreamVCL(LStream, false);

            // With ten bytes written, position 9 still has one unread byte. Only position 10, the
            // size, is the end.
            LIn.Position = 9;
            Assert.False(LIn.EOF());
            LIn.Position = 10;
            Assert.True(LIn.EOF());
        }

        [Fact]
        public void Pluck_GivesTheWholeTextBeforeALongEndMarker()
        {
            Assert.Equal("bold", SWStrings.Pluck("x<b>bold</b>y", "<b>", "</b>", false));
        }

        /// <summary>A color name maps to a TColor (0x00BBGGRR); the table of names is filled here
        /// because no file of 001 fills it.</summary>
        [Fact]
        public void StringToIWColor_ReadsTheNamedColorAsATColor()
        {
            ColorUnit.IWColors = new[] { new TIdentMapEntry { Name = "clWebRed", Value = (int)ColorUnit.clWebRED } };
            try
            {
                // ToArgb compares only the color values, not how each Color was created.
                Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 0, 0).ToArgb(), ColorUnit.StringToIWColor("clWebRed").ToArgb());
            }
            finally
            {
                // Reset in finally so the table does not carry over into other tests.
                ColorUnit.IWColors = null;
            }
        }

        /// <summary>A file moved to an empty destination stays where it is, as nothing was copied.</summary>
        [Fact]
        public void FileMove_KeepsTheSourceWhenNothingWasCopied()
        {
            // GetTempFileName creates the empty file, so the source exists before the move.
            string LSource = System.IO.Path.GetTempFileName();
            try
            {
                SWSystem.FileMove(LSource, "", false);

                Assert.True(System.IO.File.Exists(LSource));
            }
            finally
            {
                System.IO.File.Delete(LSource);
            }
        }
    }
}
