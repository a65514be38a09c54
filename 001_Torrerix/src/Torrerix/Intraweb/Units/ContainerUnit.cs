/*
 * Supplies a three-way tab-order comparison that works on a mix of controls and containers and can
 * serve as a sort comparer, plus an empty Flush hook and a nested holder of private static
 * container state that includes a lock object.
 */
using System.ComponentModel;
using Elrevia.Delphi.Units;
namespace Torrerix.Intraweb.Units{
    public sealed class ContainerUnit {
        /// <summary>
        /// Reads InternalTabOrder from each argument. Anything that is not a BaseHTMLControl is
        /// cast to HTMLContainer, so null or any other type makes the cast yield null and throws
        /// when the property is read.
        /// </summary>
        internal static int CompareTabOrder(object left, object right)
        {
            int leftOrder;
            if (left is BaseHTMLControl) {
                leftOrder = (left as BaseHTMLControl).InternalTabOrder;
            } else {
                leftOrder = (left as HTMLContainer).InternalTabOrder;
            }
            int rightOrder;
            if (right is BaseHTMLControl) {
                rightOrder = (right as BaseHTMLControl).InternalTabOrder;
            } else {
                rightOrder = (right as HTMLContainer).InternalTabOrder;
            }
            // Compares the orders instead of subtracting them, so extreme values cannot overflow:
            // orders 3 and 5 give -1, 5 and 3 give 1, and equal orders give 0.
            if (leftOrder < rightOrder) {
                return -1;
            }
            if (leftOrder > rightOrder) {
                return 1;
            }
            return 0;
        }
        public static void Flush()
        {
        }
        static class ContainerFields {
            private static ContainerImplementation containerImplementation;
            private static ContainerImplementation defaultImplementation;
            private static Container container;
            private static object lockObject;
        }
    }
}
