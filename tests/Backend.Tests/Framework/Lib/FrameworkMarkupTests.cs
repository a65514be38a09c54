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
    }
}
