using System;
using System.Collections.Generic;
using Torrerix.Base;
using Torrerix.Base.HTMLParser;
using Torrerix.Base.Jobs;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The rules of 006 that the import, the editor and the front API rest on.</summary>
    public class BaseTests
    {
        /// <summary>
        /// Rewrites relative src/href to their last path segment and url(...) in style content, as
        /// 003's HTMLImportProcessor2 does for an imported page; records the special tags it sees.
        /// </summary>
        class ImportLikeProcessor : IHTMLProcessor
        {
            bool _inStyle;
            public List<string> Specials = new List<string>();

            static string Last(string v)
            {
                int i = v.LastIndexOf('/');
                return i > -1 && i < v.Length - 1 ? v.Substring(i + 1) : v;
            }

            public void ProcessTag(HTMLTag tag)
            {
                string name = tag.qName.ToLower();
                if (name == "style")
                {
                    _inStyle = !tag.IsEndTag();
                    return;
                }
                foreach (HTMLAttr att in tag.attributes)
                {
                    string q = att.qName.ToLower();
                    Uri u;
                    if ((q == "src" || q == "href") && Uri.TryCreate(att.GetValue(), UriKind.Relative, out u))
                        att.SetValue(Last(att.GetValue()));
                }
            }

            public string ProcessContent(string content)
            {
                return _inStyle ? content.Replace("url(img/", "url(") : content;
            }

            public string ProcessSpecialTag(string specialTag)
            {
                Specials.Add(specialTag);
                return specialTag;
            }
        }

        [Theory]
        // relative links rewritten, each attribute keeping its quote; absolute links and other attributes untouched
        [InlineData("<p><IMG SRC='img/a b.png' alt=\"x/y\"><a href=docs/b.html class=c>t</a><a href=\"http://h/x/y.html\">u</a></p>",
                    "<p><IMG SRC='a b.png' alt=\"x/y\"><a href=\"b.html\" class=c>t</a><a href=\"http://h/x/y.html\">u</a></p>")]
        // unchanged markup comes back byte for byte: odd spacing, valueless and unquoted attributes, empty tags, a bare "<", entities
        [InlineData("<!DOCTYPE html>\r\n<html><BODY onload = 'f()'  checked>a < b &amp; <br/><input type=text disabled /></p></BODY></html>", null)]
        // script and style are raw text: tags inside them are not tags; style content reaches ProcessContent whole
        [InlineData("<script>if (a<b) document.write(\"<img src='q/r.png'>\");</script><style>p{background:url(img/x.png)}</style><p>url(img/y)</p>",
                    "<script>if (a<b) document.write(\"<img src='q/r.png'>\");</script><style>p{background:url(x.png)}</style><p>url(img/y)</p>")]
        // comments are special tags: markup inside them is left alone
        [InlineData("<!-- <img src=\"x/y.png\"> --><img src=\"x/z.png\">", "<!-- <img src=\"x/y.png\"> --><img src=\"z.png\">")]
        public void ParseAndProcessRewritesLinksAndKeepsTheRest(string html, string expected)
        {
            ImportLikeProcessor p = new ImportLikeProcessor();
            Assert.Equal(expected ?? html, new HTMLParser(html).ParseAndProcess(p));
            if (html.StartsWith("<!--"))
                Assert.Equal(new[] { "<!-- <img src=\"x/y.png\"> -->" }, p.Specials);
            if (html.StartsWith("<!DOCTYPE"))
                Assert.Equal(new[] { "<!DOCTYPE html>" }, p.Specials);
        }

        [Fact]
        public void ParseToDOMFindsImagesAndWritesBackChangedSources()
        {
            // As the editor's image pasting walks it: nested, unclosed and void elements, an end
            // tag that closes nothing, an image in a comment that is no element.
            string html = "<html><body><div><p>x<table><tr><td><IMG src=\"C:/my pics/a.png\" border=0></td></tr></table>"
                + "</span><p><img alt='' src='../b.gif'/><!-- <img src=\"c.png\"> --></div><script>var s='<img src=d.png>';</script></body></html>";
            HTMLDocument doc = new HTMLParser(html).ParseToDOM();
            HTMLNodeList nl = doc.GetElementsByTagName("img");
            Assert.Equal(2, nl.GetLength());
            foreach (int i in new[] { 0, 1 })
                foreach (HTMLAttr a in ((HTMLElement)nl.Item(i)).getStartTag().attributes)
                    if (a.qName.ToLower() == "src")
                        a.SetValue(TextUtils.EscapeIWSIdentifier(a.GetValue().Substring(a.GetValue().LastIndexOf('/') + 1)));
            Assert.Equal(html.Replace("C:/my pics/a.png", "a.png").Replace("'../b.gif'", "'b.gif'"), doc.GetOuterHTML());
            Assert.Equal(1, doc.GetElementsByTagName("TD").GetLength());
        }

        [Fact]
        public void StatusConstantsAreFreshAndCheckThrowsTheStatus()
        {
            // Callers set Message/Result on what they read (HandleException, InvokeCommand).
            Status e = Status.ERROR;
            e.Message = "changed";
            Status ok = Status.OK;
            ok.Result = 5;
            Assert.Equal("Error", Status.ERROR.Message);
            Assert.Null(Status.OK.Result);
            Assert.True(Status.OK.IsOK);

            Status.OK.Check();
            foreach (Status s in new[] { e, Status.INTERNAL_ERROR, new Status(StatusCode.NotAuthenticated, "login") })
            {
                CoreException ex = Assert.Throws<CoreException>(() => s.Check());
                Assert.Same(s, ex.Status);
                Assert.Equal(s.Message, ex.Message);
            }
        }

        [Fact]
        public void FromExceptionKeepsCoreStatusAndMakesOthersInternal()
        {
            // HandleException shows a CoreException's status unless it is an internal error.
            CoreException core = CoreException.Error("Please check your clock, timezone and date.");
            Status s = Status.FromException(core);
            Assert.Same(core.Status, s);
            Assert.False(s.IsOK);
            Assert.False(s.IsInternalError);
            Assert.Equal(StatusCode.Error, s.Code);
            Assert.Equal("Please check your clock, timezone and date.", s.Message);

            InvalidOperationException other = new InvalidOperationException("boom");
            Status i = Status.FromException(other);
            Assert.True(i.IsInternalError);
            Assert.Equal("boom", i.Message);
            Assert.Same(other, i.Exception);
            Assert.True(((CoreException)Record.Exception(() => i.Check())).Status.IsInternalError);
        }

        class Monitor : IProgressMonitor
        {
            public void BeginTask(string name, int totalWork) { }
            public void Worked(int work) { }
            public void Done() { }
        }

        [Theory]
        [InlineData("result", null)]
        [InlineData("core", StatusCode.NotAuthenticated)]
        [InlineData("other", StatusCode.InternalError)]
        public void JobRunsItsHandlerAsExecAsyncCommandDoes(string outcome, StatusCode? failure)
        {
            foreach (Monitor given in new[] { new Monitor(), null })
            {
                object seenArg = null;
                IProgressMonitor seenMonitor = null;
                JobHandler handler = delegate(object argument, IProgressMonitor monitor)
                {
                    seenArg = argument;
                    seenMonitor = monitor;
                    monitor.BeginTask("Accessing Repository", 1);
                    monitor.Done();
                    if (outcome == "core")
                        throw new CoreException(new Status(StatusCode.NotAuthenticated, "not logged in"));
                    if (outcome == "other")
                        throw new InvalidOperationException("broken");
                    Status st = Status.OK;
                    st.Result = 42;
                    return st;
                };
                Job job = new Job("Working...", handler, given);
                object[] args = { "GetSomething", 7 };
                job.Schedule(args);

                // ExecAsyncCommand keeps job.ProgressMonitor for the commands: it must be the one
                // the handler got, never null.
                Assert.Same(args, seenArg);
                Assert.NotNull(seenMonitor);
                Assert.Same(job.ProgressMonitor, seenMonitor);
                if (given != null)
                    Assert.Same(given, seenMonitor);

                if (failure == null)
                {
                    job.Status.Check();
                    Assert.Equal(42, job.Status.Result);
                }
                else
                {
                    CoreException ex = Assert.Throws<CoreException>(() => job.Status.Check());
                    Assert.Equal(failure.Value, ex.Status.Code);
                }
            }
        }
    }
}
