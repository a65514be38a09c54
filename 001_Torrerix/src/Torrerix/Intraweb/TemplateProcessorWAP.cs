/*
 * Renders a WAP page from an HTML or WML template file, replacing embedded component tags with
 * each component's own markup. Process picks the template for the client's output type, lets the
 * OnBeforeProcess handler supply or swap the template stream, and hands it to ProcessStream.
 * ProcessStream walks the template with a TCopyParser, copying plain text and rewriting body, form
 * and component tags through the shared ControlRenderState. Component tags go through
 * RenderComponentTag, and unknown names go to the OnUnknownTag handler. Afterwards WML post fields
 * are spliced into the output, and the OnAfterProcess handler may replace the whole result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using DelphiSystem = Elrevia.Delphi.Units.System;
namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.TemplateProcessorWAPUnit")]
	[ToolboxBitmap(typeof(TemplateProcessorWAP), "TemplateProcessorWAP.bmp")]
	[ToolboxItem(true)]
	public class TemplateProcessorWAP : WapContainerLayout
	{
		/// <summary>
		/// When true, the form tag opens right after the body tag; when false, it is written at the
		/// body's end tag instead.
		/// </summary>
		protected internal bool FMasterFormTag;

		/// <summary>
		/// Owned by this component: created in InitControl, filled by copy in SetTemplates, freed
		/// in Dispose.
		/// </summary>
		protected internal TemplateFilesWAP FTemplates;

		protected internal TemplateLayoutWAPTagType FTagType;

		protected internal TIWUnknownTagEvent FOnUnknownTag;

		protected internal TIWTemplateProcessEvent FOnBeforeProcess;

		protected internal TIWTemplateProcessEvent FOnAfterProcess;

		public TemplateProcessorWAP()
		{
		}

		public TemplateProcessorWAP(TPlatformComponent AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Returns the text the OnUnknownTag handler puts in its by-ref result, or an empty string
		/// when no handler is assigned.
		/// </summary>
		protected internal string DoUnknownTag([In] string AName)
		{
			string result = "";
			if (this.get_OnUnknownTag() != null)
			{
				this.get_OnUnknownTag()(AName, ref result);
			}
			return result;
		}

		/// <summary>
		/// Copies the given settings into the existing owned instance rather than keeping the
		/// caller's object, so Dispose frees only what this component created.
		/// </summary>
		protected internal void SetTemplates([In] TemplateFilesWAP AValue)
		{
			this.FTemplates.Assign(AValue);
		}

		/// <summary>
		/// MasterFormTag defaults to true, so the form opens with the body unless a user changes
		/// it.
		/// </summary>
		protected internal override void InitControl()
		{
			base.InitControl();
			this.FMasterFormTag = true;
			this.FTemplates = new TemplateFilesWAP();
		}

		protected override void Dispose(bool ADispose)
		{
			object obj = this.FTemplates;
			SysUtils.FreeAndNil(ref obj);
			this.FTemplates = (obj as TemplateFilesWAP);
			base.Dispose(ADispose);
		}

		/// <summary>
		/// True only when the control is enabled and either a WML or an XHTML template file exists
		/// or an OnBeforeProcess handler is set to supply the template.
		/// </summary>
		public override bool Able()
		{
			bool result = false;
			if (this.Enabled)
			{
				if (!SysUtils.FileExists(this.TemplatePathname(WAPOutputTagType.wotWML)))
				{
					if (!SysUtils.FileExists(this.TemplatePathname(WAPOutputTagType.wotXHTMLMP)))
					{
						if (this.FOnBeforeProcess == null)
						{
							return result;
						}
					}
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Picks the owner type's name without its first character as a template base name; for
		/// owner type TMainForm that is MainForm, and if MainForm.html or MainForm.wml exists in
		/// the template directory both defaults are set to these names.
		/// </summary>
		public override void Process(RenderStream AStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			System.ComponentModel.Component component = TComponentHelper.get_Owner(this);
			string text = component.GetType().Name.Substring(1);
			if (Global.GServerController != null)
			{
				if (SysUtils.FileExists(Global.GServerController.TemplateDir + text + ".html")
					|| SysUtils.FileExists(Global.GServerController.TemplateDir + text + ".wml"))
				{
					this.FTemplates.DefaultWML = text + ".wml";
					this.FTemplates.DefaultXHTML = text + ".html";
				}
			}
			WAPOutputTagType tagType = APageContext.WebApplication.WAPClient.OutputTagType;
			TStream tStream;
			// No template file: only a stream supplied by the OnBeforeProcess handler is rendered,
			// and nothing is written if none is supplied.
			if (!SysUtils.FileExists(this.TemplatePathname(tagType)))
			{
				tStream = null;
				TIWTemplateProcessEvent tIWTemplateProcessEvent = this.FOnBeforeProcess;
				if (tIWTemplateProcessEvent != null)
				{
					this.get_OnBeforeProcess()(ref tStream);
				}
				if (tStream != null)
				{
					try
					{
						this.ProcessStream(AStream, tStream, AContainerContext, APageContext);
					}
					finally
					{
						object obj = tStream;
						SysUtils.FreeAndNil(ref obj);
						tStream = (obj as TStream);
					}
				}
			}
			else
			{
				// The handler may swap this stream through its ref argument; the finally block
				// frees whichever stream tStream holds at the end.
				tStream = new TFileStream(this.TemplatePathname(APageContext.WebApplication.WAPClient.OutputTagType), 32);
				try
				{
					if (this.FOnBeforeProcess != null)
					{
						this.get_OnBeforeProcess()(ref tStream);
					}
					this.ProcessStream(AStream, tStream, AContainerContext, APageContext);
					WAPClient wAPClient = APageContext.WebApplication.WAPClient;
					// RenderComponentTag gathers postfield markup in the WML context's PostFields
					// during rendering; here every copy of the fixed marker string in the output
					// is replaced with that markup.
					if (wAPClient.OutputTagType == WAPOutputTagType.wotWML)
					{
						string replaceWith = AStream.Extract();
						replaceWith = SysUtils.StringReplace(replaceWith, "5FE458AB24C24E29BF530FEEDD6F9555", (APageContext as PageContextWML).PostFields, TReplaceFlags.rfReplaceAll);
						AStream.Write(replaceWith);
					}
				}
				finally
				{
					object obj = tStream;
					SysUtils.FreeAndNil(ref obj);
					tStream = (obj as TStream);
				}
			}
			// The handler gets the output stream by ref; if it returns another stream, that
			// stream's content replaces the output and that stream is then freed.
			if (this.FOnAfterProcess != null)
			{
				tStream = AStream;
				this.get_OnAfterProcess()(ref tStream);
				if (!object.Equals(tStream, AStream))
				{
					try
					{
						AStream.Size = 0L;
						AStream.CopyFrom(tStream, 0L);
					}
					finally
					{
						tStream.Free();
					}
				}
			}
		}

		/// <summary>
		/// Reads the template token by token and writes to AStream. Plain text is copied unchanged,
		/// and tags are written again with their attributes. Body, form, title and component tags
		/// get special handling, all sharing the state in sC.
		/// </summary>
		public void ProcessStream(RenderStream AStream, TStream ATemplateStream, ContainerContext AContainerContext, BasePageContext APageContext)
		{
			ControlRenderState sC = default(ControlRenderState);
			sC.AContainerContext = AContainerContext;
			sC.AStream = AStream;
			if (APageContext.WebApplication.WAPClient.OutputTagType == WAPOutputTagType.wotWML)
			{
				sC.LContext = (APageContext as PageContextWML);
				sC.GWML = true;
			}
			else
			{
				sC.LContext = (APageContext as PageContextXHTMLMP);
				sC.GWML = false;
			}
			TCopyParser tCopyParser = new TCopyParser(ATemplateStream, sC.AStream);
			try
			{
				sC.LHeaderHasBeenWritten = false;
				bool terminated = false;
				// A terminated application still gets its body tags, but no form tags are written.
				if (Application.GGetWebApplicationThreadVar != null)
				{
					IWApplication webApplication = Application.GGetWebApplicationThreadVar();
					terminated = webApplication != null && webApplication.Terminated;
				}
				// This sets the property itself, so after one WML render MasterFormTag stays false
				// for later renders of this component.
				this.MasterFormTag = !sC.GWML && this.MasterFormTag;
				while (tCopyParser.Token != '\0')
				{
					switch (tCopyParser.Token)
					{
						case '<':
						{
							// With the ttwElrevia tag type, a tag starting with '<#' names a
							// component and ends at '>'.
							if (tCopyParser.SkipToken(true) == '#' && this.TagType == TemplateLayoutWAPTagType.ttwElrevia)
							{
								Utils.StreamWrite(sC.AStream, TemplateProcessorWAP.RenderComponentTag(this, ref sC, tCopyParser, '#', '>'));
								break;
							}
							string tagText = tCopyParser.TokenString();
							tagText = tagText + tCopyParser.SkipToToken('>');
							string attributes;
							// Splits the collected tag text at its first separator into tag name
							// and attribute text; without a separator the whole text is the name
							// and attributes stay empty.
							int separatorPos = DelphiSystem.Pos(StringDecryptor.DecryptString("", 1563001647), tagText);
							if (separatorPos <= 0)
							{
								attributes = "";
							}
							else
							{
								attributes = tagText.Substring(separatorPos);
								int newLength = separatorPos - 1;
								tagText = (newLength <= tagText.Length) ? tagText.Substring(0, newLength) : tagText.PadRight(newLength);
								attributes = SysUtils.StringReplace(attributes, StringDecryptor.DecryptString("", 1363687677), sC.LContext.URLBase + StringDecryptor.DecryptString("", 1375622487), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
							}
							bool isBodyTag;
							if (sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 971895094)) == 0)
							{
								isBodyTag = true;
							}
							else
							{
								isBodyTag = !sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 2000750441)) == 0;
							}
							// The body tag's attributes are parsed one by one and added to the
							// context's BodyTag, which is then rendered as an open tag in place of
							// the template's own tag.
							if (isBodyTag)
							{
								while ((attributes == null ? 0 : attributes.Length) > 0)
								{
									string attrValue = SysUtils.Trim(SWStrings.Fetch(ref attributes, StringDecryptor.DecryptString("", 1221795813), true, true));
									string attrName = SysUtils.Trim(SWStrings.Fetch(ref attrValue, StringDecryptor.DecryptString("", 1508687061), true, true));
									bool quoted = false;
									// A quoted value may contain separators: if the closing quote
									// is not in the fetched piece, the piece is put back and the
									// value is fetched again from the whole remaining attribute
									// text.
									if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 1124936690), attrValue) > 0)
									{
										quoted = true;
										SWStrings.Fetch(ref attrValue, StringDecryptor.DecryptString("", 1990741699), true, true);
										if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 67604568), attrValue) != 0)
										{
											attrValue = SWStrings.Fetch(ref attrValue, StringDecryptor.DecryptString("", 1740977724), true, true);
										}
										else
										{
											attributes = attrValue + attributes;
											attrValue = SWStrings.Fetch(ref attributes, StringDecryptor.DecryptString("", 1670590277), true, true);
										}
									}
									else if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 731291246), attrValue) > 0)
									{
										SWStrings.Fetch(ref attrValue, StringDecryptor.DecryptString("", 952050588), true, true);
										quoted = true;
										if (DelphiSystem.Pos(StringDecryptor.DecryptString("", 357173416), attrValue) != 0)
										{
											attrValue = SWStrings.Fetch(ref attrValue, StringDecryptor.DecryptString("", 1561214120), true, true);
										}
										else
										{
											attributes = attrValue + attributes;
											attrValue = SWStrings.Fetch(ref attributes, StringDecryptor.DecryptString("", 918375830), true, true);
										}
									}
									if (!string.IsNullOrEmpty(attrName))
									{
										// An explicitly quoted empty value is kept as a name-value
										// pair; an unquoted empty one becomes a bare attribute.
										if (!string.IsNullOrEmpty(attrValue) || quoted)
										{
											sC.LContext.BodyTag.AddStringParam(attrName, attrValue);
										}
										else
										{
											sC.LContext.BodyTag.Add(attrName);
										}
									}
								}
								// The head content goes out before the body if no earlier tag
								// wrote it.
								if (!sC.LHeaderHasBeenWritten)
								{
									TemplateProcessorWAP.WriteHeader(this, ref sC);
								}
								sC.LContext.BodyTag.ClosingTag = CloseTag.cbFalse;
								sC.LContext.BodyTag.Render(sC.AStream);
								tCopyParser.SkipToken(true);
								if (this.MasterFormTag && !terminated)
								{
									sC.LContext.FormTag.ClosingTag = CloseTag.cbFalse;
									if (sC.GWML)
									{
										if ((sC.LContext as PageContextWML).RenderFormTag)
										{
											sC.LContext.FormTag.Render(sC.AStream);
										}
									}
									else
									{
										// For XHTML the rendered form text has a fixed piece
										// replaced so a <p> opens right after the form tag,
										// matching the "</p></form>" written at the body end.
										string formText = sC.LContext.FormTag.Render();
										formText = SysUtils.StringReplace(formText, StringDecryptor.DecryptString("", 1621631126), "><p>", default(TReplaceFlags));
										Utils.StreamWrite(sC.AStream, formText);
									}
								}
								break;
							}
							bool isBodyEnd;
							if (sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 1613582375)) == 0)
							{
								isBodyEnd = true;
							}
							else
							{
								isBodyEnd = !sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 53782605)) == 0;
							}
							// At the body's end tag the form is closed, and without MasterFormTag
							// it is also opened here, so the hidden inputs that RenderComponentTag
							// added to FormTag during rendering are part of it.
							if (isBodyEnd)
							{
								if (!terminated)
								{
									if (!this.MasterFormTag)
									{
										sC.LContext.FormTag.ClosingTag = CloseTag.cbFalse;
										if (!sC.GWML)
										{
											string formText = sC.LContext.FormTag.Render();
											formText = SysUtils.StringReplace(formText, StringDecryptor.DecryptString("", 1245359961), "><p>", default(TReplaceFlags));
											Utils.StreamWrite(sC.AStream, formText);
										}
										else if ((sC.LContext as PageContextWML).RenderFormTag)
										{
											sC.LContext.FormTag.Render(sC.AStream);
										}
									}
									if (!sC.GWML)
									{
										Utils.StreamWrite(sC.AStream, "</p></form>" + Utils.DebugEOL);
									}
									else if ((sC.LContext as PageContextWML).RenderFormTag)
									{
										Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 192786476) + Utils.DebugEOL);
									}
								}
								if (!sC.GWML)
								{
									Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 37824180));
								}
								else
								{
									Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 1175070516));
								}
								tCopyParser.SkipToken(true);
								break;
							}
							// This XHTML-only tag is written with a fixed replacement and also
							// triggers the head content if it is still pending.
							if (!sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 760666681)) == 0)
							{
								Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 1303761675));
								if (!sC.LHeaderHasBeenWritten)
								{
									TemplateProcessorWAP.WriteHeader(this, ref sC);
								}
								tCopyParser.SkipToken(true);
								break;
							}
							if (!sC.GWML && SysUtils.WideCompareText(tagText, StringDecryptor.DecryptString("", 328766741)) == 0)
							{
								string title = sC.LContext.Title;
								// With a context title, the template's own content and closing tag
								// are skipped and the title is written between fixed opening and
								// closing text; otherwise a fixed string replaces the tag.
								if ((title == null ? 0 : title.Length) > 0)
								{
									TemplateProcessorWAP.SkipClosingTag(tCopyParser);
									Utils.StreamWriteLn(sC.AStream, StringDecryptor.DecryptString("", 1007364781) + sC.LContext.Title + StringDecryptor.DecryptString("", 1524203655));
								}
								else
								{
									Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 1378404645));
									tCopyParser.SkipToken(true);
								}
								break;
							}
							// Any other tag is rebuilt from its name and attributes; Trim drops
							// the trailing separator when attributes is empty.
							Utils.StreamWrite(sC.AStream, StringDecryptor.DecryptString("", 1085023100) + SysUtils.Trim(tagText + StringDecryptor.DecryptString("", 890672995) + attributes) + StringDecryptor.DecryptString("", 364222));
							tCopyParser.SkipToken(true);
							break;
						}
						case '{':
						{
							// Reads the next two characters to check for a component tag opener;
							// such a tag is rendered only with the default tag type and must end
							// with '%' and '}'.
							string tagStart = tCopyParser.SkipTo(2);
							if (tagStart == StringDecryptor.DecryptString("", 313298266) && this.TagType == default(TemplateLayoutWAPTagType))
							{
								Utils.StreamWrite(sC.AStream, TemplateProcessorWAP.RenderComponentTag(this, ref sC, tCopyParser, '%', '}'));
							}
							else
							{
								TemplateProcessorWAP.CopyToken(tCopyParser);
							}
							break;
						}
						default:
							TemplateProcessorWAP.CopyToken(tCopyParser);
							break;
					}
				}
			}
			finally
			{
				object obj = tCopyParser;
				SysUtils.FreeAndNil(ref obj);
				tCopyParser = (obj as TCopyParser);
			}
		}

		/// <summary>
		/// With an empty default template name, derives one from the container name by removing its
		/// extension, e.g. container Main.html gives Main.html, and stores it only if that file
		/// exists. Returns the template directory plus the default name, which is just the
		/// directory when no name was found.
		/// </summary>
		public string TemplatePathname(WAPOutputTagType AClient)
		{
			string text;
			if (AClient != WAPOutputTagType.wotWML)
			{
				if (SysUtils.WideCompareText(this.Templates.DefaultXHTML, "") == 0)
				{
					if (this.Container != null)
					{
						text = SysUtils.StringReplace(this.Container.ContainerName(), ".html", "", default(TReplaceFlags));
					}
					else
					{
						text = "";
					}
					if (Global.GServerController != null)
					{
						if (SysUtils.FileExists(Global.GServerController.TemplateDir + text + ".html"))
						{
							this.FTemplates.DefaultXHTML = text + ".html";
						}
					}
				}
				return Global.GServerController.TemplateDir + this.FTemplates.DefaultXHTML;
			}
			if (SysUtils.WideCompareText(this.Templates.DefaultWML, "") == 0)
			{
				if (this.Container != null)
				{
					text = SysUtils.StringReplace(this.Container.ContainerName(), ".wml", "", default(TReplaceFlags));
				}
				else
				{
					text = "";
				}
				if (Global.GServerController != null && SysUtils.FileExists(Global.GServerController.TemplateDir + text + ".wml"))
				{
					this.FTemplates.DefaultWML = text + ".wml";
				}
			}
			return Global.GServerController.TemplateDir + this.FTemplates.DefaultWML;
		}

		[BrowsableAttribute(true)]
		public bool MasterFormTag
		{
			get
			{
				bool result = this.FMasterFormTag;
				return result;
			}
			set
			{
				this.FMasterFormTag = value;
			}
		}

		[BrowsableAttribute(true)]
		public TemplateLayoutWAPTagType TagType
		{
			get
			{
				TemplateLayoutWAPTagType result = this.FTagType;
				return result;
			}
			set
			{
				this.FTagType = value;
			}
		}

		[BrowsableAttribute(true)]
		public TemplateFilesWAP Templates
		{
			get
			{
				TemplateFilesWAP result = this.FTemplates;
				return result;
			}
			[param: In]
			set
			{
				this.SetTemplates(value);
			}
		}

		/// <summary>
		/// Holds one handler only: add replaces any earlier handler, and remove clears it only when
		/// given that same handler.
		/// </summary>
		public event TIWUnknownTagEvent OnUnknownTag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnUnknownTag(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnUnknownTag() == value)
				{
					this.set_OnUnknownTag(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWUnknownTagEvent get_OnUnknownTag()
		{
			TIWUnknownTagEvent result = this.FOnUnknownTag;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnknownTag(TIWUnknownTagEvent Value)
		{
			this.FOnUnknownTag = Value;
		}

		/// <summary>
		/// Single-handler event like OnUnknownTag: add replaces, remove clears only a matching
		/// handler.
		/// </summary>
		public event TIWTemplateProcessEvent OnBeforeProcess
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnBeforeProcess(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnBeforeProcess() == value)
				{
					this.set_OnBeforeProcess(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWTemplateProcessEvent get_OnBeforeProcess()
		{
			TIWTemplateProcessEvent result = this.FOnBeforeProcess;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeProcess(TIWTemplateProcessEvent Value)
		{
			this.FOnBeforeProcess = Value;
		}

		/// <summary>
		/// Single-handler event: add replaces, remove clears only a matching handler.
		/// </summary>
		public event TIWTemplateProcessEvent OnAfterProcess
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.set_OnAfterProcess(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnAfterProcess() == value)
				{
					this.set_OnAfterProcess(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TIWTemplateProcessEvent get_OnAfterProcess()
		{
			TIWTemplateProcessEvent result = this.FOnAfterProcess;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAfterProcess(TIWTemplateProcessEvent Value)
		{
			this.FOnAfterProcess = Value;
		}

		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ClassInfo2 : WapContainerLayout.WapContainerLayoutClassInfo
		{
			public static ClassInfo2 SharedInstance = new ClassInfo2();

			public ClassInfo2()
			{
				this.FInstanceTypeHandle = typeof(TemplateProcessorWAP).TypeHandle;
				this.FClassParent = WapContainerLayout.WapContainerLayoutClassInfo.Descriptor;
			}

			public override object CreateInstance()
			{
				TemplateProcessorWAP result = new TemplateProcessorWAP();
				return result;
			}

			public override object CreateInstance(TPlatformComponent AOwner)
			{
				TemplateProcessorWAP result = new TemplateProcessorWAP(AOwner);
				return result;
			}
		}

		/// <summary>
		/// Reads the component name after the tag opener and returns its rendered markup. Unknown
		/// names go to the OnUnknownTag handler, and an empty name gives an empty string. The
		/// parser is always advanced past the tag's end tokens.
		/// </summary>
		private static string RenderComponentTag([In] TemplateProcessorWAP AProcessor, [In] ref ControlRenderState AState, TCopyParser AParser, [In] char AEndToken, [In] char AClosingToken)
		{
			string result = "";
			AParser.SkipToken(true);
			string componentName = AParser.TokenString();
			if ((componentName == null ? 0 : componentName.Length) > 0)
			{
				if (!AState.AContainerContext.IsValidComponent(componentName))
				{
					result = AProcessor.DoUnknownTag(componentName);
				}
				else
				{
					System.ComponentModel.Component component = AState.AContainerContext.get_Components(componentName);
					BaseWAPComponentContext componentContext = AState.AContainerContext.get_ComponentContext(componentName) as BaseWAPComponentContext;
					WAPTag wAPTag = componentContext.WapTag;
					AState.LControl = BaseWAPInterfaces.BaseWAPControlInterface(component);
					AState.LComponent = BaseWAPInterfaces.BaseWAPComponentInterface(component);
					// A component without a WAP tag contributes an empty string but its closing
					// tokens are still consumed.
					if (wAPTag != null)
					{
						try
						{
							RenderStream renderStream = new RenderStream();
							try
							{
								AState.LComponent.MakeWAPTag(wAPTag, renderStream);
								result = renderStream.Extract();
							}
							finally
							{
								object obj = renderStream;
								SysUtils.FreeAndNil(ref obj);
								renderStream = (obj as RenderStream);
							}
							// Without a master form tag, each input-capable component registers
							// itself in the form: a hidden input for XHTML, or a postfield added
							// to the form and appended to PostFields for WML, which Process later
							// splices into the output.
							if (!AProcessor.MasterFormTag && AState.LComponent.SupportsInput())
							{
								if (!AState.GWML)
								{
									MarkupLanguageTag markupLanguageTag = AState.LContext.FormTag.Contents.AddTag("input", false);
									markupLanguageTag.AddStringParam("type", "hidden");
									markupLanguageTag.AddStringParam("value", AState.LComponent.ComponentName);
								}
								else
								{
									AState.LPostTag = new WAPTag("postfield", CloseTag.cbSelfClosing, null, default(ScopeMode));
									AState.LPostTag.AddStringParam("name", AState.LComponent.ComponentName);
									AState.LPostTag.AddStringParam("value", StringDecryptor.DecryptString("", 1311730192) + AState.LComponent.ComponentName + StringDecryptor.DecryptString("", 1147409581));
									AState.LContext.FormTag.Contents.AddTagAsObject(AState.LPostTag, false);
									AState.LContext.PostFields = AState.LContext.PostFields + AState.LPostTag.Render();
								}
							}
						}
						catch (EAbort)
						{
						}
					}
				}
			}
			AParser.SkipToken(true);
			// Only the non-ttwElrevia syntax has an end character before the closing one, e.g. '%'
			// then '}'; ttwElrevia tags end directly at '>'.
			if (AProcessor.TagType != TemplateLayoutWAPTagType.ttwElrevia)
			{
				AParser.CheckToken(AEndToken);
				AParser.SkipToken(true);
			}
			AParser.CheckToken(AClosingToken);
			AParser.SkipToken(true);
			return result;
		}

		private static void CopyToken(TCopyParser AParser)
		{
			AParser.CopyTokenToOutput();
			AParser.SkipToken(true);
		}

		/// <summary>
		/// Skips everything up to and including the next closing tag; CheckToken requires '/' right
		/// after the '&lt;'.
		/// </summary>
		private static void SkipClosingTag(TCopyParser AParser)
		{
			AParser.SkipToToken('<');
			AParser.SkipToken(true);
			AParser.CheckToken('/');
			AParser.SkipToToken('>');
			AParser.SkipToken(true);
		}

		/// <summary>
		/// Writes the processor's HeadContent at most once per render; the flag is set even when
		/// HeadContent is empty, so later calls write nothing.
		/// </summary>
		private static void WriteHeader([In] TemplateProcessorWAP AProcessor, [In] ref ControlRenderState AState)
		{
			if (!AState.LHeaderHasBeenWritten)
			{
				Utils.StreamWrite(AState.AStream, SWSystem.iif(!string.IsNullOrEmpty(AProcessor.HeadContent), AProcessor.HeadContent, ""));
			}
			AState.LHeaderHasBeenWritten = true;
		}
	}
}
