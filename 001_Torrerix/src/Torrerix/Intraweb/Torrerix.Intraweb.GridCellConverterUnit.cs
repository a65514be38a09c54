/*
 * Turns a GridCell into an InstanceDescriptor, so that design-time serialization can rebuild the
 * cell by calling a fourteen-argument constructor of the type named by TargetTypeName with the
 * cell's current property values. ConvertTo handles only one case: an object of exactly that type
 * converted to the instance-descriptor type. It hands every other request to the base converter.
 * The nested Factory creates converter instances and links itself to the parent converter's
 * factory. Both class constructors force earlier static setup to run first.
 */
#nullable disable
namespace Torrerix.Intraweb {

  [Elrevia.Delphi.TUnitName("Torrerix.Intraweb.GridCellConverterUnit")]
  public class GridCellConverter : ExpandableObjectConvertor  {
    public GridCellConverter(
    ) : 
        base() {
      // Records on the converter the target type name that the unit holds.
      TargetType = Units.GridCellConverterUnit.TargetTypeName;
    }
    public override object ConvertTo(
      System.ComponentModel.ITypeDescriptorContext AContext, 
      System.Globalization.CultureInfo ACultureInfo, 
      object AObject, 
      System.Type AType
    ) {
      // AObject must not be null, because its runtime type is read before any check.
      System.Type tp = AObject.GetType();
      System.Type type2 = System.Type.GetType(Units.GridCellConverterUnit.TargetTypeName);
      // Uses exact type equality, so a subclass of the target type goes to the base conversion.
      if (tp.Equals(type2) && 
        AType.Equals(System.Type.GetType(Units.CommonConverter.INSTANCE_DESCRIPTOR_TYPE_NAME))) {
        GridCell gridCell = AObject as GridCell;
        // Parameter types of the wanted constructor, resolved by name; their order must match
        // objArray below, position by position.
        System.Type[] types = new System.Type[]{
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2119638712))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1520929064))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 2014082847))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 111714999))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1624883657))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 518579167))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1539351413))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 416878215))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1120747083))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1320506696))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 925278691))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1283157667))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1063880427))), 
          System.Type.GetType(string.Intern(Elrevia.Delphi.StringDecryptor.DecryptString("", 1458292759))),  
        };
        System.Type t = System.Type.GetType(Units.GridCellConverterUnit.TargetTypeName);
        System.Reflection.ConstructorInfo ci = t.GetConstructor(types);
        // If no constructor with this exact signature exists, the code skips the descriptor and
        // uses the base conversion.
        if (ci != (System.Reflection.ConstructorInfo)(null)) {
          // Argument values in the same order as types: Alignment pairs with the first type and
          // Wrap with the fourteenth.
          object[] objArray = new object[]{
            gridCell.Alignment, 
            gridCell.BGColor, 
            gridCell.Control, 
            gridCell.DoSubmitValidation, 
            gridCell.WebFont, 
            gridCell.Header, 
            gridCell.Height, 
            gridCell.Hint, 
            gridCell.Tag, 
            gridCell.Text, 
            gridCell.VAlign, 
            gridCell.Visible, 
            gridCell.Width, 
            gridCell.Wrap, 
          };
          return new System.ComponentModel.Design.Serialization.InstanceDescriptor (
            (System.Reflection.MemberInfo)(ci), 
            objArray
          );
        }
      }
      // Reached for other object types, other destination types, or a missing constructor.
      return base.ConvertTo(
        AContext, 
        ACultureInfo, 
        AObject, 
        AType
      );
    }
    
    static GridCellConverter() {
      // Runs the unit's class constructor so its static state is initialised before this converter
      // reads TargetTypeName.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.GridCellConverterUnit).TypeHandle);
    }
    
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public class Factory : ExpandableObjectConvertor.ExpandableObjectConvertorClass  {
      
      /// <summary>
      /// Shared factory, created once when Factory is first used.
      /// </summary>
      public static GridCellConverter.Factory Instance83 = new GridCellConverter.Factory();
      
      public Factory() : 
          base() {
        FInstanceTypeHandle = typeof(GridCellConverter).TypeHandle;
        // Sets the base converter's factory as this factory's parent.
        FClassParent = ExpandableObjectConvertor.ExpandableObjectConvertorClass.Instance;
      }
      
      public override object CreateObject(
      ) {
        GridCellConverter result = new GridCellConverter();
        return result;
      }
      
      static Factory() {
        // Makes sure GridCellConverter's static setup, and through it the unit's, has run before
        // the factory creates converters.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GridCellConverter).TypeHandle);
      }
    }
  }
}
