/*
 * Wraps native calls for named connection entries and networks, and fills WinForms combo boxes
 * with the names those calls return. Each list call returns one tab-separated string through a
 * native pointer. That string is copied into a managed string (null becomes empty), split on tabs,
 * and added item by item. An optional filter drops names that start with a backtick. The connect,
 * change and disconnect results are passed back as the native integers, unchanged.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ralraro
{
    public class Ras
    {
        const string dllname = "zalleria.dll";

        /// <summary>
        /// The bool is marshalled as a 4-byte Win32 BOOL, so any non-zero result reads as true.
        /// </summary>
        [DllImport(dllname, EntryPoint = "ras_exists", CharSet = CharSet.Unicode)]
        public static extern bool exists([In] string EntryName);

        [DllImport(dllname, EntryPoint = "ras_populate_entry", CharSet = CharSet.Unicode)]
        static extern IntPtr i_populate_entry();

        /// <summary>
        /// All five strings go to the native side as UTF-16, and the int result is returned without
        /// interpretation.
        /// </summary>
        [DllImport(dllname, EntryPoint = "ras_connect", CharSet = CharSet.Unicode)]
        public static extern int connect([In] string EntryName,
            [In] string UserName,
            [In] string UserPassword,
            [In] string UserDomain,
            [In] string PhoneNumber);

        [DllImport(dllname, EntryPoint = "ras_entry_change", CharSet = CharSet.Unicode)]
        public static extern int entry_change([In] string EntryName,
            [In] string UserName,
            [In] string UserPassword,
            [In] string UserDomain,
            [In] string PhoneNumber);

        [DllImport(dllname, EntryPoint = "ras_disconnect", CharSet = CharSet.Unicode)]
        public static extern int disconnect();


        [DllImport(dllname, EntryPoint = "cm_populate_net", CharSet = CharSet.Unicode)]
        static extern IntPtr i_cm_populate_net();
        /// <summary>
        /// The network name is marshalled as UTF-16, and the UInt32 result is returned as is.
        /// </summary>
        [DllImport(dllname, EntryPoint = "cm_connect_net", CharSet = CharSet.Unicode)]
        public static extern UInt32 cm_connect_net(String DestNet);
        [DllImport(dllname, EntryPoint = "cm_disconnect_net", CharSet = CharSet.Unicode)]
        public static extern void cm_disconnect_net();

        private static string populate_entry()
        {
            IntPtr ptr;
            ptr = i_populate_entry();
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

        /// <summary>
        /// Clears the combo first, so it is left empty when the native list is blank or
        /// whitespace-only. In that case the method returns before Refresh. Example:
        /// "Dial\t`Hidden\t\tWork" with Filter true adds Dial and Work, skipping both the empty
        /// piece between the tabs and the backtick name. With Filter false, "`Hidden" is added as
        /// well.
        /// </summary>
        public static void populate_combo(ComboBox cb, Boolean Filter)
        {
    
            
            char[] Delim = new char[] { '\t' };
            string Str;
            string[] a;
            cb.Items.Clear(); 
            // Trim also strips leading and trailing tabs, so the split yields no empty first or
            // last piece.
            Str = populate_entry().Trim();
            if (Str.Length <= 0)
                return ;
            a = Str.Split(Delim);
            if (a.Length > 0)
            {
                foreach (string item in a)
                {
                    if (item.Length > 0)
                    {
                        if ((!Filter) || (item[0] != '`'))
                        cb.Items.Add(item);
                    }
                }
                // Selects the first item only if any survived the filter. An all-backtick list
                // leaves nothing selected.
                if (cb.Items.Count > 0)
                    cb.SelectedIndex = 0;
                cb.Refresh();
            }
        }

        public static string cm_populate_net()
        {
            IntPtr ptr;
             ptr = i_cm_populate_net();
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }


        /// <summary>
        /// Unlike populate_combo, there is no Trim and no early return. An empty native string
        /// splits into one empty piece, nothing is added, and Refresh still runs.
        /// </summary>
        public static void cm_populate_new_combo(ComboBox cb, Boolean Filter)
        {
            char[] Delim = new char[] { '\t' };
            string Str;
            string[] a;
            int I, J;
            string A;
            Str = cm_populate_net();
            a = Str.Split(Delim);
            cb.Items.Clear(); 
            if (a.Length > 0)
            {
                foreach (string item in a)
                {
                    if (item.Length > 0)
                    {
                        if ((!Filter) || (item[0] != '`'))
                            cb.Items.Add(item);
                    }
                }
                if (cb.Items.Count > 0)
                    cb.SelectedIndex = 0;
                // Each item whose upper-cased text contains "INTERNET" becomes the selection, so
                // the last match wins. For example, items "Work", "My Internet", "Internet 2" end
                // with "Internet 2" selected. With no match, the first item stays selected.
                for (I = 0; I < cb.Items.Count; I++)
                {
                    A = cb.Items[I].ToString().ToUpper();
                    J = A.IndexOf("INTERNET");
                    if (J >= 0)
                    {
                        cb.SelectedIndex = I;
                    }
                }
                cb.Refresh();
            }
        }

    }
}
