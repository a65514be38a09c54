using System.IO;
using System.Net;
using System.Net.Sockets;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's library jobs that run without the server, called through their public calls, and the
    /// rules they rest on. The jobs that end on a hidden string, on the licence check or on code the
    /// tree does not hold are listed in README.md at the repository root (../../../../README.md,
    /// "The framework (001) and its example") and have no test here.
    /// </summary>
    public class FrameworkLibTests
    {
        /// <summary>Reads the tables TIdDecoderMIME installs (kept protected for the derived coders).</summary>
        class MimeDecoderProbe : TIdDecoderMIME
        {
            public char Fill { get { return FFillChar; } }
            public string Coding { get { return FCodingTable; } }
            public byte[] Decode { get { return FDecodeTable; } }
        }

        // ---- other controls' HTML: a control's RenderHTML gives the tag with its parameters ----

        [Fact]
        public void HRule32_RendersAnHRTagWithItsWidthSizeAlignmentAndShade()
        {
            HRule32 LRule = new HRule32();
            LRule.Width = 50;
            LRule.Height = 3;
            LRule.Percents = true;
            LRule.Align = HRule23Align.haCenter;
            LRule.NoShade = true;

            HTMLTag LTag = LRule.RenderHTML(null);

            Assert.Equal("hr", Elrevia.Delphi.Units.System.ebj(LTag.Tag.Data));
            Assert.Equal("50%", LTag.Params["WIDTH"]);
            Assert.Equal("3", LTag.Params["SIZE"]);
            Assert.Equal("center", LTag.Params["align"]);
            Assert.True(LTag.Params.IndexOf("noshade") >= 0);
        }

        [Fact]
        public void HRule_RendersAnHTML4HRTagWithItsSize()
        {
            HRule LRule = new HRule();
            LRule.Width = 120;
            LRule.Height = 2;

            HTMLTag LTag = LRule.RenderHTML(null);

            Assert.Equal("hr", Elrevia.Delphi.Units.System.ebj(LTag.Tag.Data));
            Assert.Equal("120", LTag.Params["width"]);
            Assert.Equal("2", LTag.Params["size"]);
        }

        // ---- rules ----

        /// <summary>MD5 of known input (RFC 1321 test suite), as the hex text TInHash128 gives.</summary>
        [Fact]
        public void MD5_OfKnownInputIsTheRfc1321Digest()
        {
            TInHashMessageDigest5 LMD5 = new TInHashMessageDigest5();

            Assert.Equal("900150983CD24FB0D6963F7D28E17F72",
                TInHash128.AsHex(TInHashMessageDigest5.ags.Instance, LMD5.HashValue("abc")));
        }

        /// <summary>The MIME decoder codes with the 64-letter Base64 alphabet, pads with '=' and its
        /// decode table turns every letter back into its 6-bit value.</summary>
        [Fact]
        public void MimeDecoder_UsesTheBase64AlphabetAndEqualsAsPadding()
        {
            MimeDecoderProbe LDecoder = new MimeDecoderProbe();

            Assert.Equal('=', LDecoder.Fill);
            Assert.Equal("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/", LDecoder.Coding);
            for (int i = 0; i < LDecoder.Coding.Length; i++)
            {
                Assert.Equal(i, LDecoder.Decode[LDecoder.Coding[i]]);
            }
        }

        /// <summary>An upload body is scanned as 8-bit text: every byte is one char and back, so a
        /// binary file part is written out unchanged.</summary>
        [Fact]
        public void UploadBody_BytesRoundTripThroughTheEightBitText()
        {
            byte[] LBody = new byte[256];
            for (int i = 0; i < LBody.Length; i++)
            {
                LBody[i] = (byte)i;
            }

            string LText = NETFileParser.DecodeASCII8(LBody);

            Assert.Equal(256, LText.Length);
            Assert.Equal('\u00FF', LText[255]);
            Assert.Equal(LBody, NETFileParser.EncodeASCII8(LText));
        }

        // ---- text, files, request parsers and sockets ----

        /// <summary>A whole word that ends the buffer is found (SearchBuf's positions are 1-based).</summary>
        [Fact]
        public void SearchBuf_FindsAWholeWordAtTheEndOfTheText()
        {
            Assert.Equal(3, StrUtils.SearchBuf("a cat", 1, 0, "cat", TStringSearchOptions.soDown | TStringSearchOptions.soWholeWord));
        }

        /// <summary>Mode 0x40 (deny none) shares the file with every other opener.</summary>
        [Fact]
        public void FileStream_OpenedDenyNoneLetsTheFileBeOpenedAgain()
        {
            string LFile = Path.Combine(Path.GetTempPath(), "framework-deny-none.txt");
            File.WriteAllText(LFile, "hello");
            TFileStream LFirst = new TFileStream(LFile, 0x40);
            try
            {
                TFileStream LSecond = new TFileStream(LFile, 0x40);
                Assert.Equal(5, LSecond.Size);
                LSecond.Free();
            }
            finally
            {
                LFirst.Free();
            }
        }

        /// <summary>A request's parser is disposed whether or not its fields or files were read.</summary>
        [Fact]
        public void ContentParsers_DisposeWithNoFieldsOrFilesRead()
        {
            new TContentParser(null).Dispose();
            new FileParser(null).Dispose();
        }

        /// <summary>SelectReadList hands back the sockets that became readable: here a listener with
        /// a connection waiting.</summary>
        [Fact]
        public void SelectReadList_GivesTheReadableSockets()
        {
            TcpListener LListener = new TcpListener(IPAddress.Loopback, 0);
            LListener.Start();
            TcpClient LClient = new TcpClient();
            LClient.Connect((IPEndPoint)LListener.LocalEndpoint);
            TIdSocketListDotNet LList = new TIdSocketListDotNet();
            LList.Add(LListener.Server);
            TIdSocketList LReadable = null;

            Assert.True(LList.SelectReadList(ref LReadable, 5000));

            Assert.Same(LListener.Server, LReadable[0]);
            LClient.Close();
            LListener.Stop();
        }
    }
}
