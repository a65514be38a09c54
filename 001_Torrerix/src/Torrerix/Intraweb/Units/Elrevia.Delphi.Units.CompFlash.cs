/*
 * Converts four option enums (scale, quality, align, salign) to short text codes, one switch per
 * enum, and keeps private static slots for those enums and the two Flash control types. Each
 * converter returns an interned literal for a named member and null for any value not named in its
 * cases, such as an integer cast to the enum. Register has an empty body.
 */
using System;

namespace Torrerix.Intraweb.Units {
    using Elrevia.Vcl.Units;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    public sealed class CompFlash {
        public static void Register() {
        }
        /// <summary>
        /// fsDefault yields an empty string rather than null, so a null check on the result
        /// separates an unmapped value from the default member.
        /// </summary>
        internal static string FlashScaleText(FlashScale scale) {
            string result;
            switch (scale) {
                case FlashScale.fsShowAll:
                    result = String.Intern("showall");
                    break;
                case FlashScale.fsNoBorder:
                    result = String.Intern("noborder");
                    break;
                case FlashScale.fsExactFit:
                    result = String.Intern("exactfit");
                    break;
                case FlashScale.fsDefault:
                    result = String.Intern("");
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }
		/// <summary>
		/// Private nested class of static slots typed to the four option enums and the CustomFlash
		/// and Flash types, each starting at its default value.
		/// </summary>
		private static class FlashFields {
            private static FlashQuality FFlashQuality;
            private static FlashScale FFlashScale;
            private static FlashAlign FFlashAlign;
            private static FlashSAlign FFlashSAlign;
            private static CustomFlash CustomFlash_;
            private static Flash Flash_;
		}  

        /// <summary>
        /// Each of the six quality members maps to its own lowercase name without the prefix; for
        /// example fqAutoHigh yields "autohigh".
        /// </summary>
        internal static string FlashQualityText(FlashQuality quality) {
            string result;
            switch (quality) {
                case FlashQuality.fqAutoHigh:
                    result= String.Intern("autohigh");
                    break;
                case FlashQuality.fqAutoLow:
                    result= String.Intern("autolow");
                    break;
                case FlashQuality.fqBest:
                    result= String.Intern("best");
                    break;
                case FlashQuality.fqHigh:
                    result= String.Intern("high");
                    break;
                case FlashQuality.fqLow:
                    result= String.Intern("low");
                    break;
                case FlashQuality.fqMedium:
                    result= String.Intern("medium");
                    break;
                    default:
                    result= null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps each side to one uppercase letter, except faNone, which gives lowercase "none",
        /// unlike the uppercase "NONE" from FlashSAlignText.
        /// </summary>
        internal static string FlashAlignText(FlashAlign align) {
            string result;
            switch (align) {
                case FlashAlign.faNone:
                    result= String.Intern("none");
                    break;
                case FlashAlign.faLeft:
                    result= String.Intern("L");
                    break;
                case FlashAlign.faTop:
                    // Because string literals are interned, this "T" is the same instance that
                    // FlashSAlignText returns for fsTop.
                    result= String.Intern("T");
                    break;
                case FlashAlign.faRight:
                    result= String.Intern("R");
                    break;
                case FlashAlign.faBottom:
                    result= String.Intern("B");
                    break;
                default:
                    result= null;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Two-letter codes put the horizontal letter before the vertical one, so fsTopLeft gives
        /// "LT" and fsBottomRight gives "RB"; single-side members reuse the same one-letter codes
        /// as FlashAlignText.
        /// </summary>
        internal static string FlashSAlignText(FlashSAlign sAlign) {
            string result;
            switch (sAlign) {
                case FlashSAlign.fsNone:
                    result= String.Intern("NONE");
                    break;
                case FlashSAlign.fsTopLeft:
                    result= String.Intern("LT");
                    break;
                case FlashSAlign.fsTop:
                    result= String.Intern("T");
                    break;
                case FlashSAlign.fsTopRight:
                    result= String.Intern("RT");
                    break;
                case FlashSAlign.fsLeft:
                    result= String.Intern("L");
                    break;
                case FlashSAlign.fsRight:
                    result= String.Intern("R");
                    break;
                case FlashSAlign.fsBottomLeft:
                    result= String.Intern("LB");
                    break;
                case FlashSAlign.fsBottom:
                    result= String.Intern("B");
                    break;
                case FlashSAlign.fsBottomRight:
                    result= String.Intern("RB");
                    break;
                default:
                    result= null;
                    break;
            }
            return result;

        }
    }

}
