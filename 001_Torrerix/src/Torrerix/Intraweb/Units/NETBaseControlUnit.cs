/*
 * Static helpers for control alignment: one tests an anchor set against an alignment, and one
 * measures how far apart two controls sit along the first control's alignment axis. Neither keeps
 * state, and InitializeControls does nothing.
 */
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

namespace Torrerix.Intraweb.Units
{
    public sealed class NETBaseControlUnit
    {
        /// <summary>
        /// Returns false only when the anchors exactly equal the set listed for that alignment (for
        /// alLeft: left, top and bottom). Any other combination, or an alignment with no case here,
        /// returns true.
        /// </summary>
        internal static bool IsAnchorsValidForAlign(TAnchors anchors, TAlign align)
        {
            bool result = true;
            switch (align)
            {
                case TAlign.alNone:
                    result = !(anchors == (TAnchors.akLeft | TAnchors.akTop));
                    break;
                case TAlign.alLeft:
                    result = !(anchors == (TAnchors.akLeft | TAnchors.akTop | TAnchors.akBottom));
                    break;
                case TAlign.alTop:
                    result = !(anchors == (TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight));
                    break;
                case TAlign.alRight:
                    result = !(anchors == (TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom));
                    break;
                case TAlign.alBottom:
                    result = !(anchors == (TAnchors.akLeft | TAnchors.akRight | TAnchors.akBottom));
                    break;
                case TAlign.alClient:
                    result = !(anchors == (TAnchors.akLeft | TAnchors.akTop | TAnchors.akRight | TAnchors.akBottom));
                    break;
            }
            return result;
        }

        /// <summary>
        /// Both arguments are cast with `as`, so an argument that is not a NETBaseControl becomes
        /// null before its properties are read.
        /// </summary>
        internal static int GetAlignDistance(object first, object second)
        {
            int result = 0;
            NETBaseControl firstControl = first as NETBaseControl;
            NETBaseControl secondControl = second as NETBaseControl;
            TAlign align = firstControl.Align;
            // The subtraction is signed so a positive result means first lies further from the
            // aligned edge than second. For example, with alLeft, Left values 50 and 20 give 30.
            // alClient and alNone return 0, and checked arithmetic throws on int overflow.
            switch (align)
            {
                case TAlign.alLeft:
                    result = checked(firstControl.Left - secondControl.Left);
                    break;
                case TAlign.alTop:
                    result = checked(firstControl.Top - secondControl.Top);
                    break;
                case TAlign.alRight:
                    result = checked(secondControl.Left - firstControl.Left);
                    break;
                case TAlign.alBottom:
                    result = checked(secondControl.Top - firstControl.Top);
                    break;
            }
            return result;
        }

        public static void InitializeControls()
        {
        }
    }
}
