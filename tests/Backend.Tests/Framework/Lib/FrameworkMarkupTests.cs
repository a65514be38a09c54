using System;
using System.IO;
using System.Runtime.Serialization;
using Torrerix.Intraweb;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's markup tags and session set-up, run without the server.
    /// </summary>
    public class FrameworkMarkupTests
    {
        /// <summary>How often a table's opening tag is written when AElement is rendered.</summary>
        static int TableOpenings(MarkupLanguageElement AElement)
        {
            RenderStream LStream = new RenderStream(new MemoryStream());
            AElement.Render(LStream);
            string LText = LStream.Extract();
            return (LText.Length - LText.Replace("<table", "").Length) / "<table".Length;
        }

        /// <summary>A tag whose child has it as parent is written once, whether the tag or the
        /// child is rendered.</summary>
        [Fact]
        public void Tag_WithAChildThatHasItAsParent_IsRenderedOnce()
        {
            HTMLTag LTable = new HTMLTag("table", CloseTag.cbTrue, null);
            HTMLTag LRow = LTable.Contents.AddTagAsObject(new HTMLTag("tr", CloseTag.cbTrue, null), true);

            Assert.Equal(1, TableOpenings(LTable));
            Assert.Equal(1, TableOpenings(LRow));
        }

        /// <summary>Appending a tag's name=value parameters copies each name with its value.</summary>
        [Fact]
        public void TagParams_AppendCopiesEachNameWithItsValue()
        {
            TagParamsStringList LParams = new TagParamsStringList();
            TagParamsStringList LOther = new TagParamsStringList();
            LOther.Add("id=main");

            LParams.AppendParams(LOther);

            Assert.Equal("main", LParams["id"]);
        }

        /// <summary>Initialize keeps the client type InitApplication chose for a known browser.</summary>
        [Fact]
        public void Application_InitializeKeepsTheClientTypeOfAKnownBrowser()
        {
            IWApplication LApp = (IWApplication)FormatterServices.GetUninitializedObject(typeof(IWApplication));
            GC.SuppressFinalize(LApp);
            LApp.InitApplication(Browser.brOther, "", "", "", "", "", null, "");

            LApp.Initialize(null, null);

            Assert.Equal(ClientType.ctHTML32, LApp.ClientType);
        }

        /// <summary>A device is known when the name of a WAP database line (name=value) stands in
        /// its user agent, and its screen comes from that line's value.</summary>
        [Fact]
        public void WAPClient_KnowsTheDeviceWhoseNameIsInTheAgent()
        {
            Elrevia.Vcl.TStrings LDB = Torrerix.Intraweb.Units.Application.GWAPDB;
            Torrerix.Intraweb.Units.Application.GWAPDB = new Elrevia.Vcl.TStringList();
            Torrerix.Intraweb.Units.Application.GWAPDB.Add("Nokia6230=128@128@120@90@16@TRUE@2.0@1.3");
            try
            {
                WAPClient LClient = new WAPClient();
                LClient.UserAgent = "Nokia6230/2.0 (03.15) Profile/MIDP-2.0 Configuration/CLDC-1.1";

                Assert.True(LClient.IsKnownClient);
                Assert.Equal(128, LClient.ScreenWidth);
                Assert.Equal("1.3", LClient.WMLVersion);
            }
            finally
            {
                Torrerix.Intraweb.Units.Application.GWAPDB = LDB;
            }
        }
    }
}
