/*
 * Collects script fragments for one component while it renders, in separate string buffers that
 * the Add methods append to in call order. Style, validation and script-file requests go straight
 * to the page context, which is cast to PageContext40 and throws InvalidCastException if it is
 * another type. A nested factory creates these contexts. CacheImage builds one script from fixed
 * text pieces plus the name and URL, adds it as once-only code and, in partial update mode, also
 * adds init code.
 */
using System;
using Torrerix.Intraweb;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.RenderContext")]
	public class Component40Context : BaseHTMLComponentContext
	{
		public Component40Context(TPlatformComponent AComponent, ContainerContext AContainerContext, BasePageContext APageContext) : base(AComponent, AContainerContext, APageContext)
		{
		}
		
		/// <summary>
		/// These buffers start as null, and String.Concat treats null as empty, so the first append
		/// gives just the code and its separator.
		/// </summary>
		internal System.String initCode;
		internal System.String lastInitCode;
		internal System.String javaScriptOnceCode;
		internal System.String iwclInitCode;
		internal System.String updateInitCode;
		/// <summary>
		/// Appends with no separator, unlike the other init buffers, so callers must supply their
		/// own line breaks; empty code is skipped.
		/// </summary>
		public void  AddToUpdateInitProc( [System.Runtime.InteropServices.In] System.String ACode)
		{	if ((Elrevia.Delphi.Units.System.CompareStrings(ACode, "") != 0))
			{	updateInitCode += ACode;
			}
		}

		public void  AddStyle(System.String AStyle)
		{	((PageContext40)HtmlPageContext).AddStyle(AStyle);
		}

		public void  AddValidation( [System.Runtime.InteropServices.In] System.String ACondition, [System.Runtime.InteropServices.In] System.String AMsg)
		{	((PageContext40)HtmlPageContext).AddValidation(ACondition, AMsg);
		}

		/// <summary>
		/// Each non-empty piece is followed by a CRLF, so consecutive calls end up on separate
		/// lines.
		/// </summary>
		public void  AddToInitProc( [System.Runtime.InteropServices.In] System.String ACode)
		{	if ((Elrevia.Delphi.Units.System.CompareStrings(ACode, "") != 0))
			{	initCode = System.String.Concat(initCode, ACode, string.Intern("\r\n"));
			}
		}

		public void  AddToInitProcDoLastCode( [System.Runtime.InteropServices.In] System.String ACode)
		{	if ((Elrevia.Delphi.Units.System.CompareStrings(ACode, "") != 0))
			{	lastInitCode = System.String.Concat(lastInitCode, ACode, string.Intern("\r\n"));
			}
		}

		/// <summary>
		/// Pieces here are separated by a blank line (two CRLFs).
		/// </summary>
		public void  AddToIWCLInitProc( [System.Runtime.InteropServices.In] System.String ACode)
		{	if ((Elrevia.Delphi.Units.System.CompareStrings(ACode, "") != 0))
			{	iwclInitCode = System.String.Concat(iwclInitCode, ACode, string.Intern("\r\n\r\n"));
			}
		}

		public void  AddToJavaScriptOnce( [System.Runtime.InteropServices.In] System.String ACode)
		{	bool b;
			// Null is treated as length 0, so it always takes the separator branch.
			int length = (ACode == null) ? 0 : ACode.Length;
			// The match position counts from one, so for "a.\r\n" (length 4) the match starts at
			// 2, which equals 4 - 2, meaning the code already ends with the separator. Only the
			// first occurrence counts, so an earlier ".\r\n" makes the test fail.
			if (length  >  2)
			{	b = ((Elrevia.Delphi.Units.System.Pos(string.Intern(".\r\n"), ACode) == length - 2));
			}
			else
			{	b = false;
			}
			if (b)
			{	javaScriptOnceCode += ACode;
			}
			else
			{	javaScriptOnceCode = System.String.Concat(javaScriptOnceCode, ACode, string.Intern("\r\n.\r\n"));
			}
		}
		
		[System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
		public new class ComponentContextFactory : BaseHTMLComponentContext.ComponentContextFactory
		{	public static ComponentContextFactory Instance;
			public ComponentContextFactory()
			{	FInstanceTypeHandle = typeof( Torrerix.Intraweb.Component40Context ).TypeHandle;
				// Links this factory to its parent factory in the base class.
				FClassParent = BaseHTMLComponentContext.ComponentContextFactory.Instance17;
			}
			
			static ComponentContextFactory()
			{	Instance = new ComponentContextFactory();
				// Forces Component40Context's static constructor to run, which in turn runs the
				// RenderContext unit's class constructor.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Component40Context).TypeHandle);
			}
			
			public override System.Object CreateComponentContext(Torrerix.Intraweb.TPlatformComponent AComponent, Torrerix.Intraweb.ContainerContext AContainerContext, Torrerix.Intraweb.BasePageContext APageContext)
			{	System.Object Result;
				Result = new Component40Context(AComponent, AContainerContext, APageContext);
				return Result;
			}
		}
		
		public void  AddScriptFile( [System.Runtime.InteropServices.In] System.String AFilename)
		{	((PageContext40)HtmlPageContext).AddScriptFile(AFilename);
		}

		static Component40Context()
		{	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.Units.RenderContext).TypeHandle);
		}
		
		public void  CacheImage( [System.Runtime.InteropServices.In] System.String AName, [System.Runtime.InteropServices.In] System.String AURL)
		{	System.String vd;
			// Nine parts: fixed text alternates with the name twice and the URL once, joined by
			// String.Concat.
			System.String[] a = new System.String[9];
			a[0] = string.Intern(StringDecryptor.DecryptString("", 1941145978));
			a[1] = AName;
			a[2] = string.Intern(StringDecryptor.DecryptString("", 400414392));
			a[3] = string.Intern(StringDecryptor.DecryptString("", 1489169859));
			a[4] = string.Intern(StringDecryptor.DecryptString("", 1497215816));
			a[5] = AName;
			a[6] = string.Intern(StringDecryptor.DecryptString("", 1555011482));
			a[7] = AURL;
			a[8] = string.Intern(StringDecryptor.DecryptString("", 2055114077));
			AddToJavaScriptOnce(System.String.Concat(a));
			// The extra init code is added only during partial updates.
			if ((((PageContext40)HtmlPageContext).UpdateMode == FormUpdateMode.umPartial))
			{	vd = string.Intern(StringDecryptor.DecryptString("", 1909298243))
	 + AName
	 + string.Intern(StringDecryptor.DecryptString("", 1209890210))
	 + AName
	 + string.Intern(StringDecryptor.DecryptString("", 387337632));
				AddToInitProc(vd);
			}
		}
	}
}
