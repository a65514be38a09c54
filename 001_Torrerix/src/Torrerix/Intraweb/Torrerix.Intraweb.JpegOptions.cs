/*
 * Holds four JPEG settings (quality, performance, progressive encoding and smoothing) as a
 * persistent-style object that a type converter exposes to designers. AssignTo copies all four
 * settings into another JpegOptions, only the quality into a TJpegImage, and hands any other
 * target to TPersistentHelper. The explicit IDesignPersistent members forward to the protected
 * virtual methods, so subclasses can override behaviour reached through the interface. The nested
 * metaclass builds instances with either constructor. The static class-level methods pass a
 * metaclass as Self to TObjectHelper.
 */
namespace Torrerix.Intraweb
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Runtime.InteropServices;
	
	[TUnitName("Torrerix.Intraweb.JpegOptionsUnit")]
	[TypeConverter(typeof(JpegOptionsConverter))]
	public class JpegOptions
		: System.MarshalByRefObject, Elrevia.Vcl.IDesignPersistent
	{
		protected internal virtual void AssignTo(System.MarshalByRefObject ADest)
		{
			// A JpegOptions target receives a full copy of all four settings and stops here, so
			// the helper fallback is never reached for it.
			if (ADest is JpegOptions)
			{
				JpegOptions Options = ADest as JpegOptions;
				
				Options.CompressionQuality = CompressionQuality;
				Options.Performance = Performance;
				Options.ProgressiveEncoding = ProgressiveEncoding;
				Options.Smoothing = Smoothing;
				
				return;
			}
			
			// Only the quality carries over to an image. TJpegImage clamps it, so a stored 120
			// arrives there as -1 while 90 is kept.
			if (ADest is TJpegImage)
			{
				TJpegImage Image = ADest as TJpegImage;
				Image.CompressionQuality = CompressionQuality;
				return;
			}
			
        	// Any other destination is left to the shared persistent helper.
        	TPersistentHelper.AssignTo(this, ADest);
			
			
		}
		
		/// <summary>
		/// Interface callers end up in the virtual AssignTo, so an override in a subclass applies
		/// to them as well.
		/// </summary>
		void Elrevia.Vcl.IDesignPersistent.AssignTo(System.MarshalByRefObject ADest)
		{
			AssignTo(ADest);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		#pragma warning disable 0109
		public new class JpegOptionsMetaclass
			: Elrevia.Delphi.ClassReference
		{
			public static JpegOptions.JpegOptionsMetaclass Prototype;
			
			public JpegOptionsMetaclass()
				:
				base()
			{
				FInstanceTypeHandle = typeof(JpegOptions).TypeHandle;
			}
			
			static JpegOptionsMetaclass()
			{
				JpegOptions.JpegOptionsMetaclass.Prototype = new JpegOptions.JpegOptionsMetaclass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(JpegOptions).TypeHandle);
			}
			
			public virtual System.Object CreateInstance()
			{
				System.Object Result = new JpegOptions();
				return Result;
			}
			
			/// <summary>
			/// Passes the four values straight through to the field-setting constructor.
			/// </summary>
			public virtual System.Object CreateInstance(int ACompressionQuality, TJPEGPerformance APerformance, bool AProgressiveEncoding, bool ASmoothing)
			{
				System.Object Result = new JpegOptions(ACompressionQuality, APerformance, AProgressiveEncoding, ASmoothing);
				return Result;
			}
			
		}
		#pragma warning restore 0109
		
		public JpegOptions()
		{
			// The helper is set up before any property is written. ProgressiveEncoding is left at
			// its default of false.
			TPersistentHelper.Create(this);
			CompressionQuality = 90;
			Performance = TJPEGPerformance.jpBestSpeed;
			Smoothing = true;
		}
		
		public JpegOptions(int ACompressionQuality, TJPEGPerformance APerformance, bool AProgressiveEncoding, bool ASmoothing)
		{
			TPersistentHelper.Create(this);
			// Writes the fields directly, so none of the parameterless constructor's defaults
			// apply and no value is range-checked.
			FCompressionQuality = ACompressionQuality;
			FPerformance = APerformance;
			FProgressiveEncoding = AProgressiveEncoding;
			FSmoothing = ASmoothing;
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(90)]
		public int CompressionQuality
		{
			get
			{
				int Result = FCompressionQuality;
				return Result;
			}
			set
			{
				FCompressionQuality = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(TJPEGPerformance.jpBestSpeed)]
		public TJPEGPerformance Performance
		{
			get
			{
				var Result = FPerformance;
				return Result;
			}
			set
			{
				FPerformance = value;
			}
		}

		[BrowsableAttribute(true)]
		public bool ProgressiveEncoding
		{
			get
			{
				bool Result = FProgressiveEncoding;
				return Result;
			}
			set
			{
				FProgressiveEncoding = value;
			}
		}
		
		[BrowsableAttribute(true)]
		[DefaultValueAttribute(true)]
		public bool Smoothing
		{
			get
			{
				bool Result = FSmoothing;
				return Result;
			}
			set
			{
				FSmoothing = value;
			}
		}
		
		/// <summary>
		/// Filing, owner lookup, Assign, name path and root designer are all delegated to
		/// TPersistentHelper with this instance.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}
		
		void Elrevia.Vcl.IDesignPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}
		
		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject Result = TPersistentHelper.GetOwner(this);
			return Result;
		}
		
		System.MarshalByRefObject Elrevia.Vcl.IDesignPersistent.GetOwner()
		{
			System.MarshalByRefObject Result = GetOwner();
			return Result;
		}
		
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		
		public virtual string GetNamePath()
		{
			string Result = TPersistentHelper.GetNamePath(this);
			return Result;
		}
		
		public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner()
		{
			Elrevia.Vcl.IDesignerNotify Result = TPersistentHelper.GetRootDesigner(this);
			return Result;
		}
		
		/// <summary>
		/// Free and ClassType delegate to TObjectHelper, giving the object the usual base-object
		/// operations.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public Elrevia.Delphi.ClassReference ClassType()
		{
			Elrevia.Delphi.ClassReference Result = TObjectHelper.ClassType(this);
			return Result;
		}

		[TMethodAttribute(4u)]
		public static string ClassName(JpegOptionsMetaclass Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(JpegOptionsMetaclass Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static Elrevia.Delphi.ClassReference ClassParent(JpegOptionsMetaclass Self)
		{
			Elrevia.Delphi.ClassReference Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Type ClassInfo(JpegOptionsMetaclass Self)
		{
			System.Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(JpegOptionsMetaclass Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(JpegOptionsMetaclass Self, [In] string AName)
		{
			System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(JpegOptionsMetaclass Self, System.Reflection.MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public object FieldAddress([In] string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Runs the JpegOptionsUnit initialisation before this type is first used.
		/// </summary>
		static JpegOptions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.JpegOptionsUnit).TypeHandle);
		}
		
		#region Implementation
		protected internal int FCompressionQuality;
		protected internal TJPEGPerformance FPerformance;
		protected internal bool FProgressiveEncoding;
		protected internal bool FSmoothing;
		#endregion Implementation
	}
}
