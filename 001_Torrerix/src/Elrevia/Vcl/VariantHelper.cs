namespace Elrevia.Vcl {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl.Units;

    /// <summary>
    /// Contains extension methods for the variant class.
    /// </summary>
    [DefaultMember("Items")]
    [ComVisible(false)]
    [CLSCompliant(false)]
    [TClassHelper(typeof(Variant))]
    public partial class VariantHelper : TClassHelperBase {
        internal static int CustomTypeCount;
        internal static Type[] CustomVariantTypes;
        internal static TMultiReadExclusiveWriteSynchronizer CacheLock;
        public static bool NullStrictOperations;
        public static TNullCompareRule NullEqualityRule;
        public static TNullCompareRule NullMagnitudeRule;
        public static string NullAsStringValue;
        public static bool NullStrictConvert;
        public static TBooleanToStringRule BooleanToStringRule;
        public static int BooleanTrueAsOrdinalValue;

        /// <summary>
        /// Returns the TypeCode for the value. A TypeCode of TypeCode.Empty
        /// is returned if the value is null.
        /// </summary>
        [TMethod(38u)]
        public static TypeCode FindTypeCode([In][Variant] object AValue) {
            TypeCode result;
            if (AValue == null) {
                result = TypeCode.Empty;
            } else {
                result = Convert.GetTypeCode(AValue);
            }
            return result;
        }

        /// <summary>
        /// Returns the simple type for the object instance.
        /// </summary>
        [TMethod(38u)]
        static public TSimpleType FindSimpleType([In][Variant] object AValue, out int AVarType) {
            int[] BVarTypes = Variants.VarTypeSizes;

            TypeCode code = FindTypeCode(AValue);

            AVarType = BVarTypes[(int)code];
            if (AVarType == 12) { // varVariant
                if (AValue is Currency) {
                    AVarType = 6; // varCurrency
                } else if (AValue is TDateTime) {
                    AVarType = 7; // varDate
                }
            }

            TSimpleType result = Variants.SimpleTypes[AVarType];

            return result;
        }

        /// <summary>
        /// Returns the simple types for the given instances.
        /// </summary>
        [TMethod(38u)]
        static public TSimpleType FindSimpleType([In][Variant] object ALeft, [In][Variant] object ARight, out int LeftVarType, out int RightVarType) {
            TSimpleType result = Variants.SimpleTypeGrid[(byte)FindSimpleType(ALeft, out LeftVarType), (byte)FindSimpleType(ARight, out RightVarType)];
            return result;
        }

        /// <summary>
        /// Returns a System.Type instance that corresponds to an instance that exists. If the
        /// instance has a value of null, then typeof(object) is returned.
        /// </summary>
        [TMethod(38u)]
        static public Type SafeGetType([In] object AInstance) {
            Type result;
            if (AInstance == null) {
                result = typeof(object);
            } else {
                result = AInstance.GetType();
            }
            return result;
        }

        /// <summary>
        /// Returns a value converted to a new type, either through a conversion
        /// method found on the new type or through Convert.ChangeType.
        /// </summary>
        [TMethod(38u)]
        [return: Variant]
        static public object ConvertToType([In][Variant] object AValue, [In] Type ANewType) {
            object result = null;
            Type BType = ANewType;
            object AInstance = null;
            string[] AMethods = new string[3];
            AMethods[0] = string.Intern(StringDecryptor.DecryptString("", 912920929));
            AMethods[1] = string.Intern(StringDecryptor.DecryptString("", 581971645));
            AMethods[2] = string.Intern(StringDecryptor.DecryptString("", 759973977));
            object[] AParams = new object[1];
            AParams[0] = AValue;
            if (!FindTypeInvoke(BType, AInstance, AMethods, AParams, out result)) {
                result = Convert.ChangeType(AValue, ANewType);
            }
            return result;
        }

        [TMethod(38u)]
        static public bool HandleExceptionTranslation(Exception E, [In] int AType) {
            bool result = true;
            if (E is DivideByZeroException) {
                throw E;
            }

            if (E is OverflowException
                || E is ERangeError
                || E is ArgumentOutOfRangeException
                || E is EVariantTypeCastOverflowError) {
                VarTypeCastOverflowError(AType);
            } else if (E is FormatException
                || E is ArithmeticException
                || E is InvalidCastException
                || E is EConvertError
                || E is ArgumentException
                || E is EVariantTypeCastError) {
                VarTypeCastError(AType);
            } else {
                TargetInvocationException AExceptionMarker = E as TargetInvocationException;
                if (AExceptionMarker != null) {
                    result = HandleExceptionTranslation(AExceptionMarker.InnerException, AType);
                }
            }
            return result;
        }

        [TMethod(38u)]
        static public bool HandleExceptionTranslation(Exception E, [In] int AFirstType, [In] int ASecondType) {
            bool result = true;
            if (E is DivideByZeroException) {
                throw E;
            }

            if (E is OverflowException || E is ERangeError || E is ArgumentOutOfRangeException || E is EVariantTypeCastOverflowError) {
                VarTypeCastOverflowError(AFirstType, ASecondType);
            } else if (E is FormatException
                || E is ArithmeticException
                || E is InvalidCastException
                || E is EConvertError
                || E is ArgumentException
                || E is EVariantTypeCastError) {
                VarTypeCastError(AFirstType, ASecondType);
            } else if (E is TargetInvocationException) {
                result = HandleExceptionTranslation(((TargetInvocationException)E).InnerException, AFirstType, ASecondType);
            }
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method with one of the given names
        /// that takes parameters matching the types of the instances, and invokes it
        /// successfully. The return value of the method is stored in the AResult parameter.
        /// </summary>
        [TMethod(38u)]
        static public bool FindTypeInvoke([In] Type AType, [In][Variant] object AValue, [In] string[] ANames, [In] object[] AParams, [Variant] out object AResult) {
            object[] BParams;
            Type[] BTemp;
            MethodInfo AMethodInfo = null;
            bool result = false;
            AResult = null;

            int ACount = (AParams == null ? 0 : AParams.Length);
            BParams = new object[ACount];
            BTemp = new Type[ACount];
            for (int i = 0; i < ACount; ++i) {
                BParams[i] = AParams[i];
                BTemp[i] = SafeGetType(BParams[i]);
            }

            if (ANames != null) {
                for (int i = 0; i < ANames.Length; ++i) {
                    AMethodInfo = AType.GetMethod(ANames[i], BTemp);
                    if (AMethodInfo != null) {
                        break;
                    }
                }
            }

            if (AMethodInfo != null) {
                try {
                    try {
                        AResult = AMethodInfo.Invoke(AValue, BParams);
                        result = true;
                    } catch (Exception AException) {
                        Elrevia.Delphi.Units.System.LastException = AException;
                        if (ACount <= 0) {
                            throw;
                        }
                        if (AValue == null) {
                            UnhandledInvokeException(AException, AMethodInfo.Name, AParams[0]);
                        } else {
                            UnhandledInvokeException(AException, AMethodInfo.Name, AValue, AParams[0]);
                        }
                        Elrevia.Delphi.Units.System.LastException = null;
                    }
                } catch (Exception AOuterException) {
                    Elrevia.Delphi.Units.System.LastException = AOuterException;
                    result = false;
                    Elrevia.Delphi.Units.System.LastException = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method on the type of AReference
        /// that takes parameters that map to the instances, and invokes it on AValue.
        /// The value is stored in the AResult parameter.
        /// </summary>
        [TMethod(38u)]
        static public bool FindAndInvoke([In][Variant] object AReference, [In][Variant] object AValue, [In] string[] ANames, [In] object[] AParams, [Variant] out object AResult) {
            bool result = FindTypeInvoke(SafeGetType(AReference), AValue, ANames, AParams, out AResult);
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method that takes parameters that
        /// map to the instances. The value is stored in the AResult parameter. Used to
        /// locate methods on reference types for class methods.
        /// </summary>
        [TMethod(38u)]
        static public bool FindClassInvoke([In][Variant] object AReference, [In] string[] ANames, [In] object[] AParams, [Variant] out object AResult) {
            bool result = FindAndInvoke(AReference, Unassigned(), ANames, AParams, out AResult);
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method that takes parameters that
        /// map to the instances. The value, converted to a boolean, is stored in the
        /// AResult parameter. Used to locate methods on reference types.
        /// </summary>
        [TMethod(38u)]
        static public bool FindClassInvoke([In][Variant] object AReference, [In] string[] ANames, [In] object[] AParams, out bool AResult) {
            object AValue;
            bool result;
            AResult = false;
            if (result = FindAndInvoke(AReference, Unassigned(), ANames, AParams, out AValue)) {
                AResult = op_Implicit(AValue);
            }
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method of the instance that takes
        /// parameters that map to the instances. The value is stored in the AResult parameter.
        /// </summary>
        [TMethod(38u)]
        static public bool FindObjectInvoke([In][Variant] object AValue, [In] string[] ANames, [In] object[] AParams, [Variant] out object AResult) {
            bool result = FindAndInvoke(AValue, AValue, ANames, AParams, out AResult);
            return result;
        }

        /// <summary>
        /// Returns true if the implementation finds a method of the instance that takes
        /// parameters that map to the instances. The value, converted to a boolean, is
        /// stored to AResult.
        /// </summary>
        [TMethod(38u)]
        static public bool FindObjectInvoke([In][Variant] object AValue, [In] string[] ANames, [In] object[] AParams, out bool AResult) {
            object AReturn;
            bool result;
            AResult = false;
            if (result = FindAndInvoke(AValue, AValue, ANames, AParams, out AReturn)) {
                AResult = op_Implicit(AReturn);
            }
            return result;
        }

        /// <summary>
        /// Examines two objects to determine if they can be unified to a common type, by
        /// converting the right value to the type of the left one, or else the left value
        /// to the type of the right one.
        /// </summary>
        [TMethod(38u)]
        static public bool FindUnifiedType([In][Variant] object ALeft, [In][Variant] object ARight, out Type AUnifiedType, [Variant] out object ANewLeft, [Variant] out object ANewRight) {
            object AnyLeft = ALeft;
            object AnyRight = ARight;
            Type BTypeLeft = SafeGetType(AnyLeft);
            Type BTypeRight = SafeGetType(AnyRight);
            if (BTypeLeft.Equals(BTypeRight)) {
                AUnifiedType = BTypeLeft;
            } else {
                try {
                    AnyRight = ConvertToType(AnyRight, BTypeLeft);
                    AUnifiedType = BTypeLeft;
                } catch (Exception AException) {
                    Elrevia.Delphi.Units.System.LastException = AException;
                    try {
                        AnyLeft = ConvertToType(AnyLeft, BTypeRight);
                        AUnifiedType = BTypeRight;
                    } catch (Exception TMPE) {
                        Elrevia.Delphi.Units.System.LastException = TMPE;
                        AnyLeft = null;
                        AnyRight = null;
                        AUnifiedType = null;
                        Elrevia.Delphi.Units.System.LastException = null;
                    }
                    Elrevia.Delphi.Units.System.LastException = null;
                }
            }
            ANewLeft = AnyLeft;
            ANewRight = AnyRight;
            bool result = AUnifiedType != null;
            return result;
        }

        /// <summary>
        /// Compares both instances after unifying them to the same type.
        /// </summary>
        [TMethod(38u)]
        static public bool FindUnifiedCompare([In][Variant] object ALeft, [In][Variant] object ARight, out TVariantRelationship ARelationship) {
            ARelationship = TVariantRelationship.vrNotEqual;

            Type AType;
            object ALeftNew, ARightNew;
            if (!FindUnifiedType(ALeft, ARight, out AType, out ALeftNew, out ARightNew)) {
                return false;
            }
            bool result = false;
            IComparable AComparable;
            if ((AComparable = ALeftNew as IComparable) != null) {
                int AReturn;
                try {
                    AReturn = AComparable.CompareTo(ARightNew);

                    if (AReturn < 0) {
                        ARelationship = TVariantRelationship.vrLessThan;
                    } else if (AReturn > 0) {
                        ARelationship = TVariantRelationship.vrGreaterThan;
                    } else {
                        ARelationship = TVariantRelationship.vrEqual;
                    }
                    result = true;
                } catch (Exception AException) {
                    Elrevia.Delphi.Units.System.LastException = AException;
                    result = false;
                    Elrevia.Delphi.Units.System.LastException = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a method from the class of the left or right instance whose name is
        /// one of ANames and which takes two parameters, where that instance fits its
        /// parameter slot and the other instance can be copied to the type of the other
        /// slot. The copied value is stored in AResult.
        /// </summary>
        [TMethod(38u)]
        static public MethodInfo FindBinaryMethodCast([In][Variant] object ALeft, [In][Variant] object ARight, bool AUseLeft, [In] string[] ANames, [Variant] out object AResult) {
            MethodInfo result = null;
            MethodInfo[] AMethods;
            AResult = null;
            if (AUseLeft) {
                AMethods = SafeGetType(ALeft).GetMethods();
            } else {
                AMethods = SafeGetType(ARight).GetMethods();
            }

            int ANameCount = (ANames == null ? 0 : ANames.Length);
            for (int i = 0; i < AMethods.Length; ++i) {
                MethodInfo AMethod = AMethods[i];
                for (int j = 0; j < ANameCount; ++j) {
                    if (SysUtils.CompareText(AMethod.Name, ANames[j]) != 0) {
                        continue;
                    }

                    ParameterInfo[] AParams = AMethod.GetParameters();
                    if (AParams.Length != 2) {
                        continue;
                    }

                    if (AUseLeft) {
                        if (!AParams[0].ParameterType.IsInstanceOfType(ALeft)) {
                            continue;
                        }
                        try {
                            AResult = CopyAsSystemType(ARight, AParams[1].ParameterType, true);
                            result = AMethod;
                        } catch (Exception AException) {
                            Elrevia.Delphi.Units.System.LastException = AException;
                            Elrevia.Delphi.Units.System.LastException = null;
                            continue;
                        }
                        return result;
                    }

                    if (!AParams[1].ParameterType.IsInstanceOfType(ARight)) {
                        continue;
                    }
                    try {
                        AResult = CopyAsSystemType(ALeft, AParams[0].ParameterType, true);
                        result = AMethod;
                    } catch (Exception AException) {
                        Elrevia.Delphi.Units.System.LastException = AException;
                        Elrevia.Delphi.Units.System.LastException = null;
                        continue;
                    }
                    return result;
                }
            }

            return result;
        }
    }
}
