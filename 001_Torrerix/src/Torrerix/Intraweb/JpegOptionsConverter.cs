/*
 * Type converter for JpegOptions. ConvertTo turns a JpegOptions into an InstanceDescriptor that
 * points at its four-argument constructor, and hands every other conversion to the base converter.
 * CreateInstance rebuilds a JpegOptions from a dictionary of its four property values. The nested
 * factory supplies converter instances.
 */
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Torrerix.Intraweb
{
	[Elrevia.Delphi.TUnitName("Torrerix.Intraweb.JpegOptionsConverterUnit")]
	public class JpegOptionsConverter : ExpandableObjectConvertor
	{
		public JpegOptionsConverter()
		{
			// Names the type this converter expands.
			this.TargetType = Torrerix.Intraweb.Units.JpegOptionsConverterUnit.TargetTypeName;
		}

		public override object ConvertTo(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, object AObject, Type AType)
		{
			object result;
			// The runtime type must equal the named target type exactly, so subclasses go to the
			// base converter. If the name does not resolve, Equals gets null and the base path is
			// taken. A null AObject throws on GetType.
			if (!AObject.GetType().Equals(Type.GetType(Torrerix.Intraweb.Units.JpegOptionsConverterUnit.TargetTypeName)))
			{
				result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
			}
			else
			{
				// Only a request for the InstanceDescriptor type gets the constructor-based
				// result. Any other target type goes to the base converter.
				if (!AType.Equals(Type.GetType(Torrerix.Intraweb.Units.CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME)))
				{
					result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
				}
				else
				{
					JpegOptions jpegOptions = AObject as JpegOptions;
					// The parameter types, in the order int, performance, bool, bool, must match
					// the constructor signature and the order of the argument array below.
					Type[] parameterTypes = new Type[4];
					parameterTypes[0] = Type.GetType(Torrerix.Intraweb.Units.CommonConverter.INTEGER_TYPE_NAME);
					parameterTypes[1] = Type.GetType(Torrerix.Intraweb.Units.JpegOptionsConverterUnit.PerformanceTypeName);
					parameterTypes[2] = Type.GetType(Torrerix.Intraweb.Units.CommonConverter.BOOLEAN_TYPE_NAME);
					parameterTypes[3] = Type.GetType(Torrerix.Intraweb.Units.CommonConverter.BOOLEAN_TYPE_NAME);
					ConstructorInfo constructor = Type.GetType(Torrerix.Intraweb.Units.JpegOptionsConverterUnit.TargetTypeName).GetConstructor(parameterTypes);
					// If no constructor matches those types, the base converter handles the
					// request.
					if (constructor != null)
					{
						// The arguments are CompressionQuality, Performance, ProgressiveEncoding
						// and Smoothing, in the same order as the parameter types.
						object[] array = new object[]
						{
							jpegOptions.CompressionQuality,
							jpegOptions.Performance,
							jpegOptions.ProgressiveEncoding,
							jpegOptions.Smoothing
						};
						result = new InstanceDescriptor(constructor, array);
					}
					else
					{
						result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each of the four keys must be present and hold its exact boxed type. A missing or
		/// mistyped entry makes the cast throw.
		/// </summary>
		public override object CreateInstance(ITypeDescriptorContext AContext, System.Collections.IDictionary APropertyValues)
		{
			return new JpegOptions((int)APropertyValues["CompressionQuality"], (TJPEGPerformance)APropertyValues["Performance"], (bool)APropertyValues["ProgressiveEncoding"], (bool)APropertyValues["Smoothing"]);
		}

		/// <summary>
		/// CreateObject returns a new converter, and Instance92 is set once by the static
		/// constructor.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class JpegOptionsConverterFactory : ExpandableObjectConvertor.ExpandableObjectConvertorClass
		{
			public static JpegOptionsConverter.JpegOptionsConverterFactory Instance92;

			public JpegOptionsConverterFactory()
			{
				this.FInstanceTypeHandle = typeof(JpegOptionsConverter).TypeHandle;
				this.FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
			}

			public override object CreateObject()
			{
				return new JpegOptionsConverter();
			}

			static JpegOptionsConverterFactory()
			{
				JpegOptionsConverter.JpegOptionsConverterFactory.Instance92 = new JpegOptionsConverter.JpegOptionsConverterFactory();
			}
		}
	}
}
