/*
 * Builds render contexts for platform components, through a factory that creates instances on
 * request. The context adds nothing to its base class. Static constructors force the type
 * initializers of the RenderContext unit class and of this context class to run before either is
 * used. The factory stores this class's type handle and a parent factory, and hands the component,
 * container and page straight to the constructor.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;


namespace Torrerix.Intraweb
{
	using Torrerix.Intraweb.Units;
	using Elrevia.Delphi;
	using Microsoft.Win32;
	
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.RenderContext")]
	public class Component32Context : BaseHTMLComponentContext
	{
		static Component32Context()
		{
			// Runs the RenderContext unit's type initializer now, or does nothing if it has
			// already run.
			RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.Units.RenderContext).TypeHandle);
		}
		
		public Component32Context(TPlatformComponent AComponent, ContainerContext AContainerContext, Torrerix.Intraweb.BasePageContext APageContext) : base(AComponent, AContainerContext, APageContext)
		{
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class RenderContextFactory : Torrerix.Intraweb.BaseHTMLComponentContext.ComponentContextFactory
		{
			public RenderContextFactory() : base()
			{
				FInstanceTypeHandle = typeof (Torrerix.Intraweb.Component32Context).TypeHandle;
				// Sets a shared base factory instance as this factory's parent.
				FClassParent = Torrerix.Intraweb.BaseHTMLComponentContext.ComponentContextFactory.Instance17;
			}
			
			public static Torrerix.Intraweb.Component32Context.RenderContextFactory Instance;
			
			static RenderContextFactory()
			{
				// Created once, when the factory type is first initialized.
				Instance = new Torrerix.Intraweb.Component32Context.RenderContextFactory();
				RuntimeHelpers.RunClassConstructor(typeof (Torrerix.Intraweb.Component32Context).TypeHandle);
			}
			
			public override object CreateComponentContext(TPlatformComponent AComponent, ContainerContext AContainerContext, Torrerix.Intraweb.BasePageContext APageContext)
			{
				// Returned as object to match the base signature.
				object result = new Torrerix.Intraweb.Component32Context(AComponent, AContainerContext, APageContext);
				return result;
			}
		}
		
	}

}
