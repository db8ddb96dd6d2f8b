/*
 * Exposes native entry points directly with no managed wrapping. Strings are marshalled as UTF-16,
 * and the integer results come back untouched for callers to interpret.
 */
using System;
using System.Runtime.InteropServices;


namespace ralraro
{
    public class Upgrade
    {
        const string dllname = "zalleria.dll";
        /// <summary>
        /// The Boolean argument is marshalled as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(dllname, EntryPoint = "addxferw",CharSet=CharSet.Unicode)]
        public static extern void addxfer(Boolean bCreate, String chStatus, String  sString);
        [DllImport(dllname, EntryPoint = "pack_extract", CharSet = CharSet.Unicode)]
        public static extern int  pack_extract(String lpwcsFileName, String lpwcsDestPath);
        [DllImport(dllname,EntryPoint="runappw",CharSet=CharSet.Unicode)]
        public static extern UInt32 runapp(String fn, String param);
    }
}
