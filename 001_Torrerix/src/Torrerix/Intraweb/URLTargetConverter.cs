/*
 * Type converter that makes a property expandable in a property grid by reporting the public
 * properties of the URLTarget type. Its static constructor makes the URLTargetConverterUnit unit
 * initialise before use, and a nested factory creates converter instances through the framework's
 * class-reference system.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Torrerix.Intraweb
{
    [TUnitName("Torrerix.Intraweb.URLTargetConverterUnit")]
    public class URLTargetConverter : System.ComponentModel.TypeConverter
    {
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Returning true tells the property grid to show an expand button and call
            // GetProperties.
            return true;
        }

        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, params System.Attribute[] attributes)
        {
            // Always describes URLTarget as a type, ignoring the value passed in, so every
            // instance shows the same list of properties, filtered by the given attributes.
            return TypeDescriptor.GetProperties(typeof(URLTarget), attributes);
        }

        static URLTargetConverter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.URLTargetConverterUnit).TypeHandle);
        }

        public URLTargetConverter()
        {
        }

        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class URLTargetConverterFactory : Elrevia.Delphi.ClassReference
        {
            public static URLTargetConverterFactory Instance = new URLTargetConverterFactory();

            public URLTargetConverterFactory()
            {
                // Records the converter type; unlike the control factories, no class parent is set
                // here.
                FInstanceTypeHandle = typeof(URLTargetConverter).TypeHandle;
            }

            static URLTargetConverterFactory()
            {
                RuntimeHelpers.RunClassConstructor(typeof(URLTargetConverter).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new URLTargetConverter();
            }
        }
    }
}
