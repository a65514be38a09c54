/*
 * Lets a property grid expand a Background value into its own properties. GetPropertiesSupported
 * always answers true, and GetProperties lists the Background type's properties filtered by the
 * given attributes, ignoring both the context and the value. A nested factory holds a singleton,
 * created on first use, that builds converter instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Torrerix.Intraweb.Units;

namespace Torrerix.Intraweb {
    [TUnitName("Torrerix.Intraweb.FormBackgroundConverterUnit")] public class FormBackgroundConverter : TypeConverter {
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context) { bool result = true; return result; }
        public override PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, params Attribute[] attributes) { PropertyDescriptorCollection result = TypeDescriptor.GetProperties(typeof(Background), attributes); return result; }
        static FormBackgroundConverter() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.FormBackgroundConverterUnit).TypeHandle); }
        public FormBackgroundConverter() { }
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)] public class FormBackgroundConverterFactory : ClassReference {
            public FormBackgroundConverterFactory() : base() { this.FInstanceTypeHandle = typeof( FormBackgroundConverter ).TypeHandle; }
            /// <summary>
            /// Creating the singleton also runs the converter's static constructor, which in turn
            /// runs the FormBackgroundConverterUnit class constructor.
            /// </summary>
            static FormBackgroundConverterFactory() { Instance = new FormBackgroundConverterFactory(); RuntimeHelpers.RunClassConstructor(typeof(FormBackgroundConverter).TypeHandle); }
            public static FormBackgroundConverterFactory Instance;
            public virtual object CreateInstance() { object result = new FormBackgroundConverter(); return result; }
        }
    }
}
