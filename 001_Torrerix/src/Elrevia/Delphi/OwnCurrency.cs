/*
 * Orders Currency values by their FValue, after FromObject converts the other operand.
 */
using System;
namespace Elrevia.Delphi
{
    public partial struct Currency
    {
        public int CompareTo(object AObject)
        {
            return this.FValue.CompareTo(FromObject(AObject).FValue);
        }
    }
}
