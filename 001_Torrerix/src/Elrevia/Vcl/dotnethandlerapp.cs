/*
 * Connects the web-broker request/response model to ASP.NET. ProcessRequest wraps an HttpContext
 * in a TDotNETRequest, creates a TDotNETResponse tied to the context's HttpResponse, passes both
 * to HandleRequest, and then frees both. The response keeps header values in small indexed arrays.
 * SendResponse copies the status, headers, cookies, cache dates and body onto the HttpResponse,
 * and SendStream writes stream bodies in 32 KB pieces. The request gets most indexed variables
 * from server variables named in NETHandlerHTTP.fns, but reads the method, query, path and body
 * directly. Creating the application registers its exception hook globally and sets
 * WebBroker.Application to that instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Elrevia.Delphi;
using System.Web;
using System.Runtime.CompilerServices;
using System.Web.SessionState;
using System.Security.Cryptography;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl
{
    //----------------------------------------------------------------------
    // Unit Elrevia.Vcl.NETHandlerApp
    //----------------------------------------------------------------------

    public class TDotNETApplication : TWebApplication
    {
        /// <summary>
        /// Only binds the response to its request; the HttpResponse it writes to is assigned
        /// afterwards by ProcessRequest.
        /// </summary>
        internal TDotNETResponse CreateResponse(TDotNETRequest ARequest)
        {
            TDotNETResponse response = new TDotNETResponse(ARequest);
            return response;
        }

        /// <summary>
        /// Installed as the global exception hook. It reads the pending exception from ExceptObject
        /// and lets the sender decide whether the exception is handled, but only if the sender
        /// implements IWebExceptionHandler. If nothing sets handled to true, the same exception
        /// object is thrown again.
        /// </summary>
        internal void HandleApplicationException(object Sender)
        {
            bool handled = false;
            if ((Elrevia.Delphi.Units.System.ExceptObject() is Exception) && (Sender is IWebExceptionHandler))
            {
                IWebExceptionHandler handler = (IWebExceptionHandler)Sender;
                handler.HandleException(Elrevia.Delphi.Units.System.ExceptObject() as Exception, ref handled);
            }
            if (!handled)
                throw (Exception)Elrevia.Delphi.Units.System.ExceptObject();
        }

        public TDotNETApplication(Component AOwner) :
            base(AOwner)
        {
            // From this point, exceptions reported through Classes.ApplicationHandleException go
            // to this instance's HandleApplicationException.
            Elrevia.Vcl.Units.Classes.ApplicationHandleException = new NotifyEvent(HandleApplicationException);
            Elrevia.Vcl.Units.WebBroker.Application = this;
        }

        /// <summary>
        /// The nested try/finally blocks free the response before the request, and they do so even
        /// when HandleRequest or the throw below raises.
        /// </summary>
        public void ProcessRequest(HttpContext AContext)
        {
            TDotNETRequest request = new TDotNETRequest(AContext);
            try
            {
                TDotNETResponse response = CreateResponse(request);
                // Must be set before HandleRequest runs, because SendResponse, SendStream,
                // SendRedirect and SetLogMessage all write through HTTPResponse.
                response.HTTPResponse = AContext.Response;
                try
                {
                    if (HandleRequest(request, response))
                    {
                        // After a successful dispatch the shared LastException is cleared, so a
                        // stale error does not carry over into the next request.
                        Elrevia.Delphi.Units.System.LastException = null;
                        return;
                    }
                    // A request that HandleRequest reports as unhandled becomes an exception with
                    // an empty message, and it propagates out of ProcessRequest.
                    throw new Exception("");
                }
                finally
                {
                    response.Free();
                }
            }
            finally
            {
                request.Free();
            }
        }
    }

    public class TDotNETResponse : TWebResponse
    {
        /// <summary>
        /// Slot counts fix the valid index ranges: 0..11 for strings, 0 for the single integer, and
        /// 0..2 for dates. Each getter below returns a sentinel for any other index, and each
        /// setter ignores it.
        /// </summary>
        internal string[] stringVariables = new string[12];
        internal int[] integerVariables = new int[1];
        internal TDateTime[] dateVariables = new TDateTime[3];
        internal string contentText;

        protected internal override string GetStringVariable(int Index)
        {
            // An out-of-range index returns null rather than throwing.
            if ((Index >= 0) && (Index <= 11))
                return stringVariables[Index];
            else
                return null;
        }

        protected internal override void SetStringVariable(int Index, string Value)
        {
            if ((Index >= 0) && (Index <= 11))
                stringVariables[Index] = Value;
        }

        protected internal override TDateTime GetDateVariable(int Index)
        {
            // An out-of-range index returns 0 rather than the -1 that InitResponse uses for an
            // unset date.
            if ((Index >= 0) && (Index <= 2))
                return dateVariables[Index];
            else
                return 0;
        }

        protected internal override void SetDateVariable(int Index, TDateTime Value)
        {
            if ((Index >= 0) && (Index <= 2))
                dateVariables[Index] = Value;
        }

        protected internal override int GetIntegerVariable(int Index)
        {
            // Only index 0 exists; any other index reads as -1.
            if ((Index >= 0) && (Index <= 0))
                return integerVariables[Index];
            else
                return -1;
        }

        protected internal override void SetIntegerVariable(int Index, int Value)
        {
            if ((Index >= 0) && (Index <= 0))
                integerVariables[Index] = Value;
        }

        protected internal override string GetContent()
        {
            return contentText;
        }

        protected internal override void SetContent(string Value)
        {
            contentText = Value;
            // ContentLength follows the string's character count only when no stream body is set.
            // For example, "abc" gives 3, while an assigned ContentStream keeps its own length.
            if (ContentStream == null)
                ContentLength = (Value != null ? Value.Length : 0);
        }

        protected internal override string GetLogMessage()
        {
            // The log message is write-only: setting it appends to the ASP.NET request log, and
            // reading it always returns null.
            return null;
        }

        protected internal override void SetLogMessage(string Value)
        {
            HTTPResponse.AppendToLog(Value);
        }

        internal int statusCode;
        protected internal override void SetStatusCode(int Value)
        {
            // ReasonString is recomputed only when the code actually changes. Setting 404 twice
            // looks up the status text once.
            if (statusCode != Value)
            {
                statusCode = Value;
                ReasonString = HTTPApp.StatusString(Value);
            }
        }

        protected internal override int GetStatusCode()
        {
            return statusCode;
        }

        /// <summary>
        /// Set to true by SendResponse and SendRedirect, and reported by Sent().
        /// </summary>
        internal bool isSent;
        public override bool Sent()
        {
            return isSent;
        }

        internal HttpResponse httpResponse;
        [Browsable(false)]
        public HttpResponse HTTPResponse
        {
            get { return httpResponse; }
            set { httpResponse = value; }
        }

        public TDotNETResponse(TWebRequest AHTTPRequest) :
            base(AHTTPRequest)
        {
            InitResponse();
        }

        /// <summary>
        /// Called from the constructor. The -1 dates mark unset values, which SendResponse skips
        /// because it emits Expires and Last-Modified only when the value is greater than 0. The
        /// version falls back to HTTP/1.0 only when the request reports no protocol version.
        /// </summary>
        protected internal virtual void InitResponse()
        {
            if (string.IsNullOrEmpty(FHTTPRequest.ProtocolVersion))
            {
                Version = "HTTP/1.0";
            }
            StatusCode = 200;
            LastModified = -1;
            Expires = -1;
            Date = -1;
            ContentType = "text/html";
        }

        private static HttpCookie Convert(TCookie ACookie)
        {
            return new HttpCookie(ACookie.Name, ACookie.Value);
        }

        /// <summary>
        /// Rebuilds a DateTime field by field from the decoded TDateTime parts, including
        /// milliseconds. No time zone adjustment is made.
        /// </summary>
        private static DateTime ConvertDate(TDateTime dt)
        {
            ushort year = 0, month = 0, day = 0, hh = 0, mm = 0, ss = 0, sss = 0;
            SysUtils.DecodeDate(dt, ref year, ref month, ref day);
            SysUtils.DecodeTime(dt, ref hh, ref mm, ref ss, ref sss);

            return new DateTime(year, month, day, hh, mm, ss, sss);
        }

        public override void SendResponse()
        {
            // Status and headers are written only when the request carries a protocol version. The
            // body further down is written in either case.
            if (!string.IsNullOrEmpty(HTTPRequest.ProtocolVersion))
            {
                // The response's own status is used only when both a reason string and a positive
                // code exist; otherwise it sends 200 OK.
                if (!string.IsNullOrEmpty(ReasonString) && (StatusCode > 0))
                {
                    HTTPResponse.StatusCode = StatusCode;
                    HTTPResponse.StatusDescription = ReasonString;
                }
                else
                {
                    HTTPResponse.StatusCode = 200;
                    HTTPResponse.StatusDescription = "OK";
                }
                // Unlike the optional headers below, Location is appended without an emptiness
                // check.
                HTTPResponse.AppendHeader("Location", this.Location);
                if (!string.IsNullOrEmpty(this.Allow))
                {
                    HTTPResponse.AppendHeader("Allow", this.Allow);
                }
                // Each TCookie is copied into a new HttpCookie with its name, value, domain, path
                // and expiry.
                for (int i = 0; i <= (Cookies.Count - 1); i++)
                {
                    HttpCookie cookie = new HttpCookie(Cookies[i].Name, Cookies[i].Value);
                    cookie.Domain = Cookies[i].Domain;
                    cookie.Path = Cookies[i].Path;
                    cookie.Expires = (DateTime)Cookies[i].Expires;
                    HTTPResponse.Cookies.Add(cookie);
                }
                if (!string.IsNullOrEmpty(this.DerivedFrom))
                {
                    HTTPResponse.AppendHeader("Derived-From", this.DerivedFrom);
                }
                // The > 0 tests skip the -1 "unset" value set by InitResponse.
                if (Expires > 0)
                    HTTPResponse.Cache.SetExpires(ConvertDate(Expires));
                if (LastModified > 0)
                    HTTPResponse.Cache.SetLastModified(ConvertDate(LastModified));
                if (!string.IsNullOrEmpty(Title))
                {
                    HTTPResponse.AppendHeader("Title", Title);
                }
                if (!string.IsNullOrEmpty(this.FormatAuthenticate()))
                {
                    HTTPResponse.AppendHeader("WWW-Authenticate", this.FormatAuthenticate());
                }
                // Custom headers are emitted in list order as name/value pairs.
                for (int i = 0; i <= (CustomHeaders.Count - 1); i++)
                {
                    HTTPResponse.AppendHeader(FCustomHeaders.GetName(i), FCustomHeaders.get_ValueFromIndex(i));
                }
                if (!string.IsNullOrEmpty(ContentVersion))
                {
                    HTTPResponse.AppendHeader("Content-Version", this.ContentVersion);
                }
                if (!string.IsNullOrEmpty(ContentEncoding))
                {
                    HTTPResponse.AppendHeader("Content-Encoding", this.ContentEncoding);
                }
                HTTPResponse.AppendHeader("Content-Type", ContentType);
            }
            // A string body goes out through Write. A stream body is streamed, and ContentStream
            // is then cleared so the same stream is not sent twice.
            if (this.ContentStream == null)
            {
                HTTPResponse.Write(Content);
            }
            else
            {
                this.SendStream(ContentStream);
                ContentStream = null;
            }
            this.isSent = true;
        }

        /// <summary>
        /// Delegates to HttpResponse.Redirect and marks the response as sent.
        /// </summary>
        public override void SendRedirect(string URI)
        {
            HTTPResponse.Redirect(URI);
            isSent = true;
        }

        public override void SendStream(TStream AStream)
        {
            // Buffering is turned off so each chunk goes to the client as it is written, not
            // collected in memory.
            HTTPResponse.BufferOutput = false;

            // Content-Length comes from the ContentLength property, not from the stream's size.
            HTTPResponse.AppendHeader("Content-Length", System.Convert.ToString(this.ContentLength));
            byte[] buffer = new byte[32768]; // 32k
            // Reads up to 32768 bytes per pass until Position reaches Size. A 70000-byte stream is
            // sent as 32768, 32768 and 4464 bytes, each in an array sized exactly to that read.
            while (AStream.Position < AStream.Size)
            {
                int cnt = buffer.Length;
                cnt = AStream.Read(ref buffer, cnt);
                // A negative read count is treated as 0, which produces an empty write.
                cnt = (cnt >= 0 ? cnt : 0);
                byte[] send = new byte[(cnt)];
                if ((cnt > 0) & (buffer != null))
                {
                    int dsti = cnt;
                    if (dsti > buffer.Length)
                        dsti = buffer.Length;
                    if (dsti > 0)
                        Array.Copy(buffer, send, dsti);
                }
                // A fresh buffer is allocated each pass because Read receives it by ref.
                buffer = new byte[32768];
                this.HTTPResponse.BinaryWrite(send);
            }
        }
    }



    public class TDotNETRequest : TWebRequest
    {
        /// <summary>
        /// Index 0 is the HTTP method, 3 is the query collection's ToString, 4 is PathInfo, 5 is
        /// Path, and 25 is the request body. The other listed indices look up the server variable
        /// named by NETHandlerHTTP.fns at that index. Unlisted indices give "".
        /// </summary>
        protected internal override string GetStringVariable(int Index)
        {
            string res = "";
            switch (Index)
            {
                case 0: res = HTTPRequest?.HttpMethod; break;
                case 1: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 2: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 3: res = ((HTTPRequest.QueryString) as System.Object).ToString(); break;
                case 4: res = HTTPRequest.PathInfo; break;
                case 5: res = HTTPRequest.Path; break;
                case 6: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 7: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 8: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 9: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 10: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 11: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 12: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 13: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 14: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 15: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 16: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 17: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 18: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 19: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 20: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 21: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 22: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 23: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 24: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 25:
                    {
                        // The body is read as text to the end of the input stream, and only when
                        // the request declares a positive ContentLength; otherwise it stays "".
                        if (HTTPRequest.ContentLength > 0)
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(
                                    HTTPRequest.InputStream))
                            {
                                res = sr.ReadToEnd();
                            }
                        break;
                    }
                case 26: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 27: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                case 28: res = GetFieldByName(NETHandlerHTTP.fns[Index]); break;
                default: res = ""; break;
            }
            return res;
        }

        /// <summary>
        /// Assigned once by the constructor from the context.
        /// </summary>
        internal HttpRequest httpRequest;
        [Browsable(false)]
        public HttpRequest HTTPRequest
        {
            get { return httpRequest; }
        }

        protected internal override TDateTime GetDateVariable(int Index)
        {
            // Reuses the string variable at the same index and parses it with HTTPApp.ParseDate.
            // An empty value gives -1, matching the response's "unset" convention.
            string s = GetStringVariable(Index);
            if (!string.IsNullOrEmpty(s))
            {
                return HTTPApp.ParseDate(s);
            }
            else
            {
                return -1;
            }
        }

        protected internal override int GetIntegerVariable(int Index)
        {
            // An empty value gives -1; any other value is converted with StrToInt.
            string s = GetStringVariable(Index);
            int i;
            if (string.IsNullOrEmpty(s))
            {
                i = -1;
            }
            else
            {
                i = SysUtils.StrToInt(s);
            }
            return i;
        }

        internal HttpContext httpContext;
        public TDotNETRequest(HttpContext AHTTPContext)
        {
            // Both fields are assigned before UpdateMethodType runs, so that call sees a populated
            // request.
            httpRequest = AHTTPContext.Request;
            httpContext = AHTTPContext;
            UpdateMethodType();
        }

        [Browsable(false)]
        public HttpContext Context
        {
            get { return httpContext; }
        }

        /// <summary>
        /// Returns the first value of the named server variable, or "" when the variable is absent.
        /// </summary>
        public override string GetFieldByName(string Name)
        {
            string result = "";
            if (HTTPRequest.ServerVariables.GetValues(Name) != null)
            {
                result = HTTPRequest.ServerVariables.GetValues(Name)[0];
            }
            return result;
        }

        /// <summary>
        /// First resizes Buffer to Count and keeps its existing bytes. It then reads up to Count
        /// bytes from the input stream and trims Buffer to the number actually read. For example,
        /// with Count 100 and 40 bytes available, Buffer ends at length 40 and 40 is returned.
        /// </summary>
        public override int ReadClient(ref byte[] Buffer, int Count)
        {
            byte[] resized = new byte[(Count < 0 ? 0 : Count)];
            if ((Buffer != null) && (Count > 0))
            {
                int dsti = Buffer.Length;
                if (dsti > Count)
                    dsti = Count;
                if (dsti > 0)
                    Array.Copy(Buffer, resized, dsti);
            }
            Buffer = resized;
            Count = HTTPRequest.InputStream.Read(Buffer, 0, Count);
            resized = new byte[(Count < 0 ? 0 : Count)];
            if ((Buffer != null) && (Count > 0))
            {
                int dsti = Buffer.Length;
                if (dsti > Count)
                    dsti = Count;
                if (dsti > 0)
                    Array.Copy(Buffer, resized, dsti);
            }
            Buffer = resized;
            // A zero-byte read, as at end of input, returns -1 instead of 0.
            return Count == 0 ? -1 : Count;
        }

        /// <summary>
        /// Each byte becomes one char with no encoding applied. For example, bytes 0x48 0x69 give
        /// "Hi". A -1 from ReadClient yields "".
        /// </summary>
        public override string ReadString(int Count)
        {
            string S = "";
            byte[] bTemp = null;
            int n = ReadClient(ref bTemp, Count);
            if (n > 0)
            {
                for (int i = 0; i < bTemp.Length; i++)
                    S = S + (char)bTemp[i];
            }
            else
                S = "";
            return S;
        }

        public override string TranslateURI(string URI)
        {
            // MapPath turns a virtual path into a physical file path on the server.
            return HTTPRequest.MapPath(URI);
        }

        /// <summary>
        /// Writing to the client through the request is a no-op here; output goes through
        /// TDotNETResponse and its HttpResponse. That is why these writes report false or 0.
        /// </summary>
        public override bool WriteHeaders(int StatusCode, string StatusString, string Headers)
        {

            return false;
        }

        public override bool WriteString(string AString)
        {
            return false;
        }

        public override int WriteClient(ref object Buffer, int Count)
        {
            return 0;
        }
    }
}
