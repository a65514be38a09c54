using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using Torrerix.Intraweb;
using Xunit;

namespace Backend.Tests.Framework.Lib
{
    /// <summary>
    /// The scripts and markup 001's controls write out for the browser, run without the server.
    /// </summary>
    public class FrameworkScriptTests
    {
        /// <summary>A session for the given browser, made without the server that would start one.</summary>
        class AppProbe : IWApplication
        {
            AppProbe() : base(Browser.brIE, "", "", "", "", "", null, "") { }

            public static AppProbe For(Browser ABrowser)
            {
                AppProbe LApp = (AppProbe)FormatterServices.GetUninitializedObject(typeof(AppProbe));
                LApp.FBrowser = ABrowser;
                LApp.FWAPClient = new WAPClient();
                return LApp;
            }

            public void EndSession() { FTerminated = true; }
        }

        internal static Component40Context ContextFor(TPlatformComponent AComponent, IWApplication AApp)
        {
            return new Component40Context(AComponent, new ContainerContext(AApp), new PageContext40(AApp));
        }

        internal static string InternalText(Component40Context AContext, string AField)
        {
            return (string)typeof(Component40Context).GetField(AField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AContext);
        }

        class RegionProbe : Region
        {
            public HTMLTag Render(BaseHTMLComponentContext AContext) { return RenderHTML(AContext); }
        }

        class ImageProbe : ImageFile
        {
            public void Hook(PageContext40 AContext, ScriptEvents AEvents) { HookEvents(AContext, AEvents); }
        }

        class LayoutProbe : LayoutMgrForm
        {
            public LayoutProbe() { SetAllowFrames(true); }
        }

        class FormProbe : Form
        {
            public MarkupLanguageTag PostRender(MarkupLanguageTag ATag, BaseComponentContext AContext, TPlatformComponent AComponent)
            {
                return DoPostRenderProcessing(ATag, AContext, AComponent);
            }
        }

        class TimerProbe : Timer
        {
            public TimerProbe(string AName) { Name = AName; }
            public void Render(BaseHTMLComponentContext AContext) { RenderScripts(AContext); }
        }

        /// <summary>Each timer on a page clicks its own element when its time is up, not the last
        /// timer's.</summary>
        [Fact]
        public void Timers_EachClickTheirOwnElement()
        {
            AppProbe LApp = AppProbe.For(Browser.brIE);
            TimerProbe LFirst = new TimerProbe("TimerA");
            TimerProbe LSecond = new TimerProbe("TimerB");
            Component40Context LContext = ContextFor(LFirst, LApp);

            LFirst.Render(LContext);
            LSecond.Render(LContext);

            string LCode = InternalText(LContext, "lastInitCode");
            foreach (TimerProbe LTimer in new[] { LFirst, LSecond })
            {
                Assert.Contains(" UpdateInt" + LTimer.HTMLName + "();\", 1000); function UpdateInt" + LTimer.HTMLName +
                    "(){document.getElementById('" + LTimer.HTMLName + "').click();}", LCode);
            }
        }

        /// <summary>A running timer redrawn in a partial update keeps its timeout on its element,
        /// where the script of a disabled timer clears it.</summary>
        [Fact]
        public void Timer_PartialUpdateKeepsItsTimeoutOnItsElement()
        {
            AppProbe LApp = AppProbe.For(Browser.brIE);
            LApp.IsPartialUpdate = true;
            TimerProbe LTimer = new TimerProbe("TimerA");
            Component40Context LContext = ContextFor(LTimer, LApp);

            LTimer.Render(LContext);

            Assert.StartsWith("document.getElementById('" + LTimer.HTMLName + "').timeoutId = setTimeout(", InternalText(LContext, "updateInitCode"));
        }

        /// <summary>A script event item made again from its property values, or from the instance
        /// descriptor the designer writes to code, keeps its event and code.</summary>
        [Fact]
        public void ScriptEventsItem_IsMadeAgainWithItsEventAndCode()
        {
            ScriptEventsItemConverter LConverter = new ScriptEventsItemConverter();
            TDotNetStringList LCode = new TDotNetStringList();
            LCode.Add("alert(1);");
            Hashtable LValues = new Hashtable();
            LValues["Event"] = "onclick";
            LValues["EventCode"] = LCode;

            ScriptEventsItem LItem = (ScriptEventsItem)LConverter.CreateInstance(null, LValues);
            ScriptEventsItem LCopy = (ScriptEventsItem)((InstanceDescriptor)LConverter.ConvertTo(LItem, typeof(InstanceDescriptor))).Invoke();

            Assert.Equal("onclick", LItem.Event);
            Assert.Equal("onclick", LCopy.Event);
            Assert.Equal(LCode.Text, LCopy.EventCode.Text);
        }

