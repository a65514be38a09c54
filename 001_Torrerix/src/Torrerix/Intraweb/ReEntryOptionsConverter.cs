/*
 * Makes ReEntryOptions values expandable in a property grid. GetPropertiesSupported always answers
 * true, and GetProperties returns the descriptors of the ReEntryOptions type, filtered by the
 * given attributes. A nested factory keeps one static Instance and creates converters. Its static
 * constructor runs the converter's static constructor, which runs ReEntryOptionsConverterUnit's.
 */
namespace Torrerix.Intraweb
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Windows.Forms;
	using Design = System.Drawing.Design;
	using Torrerix.Intraweb.Units;

	public class ReEntryOptionsConverter : TypeConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			bool Result = true;
			return Result;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, params Attribute[] attributes)
		{
			// The list comes from typeof(ReEntryOptions) rather than from value, so it depends
			// only on the type and is returned even for a null value.
			PropertyDescriptorCollection Result = TypeDescriptor.GetProperties(typeof(ReEntryOptions), attributes);
			return Result;
		}

		static ReEntryOptionsConverter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ReEntryOptionsConverterUnit).TypeHandle);
		}

		public class ReEntryOptionsConverterFactory : Elrevia.Delphi.ClassReference
		{
			public static ReEntryOptionsConverter.ReEntryOptionsConverterFactory Instance;


			public ReEntryOptionsConverterFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(ReEntryOptionsConverter).TypeHandle;
			}

			static ReEntryOptionsConverterFactory()
			{
				Instance = new ReEntryOptionsConverter.ReEntryOptionsConverterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(ReEntryOptionsConverter).TypeHandle);
			}

			public virtual Object Create()
			{
				return new ReEntryOptionsConverter();
			}

		}
	}
}
