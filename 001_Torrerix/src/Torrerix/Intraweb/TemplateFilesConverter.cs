/*
 * Type converter for TemplateFiles, built on ExpandableObjectConvertor. When asked to turn a
 * TemplateFiles instance into the type named by INSTANCE_DESCRIPTOR_TYPE_NAME, it finds the
 * five-string constructor by reflection and returns an InstanceDescriptor with the current values
 * in constructor order; every other conversion goes to the base. CreateInstance goes the other
 * way, building a new TemplateFiles from a dictionary of values. The types involved are resolved
 * by name with Type.GetType on each call, and the nested factory serves as the converter's class
 * reference.
 */
namespace Torrerix.Intraweb
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Security.Permissions;
    using Torrerix.Intraweb.Units;
    [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.TemplateFilesConverterUnit")]
    public class TemplateFilesConverter : ExpandableObjectConvertor
    {
        public override object ConvertTo(ITypeDescriptorContext AContext, CultureInfo ACultureInfo, object AObject, Type AType)
        {
            object Result = default(object);
            // The comparison is on exact runtime type, so an instance of a TemplateFiles subclass
            // falls through to the base conversion.
            if (AObject.GetType().Equals(Type.GetType(Torrerix.Intraweb.Units.TemplateFilesConverterUnit.TargetTypeName)) && AType.Equals(Type.GetType(CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME)))
            {
                TemplateFiles lvTemplateFiles = (TemplateFiles)(AObject);
                ConstructorInfo lvInfo = Type.GetType(Torrerix.Intraweb.Units.TemplateFilesConverterUnit.TargetTypeName).GetConstructor(new Type[] { Type.GetType(CommonConverter.STRING_TYPE_NAME), Type.GetType(CommonConverter.STRING_TYPE_NAME), Type.GetType(CommonConverter.STRING_TYPE_NAME), Type.GetType(CommonConverter.STRING_TYPE_NAME), Type.GetType(CommonConverter.STRING_TYPE_NAME) });
                // When no matching constructor is found, Result stays null and the base conversion
                // is not tried.
                if (lvInfo != default(ConstructorInfo))
                {
                    // The values must stay in the order Default, IE, Netscape6, Netscape7, Opera
                    // to match the constructor found above.
                    object[] lvParameters = new object[] {
						lvTemplateFiles.Default,
						lvTemplateFiles.IE,
						lvTemplateFiles.Netscape6,
						lvTemplateFiles.Netscape7,
						lvTemplateFiles.Opera};
                    Result = new InstanceDescriptor(lvInfo, lvParameters);
                }
            }
            else
            {
                Result = base.ConvertTo(AContext, ACultureInfo, AObject, AType);
            }
            return Result;
        }

        public override object CreateInstance(ITypeDescriptorContext AContext, IDictionary APropertyValues)
        {
            object Result = default(object);
            // Each key is an interned string produced by StringDecryptor, and the "as string" cast
            // turns any non-string value into null, which goes to the constructor unchanged.
            string lvDefault = APropertyValues[string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 851922987))] as string;
            string lvIE = APropertyValues[string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 19995942))] as string;
            string lvNetscape6 = APropertyValues[string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1741601432))] as string;
            string lvNetscape7 = APropertyValues[string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 32523397))] as string;
            string lvOpera = APropertyValues[string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1753620812))] as string;
            Result = new TemplateFiles(lvDefault, lvIE, lvNetscape6, lvNetscape7, lvOpera);
            return Result;
        }

        public TemplateFilesConverter()
        {
            // Stores the target type name from TemplateFilesConverterUnit on the base converter's
            // TargetType.
            TargetType = Torrerix.Intraweb.Units.TemplateFilesConverterUnit.TargetTypeName;
        }

        static TemplateFilesConverter()
        {
            // Ensures TemplateFilesConverterUnit's class constructor has run before the converter
            // reads its constants.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.TemplateFilesConverterUnit).TypeHandle);
        }

        [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [global::System.CLSCompliantAttribute(false)]
        public class TemplateFilesConverterFactory : ExpandableObjectConvertor.ExpandableObjectConvertorClass
        {
            public static TemplateFilesConverterFactory Instance160;

            public TemplateFilesConverterFactory()
            {
                FInstanceTypeHandle = typeof(TemplateFilesConverter).TypeHandle;
                // FClassParent links this class reference to the base converter's, making
                // ExpandableObjectConvertor its parent in the class chain.
                FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
            }

            static TemplateFilesConverterFactory()
            {
                Instance160 = new TemplateFilesConverterFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TemplateFilesConverter).TypeHandle);
            }

            /// <summary>
            /// Returns a new converter on every call; only the factory itself is shared, through
            /// Instance160.
            /// </summary>
            public override object CreateObject()
            {
                object Result = default(object);
                Result = new TemplateFilesConverter();
                return Result;
            }
        }
    }
}
