// Stand-in for the coredll.dll LocalAlloc/LocalFree that Wave.WAVEHDR calls through Memory to hold
// its sample buffer: the process heap of Marshal.AllocHGlobal/FreeHGlobal.
using System;
using System.Runtime.InteropServices;

namespace afv
{
    public class Memory
    {
        public static IntPtr LocalAlloc(int flags, uint bytes)
        {
            return Marshal.AllocHGlobal((IntPtr)bytes);
        }

        public static IntPtr LocalFree(IntPtr mem)
        {
            Marshal.FreeHGlobal(mem);
            return IntPtr.Zero;
        }
    }
}
