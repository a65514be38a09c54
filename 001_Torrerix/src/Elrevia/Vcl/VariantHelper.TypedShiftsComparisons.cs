/*
 * Implements typed shift and comparison operators on variant operands: each method converts both
 * operands to one numeric or string type, applies the operator, and on any exception retries the
 * same pair with another type. The retries form chains. Comparisons starting at UInt32 go to
 * UInt64, then Decimal, Double and finally string comparison. Comparisons starting at Int32 pass
 * through Int64 into the same Decimal step. The string step reports failure through
 * UnhandledOperationException and answers false, while right shifts run UInt32, UInt64, Int32,
 * Int64 and end by returning Unassigned. Around every retry the static LastException2 holds the
 * caught exception and is cleared when the retry returns.
 */
namespace Elrevia.Vcl {
  using Elrevia.Delphi;
  using System;
  using System.Windows.Forms;
  
  public partial class VariantHelper : TClassHelperBase {
    /// <summary>
    /// Converts the left operand to ulong and casts it to long before shifting, so the boxed result
    /// is a long. A long shift uses only the low six bits of the count, so a count of 65 shifts by
    /// 1. On any exception from the conversions, the cast or the shift, the pair is retried through
    /// ShiftLeftInt32, which is the third step reached from ShiftLeftUInt32.
    /// </summary>
    [return: Variant()]
    private static object ShiftLeftUInt64([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (long)ToUInt64(left) << ToInt32(right);
      }
      catch (System.Exception exception) {
        // LastException2 holds this exception only for the length of the retry; if the retry
        // itself throws, the clearing line below is not reached and the field keeps the exception.
        Delphi.Units.System.LastException2 = exception;
        object result = VariantHelper.ShiftLeftInt32(left, right);
        // In a nested chain each step sets the field to its own exception and clears it after its
        // retry, so once the outermost call returns a value the field is null.
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// A uint shifted by an int yields a uint, and only the low five bits of the count are used, so
    /// 1 &lt;&lt; 3 gives 8 and 1 &lt;&lt; 33 gives 2. Failure moves on to ShiftLeftUInt64, so a
    /// left shift can pass through three typed attempts before any error leaves ShiftLeftInt32.
    /// </summary>
    [return: Variant()]
    private static object ShiftLeftUInt32([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) << ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        object result = VariantHelper.ShiftLeftUInt64(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Last step of the right-shift chain and the only one that does not retry. The &gt;&gt;&gt;
    /// operator on a long fills with zero bits instead of copying the sign, so -8 &gt;&gt;&gt; 1
    /// becomes 9223372036854775804. If this step fails as well, the exception goes to
    /// UnhandledOperationException together with both operands.
    /// </summary>
    [return: Variant()]
    private static object ShiftRightInt64([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) >>> ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        // The message passed along is interned with String.Intern, so repeated failures share one
        // string instance.
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001dµDi\u0016v\u008d>e&pñéNàR}\u0096\'ao\u0015íï9ÜG{\u0096¢Ö¡ÒRu5ê5¾[NSId\u009b±iÈÏ9", 180728265)), left, right);
        Delphi.Units.System.LastException2 = null;
        // Reached only when UnhandledOperationException returns normally; in that case every
        // caller up the right-shift chain receives Unassigned in place of a number.
        return Unassigned();
      }
    }

    /// <summary>
    /// The &gt;&gt;&gt; operator on an int also fills with zeros, so -8 &gt;&gt;&gt; 28 gives 15
    /// where an arithmetic &gt;&gt; would give -1, and the boxed result is an int. On failure the
    /// pair is handed to ShiftRightInt64.
    /// </summary>
    [return: Variant()]
    private static object ShiftRightInt32([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) >>> ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        object result = VariantHelper.ShiftRightInt64(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// The ulong is cast to long before the zero-fill shift. In an unchecked context the cast keeps
    /// the bit pattern, so a value with its top bit set shifts the same as it would as a ulong,
    /// while the result is boxed as a long. On failure the chain continues with ShiftRightInt32 and
    /// only reaches the 64-bit signed attempt after that.
    /// </summary>
    [return: Variant()]
    private static object ShiftRightUInt64([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (long)ToUInt64(left) >>> ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        object result = VariantHelper.ShiftRightInt32(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// First step of the right-shift chain. It uses &gt;&gt; because a uint has no sign bit, so the
    /// shift already fills with zeros; the result is a boxed uint.
    /// </summary>
    [return: Variant()]
    private static object ShiftRightUInt32([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) >> ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        object result = VariantHelper.ShiftRightUInt64(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Final step of every equality chain: both operands are turned into strings and compared with
    /// CompareStrings, whose zero result counts as equal. A failure here is passed to
    /// UnhandledOperationException with both operands, and the method then answers false, so a pair
    /// that cannot be converted at all reads as not equal.
    /// </summary>
    private static bool StringEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) == 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001´¬ü°ÿÞsc\u00a4w\"H\u008fÝ7l¡jßÂh½>P]H½\u009e=ÑÓ±ß~\u0094mT´M÷3¾ZkPViÒÚÕüÂz", 411983097)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// Compares as doubles, where NaN is unequal to everything including itself, so two NaN
    /// operands return false without reaching the string step. Only an exception, not a false
    /// result, moves the comparison on to StringEquals.
    /// </summary>
    private static bool DoubleEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDouble(left) == ToDouble(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// A decimal holds every Int64 and UInt64 value exactly, so both integer chains land here
    /// before any rounding can occur. If ToDecimal or the comparison throws, DoubleEquals is tried
    /// next, which has a wider range at the cost of precision.
    /// </summary>
    private static bool DecimalEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDecimal(left) == ToDecimal(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Second step of the signed chain started by Int32Equals; on failure the pair goes to
    /// DecimalEquals, whose range covers every long.
    /// </summary>
    private static bool Int64Equals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) == ToInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Skips a signed Int64 attempt and falls back straight to DecimalEquals, whose range also
    /// holds values above long.MaxValue.
    /// </summary>
    private static bool UInt64Equals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt64(left) == ToUInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the signed equality chain Int32, Int64, Decimal, Double, String. If ToInt32 throws
    /// for a value such as 5000000000, the same pair is compared as long on the next step.
    /// </summary>
    private static bool Int32Equals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) == ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64Equals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the unsigned equality chain UInt32, UInt64, Decimal, Double, String. A failure at
    /// any step only changes which type is used; the answer comes from the first step that
    /// completes without an exception.
    /// </summary>
    private static bool UInt32Equals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) == ToUInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64Equals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Mirrors StringEquals with a nonzero CompareStrings test, yet on failure it also answers
    /// false, so a pair that cannot be compared counts neither as equal nor as unequal.
    /// </summary>
    private static bool StringNotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) != 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001õÊ«ñ¤úÑ\u0082\u009fÑ^©\u0088\u008adùDxn¶<¬\u0014µ}\u00956H\u0007½Ò@`\u007f£DPg¡Û¶:Ä_¬~Ä¤]w<xý;³,šw¢à\u008bÔÌ\u008dL¡Ô~q2\u008c©_DõÐðÅgçîkâÙ}\u009di½=§DÛò\'m69\u0086-cë©u®<^6z¾^)ÿTÏ¬^þÉ¼Å¾¯Q¼$³Ð~\u008fXáã", 192672287)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// Written as the negation of ==, so a NaN operand yields true, the opposite of DoubleEquals
    /// for the same pair. An exception passes the pair to StringNotEquals.
    /// </summary>
    private static bool DoubleNotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToDouble(left) == ToDouble(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringNotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Exact decimal inequality. On failure DoubleNotEquals is tried, where two distinct integers
    /// above 2^53 can round to the same double and then compare as equal.
    /// </summary>
    private static bool DecimalNotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToDecimal(left) == ToDecimal(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleNotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Reached from Int32NotEquals; failure continues to DecimalNotEquals.
    /// </summary>
    private static bool Int64NotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToInt64(left) == ToInt64(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalNotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Like UInt64Equals, it falls back to the decimal step directly and never through
    /// Int64NotEquals.
    /// </summary>
    private static bool UInt64NotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToUInt64(left) == ToUInt64(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalNotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// First step of the signed inequality chain, which follows Int32Equals step for step.
    /// </summary>
    private static bool Int32NotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToInt32(left) == ToInt32(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64NotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// First step of the unsigned inequality chain; failure tries UInt64NotEquals.
    /// </summary>
    private static bool UInt32NotEquals([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return !(ToUInt32(left) == ToUInt32(right));
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64NotEquals(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Final step of the less-than chains, ordering by the sign of the CompareStrings result, so
    /// the outcome follows that function's ordering. When the string step fails,
    /// UnhandledOperationException receives both operands and the method answers false.
    /// </summary>
    private static bool StringLessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) < 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001wávüNÌ½ÝPÅÒàcèá^ô{©.\u001dîAñ»°§FÆýzRý«EÜA°\u0098(ºOÞ\u0002¬¿#|^¹V#\u0005G5\\TÂX\"©¤\u009e£Ó\u0098Äå", 142088248)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// Any ordering test involving NaN is false and raises nothing, so a NaN operand stays on this
    /// step and never reaches the string ordering.
    /// </summary>
    private static bool DoubleLessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDouble(left) < ToDouble(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringLessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Exact ordering for integers of any 64-bit size; failure moves to DoubleLessThan.
    /// </summary>
    private static bool DecimalLessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDecimal(left) < ToDecimal(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleLessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Second signed step; failure goes to DecimalLessThan.
    /// </summary>
    private static bool Int64LessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) < ToInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalLessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Falls back to DecimalLessThan, whose range also holds values above long.MaxValue.
    /// </summary>
    private static bool UInt64LessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt64(left) < ToUInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalLessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the signed less-than chain. When every numeric conversion throws for a pair of text
    /// operands, the Int32, Int64, Decimal and Double steps fail in turn. StringLessThan then
    /// compares the texts, and a CompareStrings result below zero makes the answer true.
    /// </summary>
    private static bool Int32LessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) < ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64LessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// First unsigned step; failure tries UInt64LessThan.
    /// </summary>
    private static bool UInt32LessThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) < ToUInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64LessThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// A zero CompareStrings result satisfies the test, so two strings that function treats as
    /// equal pass. On failure the method answers false after UnhandledOperationException returns.
    /// </summary>
    private static bool StringLessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) <= 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001nr\u007f\u0016ÈÒ¼Älñ¢Æz³\u009bºW¦4©²®\u0083\u0080ÊåÏìÁ#¹ü8g!Åp¿N\u001cûÖ\u0082§«xrÀ¹\u0010g<\u000bG=1q.Ïôçê)j¸ìâÆÞïÀÊ¹ó\u0004¯Â{¤Í/aåÓõCNß/¬\t ", 1555265209)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// With NaN on either side, &lt;= is false even though == is false as well, so for NaN the
    /// ordering tests do not complement each other.
    /// </summary>
    private static bool DoubleLessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDouble(left) <= ToDouble(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringLessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Exact decimal step of both less-or-equal chains; failure continues to DoubleLessOrEqual.
    /// </summary>
    private static bool DecimalLessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDecimal(left) <= ToDecimal(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleLessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Second signed step; failure goes to DecimalLessOrEqual.
    /// </summary>
    private static bool Int64LessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) <= ToInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalLessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Falls back to the decimal step directly, without an Int64 attempt.
    /// </summary>
    private static bool UInt64LessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt64(left) <= ToUInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalLessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the signed less-or-equal chain through Int64, Decimal, Double and String.
    /// </summary>
    private static bool Int32LessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) <= ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64LessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the unsigned less-or-equal chain; failure tries UInt64LessOrEqual.
    /// </summary>
    private static bool UInt32LessOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) <= ToUInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64LessOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Final step of the greater-than chains: a CompareStrings result above zero means the left
    /// text orders after the right. Failure is reported through UnhandledOperationException, and
    /// the method then answers false.
    /// </summary>
    private static bool StringGreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) > 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001\u0012®¨Ò\u0091ÕßÜN\u001az?y\u001b±r©Åp»º\u00115îÉ\u00816ïèçìcýÈ\u009aG5Äà\u0007ñ ÄÑìÎÀð\u008c%MBûª\u0007U¤çrÔä¾microL¦:õ²\u001d#Í:FÅX\u0004æ+Ú´|\u007f½2×E!5³ÎI4ÔkWÊ\u009cá¬N²[æ)³Ø8£\u00807/M³\u000b", 1974461292)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// NaN makes &gt; false without an exception, so such a pair is settled here; only a thrown
    /// exception reaches StringGreaterThan.
    /// </summary>
    private static bool DoubleGreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDouble(left) > ToDouble(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringGreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Exact decimal step shared by the signed and unsigned greater-than chains; failure moves to
    /// DoubleGreaterThan.
    /// </summary>
    private static bool DecimalGreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDecimal(left) > ToDecimal(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleGreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Second signed step; failure goes to DecimalGreaterThan.
    /// </summary>
    private static bool Int64GreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) > ToInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalGreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Falls back to DecimalGreaterThan directly, so no Int64 attempt is made for unsigned
    /// operands.
    /// </summary>
    private static bool UInt64GreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt64(left) > ToUInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalGreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the signed greater-than chain Int32, Int64, Decimal, Double, String.
    /// </summary>
    private static bool Int32GreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) > ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64GreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the unsigned greater-than chain; failure tries UInt64GreaterThan.
    /// </summary>
    private static bool UInt32GreaterThan([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) > ToUInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64GreaterThan(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Counts a zero CompareStrings result as satisfying the test. If the string step fails, the
    /// method answers false like the other string comparisons, so a failed pair is neither greater
    /// nor less.
    /// </summary>
    private static bool StringGreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return (Delphi.Units.System.CompareStrings(ToString(left), ToString(right))) >= 0;
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        VariantHelper.UnhandledOperationException(exception, String.Intern(Delphi.StringDecryptor.DecryptString("\u0001<Ù[Ç?&Ü;çW\u001c\u007f\u0006\rMÀÐ¥8Â7¹î`\u0016¨Ä\u0081Î\u0089~ÛîÊ?&", 1084266815)), left, right);
        Delphi.Units.System.LastException2 = null;
        return false;
      }
    }

    /// <summary>
    /// NaN on either side gives false with no exception; any thrown exception passes the pair to
    /// StringGreaterOrEqual.
    /// </summary>
    private static bool DoubleGreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDouble(left) >= ToDouble(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.StringGreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Exact decimal step; failure continues to DoubleGreaterOrEqual.
    /// </summary>
    private static bool DecimalGreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToDecimal(left) >= ToDecimal(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DoubleGreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Second signed step; failure goes to DecimalGreaterOrEqual.
    /// </summary>
    private static bool Int64GreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt64(left) >= ToInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalGreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Falls back to the decimal step directly, without an Int64 attempt.
    /// </summary>
    private static bool UInt64GreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt64(left) >= ToUInt64(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.DecimalGreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the signed greater-or-equal chain through Int64, Decimal, Double and String.
    /// </summary>
    private static bool Int32GreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToInt32(left) >= ToInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.Int64GreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Start of the unsigned greater-or-equal chain; failure tries UInt64GreaterOrEqual.
    /// </summary>
    private static bool UInt32GreaterOrEqual([System.Runtime.InteropServices.InAttribute()] [Variant()] object left, [System.Runtime.InteropServices.InAttribute()] [Variant()] object right) {
      try {
        return ToUInt32(left) >= ToUInt32(right);
      }
      catch (System.Exception exception) {
        Delphi.Units.System.LastException2 = exception;
        bool result = VariantHelper.UInt64GreaterOrEqual(left, right);
        Delphi.Units.System.LastException2 = null;
        return result;
      }
    }

    /// <summary>
    /// Reads text as a double by trying TryStrToFloat, TryStrToInt64, TDateTime.Parse and StrToBool
    /// in that order, and the first reading that succeeds sets the result. The two Try calls report
    /// failure through their return value, so only the date step can throw into the boolean step.
    /// If StrToBool also throws, that exception leaves the method with LastException2 still set.
    /// </summary>
    private static double ParseDouble([System.Runtime.InteropServices.InAttribute()] System.String text) {
      System.Double result;
      if (!Units.SysUtils.TryStrToFloat(text, out result)) {
        Int64 intValue;
        if (Units.SysUtils.TryStrToInt64(text, out intValue)) {
          // The long is widened to double, which is exact only up to 2^53, so a larger integer can
          // come back rounded.
          result = intValue;
        }
        else {
          try {
            // Tried only when the text reads neither as a float nor as a 64-bit integer; the
            // parsed value is stored in result as a double.
            result = TDateTime.Parse(text);
          }
          catch (System.Exception exception) {
            Delphi.Units.System.LastException2 = exception;
            // The text is read as a boolean with true as the second argument, and BooleanAsInteger
            // turns that boolean into the number returned.
            result = VariantHelper.BooleanAsInteger(Units.SysUtils.StrToBool(text, true));
            Delphi.Units.System.LastException2 = null;
          }
        }
      }
      return result;
    }
  }
}
