/*
 * P/Invoke binding to Kernel32 GetCurrentThread, which returns the calling thread's pseudo-handle;
 * SuppressUnmanagedCodeSecurity skips the per-call security stack walk.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

namespace Lanratia.PhoneMiner.Core
{
    [SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        // Methods
        [DllImport("Kernel32.dll", ExactSpelling=true)]
        public static extern IntPtr GetCurrentThread();
    }
}
