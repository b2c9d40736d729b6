using System.Runtime.InteropServices;

namespace Com.HP.App.HPAppTools
{
    internal static class NativeMethods
    {
        /// <summary>
        /// The working set sizes are SIZE_T, so they are passed as IntPtr.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern int SetProcessWorkingSetSize(System.IntPtr process,
            System.IntPtr minimumWorkingSetSize,
            System.IntPtr maximumWorkingSetSize);
    }
}
