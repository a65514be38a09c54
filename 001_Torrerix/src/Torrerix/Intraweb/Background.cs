/*
 * Defines a file reference that also carries a Fixed flag, plus a nested factory that builds
 * instances for each constructor shape. AssignTo copies the base fields and then Fixed when the
 * target is also a Background. The static constructors force FormUnit's class initializer to run
 * first.
 */
using System;
using System.Web;

using Elrevia.Delphi;
using Elrevia.Vcl;

using System.ComponentModel;

using Torrerix.Intraweb;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.FormUnit")]
	[TypeConverter(typeof(FormBackgroundConverter))]
	public class Background : FileReference
	{
		protected internal bool FFixed;
	
		protected internal override void AssignTo(MarshalByRefObject ADest)
		{
			base.AssignTo(ADest);
			// Only a Background target receives Fixed; other targets get just what the base copy
			// sets.
			if (ADest is Background) 
			{
				(ADest as Background).Fixed = this.Fixed;
			} 
		}
	
		public Background(string AFilename, bool AFixed, string AURL) : base(AFilename, AURL)
		{
			FFixed = AFixed;
		}
	
		[DefaultValue(false), Browsable(true)]
		public bool Fixed
		{
			get
			{
				return FFixed;
			}
			set
			{
				FFixed = value;
			}
		}
		static Background()
		{
			// Runs FormUnit's static initializer before any Background member is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FormUnit).TypeHandle);
		}
		public Background()
		{}// default constructor
		
		/// <summary>
		/// Leaves FFixed at false, which matches the DefaultValue on Fixed.
		/// </summary>
		public Background(string AFilename, string AURL) : base(AFilename, AURL)
		{}// constructor
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public class BackgroundFactory : FileReferenceFactory
		{
			public static Torrerix.Intraweb.Background.BackgroundFactory Instance15;
			public BackgroundFactory()
			{
				FInstanceTypeHandle = typeof(Torrerix.Intraweb.Background).TypeHandle;
				// Links this factory to the inherited Instance as its parent.
				FClassParent = Instance;
			}// constructor
			static BackgroundFactory()
			{
				Instance15 = new Torrerix.Intraweb.Background.BackgroundFactory();
				// Makes Background's static setup, and so FormUnit's, run when the factory loads.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Background).TypeHandle);
			}// static constructor
			public virtual object CreateInstance(string AFilename, bool AFixed, string AURL)
			{
				return new Torrerix.Intraweb.Background(AFilename, AFixed, AURL);
			}// class function
			public override object CreateInstance() 
			{
				return new Torrerix.Intraweb.Background();
			}// class function
			public override object CreateInstance(string AFilename, string AURL)
			{
				return new Torrerix.Intraweb.Background(AFilename, AURL);
			}// class function
		}
	}// class
}
