namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;

    public abstract partial class TThread
    {
        /// <summary>
        /// The metaclass of TThread under the names the derived thread classes give it.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class ThreadFactoryBase : ThreadFactory
        {
            public static ThreadFactory ctp { get { return ThreadFactory.Instance; } }
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public class kg : ThreadFactoryBase
        {
        }
    }
}