        /// <summary>A region on a form layout sets its own left border width and left margin in two
        /// closed statements of the init script.</summary>
        [Fact]
        public void Region_FormLayoutInitScriptSetsItsWidthAndMargin()
        {
            Region LRegion = new Region();
            LRegion.Name = "RegionA";
            Component40Context LContext = ContextFor(LRegion, AppProbe.For(Browser.brIE));
            LContext.ContainerContext.LayoutManager = new LayoutProbe();

            ((IIWHTML40Component)LRegion).RenderScripts(LContext);

            string LControl = LRegion.get_HTMLName() + Torrerix.Intraweb.Units.WebUnit.IW_ControlNumber;
            Assert.EndsWith(LControl + ".wleft = 1;" + LControl + ".leftmargin = 1;", ((PageContext40)LContext.PageContext).IWCLInitProc);
        }

        /// <summary>A region with a splitter starts its drag with a call the browser can parse.</summary>
        [Fact]
        public void Region_SplitterStartsDragWithCommaSeparatedArguments()
        {
            RegionProbe LRegion = new RegionProbe();
            LRegion.SplitterPosition = SplitterPosition.spLeft;

            HTMLTag LTag = LRegion.Render(ContextFor(LRegion, AppProbe.For(Browser.brIE)));

            Assert.Equal("StartDrag(event,1,this)", LTag.Params.get_Values("onmousedown"));
        }

        /// <summary>An image with a mouse-down handler writes a click script whose parentheses
        /// pair up.</summary>
        [Fact]
        public void Image_MouseDownClickScriptHasBalancedParentheses()
        {
            ImageProbe LImage = new ImageProbe();
            LImage.OnMouseDown += (ASender, AX, AY) => { };
            ScriptEvents LEvents = new ScriptEvents(null);

            LImage.Hook(new PageContext40(AppProbe.For(Browser.brIE)), LEvents);

            string LScript = LEvents.get_Values("click");
            Assert.Contains("SubmitClick", LScript);
            Assert.Equal(LScript.Split('(').Length, LScript.Split(')').Length);
        }

        /// <summary>A WAP grid cell with a width and height closes both attribute values.</summary>
        [Fact]
        public void GridCellWAP_ClosesItsWidthAndHeightValues()
        {
            GridCellWAP LCell = new GridCellWAP(null);
            LCell.Width = "20";
            LCell.Height = "10";
            AppProbe LApp = AppProbe.For(Browser.brWAP);
            GridWAP LGrid = new GridWAP();

            WAPTag LTag = LCell.RenderSelf(LGrid, 0, 0,
                new BaseWAPComponentContext(LGrid, new ContainerContext(LApp), new PageContextWAP(LApp)), "x");

            Assert.True(LTag.Params.IndexOf(" width=\"20\"") >= 0);
            Assert.True(LTag.Params.IndexOf(" height=\"10\"") >= 0);
        }

        /// <summary>A WAP grid cell takes an empty width and height, as a new cell has, so one cell
        /// can be assigned to another.</summary>
        [Fact]
        public void GridCellWAP_TakesAnEmptySizeFromAnotherCell()
        {
            GridCellWAP LCell = new GridCellWAP(null);
            LCell.Width = "20";

            LCell.Assign(new GridCellWAP(null));

            Assert.Equal("", LCell.Width);
        }

        /// <summary>A framed control redrawn in a partial update is placed and sized by a style with
        /// left, top, width and height, each in pixels.</summary>
        [Fact]
        public void Form_PartialUpdateFramePlacesAndSizesTheControl()
        {
            AppProbe LApp = AppProbe.For(Browser.brIE);
            LApp.IsPartialUpdate = true;
            // a session that is ending writes no control scripts, whose formats use hidden text
            LApp.EndSession();
            FormProbe LForm = new FormProbe();
            TextArea LText = new TextArea();
            LText.UseFrame = true;
            LText.SetBounds(10, 20, 30, 40);
            ContainerContext LContainer = new ContainerContext(LApp);
            LContainer.LayoutManager = new LayoutProbe();
            TGetWebApplicationThreadVar LOldApp = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar;
            Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar = () => LApp;
            try
            {
                HTMLTag LFrame = (HTMLTag)LForm.PostRender(new HTMLTag("textarea", null, 0),
                    new Component40Context(LText, LContainer, new PageContext40(LApp)), LText);

                Assert.Contains("position: absolute; left: 10px; top: 20px; width: 30px; height: 40px;", LFrame.Params.Text);
            }
            finally
            {
                Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar = LOldApp;
            }
        }
    }
}
