/*
 * Calls Windows CE coredll functions for sleeping and for reading and setting the system clock,
 * and posts window messages through the Compact Framework's MessageWindow. The clock methods copy
 * fields between DateTime and a native SYSTEMTIME struct, whose field order must match the native
 * layout.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms ;
namespace ralraro
{
    public class Win32
    {
        /// <summary>
        /// Sequential layout with eight UInt16 fields in this exact order matches the native
        /// SYSTEMTIME. Reordering or resizing the fields would misplace every value.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SYSTEMTIME
        {
            public UInt16 wYear;
            public UInt16 wMonth;
            public UInt16 wDayOfWeek;
            public UInt16 wDay;
            public UInt16 wHour;
            public UInt16 wMinute;
            public UInt16 wSecond;
            public UInt16 wMilliseconds;
        }
        const  String coredll = "coredll.dll";
        [DllImport(coredll,EntryPoint="Sleep",CharSet=CharSet.Unicode)]
        public static extern void Sleep(UInt32 dwMilliseconds);
        [DllImport(coredll , EntryPoint = "GetSystemTime")]
        static extern void iGetSystemTime(ref SYSTEMTIME lpSystemTime);
        [DllImport(coredll, EntryPoint = "SetSystemTime")]
        static extern UInt32 iSetSystemTime(ref SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Builds a DateTime from the UTC fields the native call fills, without converting to local
        /// time. The milliseconds are dropped, and the Kind is Unspecified.
        /// </summary>
        public static System.DateTime GetSystemTime()
        {
            SYSTEMTIME a = new SYSTEMTIME();
            iGetSystemTime(ref a);

            return new System.DateTime(a.wYear, a.wMonth, a.wDay, a.wHour, a.wMinute, a.wSecond);
        }
        public static void SetSystemTime(System.DateTime dt)
        {
            SYSTEMTIME a = new SYSTEMTIME();

            // Converts the local input to UTC by subtracting the current offset. If Now is 8 hours
            // ahead of UtcNow, 10:00 becomes 02:00.
            dt = dt.Subtract(System.DateTime.Now - System.DateTime.UtcNow);

            a.wYear = Convert.ToUInt16(dt.Year);
            a.wMonth = Convert.ToUInt16(dt.Month);
            a.wDay = Convert.ToUInt16(dt.Day);
            a.wHour = Convert.ToUInt16(dt.Hour );
            a.wMinute = Convert.ToUInt16(dt.Minute);
            a.wSecond = Convert.ToUInt16(dt.Second);
            // wDayOfWeek and wMilliseconds stay 0, and the native return value is ignored.
            iSetSystemTime(ref a);
        }

        
        /// <summary>
        /// Posts a message with zero wParam and lParam to the window whose handle is given as an
        /// Int32.
        /// </summary>
        public static void PostMessage(Int32 Hdw, Int32 Msg)
        {
            Microsoft.WindowsCE.Forms.Message A = new Message();
            A.HWnd = (IntPtr)Hdw;
            A.Msg = Msg;
            A.LParam = (IntPtr)0;
            A.WParam = (IntPtr)0;
            Microsoft.WindowsCE.Forms.MessageWindow.PostMessage(ref A);
        }
    }
}
