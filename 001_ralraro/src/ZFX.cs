/*
 * Same handle-based line file shape as TextFile, but bound to the zfx entry points, with open
 * calls taking only a file name. A zero handle from reset or rewrite means the file is not open,
 * which isopen reports. readln returns "" for a null line pointer, so eof is needed to tell the
 * end of input from an empty line.
 */
using System;
using System.Runtime.InteropServices;

namespace ralraro
{
    public class ZFX
    {
        const string dllname = "zalleria.dll";

        [DllImport(dllname, EntryPoint = "zfxreset",CharSet=CharSet.Unicode)]
        public static extern IntPtr reset([In] string FileName);
        [DllImport(dllname, EntryPoint = "zfxrewrite", CharSet = CharSet.Unicode)]
        public static extern IntPtr rewrite([In] string FileName);
        [DllImport(dllname, EntryPoint = "zfxclose", CharSet = CharSet.Unicode)]
        public static extern void close([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "zfxeof", CharSet = CharSet.Unicode)]
        public static extern bool eof([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "zfxflush", CharSet = CharSet.Unicode)]
        public static extern void flush([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "zfxwriteln",CharSet= CharSet.Unicode)]
        public static extern int writeln([In] IntPtr FilePointer, [In] string StrLine);
        /// <summary>
        /// Reading binds to the zfxgets entry point, and its pointer is copied to a managed string
        /// by readln below.
        /// </summary>
        [DllImport(dllname, EntryPoint = "zfxgets",CharSet=CharSet.Unicode)]
        static extern IntPtr i_readln([In] IntPtr FilePointer);
        public static string readln([In] IntPtr FilePointer)
        {
            IntPtr ptr;
            ptr = i_readln(FilePointer);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }
        /// <summary>
        /// Compares the handle with zero only, with no native call.
        /// </summary>
        public static bool isopen(IntPtr FilePointer)
        {
            return FilePointer != (IntPtr) 0;
        }
    }
}
