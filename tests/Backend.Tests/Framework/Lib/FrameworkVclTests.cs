using System;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Vcl;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's VCL layer (components and the form-stream reader), called through its public calls
    /// without the server.
    /// </summary>
    public class FrameworkVclTests
    {
        /// <summary>A component that no owner holds has no place in an owner's list: setting its
        /// index does nothing and its index stays -1.</summary>
        [Fact]
        public void ComponentIndex_OfAComponentWithoutOwnerIsLeftAsItIs()
        {
            Component LComponent = new Component();

            TComponentHelper.set_ComponentIndex(LComponent, 0);

            Assert.Equal(-1, TComponentHelper.get_ComponentIndex(LComponent));
        }

        /// <summary>An icon given another icon's image lets go of its own, never loaded, image.</summary>
        [Fact]
        public void IconAssign_ReleasesAnUnloadedImage()
        {
            TIcon LIcon = new TIcon();

            LIcon.Assign(new TIcon());

            LIcon.Dispose();
        }

        /// <summary>A string value in a binary form stream (value type vaString, a length byte,
        /// then the characters) that is longer than the reader's buffer is read whole: the buffer
        /// grows and keeps the bytes it had not yet handed out.</summary>
        [Fact]
        public void ReadString_LongerThanTheReaderBufferIsReadWhole()
        {
            string LText = new string('x', 20) + new string('y', 20);
            byte[] LData = new byte[2 + LText.Length];
            LData[0] = (byte)TValueType.vaString;
            LData[1] = (byte)LText.Length;
            for (int LIndex = 0; LIndex < LText.Length; LIndex++)
                LData[2 + LIndex] = (byte)LText[LIndex];
            TMemoryStream LStream = new TMemoryStream();
            LStream.Write(LData, LData.Length);
            LStream.Position = 0;

            TReader LReader = new TReader(LStream, 16);

            Assert.Equal(LText, LReader.ReadString());
        }

        /// <summary>A variant stored as a signed one-byte integer (vaInt8) keeps its sign.</summary>
        [Fact]
        public void ReadVariant_Int8KeepsItsSign()
        {
            TMemoryStream LStream = new TMemoryStream();
            LStream.Write(new byte[] { (byte)TValueType.vaInt8, 0xFF }, 2);
            LStream.Position = 0;

            TReader LReader = new TReader(LStream, 16);

            Assert.Equal(-1, System.Convert.ToInt32(LReader.ReadVariant()));
        }

        /// <summary>A collection disposed with items in it frees them: none stays linked to it.</summary>
        [Fact]
        public void CollectionDispose_FreesItsItems()
        {
            TCollection LCollection = new TCollection(null);
            TCollectionItem LItem = new TCollectionItem(LCollection);

            LCollection.Dispose();

            Assert.Null(LItem.Collection);
        }

        /// <summary>A module list's update cycle hands the global name check back as it found it.</summary>
        [Fact]
        public void WebModuleListUpdate_RestoresTheUniqueNameCheck()
        {
            TIsUniqueGlobalComponentName LProc = Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentNameProc;

            new TWebModuleList(new TWebModuleFactoryList()).AutoCreateModules();

            Assert.Same(LProc, Elrevia.Vcl.Units.Classes.IsUniqueGlobalComponentNameProc);
        }

        /// <summary>An HTTP date that starts with its weekday name is read whole. No file fills the
        /// month name table, so the test fills it.</summary>
        [Fact]
        public void ParseDate_ReadsADateThatStartsWithItsWeekday()
        {
            FieldInfo LMonths = typeof(Elrevia.Vcl.Units.HTTPApp).GetField("MonthNames", BindingFlags.NonPublic | BindingFlags.Static);
            LMonths.SetValue(null, new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" });
            try
            {
                Assert.Equal(new DateTime(1994, 11, 6, 8, 49, 37),
                    (DateTime)Elrevia.Vcl.Units.HTTPApp.ParseDate("Sun, 06 Nov 1994 08:49:37 GMT"));
            }
            finally
            {
                LMonths.SetValue(null, null);
            }
        }

        /// <summary>The remainder of two doubles truncates the quotient, as Delphi's mod does.</summary>
        [Fact]
        public void RemainderDouble_TruncatesTheQuotient()
        {
            MethodInfo LRemainder = typeof(VariantHelper).GetMethod("RemainderDouble", BindingFlags.NonPublic | BindingFlags.Static);

            Assert.Equal(2.0, LRemainder.Invoke(null, new object[] { 5.0, 3.0 }));
        }

        /// <summary>A request handler whose sender has no exception handler raises the exception
        /// again instead of dropping it.</summary>
        [Fact]
        public void WebRequestHandlerHandleException_RaisesAnUnhandledException()
        {
            Exception LError = new InvalidOperationException("unhandled");
            Elrevia.Delphi.Units.System.LastException = LError;
            try
            {
                Assert.Same(LError, Assert.Throws<InvalidOperationException>(
                    () => new TWebRequestHandler(null).HandleException(new object())));
            }
            finally
            {
                Elrevia.Delphi.Units.System.LastException = null;
            }
        }

        /// <summary>A picture that never had a graphic is disposed without error.</summary>
        [Fact]
        public void PictureDispose_WithoutAGraphic()
        {
            new TPicture().Dispose();
        }
    }
}
