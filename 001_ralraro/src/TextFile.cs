/*
 * Wraps a native line-based text file API. Each open call returns a pointer-sized handle, and
 * every other call takes that handle. isopen counts only a zero handle as not open. Lines are
 * written as UTF-16 strings and read back as copies of the native line. A null line pointer
 * becomes "".
 */
using System;
using System.Runtime.InteropServices;

namespace ralraro
{
    public class TextFile
    {
        const string dllname = "zalleria.dll";

        /// <summary>
        /// FileName and MaxLine are passed through unchanged. The returned IntPtr is the handle
        /// that every later call on the file needs.
        /// </summary>
        [DllImport(dllname, EntryPoint = "textrewrite", CharSet = CharSet.Unicode)]
        public static extern IntPtr rewrite([In] string FileName, int MaxLine);
        [DllImport(dllname, EntryPoint = "textreset", CharSet = CharSet.Unicode)]
        public static extern IntPtr reset([In] string FileName, int MaxLine);
        [DllImport(dllname, EntryPoint = "textappend", CharSet = CharSet.Unicode)]
        public static extern IntPtr append([In] string FileName, int MaxLine);
        [DllImport(dllname, EntryPoint = "textclose", CharSet = CharSet.Unicode)]
        public static extern void close([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "texteof", CharSet = CharSet.Unicode)]
        public static extern bool eof([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "textflush", CharSet = CharSet.Unicode)]
        public static extern void flush([In] IntPtr FilePointer);
        [DllImport(dllname, EntryPoint = "textwriteln", CharSet = CharSet.Unicode)]
        public static extern int writeln([In] IntPtr FilePointer, [In] string StrLine);
        [DllImport(dllname, EntryPoint = "textreadln",CharSet=CharSet.Unicode)]
        static extern IntPtr i_readln([In] IntPtr FilePointer);
        /// <summary>
        /// Returns "" both for a null pointer and for an empty line, so use eof rather than the
        /// returned text to detect the end of the file.
        /// </summary>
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
        /// Only compares the handle with zero and makes no native call.
        /// </summary>
        public static bool isopen(IntPtr FilePointer)
        {
            return FilePointer != (IntPtr) 0;
        }
    }
}
