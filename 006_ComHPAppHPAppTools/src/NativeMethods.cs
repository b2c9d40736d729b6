using System.Runtime.InteropServices;

namespace Com.HP.App.HPAppTools
{
    internal static class NativeMethods
    {
        /// <summary>
        /// The working set sizes are passed as int.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern int SetProcessWorkingSetSize(System.IntPtr process,
            int minimumWorkingSetSize,
            int maximumWorkingSetSize);
    }
}
