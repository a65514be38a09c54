/*
 * Renders a web control into HTML, CSS and JavaScript. GetHTMLLeft and GetHTMLTop work out the
 * element's position, correcting for a Region parent's border and the current browser. RenderStyle
 * builds the inline CSS string from the layout manager's style plus z-index, size, clip, font and
 * cursor. RenderScripts emits the JavaScript that registers the element, its visibility, its
 * alignment and anchors, and its script events. FScriptEvents is created in the constructor and
 * freed in Dispose, and RenderScripts renders a fresh copy of it on each call. The nested factory
 * builds instances and keeps one shared factory object, created when the factory class is first
 * initialised.
 */
using System;
using Elrevia.Vcl;
using System.Drawing;
using Elrevia.Delphi;
using Torrerix.Intraweb.Units;
using Elrevia.Delphi;
using Torrerix.Intraweb;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb
{
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.Control")]
    public class HTMLControlImplementation : BaseHTMLControlImplementation
    {
        /// <summary>
        /// Flag returned by GetRenderSize.
        /// </summary>
        protected internal bool FRenderSize;
        /// <summary>
        /// Stored by SetZIndex and returned by GetZIndex.
        /// </summary>
        protected internal int FZIndex;
        /// <summary>
        /// Stored by setClip and returned by getClip.
        /// </summary>
        protected internal bool FClip;
        /// <summary>
        /// Stored by SetCursor and returned by GetCursor.
        /// </summary>
        protected internal IWCursor FCursor;
        /// <summary>
        /// Owned by this instance: it is created in the constructor and freed in Dispose.
        /// SetScriptEvents copies into it instead of replacing the reference.
        /// </summary>
        protected internal ScriptEvents FScriptEvents;
        /// <summary>
        /// Set to true by the constructor and changed only through set_SupportsPartial.
        /// </summary>
        protected internal bool FSupportsPartial;
        public HTMLControlImplementation(TPlatformComponent AControl)
            : base(AControl)
        {
            FScriptEvents = new ScriptEvents(AControl);
            FSupportsPartial = true;
        }
        
        /// <summary>
        /// The Disposed_ guard makes a second call do nothing, so the script events are freed at
        /// most once. They are freed before the base class is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                // FreeAndNil takes an object by reference, so a local object variable is passed
                // and the result is cast back. This leaves FScriptEvents null afterwards.
                object scriptEvents = FScriptEvents;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref scriptEvents);
                FScriptEvents = scriptEvents as ScriptEvents;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns Control.Left unchanged unless the parent is a Region. In that case it subtracts
        /// the region's border width, doubled for browsers from brIE4 up to but not including
        /// brOpera5 in enum order, and subtracts one more pixel on Safari. Example: Left 10 and
        /// PixelWidth 2 in that IE range give 10 - 2*2 = 6.
        /// </summary>
        public int GetHTMLLeft()
        {
            int Result;
            NETBaseControl parent;
            parent = Control.Parent;
            if ((object)parent != null && parent is Region)
            {
                Result = Control.Left;
                Browser browser;
                // The browser comes from the web application returned by the thread-variable
                // accessor, so the result depends on the request being served on this thread.
                browser = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar().Browser;
                if (browser == Browser.brSafari)
                {
                    Result = Result - 1;
                }
                int borderFactor = 1;
                browser = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar().Browser;
                // This range test relies on the declaration order of the Browser enum.
                if (browser >= Browser.brIE4 && browser < Browser.brOpera5)
                {
                    borderFactor = 2;
                }
                Region TempRegion;
                TempRegion = (Region)Control.Parent;
                Result = Result - borderFactor * TempRegion.BorderOptions.PixelWidth;
            }
            else
            {
                Result = Control.Left;
            }
            return Result;
        }

        /// <summary>
        /// Same calculation as GetHTMLLeft but applied to Control.Top. Example: Top 20 on Safari
        /// with a 1-pixel border and factor 1 gives 20 - 1 - 1 = 18.
        /// </summary>
        public int GetHTMLTop()
        {
            int Result;
            NETBaseControl parent;
            parent = Control.Parent;
            if ((object)parent != null && Control.Parent is Region)
            {
                Result = Control.Top;
                Browser browser;
                browser = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar().Browser;
                if (browser == Browser.brSafari)
                {
                    Result = Result - 1;
                }
                int borderFactor = 1;
                browser = Torrerix.Intraweb.Units.Application.GGetWebApplicationThreadVar().Browser;
                if (browser >= Browser.brIE4 && browser < Browser.brOpera5)
                {
                    borderFactor = 2;
                }
                Region TempRegion;
                TempRegion = (Region)Control.Parent;
                Result = Result - borderFactor * TempRegion.BorderOptions.PixelWidth;
            }
            else
            {
                Result = Control.Top;
            }
            return Result;
        }
        
        /// <summary>
        /// Uses the font's own CSS class when the control supports IIWHTML40Control and that class
        /// is non-empty. Otherwise it falls back to a class name generated from HTMLName, for
        /// example "Btn" gives "Btn_pagelayout_settings_Font_nvw".
        /// </summary>
        public string RenderCSSClass(BaseHTMLComponentContext AComponentContext)
        {
            string Result;
            if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(Control, typeof(IIWHTML40Control).TypeHandle))
            {
                string cssStyle = Font.CSSStyle;
                if (cssStyle != null && cssStyle.Length > 0)
                {
                    Result = Font.CSSStyle;
                }
                else
                {
                    Result = HTMLName + "_pagelayout_settings_Font_nvw";
                }
            }
            else
            {
                Result = HTMLName + "_pagelayout_settings_Font_nvw";
            }
            return Result;
        }
        
        /// <summary>
        /// Expects AComponentContext.PageContext to be a PageContext40. Otherwise the as-cast
        /// yields null and the first AddToJavaScriptOnce call throws a NullReferenceException.
        /// </summary>
        public void RenderScripts(BaseHTMLComponentContext AComponentContext)
        {
            string classSelector = default(string);
            PageContext40 pageContext;
            bool visible;
            TAnchors anchors;
            TAlign align;
            ScriptEvents tempScriptEvents;
            // The owner is "rClear" for top-level controls, otherwise the parent's embedded name
            // (see BCOwnerID). The element is stored both in a variable named after HTMLName and
            // on that owner.
            string ownerID = BCOwnerID(Control);
            string tempString;
            pageContext = AComponentContext.PageContext as PageContext40;
            pageContext.AddToJavaScriptOnce("   function r" + HTMLName + "_Resize()");
            pageContext.AddToIWCLInitProc(HTMLName + " = " + ownerID + "['" + HTMLName + "'] = document.getElementById('" + HTMLName + "');");
            pageContext.AddToIWCLInitProc("\t\tvar " + HTMLName + ";");
            // A control that does not support IIWBaseControl is treated as visible.
            visible = true;
            if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(Control, typeof(IIWBaseControl).TypeHandle))
            {
                visible = Torrerix.Intraweb.Units.BaseInterfaces.BaseControlInterface(Control).Visible;
            }
            // A partial update sends code to the update init proc that looks the element up again.
            // It sets cleared to the inverse of visibility and records the element's position and
            // size. A full page load instead adds a component descriptor to the IWCL init proc.
            if (pageContext.WebApplication.IsPartialUpdate)
            {
                tempString = "\t\tvar " + HTMLName + ";" + Torrerix.Intraweb.Units.Utils.DebugEOL;
                tempString = tempString + "\t\t" + HTMLName + " = document.getElementById('" + HTMLName + "');cleared=" + Torrerix.Intraweb.Units.SWSystem.iif(visible, "false", "true") + ";" + Torrerix.Intraweb.Units.Utils.DebugEOL;
                tempString = tempString + "\t\t" + HTMLName + ".cleared=" + Torrerix.Intraweb.Units.SWSystem.iif(visible, "false", "true") + ";" + Torrerix.Intraweb.Units.Utils.DebugEOL;
                IIWHTML40Control Helper;
                Helper = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(Control);
                // Format fills the %d placeholders in order. Example: Btn at 10,20 sized 80x25
                // gives "Btn.attribs={left:10,top:20,width:80,height:25};".
                string formatString = "\t\t" + Helper.HTMLName + ".attribs=" + "{left:%d,top:%d,width:%d,height:%d};";
                object[] formatArgs = new object[4];
                formatArgs[0] = Helper.HTMLLeft;
                formatArgs[1] = Helper.HTMLTop;
                formatArgs[2] = Helper.HTMLWidth;
                formatArgs[3] = Helper.HTMLHeight;
                tempString = tempString + Elrevia.Vcl.Units.SysUtils.Format(formatString, formatArgs) + Torrerix.Intraweb.Units.Utils.DebugEOL;
                tempString = tempString + "\r\n";
                pageContext.AddToUpdateInitProc(tempString);
            }
            else
            {
                tempString = "{id:iwcomponenttag,types:[iw," + HTMLName + "],loaders:iwcomponentloader,attribs:{id:\"" + HTMLName + "\",cleared:" + Torrerix.Intraweb.Units.SWSystem.iif(visible, "false", "true") + "}}";
                pageContext.AddToIWCLInitProc(tempString);
            }
            // Alignment and anchor script is emitted only under a form layout manager or an HTML
            // template processor.
            BaseLayoutComponent layoutManager = AComponentContext.ContainerContext.LayoutManager;
            if (layoutManager is LayoutMgrForm || AComponentContext.ContainerContext.LayoutManager is TemplateProcessorHTML)
            {
                align = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(Control).Align;
                anchors = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(Control).Anchors;
                // Skipped for the default of no alignment with anchors exactly left and top.
                // Example: alNone with akLeft|akRight emits align "noalign" with
                // "left:1,right:1,".
                if (align != TAlign.alNone || anchors != (TAnchors.akLeft | TAnchors.akTop))
                {
                    // Align values not listed here leave classSelector null, which C# concatenates
                    // as an empty string.
                    switch (align)
                    {
                        case TAlign.alClient:
                            classSelector = "client";
                            break;
                        case TAlign.alNone:
                            classSelector = "noalign";
                            break;
                        case TAlign.alTop:
                            classSelector = "top";
                            break;
                        case TAlign.alLeft:
                            classSelector = "left";
                            break;
                        case TAlign.alRight:
                            classSelector = "right";
                            break;
                        case TAlign.alBottom:
                            classSelector = "bottom";
                            break;
                        default:
                            break;
                    }
                    pageContext.AddToIWCLInitProc("_V6_addclientalign({id:\"" + HTMLName + "\",calign:{align:\"" + classSelector + "\"," + "left:\"0%\"," + "control:" + HTMLName + ","
                        + Torrerix.Intraweb.Units.SWSystem.iif((anchors & TAnchors.akLeft) != 0, "left:1,", "")
                        + Torrerix.Intraweb.Units.SWSystem.iif((anchors & TAnchors.akRight) != 0, "right:1,", "")
                        + Torrerix.Intraweb.Units.SWSystem.iif((anchors & TAnchors.akTop) != 0, "top:1,", "")
                        + Torrerix.Intraweb.Units.SWSystem.iif((anchors & TAnchors.akBottom) != 0, "bottom:1,", "")
                        + "}});");
                }
            }
            pageContext.AddToIWCLInitProc("\r\n");
            // The events are rendered from a copy of FScriptEvents, so HookEvents and RenderEvents
            // work on the copy rather than the stored set.
            tempScriptEvents = new ScriptEvents(Control);
            // The finally block frees the copy even if hooking, hinting or rendering throws.
            try
            {
                tempScriptEvents.Assign(FScriptEvents);
                IIWHTML40Control Interface;
                Interface = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(Control);
                Interface.HookEvents(pageContext, tempScriptEvents);
                Interface.HintEvents(AComponentContext.HTMLTag);
                tempScriptEvents.RenderEvents(pageContext);
            }
            finally
            {
                object scriptEvents = tempScriptEvents;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref scriptEvents);
                tempScriptEvents = scriptEvents as ScriptEvents;
            }
        }
        
        /// <summary>
        /// Builds inline CSS: the layout manager's style comes first, then z-index, size, clip,
        /// font and cursor from the control's HTML40 interface.
        /// </summary>
        public string RenderStyle(BaseHTMLComponentContext AComponentContext)
        {
            string tempString = default(string);
            PageContext40 pageContext;
            IIWHTML40Control tempThis;
            if (AComponentContext.ContainerContext != null && (object)AComponentContext.ContainerContext.LayoutManager != null)
            {
                ContainerLayout ContainerContextExtension;
                // If the layout manager is not a ContainerLayout, the as-cast yields null and the
                // next call throws.
                ContainerContextExtension = AComponentContext.ContainerContext.LayoutManager as ContainerLayout;
                tempString = ContainerContextExtension.RenderStyle(Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLControlInterface(Control));
            }
            tempThis = Torrerix.Intraweb.Units.HTML40Interfaces.HTML40ControlInterface(Control);
            pageContext = AComponentContext.PageContext as PageContext40;
            // A control without the HTML40 interface gets only the layout manager's style.
            if (tempThis == null)
            {
                return tempString;
            }
            // ZIndex is offset by 100, so z-index is written whenever ZIndex is not -100. Example:
            // ZIndex 0 gives "z-index:100;".
            int zIndex = tempThis.ZIndex + 100;
            string zS = System.Convert.ToString(zIndex);
            tempString = tempString + Torrerix.Intraweb.Units.SWSystem.iif(zIndex != 0, "z-index:" + zS + ";", "");
            // When the font supplies its own CSS class and RenderSize is off, the method returns
            // here. Size, clip, font and cursor are then left to that class.
            if (!string.IsNullOrEmpty(tempThis.WebFont.CSSStyle) && !tempThis.RenderSize)
            {
                return tempString;
            }
            // Size is written unless the control is a CustomControl with AutoSize on and
            // RenderSize is off.
            bool sizeFixed = true;
            if ((object)Control is CustomControl)
            {
                sizeFixed = !((CustomControl)(object)Control).AutoSize;
            }
            if (tempThis.RenderSize || sizeFixed)
            {
                string nub = System.Convert.ToString(tempThis.HTMLWidth);
                string nuh = System.Convert.ToString(tempThis.HTMLHeight);
                tempString = tempString + "width:" + nub + "px;" + "height:" + nuh + "px;";
            }
            string clipWidth = System.Convert.ToString(tempThis.HTMLWidth);
            string clipHeight = System.Convert.ToString(tempThis.HTMLHeight);
            if (tempThis.Clip)
            {
                // The clip rect values are in top, right, bottom, left order. Example: 80x25 gives
                // "clip:rect(0px 80px 25px 0px);".
                tempString = tempString + "clip:rect(0px " + clipWidth + "px " + clipHeight + "px" + " 0px);";
            }
            // The font style is tailored to the current browser, with brIE used when there is no
            // page context or web application.
            if (pageContext != null && (object)pageContext.WebApplication != null)
            {
                tempString = tempString + tempThis.WebFont.FontToStringStyle(pageContext.WebApplication.Browser, null);
            }
            else
            {
                tempString = tempString + tempThis.WebFont.FontToStringStyle(Browser.brIE, null);
            }
            // crAuto writes no cursor property, leaving the browser default.
            if (tempThis.WebCursor != IWCursor.crAuto)
            {
                tempString = tempString + "cursor:";
                IWCursor tempCursor;
                tempCursor = tempThis.WebCursor;
                switch (tempCursor)
                {
                    case IWCursor.crDefault:
                        tempString = tempString + "default";
                        break;
                    case IWCursor.crPointer:
                        tempString = tempString + "pointer";
                        break;
                    case IWCursor.crSEResize:
                        tempString = tempString + "se-resize";
                        break;
                    case IWCursor.crSResize:
                        tempString = tempString + "s-resize";
                        break;
                    case IWCursor.crWResize:
                        tempString = tempString + "w-resize";
                        break;
                    case IWCursor.crSWResize:
                        tempString = tempString + "sw-resize";
                        break;
                    case IWCursor.crText:
                        tempString = tempString + "text";
                        break;
                    case IWCursor.crNEResize:
                        tempString = tempString + "ne-resize";
                        break;
                    case IWCursor.crMove:
                        tempString = tempString + "move";
                        break;
                    case IWCursor.crEResize:
                        tempString = tempString + "e-resize";
                        break;
                    case IWCursor.crNWResize:
                        tempString = tempString + "nw-resize";
                        break;
                    case IWCursor.crNResize:
                        tempString = tempString + "n-resize";
                        break;
                    case IWCursor.crWait:
                        tempString = tempString + "wait";
                        break;
                    case IWCursor.crCrossHair:
                        tempString = tempString + "crosshair";
                        break;
                    case IWCursor.crHelp:
                        tempString = tempString + "help";
                        break;
                    default:
                        break;
                }
            }
            return tempString;
        }
        
        /// <summary>
        /// The while loop with break acts as an if. The result is delegated to CustomControl and is
        /// false for any other control type.
        /// </summary>
        public bool WantsSubmitValidation()
        {
            bool Result;
            Result = false;
            while (Control is CustomControl)
            {
                Result = ((CustomControl)Control).WantsSubmitValidation();
                break;
            }
            return Result;
        }
        
        /// <summary>
        /// Returns FRenderSize.
        /// </summary>
        public bool GetRenderSize()
        {
            bool Result;
            Result = FRenderSize;
            return Result;
        }
        
        /// <summary>
        /// Returns the stored value without the +100 offset that RenderStyle adds.
        /// </summary>
        public int GetZIndex()
        {
            int Result;
            Result = FZIndex;
            return Result;
        }
        
        /// <summary>
        /// Stores the value; RenderStyle adds 100 when it reads ZIndex through the interface.
        /// </summary>
        public void SetZIndex([System.Runtime.InteropServices.In] int AValue)
        {
            FZIndex = AValue;
        }

        /// <summary>
        /// Forces the class constructor of the Control unit to run before this class is used.
        /// </summary>
        static HTMLControlImplementation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.Control).TypeHandle);
        }

        /// <summary>
        /// Returns FClip.
        /// </summary>
        public bool getClip()
        {
            bool Result;
            Result = FClip;
            return Result;
        }
        
        /// <summary>
        /// Stores FClip.
        /// </summary>
        public void setClip([System.Runtime.InteropServices.In] bool AValue)
        {
            FClip = AValue;
        }
        
        /// <summary>
        /// Returns FCursor.
        /// </summary>
        public IWCursor GetCursor()
        {
            IWCursor Result;
            Result = FCursor;
            return Result;
        }
        
        /// <summary>
        /// Stores FCursor.
        /// </summary>
        public void SetCursor(IWCursor AValue)
        {
            FCursor = AValue;
        }
        
        /// <summary>
        /// Returns the owned instance itself, so changes made by callers affect later renders.
        /// </summary>
        public ScriptEvents GetScriptEvents()
        {
            ScriptEvents Result;
            Result = FScriptEvents;
            return Result;
        }
        
        /// <summary>
        /// Copies Value's contents with Assign, so the caller keeps ownership of Value and
        /// FScriptEvents stays owned here.
        /// </summary>
        public void SetScriptEvents([System.Runtime.InteropServices.In] ScriptEvents Value)
        {
            FScriptEvents.Assign(Value);
        }

        /// <summary>
        /// Returns FSupportsPartial.
        /// </summary>
        public bool get_SupportsPartial()
        {
            bool Result;
            Result = FSupportsPartial;
            return Result;
        }
        
        /// <summary>
        /// Stores FSupportsPartial.
        /// </summary>
        public void set_SupportsPartial(bool AValue)
        {
            FSupportsPartial = AValue;
        }
        
        /// <summary>
        /// Read-only wrapper over GetHTMLLeft, hidden from designer property browsers by
        /// Browsable(false).
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int HTMLLeft
        {
            get
            {
                int left;
                left = GetHTMLLeft();
                return left;
            }
        }
        
        /// <summary>
        /// Read-only wrapper over GetHTMLTop, also hidden from property browsers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int HTMLTop
        {
            get
            {
                int top;
                top = GetHTMLTop();
                return top;
            }
        }
        /// <summary>
        /// Picks the JavaScript owner object for a control. It returns "rClear" when there is no
        /// parent or the parent is an HTML40 form. Otherwise it returns the parent's HTMLName plus
        /// "_Embedded" when the parent supports IIWBaseComponent, and the parent's Name plus
        /// "_Embedded" when it does not. Example: a parent with HTMLName "Panel1" gives
        /// "Panel1_Embedded".
        /// </summary>
        private static string BCOwnerID(NETBaseControl AValue)
        {
            string Result;
            if ((object)AValue.Parent == null || Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(AValue.Parent, typeof(IIWHTML40Form).TypeHandle))
            {
                Result = "rClear";
            }
            else if (Torrerix.Intraweb.Units.BaseInterfaces.SupportsInterface(AValue.Parent, typeof(IIWBaseComponent).TypeHandle))
            {
                Result = Torrerix.Intraweb.Units.BaseHTMLInterfaces.BaseHTMLComponentInterface(AValue.Parent).HTMLName + "_Embedded";
            }
            else
            {
                Result = AValue.Parent.Name + "_Embedded";
            }
            return Result;
        }
        
        /// <summary>
        /// Metaclass-style factory that records the type it creates and its parent metaclass, and
        /// builds instances on request.
        /// </summary>
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class HTMLControlImplementationFactory : BaseHTMLControlImplementation.BaseHTMLControlImplementationMetaclass
        {
            
            public static Torrerix.Intraweb.HTMLControlImplementation.HTMLControlImplementationFactory SharedInstance;
            
            public HTMLControlImplementationFactory()
            {
                FInstanceTypeHandle = typeof(HTMLControlImplementation).TypeHandle;
                FClassParent = BaseHTMLControlImplementation.BaseHTMLControlImplementationMetaclass.Instance19;
            }

            /// <summary>
            /// Creates the shared factory first, then makes sure HTMLControlImplementation's own
            /// class constructor has run.
            /// </summary>
            static HTMLControlImplementationFactory()
            {
                SharedInstance = new Torrerix.Intraweb.HTMLControlImplementation.HTMLControlImplementationFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HTMLControlImplementation).TypeHandle);
            }
            
            /// <summary>
            /// Returns a new implementation bound to AControl on every call; instances are not
            /// reused.
            /// </summary>
            public override object CreateInstance(TPlatformComponent AControl)
            {
                object Result;
                Result = new HTMLControlImplementation(AControl);
                return Result;
            }
        }
    }
}
