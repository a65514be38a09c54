using System;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Web;
using Elrevia.Vcl;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// 001's controls and web responses, run without the server: what they write out and how they
    /// are made and freed.
    /// </summary>
    public class FrameworkControlTests
    {
        /// <summary>An ASP.NET request that gives its protocol version without a worker request.</summary>
        class RequestProbe : TDotNETRequest
        {
            public RequestProbe(HttpContext AContext) : base(AContext) { }

            protected override string GetStringVariable(int Index)
            {
                return Index == 1 ? "HTTP/1.1" : "";
            }
        }

        /// <summary>Builds the custom header text the way the response classes do.</summary>
        class ResponseProbe : TDotNETResponse
        {
            public ResponseProbe(TWebRequest ARequest) : base(ARequest) { }

            public string BuildCustomHeaders()
            {
                string LHeaders = "";
                AddCustomHeaders(ref LHeaders);
                return LHeaders;
            }
        }

        /// <summary>An uploaded file whose content waits in a given file. An upload's own temporary
        /// file is made by a Windows call, so this one is copied from a bare upload instead.</summary>
        class UploadProbe : THTTPFile
        {
            public UploadProbe(string ATempFile)
                : base((THTTPFile)FormatterServices.GetUninitializedObject(typeof(THTTPFile)))
            {
                TmpStreamName = ATempFile;
            }
        }

        /// <summary>Hands a file upload to the control as a submitted form would.</summary>
        class FileUploadProbe : FileUpload
        {
            public void Submit(string AValue, THTTPFile AFile)
            {
                SetValue(AValue);
                SetFileValue(AFile);
            }
        }

        /// <summary>Keeps the object it was told is being freed.</summary>
        class FreeNotificationProbe : IIWFreeNotification
        {
            public object Freed;

            public void Freeing(object AObject)
            {
                Freed = AObject;
            }
        }

        /// <summary>Custom headers and cookie fields, kept as name=value lines, are written by
        /// their name with their value.</summary>
        [Fact]
        public void Response_WritesNameValueLinesByNameAndValue()
        {
            HttpResponse LHttpResponse = new HttpResponse(new StringWriter());
            HttpContext LContext = new HttpContext(new HttpRequest("", "http://localhost/", ""), LHttpResponse);
            ResponseProbe LResponse = new ResponseProbe(new RequestProbe(LContext));
            LResponse.HTTPResponse = LHttpResponse;
            LResponse.SetCustomHeader("X-Frame-Options", "DENY");
            TStringList LFields = new TStringList();
            LFields.Add("lang=en");

            string LHeaders = LResponse.BuildCustomHeaders();
            LResponse.SetCookieField(LFields, "", "/", 0, false);
            LResponse.SendResponse();

            Assert.StartsWith("X-Frame-Options", LHeaders);
            Assert.DoesNotContain("=", LHeaders);
            Assert.Contains("DENY", LHeaders);
            Assert.Equal("DENY", LHttpResponse.Headers["X-Frame-Options"]);
            Assert.Equal("lang", LResponse.Cookies[0].Name);
            Assert.Equal("en", LResponse.Cookies[0].Value);
        }

        /// <summary>An uploaded file saved under its submitted name lands in the current folder,
        /// whatever folders the name came with.</summary>
        [Fact]
        public void FileUpload_SavesUnderTheBareSubmittedFileName()
        {
            string LOldFolder = Directory.GetCurrentDirectory();
            string LFolder = Path.Combine(Path.GetTempPath(), "framework-upload-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(LFolder, "docs"));
            string LTempFile = Path.Combine(LFolder, "upload.tmp");
            File.WriteAllText(LTempFile, "hi");
            // sets up the count of holders of each upload's temporary file
            NETFileParser.InitializeFileParser();
            FileUploadProbe LControl = new FileUploadProbe();
            LControl.Submit("docs/report.txt", new UploadProbe(LTempFile));
            Directory.SetCurrentDirectory(LFolder);
            try
            {
                LControl.SaveToFile("");

                Assert.Equal("hi", File.ReadAllText(Path.Combine(LFolder, "report.txt")));
                Assert.False(File.Exists(Path.Combine(LFolder, "docs", "report.txt")));
            }
            finally
            {
                Directory.SetCurrentDirectory(LOldFolder);
                LControl.Dispose();
                Directory.Delete(LFolder, true);
            }
        }

        /// <summary>A calendar cell made from its properties takes date information and is freed
        /// like one made in a collection.</summary>
        [Fact]
        public void CalendarCell_MadeFromItsPropertiesTakesDateInformationAndFrees()
        {
            CalendarCell LCell = (CalendarCell)CalendarCell.CalendarCellClassFactory.Instance.CreateItem(
                TAlignment.taLeftJustify, Color.White, null, true, new WebFont(), false, "20", "", null, "1",
                GridVAlign.vaTop, true, "100", true);
            TStringList LInformation = new TStringList();
            LInformation.Add("Holiday");

            LCell.DateInformation = LInformation;

            Assert.Equal("Holiday", LCell.DateInformation[0]);
            LCell.Dispose();
        }

        /// <summary>The web font converter makes each conversion it claims, as the designer asks
        /// before it writes a font to code.</summary>
        [Fact]
        public void WebFontConverter_MakesEachConversionItClaims()
        {
            WebFontConverter LConverter = new WebFontConverter();

            foreach (Type LType in new[] { typeof(string), typeof(InstanceDescriptor) })
            {
                if (LConverter.CanConvertTo(LType))
                    Assert.NotNull(LConverter.ConvertTo(new WebFont(), LType));
            }
        }

        /// <summary>A component that is freed tells the objects that asked to be told.</summary>
        [Fact]
        public void Component_DisposeTellsItsFreeNotifiers()
        {
            Torrerix.Intraweb.Timer LTimer = new Torrerix.Intraweb.Timer();
            FreeNotificationProbe LProbe = new FreeNotificationProbe();
            ((IIWBaseComponent)LTimer).AddFreeNotifier(LProbe);

            LTimer.Dispose();

            Assert.Same(LTimer, LProbe.Freed);
        }

        /// <summary>A data table's booleans and numbers go into the JavaScript array as JavaScript
        /// literals, whatever the culture.</summary>
        [Fact]
        public void ClientSideDataset_WritesBooleansAndNumbersAsJavaScriptLiterals()
        {
            DataTable LTable = new DataTable();
            LTable.Columns.Add("Done", typeof(bool));
            LTable.Columns.Add("Price", typeof(double));
            LTable.Rows.Add(true, 1.5);
            ClientSideDatasetFromDataTable LDataset = new ClientSideDatasetFromDataTable();
            LDataset.DataTable = LTable;
            CultureInfo LOldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Contains("a[0] = [true,1.5];", LDataset.RenderData("a"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = LOldCulture;
            }
        }
    }
}
