/*
 * Implements the Variant comparison operators =, <>, <, <= and >, each as a static op_ method that
 * classifies both operands with FindSimpleType and switches on the resulting TSimpleType. Each
 * category has its own comparison: Null follows the configurable NullEqualityRule, Empty follows a
 * fixed rule, integers and decimals use typed helpers, booleans and dates are converted, and
 * doubles and strings are compared as strings. Object operands go through a chain: a unified
 * comparer, then a named binary operator method, then string comparison and, for some operators,
 * further fallbacks. The static NullEqualityRule is the only setting the methods read, and
 * op_Inequality and op_LessThanOrEqual fall back to calling op_Equality and op_LessThan.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
   public partial class VariantHelper : TClassHelperBase
   {
      #region  Operators Supported
      
      /// <summary>
      /// Returns whether two Variant operands are equal, choosing the comparison from the common
      /// category FindSimpleType picks for the pair; the SpecialName flag with the op_Equality name
      /// follows the CLR convention for operator methods.
      /// </summary>
      [SpecialName]


        [TMethod(TMethodImplementationOptions.System | TMethodImplementationOptions.Direct)]
      public static bool op_Equality([In] [Variant]  object ALeft, [In] [Variant]  object ARight)
      {
         // Starts false, so any branch that leaves it alone, including the default branch and a
         // Null rule other than ncrLoose, reports not equal.
         bool op_EqualityRet = default;
         Exception Err;
         TSimpleType A;
         TVariantRelationship rel;
         int LeftTypeSpec, RightTypeSpec;
         
         // LeftTypeSpec and RightTypeSpec come back alongside the category; the Null and Empty
         // branches read them to tell which side actually holds the special value.
         A = FindSimpleType(ALeft, ARight, out LeftTypeSpec, out RightTypeSpec);
         switch (A)
         {
            // The result of this branch depends on the shared static NullEqualityRule, so the same
            // pair can be equal, unequal or an error depending on that setting.
            case TSimpleType.stNul
            :
               {
                  // Special case nulls as neither are null objects.
                  // Comparison semantics are weird with Nulls.              
                  op_EqualityRet = false;
                  // Under ncrLoose only a pair whose type specs are both 1 counts as equal, so
                  // Null = Null is true while Null = 5 stays false; under ncrError the comparison
                  // is reported as invalid, and under any other rule the result stays false.
                  if (NullEqualityRule == TNullCompareRule.ncrLoose)
                  {
                     // Two nulls are equal things.
                     if (LeftTypeSpec == 1 && RightTypeSpec == 1)
                     {
                        op_EqualityRet = true;
                     }
                  }
                  else if (NullEqualityRule == TNullCompareRule.ncrError)
                  {
                     // No, Nulls are not comparable;  they aren't really values
                     //  but must be checked with IsNull...
                     VarInvalidNullOpError("=");
                  }
                  break;
               }
            
            case TSimpleType.stEmp
            :
               {
                  // Equal only when both type specs are 0; an Empty compared with a side whose
                  // spec is anything else is unequal.
                  if (LeftTypeSpec == 0 && RightTypeSpec == 0)
                     op_EqualityRet = true;
                  else
                     op_EqualityRet = false;
                  break;
               }
            
            // Object operands try strategies in order: a unified comparer yielding a
            // TVariantRelationship, a named op_Equality method found by FindBinaryMethodInvoke,
            // then string comparison, then Object.Equals.
            case TSimpleType.stObj
            :
               {
                  // First check if we can find a unified comparer...
                  if (FindUnifiedCompare(ALeft, ARight, out rel))
                  {
                     // Only vrEqual maps to true; any other relationship reported by the comparer
                     // means not equal.
                     op_EqualityRet = rel == TVariantRelationship.vrEqual;
                  }
                  else
                  {
                     // Here we should go to any binary operators present in 
                     //  COM to do the work and do it directly.
                     string[] names = new string[1];
                     // The lookup takes an array of candidate names; it holds just the interned
                     // operator name, so every call passes the pooled instance of that string.
                     names[0] = string.Intern("op_Equality");
                     // When FindBinaryMethodInvoke finds a method it writes the result straight
                     // into op_EqualityRet; when it returns false the fallbacks below take over
                     // and overwrite it.
                     if (!FindBinaryMethodInvoke(ALeft, ARight, names, out op_EqualityRet))
                     // If we get here, we have two unknown objects.
                     {
                        try
                        {
                           // Comparing as strings is the first fallback; if it throws,
                           // Object.Equals is tried instead.
                           op_EqualityRet = vbEqualString(ALeft, ARight);
                        }
                        catch (Exception)
                        {
                           try
                           {
                              // The static Object.Equals returns true for the same reference,
                              // false when only one side is null, and otherwise calls the left
                              // operand's Equals override.
                              op_EqualityRet = object.Equals(ALeft, ARight);
                           }
                           catch (Exception e)
                           {
                              Exception dbExcept = e;
                              
                              Err = dbExcept;
                              // When every strategy has thrown, the last exception goes to
                              // UnhandledOperationException with the operator symbol and both
                              // operands, and the result is set to false in case that call
                              // returns.
                              UnhandledOperationException(Err, string.Intern("="), ALeft, ARight);
                              op_EqualityRet = false;
                           }
                        }
                     }
                  }
                  break;
               }
            
            case TSimpleType.stBoo
            :
               {
                  try
                  {
                     // Both sides convert with ToBoolean and compare as booleans; if either
                     // conversion throws, the pair is compared as 32-bit integers instead.
                     op_EqualityRet = ToBoolean(ALeft) == ToBoolean(ARight);
                  }
                  catch (Exception)
                  {
                     // This integer comparison runs only after a ToBoolean conversion has thrown.
                     op_EqualityRet = VariantInt32Equal(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stI32
            :
               {
                  // Each integer category delegates to the helper named for its width and
                  // signedness.
                  op_EqualityRet = VariantInt32Equal(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU32
            :
               {
                  op_EqualityRet = VariantUInt32Equal(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stI64
            :
               {
                  op_EqualityRet = VariantInt64Equal(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU64
            :
               {
                  op_EqualityRet = VariantUInt64Equal(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDec
            :
               {
                  op_EqualityRet = VariantDecimalEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDtm
            :
               {
                  try
                  {
                     // Dates compare by DateTime value; if either side cannot convert, the
                     // comparison falls back to the string form.
                     op_EqualityRet = ToDateTime(ALeft) == ToDateTime(ARight);
                  }
                  catch (Exception)
                  {
                     op_EqualityRet = vbEqualString(ALeft, ARight);
                  }
                  break;
               }
            
            // Doubles share the string comparison path with strings, so both follow
            // vbEqualString's rules.
            case TSimpleType.stDbl
            :
            case TSimpleType.stStr
            :
               {
                  op_EqualityRet = vbEqualString(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stErr
            :
               {
                  // An incompatible pair is reported with the operator symbol and both type specs;
                  // false is returned if the error call comes back.
                  VarInvalidOpError("=", LeftTypeSpec, RightTypeSpec);
                  op_EqualityRet = false;
                  break;
               }
            
            // Any category not listed leaves the initial false in place.
            default:
               {
                  // We're done if we get to here...
                  break;
               }
         }
         // Returns the value set by the chosen branch, or the initial false.
         return op_EqualityRet;
      }
      
      /// <summary>
      /// Returns whether two Variant operands differ, using the same category dispatch as
      /// op_Equality; each branch computes inequality directly, and op_Equality is called only as
      /// the last object fallback.
      /// </summary>
      [SpecialName]


        [TMethod(TMethodImplementationOptions.System | TMethodImplementationOptions.Direct)]
      public static bool op_Inequality([In] [Variant]  object ALeft, [In] [Variant]  object ARight)
      {
         // Starts false, so for the default branch and any Null rule other than ncrLoose both =
         // and <> return false for the same pair.
         bool op_InequalityRet = default;
         Exception Err;
         int LeftTypeSpec, RightTypeSpec;
         TSimpleType A;
         TVariantRelationship rel;
         
         A = FindSimpleType(ALeft, ARight, out LeftTypeSpec, out RightTypeSpec);
         switch (A)
         {
            case TSimpleType.stNul
            :
               {
                  // Special case nulls as neither are null objects.
                  op_InequalityRet = false;
                  // Under ncrLoose the pair is unequal unless both type specs are 1: Null <> Null
                  // gives false, Null <> 5 gives true.
                  if (NullEqualityRule == TNullCompareRule.ncrLoose)
                  {
                     // Two nulls are equal things.
                     if (LeftTypeSpec == 1 && RightTypeSpec == 1)
                     {
                        op_InequalityRet = false;
                     }
                     else
                     {
                        op_InequalityRet = true;
                     }
                  }
                  else if (NullEqualityRule == TNullCompareRule.ncrError)
                  {
                     // No, Nulls are not comparable;  they aren't really values
                     //  but must be checked with IsNull...
                     VarInvalidNullOpError("<>");
                  }
                  break;
               }
            
            case TSimpleType.stEmp
            :
               {
                  // The non-short-circuit & evaluates both plain tests; the pair is unequal unless
                  // both type specs are 0.
                  op_InequalityRet = !((LeftTypeSpec == 0) & (RightTypeSpec == 0));
                  break;
               }
            
            case TSimpleType.stObj
            :
               {
                  // First check if we can find a unified comparer...
                  if (FindUnifiedCompare(ALeft, ARight, out rel))
                  {
                     // Any relationship other than vrEqual counts as unequal.
                     op_InequalityRet = rel != TVariantRelationship.vrEqual;
                  }
                  else
                  {
                     // Here we should go to any binary operators present in 
                     //  COM to do the work and do it directly.
                     string[] names = new string[1];
                     // Looks for an op_Inequality method on the operands, with the same
                     // single-name array pattern as op_Equality.
                     names[0] = string.Intern("op_Inequality");
                     if (!FindBinaryMethodInvoke(ALeft, ARight, names, out op_InequalityRet))
                     // If we get here, we have two unknown objects.  We
                     //  try op_Equality to see if maybe they respond to
                     //  that then.
                     {
                        try
                        {
                           // String inequality is tried first; if it throws, op_Equality is run
                           // and negated, which repeats the category lookup and the whole object
                           // strategy chain from the start.
                           op_InequalityRet = vbNotEqualString(ALeft, ARight);
                        }
                        catch (Exception)
                        {
                           try
                           {
                              op_InequalityRet = !op_Equality(ALeft, ARight);
                           }
                           catch (Exception e)
                           {
                              Exception dbExcept = e;
                              
                              Err = dbExcept;
                              // Reports the exception with the <> symbol and returns false.
                              UnhandledOperationException(Err, string.Intern("<>"), ALeft, ARight);
                              op_InequalityRet = false;
                           }
                        }
                     }
                  }
                  break;
               }
            
            case TSimpleType.stBoo
            :
               {
                  try
                  {
                     // Booleans compare as converted values, falling back to 32-bit integer
                     // inequality if either conversion throws.
                     op_InequalityRet = ToBoolean(ALeft) != ToBoolean(ARight);
                  }
                  catch (Exception)
                  {
                     op_InequalityRet = VariantInt32NotEqual(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stI32
            :
               {
                  // Numeric categories use the matching typed inequality helper.
                  op_InequalityRet = VariantInt32NotEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU32
            :
               {
                  op_InequalityRet = VariantUInt32NotEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stI64
            :
               {
                  op_InequalityRet = VariantInt64NotEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU64
            :
               {
                  op_InequalityRet = VariantUInt64NotEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDec
            :
               {
                  op_InequalityRet = VariantDecimalNotEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDtm
            :
               {
                  try
                  {
                     // Dates compare by value, with the string form as fallback when a conversion
                     // throws.
                     op_InequalityRet = ToDateTime(ALeft) != ToDateTime(ARight);
                  }
                  catch (Exception)
                  {
                     op_InequalityRet = vbNotEqualString(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stDbl
            :
            case TSimpleType.stStr
            :
               {
                  // As in op_Equality, doubles and strings share the string path.
                  op_InequalityRet = vbNotEqualString(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stErr
            :
               {
                  // Reports the incompatible pair with the <> symbol and both type specs; false is
                  // returned if the error call comes back.
                  VarInvalidOpError("<>", LeftTypeSpec, RightTypeSpec);
                  op_InequalityRet = false;
                  break;
               }
            
            default:
               {
                  // We're done if we get to here...
                  break;
               }
         }
         return op_InequalityRet;
      }
      
      /// <summary>
      /// Returns whether the left Variant orders before the right, by the same category dispatch;
      /// in the object branch the final string fallback is not wrapped in a handler, so an
      /// exception from vbLessString leaves the method.
      /// </summary>
      [SpecialName]


        [TMethod(TMethodImplementationOptions.System | TMethodImplementationOptions.Direct)]
      public static bool op_LessThan([In] [Variant]  object ALeft, [In] [Variant]  object ARight)
      {
         // Starts false for the default branch and for Null rules other than ncrLoose.
         bool op_LessThanRet = default;
         int LeftTypeSpec, RightTypeSpec;
         TSimpleType A;
         TVariantRelationship rel;
         
         A = FindSimpleType(ALeft, ARight, out LeftTypeSpec, out RightTypeSpec);
         switch (A)
         {
            case TSimpleType.stNul
            :
               {
                  // Special case nulls as neither are null objects.
                  op_LessThanRet = false;
                  // Under ncrLoose a Null orders below every non-Null: Null < 5 is true, while 5 <
                  // Null and Null < Null are both false.
                  if (NullEqualityRule == TNullCompareRule.ncrLoose)
                  {
                     // Nulls are always less than anything but nulls in less
                     // than comparisons.
                     if (LeftTypeSpec == 1 && RightTypeSpec != 1)
                     {
                        op_LessThanRet = true;
                     }
                     else
                     {
                        op_LessThanRet = false;
                     }
                  }
                  else if (NullEqualityRule == TNullCompareRule.ncrError)
                  {
                     // No, Nulls are not transitive;  they aren't really values
                     //  but must be checked with IsNull...
                     VarInvalidNullOpError("<");
                  }
                  break;
               }
            
            // Empty orders below any value: true only when the left spec is 0 and the right is
            // not, so Empty < Empty is false.
            case TSimpleType.stEmp
            :
               {
                  // An Empty object is less than only an actual value
                  if ((LeftTypeSpec == 0) & (RightTypeSpec != 0))
                     op_LessThanRet = true;
                  else
                     op_LessThanRet = false;
                  break;
               }
            
            case TSimpleType.stObj
            :
               {
                  // First check if we can find a unified comparer...
                  if (FindUnifiedCompare(ALeft, ARight, out rel))
                  {
                     // Only vrLessThan gives true; vrEqual and vrGreaterThan both give false.
                     op_LessThanRet = rel == TVariantRelationship.vrLessThan;
                  }
                  else
                  {
                     // Here we should go to any binary operators present in 
                     //  COM to do the work and do it directly.
                     string[] names = new string[1];
                     names[0] = string.Intern("op_LessThan");
                     // If no op_LessThan method is found, the pair is ordered by string comparison
                     // with no further fallback.
                     if (!FindBinaryMethodInvoke(ALeft, ARight, names, out op_LessThanRet))
                     {
                        // No operators on the two objects...
                        op_LessThanRet = vbLessString(ALeft, ARight);
                     }
                  }
                  break;
               }
            
            case TSimpleType.stBoo
            :
               {
                  try
                  {
                     // Booleans map to 0 for false and 1 for true before comparing, so only false
                     // < true is true; true < false compares 1 < 0 and gives false.
                     op_LessThanRet = (ToBoolean(ALeft) ? 1 : 0) < (ToBoolean(ARight) ? 1 : 0);
                  }
                  catch (Exception)
                  {
                     op_LessThanRet = VariantInt32LessThan(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stI32
            :
               {
                  // Numeric categories use the matching typed less-than helper.
                  op_LessThanRet = VariantInt32LessThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU32
            :
               {
                  op_LessThanRet = VariantUInt32LessThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stI64
            :
               {
                  op_LessThanRet = VariantInt64LessThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU64
            :
               {
                  op_LessThanRet = VariantUInt64LessThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDec
            :
               {
                  op_LessThanRet = VariantDecimalLessThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDtm
            :
               {
                  try
                  {
                     // Dates order by DateTime value; a failed conversion falls back to string
                     // ordering.
                     op_LessThanRet = ToDateTime(ALeft) < ToDateTime(ARight);
                  }
                  catch (Exception)
                  {
                     op_LessThanRet = vbLessString(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stDbl
            :
            case TSimpleType.stStr
            :
               {
                  op_LessThanRet = vbLessString(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stErr
            :
               {
                  // Reports the incompatible pair with the < symbol; false is returned if the
                  // error call comes back.
                  VarInvalidOpError("<", LeftTypeSpec, RightTypeSpec);
                  op_LessThanRet = false;
                  break;
               }
            
            default:
               {
                  // We're done if we get to here...
                  break;
               }
         }


         return op_LessThanRet;
      }
      
      /// <summary>
      /// Returns whether the left Variant orders before or equal to the right, by the same category
      /// dispatch; its last object fallback combines op_LessThan and op_Equality.
      /// </summary>
      [SpecialName]


        [TMethod(TMethodImplementationOptions.System | TMethodImplementationOptions.Direct)]
      public static bool op_LessThanOrEqual([In] [Variant]  object ALeft, [In] [Variant]  object ARight)
      {
         bool op_LessThanOrEqualRet = default;
         Exception Err;
         TSimpleType A;
         TVariantRelationship rel;
         int LeftTypeSpec, RightTypeSpec;
         
         A = FindSimpleType(ALeft, ARight, out LeftTypeSpec, out RightTypeSpec);
         switch (A)
         {
            case TSimpleType.stNul
            :
               {
                  // Special case nulls as neither are null objects.
                  op_LessThanOrEqualRet = false;
                  // Under ncrLoose the result depends only on the left side: a Null on the left
                  // gives true, including Null <= Null and Null <= 5, while 5 <= Null is false.
                  if (NullEqualityRule == TNullCompareRule.ncrLoose)
                  {
                     // Nulls are always less than anything but nulls in less
                     // than comparisons.
                     op_LessThanOrEqualRet = LeftTypeSpec == 1;
                  }
                  else if (NullEqualityRule == TNullCompareRule.ncrError)
                  {
                     // No, Nulls are not transitive;  they aren't really values
                     //  but must be checked with IsNull...
                     VarInvalidNullOpError("<=");
                  }
                  break;
               }
            
            case TSimpleType.stEmp
            :
               {
                  // An Empty on the left gives true whatever the right holds, and a non-Empty left
                  // gives false.
                  op_LessThanOrEqualRet = LeftTypeSpec == 0;
                  break;
               }
            
            case TSimpleType.stObj
            :
               {
                  // First check if we can find a unified comparer...
                  if (FindUnifiedCompare(ALeft, ARight, out rel))
                  {
                     // Every relationship ordered below vrGreaterThan counts as less than or
                     // equal, so this relies on vrLessThan and vrEqual coming before vrGreaterThan
                     // in TVariantRelationship; reordering that enum changes the result.
                     op_LessThanOrEqualRet = rel < TVariantRelationship.vrGreaterThan;
                  }
                  else
                  {
                     // Here we should go to any binary operators present in 
                     //  COM to do the work and do it directly.
                     string[] names = new string[1];
                     names[0] = string.Intern("op_LessThanOrEqual");
                     // Without an op_LessThanOrEqual method, string comparison is tried, then
                     // op_LessThan or op_Equality, each of which runs its own full dispatch.
                     if (!FindBinaryMethodInvoke(ALeft, ARight, names, out op_LessThanOrEqualRet))
                     {
                        try
                        {
                           op_LessThanOrEqualRet = vbLessOrEqualString(ALeft, ARight);
                        }
                        catch (Exception)
                        {
                           try
                           {
                              // The || skips op_Equality when op_LessThan is already true; an
                              // exception from either call lands in the handler below.
                              op_LessThanOrEqualRet = op_LessThan(ALeft, ARight) || op_Equality(ALeft, ARight);
                           }
                           catch (Exception e)
                           {
                              Exception dbExcept = e;
                              
                              Err = dbExcept;
                              // Reports the exception with the <= symbol and returns false.
                              UnhandledOperationException(Err, string.Intern("<="), ALeft, ARight);
                              op_LessThanOrEqualRet = false;
                           }
                        }
                     }
                  }
                  break;
               }
            
            case TSimpleType.stBoo
            :
               {
                  try
                  {
                     // Booleans compare as 0 and 1, so only true <= false is false; a failed
                     // conversion falls back to 32-bit integer comparison.
                     op_LessThanOrEqualRet = (ToBoolean(ALeft) ? 1 : 0) <= (ToBoolean(ARight) ? 1 : 0);
                  }
                  catch (Exception)
                  {
                     op_LessThanOrEqualRet = VariantInt32LessThanOrEqual(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stI32
            :
               {
                  // Numeric categories use the matching typed less-or-equal helper.
                  op_LessThanOrEqualRet = VariantInt32LessThanOrEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU32
            :
               {
                  op_LessThanOrEqualRet = VariantUInt32LessThanOrEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stI64
            :
               {
                  op_LessThanOrEqualRet = VariantInt64LessThanOrEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU64
            :
               {
                  op_LessThanOrEqualRet = VariantUInt64LessThanOrEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDec
            :
               {
                  op_LessThanOrEqualRet = VariantDecimalLessThanOrEqual(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDtm
            :
               {
                  try
                  {
                     // Dates compare by value, with the string form as fallback when a conversion
                     // throws.
                     op_LessThanOrEqualRet = ToDateTime(ALeft) <= ToDateTime(ARight);
                  }
                  catch (Exception)
                  {
                     op_LessThanOrEqualRet = vbLessOrEqualString(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stDbl
            :
            case TSimpleType.stStr
            :
               {
                  op_LessThanOrEqualRet = vbLessOrEqualString(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stErr
            :
               {
                  // Reports the incompatible pair with the <= symbol; false is returned if the
                  // error call comes back.
                  VarInvalidOpError("<=", LeftTypeSpec, RightTypeSpec);
                  op_LessThanOrEqualRet = false;
                  break;
               }
            
            default:
               {
                  // We're done if we get to here...
                  break;
               }
         }
         return op_LessThanOrEqualRet;
      }
      
      /// <summary>
      /// Returns whether the left Variant orders after the right, by the same category dispatch;
      /// like op_LessThan, its final object fallback vbGreaterString is not wrapped in a handler.
      /// </summary>
      [SpecialName]


        [TMethod(TMethodImplementationOptions.System | TMethodImplementationOptions.Direct)]
      public static bool op_GreaterThan([In] [Variant]  object ALeft, [In] [Variant]  object ARight)
      {
         bool op_GreaterThanRet = default;
         int LeftTypeSpec, RightTypeSpec;
         TSimpleType A;
         TVariantRelationship rel;
         
         A = FindSimpleType(ALeft, ARight, out LeftTypeSpec, out RightTypeSpec);
         switch (A)
         {
            case TSimpleType.stNul
            :
               {
                  // Special case nulls as neither are null objects.
                  op_GreaterThanRet = false;
                  // Under ncrLoose only a non-Null left against a Null right gives true, mirroring
                  // op_LessThan with the sides swapped: 5 > Null is true, Null > Null and Null > 5
                  // are false.
                  if (NullEqualityRule == TNullCompareRule.ncrLoose)
                  {
                     // Two nulls are equal things and therefore are not greater than
                     // each other...
                     op_GreaterThanRet = LeftTypeSpec != 1 && RightTypeSpec == 1;
                  }
                  else if (NullEqualityRule == TNullCompareRule.ncrError)
                  {
                     // No, Nulls are not transitive;  they aren't really values
                     //  but must be checked with IsNull...
                     VarInvalidNullOpError(">");
                  }
                  break;
               }
            
            case TSimpleType.stEmp
            :
               {
                  // True only for a non-Empty left against an Empty right, so Empty > Empty is
                  // false.
                  op_GreaterThanRet = LeftTypeSpec != 0 && RightTypeSpec == 0;
                  break;
               }
            
            case TSimpleType.stObj
            :
               {
                  // First check if we can find a unified comparer...
                  if (FindUnifiedCompare(ALeft, ARight, out rel))
                  {
                     // Only vrGreaterThan gives true; vrEqual and vrLessThan give false.
                     op_GreaterThanRet = rel == TVariantRelationship.vrGreaterThan;
                  }
                  else
                  {
                     // Here we should go to any binary operators present in 
                     //  COM to do the work and do it directly.
                     string[] names = new string[1];
                     names[0] = string.Intern("op_GreaterThan");
                     // Without an op_GreaterThan method, the pair is ordered by string comparison.
                     if (!FindBinaryMethodInvoke(ALeft, ARight, names, out op_GreaterThanRet))
                     // We have nothing to compare between the two objects.
                     {
                        op_GreaterThanRet = vbGreaterString(ALeft, ARight);
                     }
                  }
                  break;
               }
            
            case TSimpleType.stBoo
            :
               {
                  try
                  {
                     // Booleans compare as 0 and 1, so only true > false is true; a failed
                     // conversion falls back to 32-bit integer comparison.
                     op_GreaterThanRet = (ToBoolean(ALeft) ? 1 : 0) > (ToBoolean(ARight) ? 1 : 0);
                  }
                  catch (Exception)
                  {
                     op_GreaterThanRet = VariantInt32GreaterThan(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stI32
            :
               {
                  // Numeric categories use the matching typed greater-than helper.
                  op_GreaterThanRet = VariantInt32GreaterThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU32
            :
               {
                  op_GreaterThanRet = VariantUInt32GreaterThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stI64
            :
               {
                  op_GreaterThanRet = VariantInt64GreaterThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stU64
            :
               {
                  op_GreaterThanRet = VariantUInt64GreaterThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDec
            :
               {
                  op_GreaterThanRet = VariantDecimalGreaterThan(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stDtm
            :
               {
                  try
                  {
                     // Dates compare by value, with the string form as fallback when a conversion
                     // throws.
                     op_GreaterThanRet = ToDateTime(ALeft) > ToDateTime(ARight);
                  }
                  catch (Exception)
                  {
                     op_GreaterThanRet = vbGreaterString(ALeft, ARight);
                  }
                  break;
               }
            
            case TSimpleType.stDbl
            :
            case TSimpleType.stStr
            :
               {
                  op_GreaterThanRet = vbGreaterString(ALeft, ARight);
                  break;
               }
            
            case TSimpleType.stErr
            :
               {
                  // Reports the incompatible pair with the > symbol; false is returned if the
                  // error call comes back.
                  VarInvalidOpError(">", LeftTypeSpec, RightTypeSpec);
                  op_GreaterThanRet = false;
                  break;
               }
            
            default:
               {
                  // We're done if we get to here...
                  break;
               }
         }
         // Returns false for any category the switch does not handle and for Null rules other than
         // ncrLoose.
         return op_GreaterThanRet;
      }
      #endregion
   }
}
