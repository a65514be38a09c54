using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
	[TUnitName("Torrerix.Intraweb.FontConverter")  ]

	public class WebFontConverter : ExpandableObjectConvertor
	{
		/// <summary>
		/// Sets TargetType to the full name of WebFont, which the base ConvertTo resolves with
		/// Type.GetType to decide when to turn a value into its ToString text.
		/// </summary>
		public WebFontConverter(  ) : base(  )
		{
			this.TargetType = typeof(WebFont).FullName;
		}

		
		/// <summary>
		/// Builds a WebFont from the property values by looking each one up under an interned key.
		/// Entries cast to Color, bool, int or FontStyles must be present and of that type, or the
		/// unboxing cast throws. Entries read with "as string" become null when they are absent or
		/// not strings.
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext AContext, IDictionary APropertyValues)
		{
			IDictionary DictionaryValues = APropertyValues;
			
			WebFont Font = new WebFont((Color)DictionaryValues[string.Intern("Color 4")], APropertyValues[string.Intern("Name 4")] as string, (bool)APropertyValues[string.Intern("Size 3")], APropertyValues[string.Intern("NoColorStr 4")] as string, DictionaryValues[string.Intern("table-border-style")] as string, APropertyValues[string.Intern("table-border-width")] as string, (int)APropertyValues[string.Intern("Zoom 2")], (FontStyles)APropertyValues[string.Intern("FontStyles 1")]);
			
			return Font;
		}

		
		public override bool CanConvertTo(ITypeDescriptorContext AContext, Type AType)
		{
			// Narrows the base rule: InstanceDescriptor is always refused here, while other
			// targets such as string still follow the base answer.
			return ( !AType.Equals(typeof(InstanceDescriptor)) && base.CanConvertTo(AContext, AType) );
		}

		
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return  true;
		}

		
		/// <summary>
		/// Ignores the given value and always returns the property set of the WebFont type,
		/// filtered by the given attributes, so every instance expands to the same list.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, params System.Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(typeof(global::Torrerix.Intraweb.WebFont), attributes);
		}

		
		static WebFontConverter(  )
		{
			// Forces the unit class's static constructor to run before this converter is first
			// used.
			RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.Units.FontConverter).TypeHandle);
		}

		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class WebFontConverterClass : ExpandableObjectConvertor.ExpandableObjectConvertorClass
		{
			/// <summary>
			/// Singleton class reference, created in the static constructor below.
			/// </summary>
			public static WebFontConverter.WebFontConverterClass Instance174;

			public WebFontConverterClass(  ) : base(  )
			{
				FInstanceTypeHandle = typeof(global::Torrerix.Intraweb.WebFontConverter).TypeHandle;
				// Links this class reference to its parent's singleton, so the converter's class
				// chain mirrors its type hierarchy.
				FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
			}

			
			static WebFontConverterClass(  )
			{
				Instance174 = new WebFontConverter.WebFontConverterClass();
				RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.WebFontConverter).TypeHandle);
			}

			/// <summary>
			/// Factory used through the class reference to make a fresh converter without naming
			/// its type directly.
			/// </summary>
			public override object CreateObject(  )
			{
				return (object)new WebFontConverter();
			}

			
		}

		
	}


	[TUnitName("Torrerix.Intraweb.CommonConverter")  ]

	public class ExpandableObjectConvertor : ExpandableObjectConverter
	{
		/// <summary>
		/// Full type name that ConvertTo resolves at each call, so subclasses must set it before
		/// any conversion to string.
		/// </summary>
		protected internal string TargetType;

		
		static ExpandableObjectConvertor(  )
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.Units.CommonConverter).TypeHandle);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext AContext, Type AType)
		{
			// Refuses conversion from the type named by STRING_TYPE_NAME. If that name does not
			// resolve, Type.GetType returns null, the comparison fails, and the base class
			// decides.
			if ( AType.Equals(Type.GetType(Torrerix.Intraweb.Units.CommonConverter.STRING_TYPE_NAME)) )
			{
				return false;
			}
			
			return base.CanConvertFrom(AContext, AType);
		}

		
		public override bool CanConvertTo(ITypeDescriptorContext AContext, Type AType)
		{
			if ( AType.Equals(typeof(string)) || AType.Equals(typeof(InstanceDescriptor)) )
			{
				return  true;
			}
			
			return ( base.CanConvertTo(AContext, AType));
		}

		
		public override object ConvertFrom(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, object AObject)
		{
			return base.ConvertFrom(AContext, ACultureInfo, AObject);
		}

		
		public override object ConvertTo(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, object AObject, Type AType)
		{
			// Returns ToString only when the value's exact runtime type matches TargetType and the
			// target is string. Subtypes and other targets go to the base converter.
			if ( AObject.GetType().Equals(Type.GetType(this.TargetType)) && AType.Equals(typeof(string)) )
			{
				return AObject.ToString();
			}
			
			return (object)base.ConvertTo(AContext, ACultureInfo, AObject, AType);
		}

		
		public override bool GetCreateInstanceSupported(System.ComponentModel.ITypeDescriptorContext AContext)
		{
			// Reports that instances can't be rebuilt from property values, so callers that check
			// this flag won't call CreateInstance.
			return  false;
		}

		
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class ExpandableObjectConvertorClass : ClassReference
		{
			public static ExpandableObjectConvertor.ExpandableObjectConvertorClass Instance;

			public ExpandableObjectConvertorClass(  ) : base(  )
			{
				FInstanceTypeHandle = typeof(global::Torrerix.Intraweb.ExpandableObjectConvertor).TypeHandle;
			}

			
			static ExpandableObjectConvertorClass(  )
			{
				// Creates the singleton before forcing the converter's static constructor, so
				// Instance is already set when subclass references read it as their parent.
				Instance = new ExpandableObjectConvertor.ExpandableObjectConvertorClass();
				RuntimeHelpers.RunClassConstructor(typeof(global::Torrerix.Intraweb.ExpandableObjectConvertor).TypeHandle);
			}

			public virtual object CreateObject(  )
			{
				return (object)new ExpandableObjectConvertor();
			}

			
		}

		
	}


}
