/*
 * Converts Browser32Behaviour values for design-time tooling. ConvertTo turns an instance into an
 * InstanceDescriptor that names the three-boolean constructor and the current property values, so
 * a serializer can recreate it; every other conversion goes to ExpandableObjectConvertor.
 * CreateInstance rebuilds an object from a dictionary of property values keyed by property name.
 * The nested factory links to the base converter's factory through FClassParent.
 */
namespace Torrerix.Intraweb
{
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Drawing.Design;
	using System.Globalization;
	using System.Reflection;
	using Torrerix.Intraweb.Units;

	public class Browser32BehaviourConverter : ExpandableObjectConvertor
	{

		public Browser32BehaviourConverter()
		{
			// TargetType uses the same type name that ConvertTo resolves with Type.GetType.
			TargetType = Browser32BehaviourConverterUnit.TargetTypeName;
		}

		public override Object ConvertTo(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, Object AObject, Type AType)
		{
			Type[] Types;
			object[] Arguments;
			// AObject must not be null, since GetType is called on it before any check.
			Type ATypeCached = AObject.GetType();
			ConstructorInfo UpdateRect;

			// Only an object of the target type, converted to the descriptor type named in
			// CommonConverter, takes this path.
			if (ATypeCached.Equals(Type.GetType(Browser32BehaviourConverterUnit.TargetTypeName)) && (AType.Equals(Type.GetType(CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME))))
			{
				Browser32Behaviour Browser32BehaviourVar = (AObject as Browser32Behaviour);
				Types = new Type[3];
				Types[0] = Type.GetType(CommonConverter.BOOLEAN_TYPE_NAME);
				Types[1] = Type.GetType(CommonConverter.BOOLEAN_TYPE_NAME);
				Types[2] = Type.GetType(CommonConverter.BOOLEAN_TYPE_NAME);
				UpdateRect = Type.GetType(Browser32BehaviourConverterUnit.TargetTypeName).GetConstructor(Types);
				// If no three-boolean constructor is found, control falls through to the base
				// conversion.
				if (UpdateRect != null)
				{
					// The argument order must match the Types array and the constructor's
					// parameters: Netscape4As32, Netscape6As32, IExplorer4As32.
					Arguments = new Object[3];
					Arguments[0] = Browser32BehaviourVar.Netscape4As32;
					Arguments[1] = Browser32BehaviourVar.Netscape6As32;
					Arguments[2] = Browser32BehaviourVar.IExplorer4As32;
					return new InstanceDescriptor(UpdateRect, (System.Collections.ICollection)Arguments);
				}
			}
			return base.ConvertTo(AContext, ACultureInfo, AObject, AType);
		}

		public override Object CreateInstance(ITypeDescriptorContext AContext, System.Collections.IDictionary APropertyValues)
		{
			// Each of the three keys must be present and hold a bool, or the unboxing cast fails.
			return new Browser32Behaviour((bool)APropertyValues["Netscape4As32"],
				(bool)APropertyValues["Netscape6As32"], (bool)APropertyValues["IExplorer4As32"]
				);
		}

		static Browser32BehaviourConverter()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Browser32BehaviourConverterUnit).TypeHandle);
		}



		public class Browser32BehaviourConverterFactory : ExpandableObjectConvertor.ExpandableObjectConvertorClass
		{

			public static Browser32BehaviourConverter.Browser32BehaviourConverterFactory Instance21;


			public Browser32BehaviourConverterFactory()
				: base()
			{
				FInstanceTypeHandle = typeof(Browser32BehaviourConverter).TypeHandle;
				// FClassParent points this factory at the base converter's factory instance.
				FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
			}

			static Browser32BehaviourConverterFactory()
			{
				Instance21 = new Browser32BehaviourConverter.Browser32BehaviourConverterFactory();
				RuntimeHelpers.RunClassConstructor(typeof(Browser32BehaviourConverter).TypeHandle);
			}

			public override Object CreateObject()
			{
				return new Browser32BehaviourConverter();
			}

		}
	}
}
