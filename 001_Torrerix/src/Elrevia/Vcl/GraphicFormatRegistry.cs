using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	///  Registry of clipboard formats and the graphic classes that handle them
	/// </summary>
	/// <exclude/>
	internal class GraphicFormatRegistry
		: System.IDisposable
	{
		/// <summary>
		///  Metaclass of the registry
		/// </summary>
		/// <exclude/>
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		protected internal class RegistryMetaclass : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			///  Shared metaclass instance
			/// </summary>
			/// <exclude/>
			public static RegistryMetaclass Instance;

			/// <summary>
			///  Constructor
			/// </summary>
			/// <exclude/>
			public RegistryMetaclass()
			{
				FInstanceTypeHandle = typeof( GraphicFormatRegistry ).TypeHandle;
			}

			/// <summary>
			///  Static constructor
			/// </summary>
			/// <exclude/>
			static RegistryMetaclass()
			{
				Instance = new GraphicFormatRegistry.RegistryMetaclass();
				// Running the registry's static constructor here makes its dependencies ready as
				// soon as the metaclass is first touched.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( Elrevia.Vcl.GraphicFormatRegistry ).TypeHandle);
			}

			/// <summary>
			///  NewInstance
			/// </summary>
			/// <exclude/>
			public virtual Object NewInstance()
			{
				// Local variables
				GraphicFormatRegistry Result;

				Result = new GraphicFormatRegistry( );
				return Result;
			}
		}

		/// <summary>
		///  Registered graphic classes
		/// </summary>
		/// <exclude/>
		internal TList GraphicClasses;

		/// <summary>
		///  Registered format ids, parallel to GraphicClasses
		/// </summary>
		/// <exclude/>
		internal TList FormatIds;

		/// <summary>
		///  Set once the lists have been freed
		/// </summary>
		/// <exclude/>
		protected internal bool Disposed_;

		/// <summary>
		///  Static constructor
		/// </summary>
		/// <exclude/>
		static GraphicFormatRegistry()
		{
			// Runs the Graphics unit initializer first, so the metafile and bitmap class
			// references used by the constructor are ready before any registry is built.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof( Elrevia.Vcl.Units.Graphics ).TypeHandle);
		}

		/// <summary>
		///  Creates the registry with the metafile and bitmap formats
		/// </summary>
		/// <exclude/>
		public GraphicFormatRegistry()
		{
			// Instructions
			this.GraphicClasses = new TList( );
			this.FormatIds = new TList( );
			// The registry starts with three entries: formats 3 and 14 go to the metafile class
			// and format 2 to the bitmap class. Classes added later for these numbers are found
			// first.
			Add( 3, TMetafile.MetafileFactory.Instance218 );
			Add( 14, TMetafile.MetafileFactory.Instance218 );
			Add( 2, TBitmap.BitmapClassReference.Instance215 );
		}

		/// <summary>
		///  Frees the lists
		/// </summary>
		/// <exclude/>
		public virtual void Dispose()
		{
			// The flag makes a second Dispose call do nothing, so the lists are never freed twice.
			// Any use of the registry after Dispose works on freed lists.
			if( !Disposed_ )
			{
				GraphicClasses.Free( );
				FormatIds.Free( );
				Disposed_ = true;
			}

		}

		/// <summary>
		///  Registers a graphic class for a format
		/// </summary>
		/// <exclude/>
		public void Add( ushort Fmt, [TAliasType(typeof(TGraphic.GraphicClass))]  TGraphic.GraphicClass AClass )
		{
			// Local variables
			int idx;

			// Instructions
			idx = GraphicClasses.Add( AClass );
			try
			{
				// The number is widened to int before it is stored, and FindFormat compares it as
				// an int.
				FormatIds.Add( (int)Fmt );
			}
			catch( Exception t__exception1 )
			{
				object E;

				// A non-Exception thrown object arrives wrapped; the unwrapped value is stored as
				// LastException before the cleanup.
				E = t__exception1 is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)t__exception1).WrappedException : t__exception1;
				Elrevia.Delphi.Units.System.LastException = E;
				// Undo the class entry just added so GraphicClasses and FormatIds stay the same
				// length; both lists are read by the same index, and one extra entry would shift
				// every later pair out of step.
				GraphicClasses.Delete( idx );
				// The original exception is rethrown after the cleanup, so the caller still sees
				// the failure.
				throw;
			}
		}

		/// <summary>
		///  Finds the graphic class registered last for a format
		/// </summary>
		/// <exclude/>
		[return: TAliasType(typeof(TGraphic.GraphicClass))]
		public TGraphic.GraphicClass FindFormat( ushort Fmt )
		{
			// Local variables
			TGraphic.GraphicClass Result;
			int I;

			// Instructions
			for( I = FormatIds.Count - 1; I >= 0; I-- )
			{
				if( (int)FormatIds[I] == Fmt )
				{
					Result = Elrevia.Delphi.Units.System.dyy( GraphicClasses[I] ) as TGraphic.GraphicClass;
					return Result;
				}

			}

			// An unregistered format gives null rather than an error, so callers must check the
			// result.
			Result = null;
			return Result;
		}

		/// <summary>
		///  Removes every format whose graphic class inherits from the given class
		/// </summary>
		/// <exclude/>
		public void Remove( [TAliasType(typeof(TGraphic.GraphicClass))]  TGraphic.GraphicClass AClass )
		{
			// Local variables
			int I;

			// Instructions
			for( I = GraphicClasses.Count - 1; I >= 0; I-- )
			{
				// Matches AClass itself and every descendant, so removing a base class also
				// removes the formats of all its subclasses.
				if( TGraphic.InheritsFrom( Elrevia.Delphi.Units.System.dyy( GraphicClasses[I] ) as TGraphic.GraphicClass, AClass ) )
				{
					GraphicClasses.Delete( I );
					FormatIds.Delete( I );
				}

			}

		}

		/// <summary>
		///  TObject.Free
		/// </summary>
		/// <exclude/>
		public void Free()
		{
			TObjectHelper.Free( this );
		}

		/// <summary>
		///  TObject.ClassType
		/// </summary>
		/// <exclude/>
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType( this );
		}

		/// <summary>
		///  TObject.ClassName
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static string ClassName( GraphicFormatRegistry.RegistryMetaclass Self )
		{
			return TObjectHelper.ClassName( Self );
		}

		/// <summary>
		///  TObject.ClassNameIs
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static bool ClassNameIs( GraphicFormatRegistry.RegistryMetaclass Self, [In] string Name )
		{
			return TObjectHelper.ClassNameIs( Self, Name );
		}

		/// <summary>
		///  TObject.ClassParent
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent( GraphicFormatRegistry.RegistryMetaclass Self )
		{
			return TObjectHelper.ClassParent( Self );
		}

		/// <summary>
		///  TObject.ClassInfo
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static Type ClassInfo( GraphicFormatRegistry.RegistryMetaclass Self )
		{
			return TObjectHelper.ClassInfo( Self );
		}

		/// <summary>
		///  TObject.InheritsFrom
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static bool InheritsFrom( GraphicFormatRegistry.RegistryMetaclass Self, Elrevia.Delphi.ClassReference AClass )
		{
			return TObjectHelper.InheritsFrom( Self, AClass );
		}

		/// <summary>
		///  TObject.MethodAddress
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress( GraphicFormatRegistry.RegistryMetaclass Self, [In] string AName )
		{
			return TObjectHelper.MethodAddress( Self, AName );
		}

		/// <summary>
		///  TObject.MethodName
		/// </summary>
		/// <exclude/>
		[TMethod(MethodKind.mkClassFunction)]
		public static string MethodName( GraphicFormatRegistry.RegistryMetaclass Self, System.Reflection.MemberInfo ACode )
		{
			return TObjectHelper.MethodName( Self, ACode );
		}

		/// <summary>
		///  TObject.FieldAddress
		/// </summary>
		/// <exclude/>
		public Object FieldAddress( [In] string AName )
		{
			return TObjectHelper.FieldAddress( this, AName );
		}

		/// <summary>
		///  TObject.Dispatch
		/// </summary>
		/// <exclude/>
		public void Dispatch( ref Object Message )
		{
			TObjectHelper.Dispatch( this, ref Message );
		}

	}
}
