/*
 * Wraps native entry points for a record held behind an integer handle, which carries several text
 * header fields, two dates, named key/value slots and attached files with MIME types. Every call
 * takes the handle by reference, and strings are marshalled as UTF-16 to the wide-character entry
 * points. Most native getters are private and return raw pointers. Their public wrappers copy each
 * pointer into a managed string and turn a null pointer into an empty string. The two date fields
 * travel as 14-digit text, and this class converts them to and from DateTime so callers never
 * handle the raw form.
 */
using System;
using System.Runtime.InteropServices;

namespace ralraro
{
    public class LME
    {
        /// <summary>
        /// Every import in this class binds to this library name. If the library cannot be loaded
        /// at the first call, that call throws DllNotFoundException.
        /// </summary>
        const string dllname = "zalleria.dll";

        /// <summary>
        /// Needs only a file name and no handle. The bool is marshalled as a 4-byte Win32 BOOL, so
        /// any non-zero native result reads as true.
        /// </summary>
        [DllImport(dllname,EntryPoint="lme_islmew",CharSet=CharSet.Unicode)]
        public static extern bool lme_islme([In] string wcFileName);
        /// <summary>
        /// The handle is passed by ref, which lets the native side write a value into the caller's
        /// variable. Later calls read whatever value that variable then holds.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_rewritew", CharSet = CharSet.Unicode)]
        public static extern bool lme_rewrite(ref int hwLME, [In] string wcFileName);
        [DllImport(dllname, EntryPoint = "lme_resetw", CharSet = CharSet.Unicode)]
        public static extern bool lme_reset(ref int hwLME, [In] string wcFileName);
        /// <summary>
        /// Also takes the handle by ref, so the native side may change the caller's variable.
        /// Nothing on the managed side resets it.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_closew", CharSet = CharSet.Unicode)]
        public static extern void lme_close(ref int hwLME);

        /// <summary>
        /// The setters return void, so no failure is reported to the caller at this level.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_set_fromw", CharSet = CharSet.Unicode)]
        public static extern void lme_set_from(ref int hwLME, [In] string wcFrom);
        [DllImport(dllname, EntryPoint = "lme_set_tow", CharSet = CharSet.Unicode)]
        public static extern void lme_set_to(ref int hwLME, [In] string wcTo);
        [DllImport(dllname, EntryPoint = "lme_set_positionw", CharSet = CharSet.Unicode)]
        public static extern void lme_set_position(ref int hwLME, [In] string wcPosition);

        /// <summary>
        /// Kept private because callers set dates through the DateTime overloads below, which build
        /// the 14-digit text first.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_set_create_datew", CharSet = CharSet.Unicode)]
        static extern void i_lme_set_create_date(ref int hwLME, [In] string wcDate);
        [DllImport(dllname, EntryPoint = "lme_set_ttl_datew", CharSet = CharSet.Unicode)]
        static extern void i_lme_set_ttl_date(ref int hwLME, [In] string wcDate);
        [DllImport(dllname, EntryPoint = "lme_set_subjectw", CharSet = CharSet.Unicode)]
        public static extern void lme_set_subject(ref int hwLME, [In] string wcSubject);

        /// <summary>
        /// Sets one slot from a key string and a value string, both passed through unchanged.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_set_slotw", CharSet = CharSet.Unicode)]
        public static extern void lme_set_slot(ref int hwLME, [In] string wcSlot,[In] string wcValue);


        [DllImport(dllname, EntryPoint = "lme_obj_addw", CharSet = CharSet.Unicode)]
        public static extern bool lme_obj_add(ref int hwLME, [In] string wcFileName, [In] string wcMimeType);

        /// <summary>
        /// These pointer-returning imports stay private. Each one is reached only through a public
        /// wrapper that copies the native text into a managed string.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_get_fromw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_from(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_get_tow", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_to(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_get_positionw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_position(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_get_create_datew", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_create_date(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_get_ttl_datew", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_ttl_date(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_get_subjectw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_get_subject(ref int hwLME);

        /// <summary>
        /// Counts return plain ints and need no wrapper. They give the range for the by-number slot
        /// and object calls.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_slot_get_countw", CharSet = CharSet.Unicode)]
        public static extern int lme_slot_get_count(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_slot_get_key_bynumw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_slot_get_key_bynum(ref int hwLME, [In] int nSlot);
        [DllImport(dllname, EntryPoint = "lme_slot_get_value_bynumw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_slot_get_value_bynum(ref int hwLME, [In] int nSlot);
        /// <summary>
        /// The key lookup passes the key text through unchanged. Any matching rules belong to the
        /// native side.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_slot_get_value_bykeyw", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_slot_get_value_bykey(ref int hwLME, [In] string wcSlot);

        [DllImport(dllname, EntryPoint = "lme_obj_countw", CharSet = CharSet.Unicode)]
        public static extern int lme_obj_count(ref int hwLME);
        [DllImport(dllname, EntryPoint = "lme_obj_get_filenamew", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_obj_get_filename(ref int hwLME, [In] int ObjNum);
        [DllImport(dllname, EntryPoint = "lme_obj_get_mimetypew", CharSet = CharSet.Unicode)]
        static extern IntPtr i_lme_obj_get_mimetype(ref int hwLME, [In] int ObjNum);
        /// <summary>
        /// Size and the extract calls return the native result as is: an int for size, and a BOOL
        /// read as true when non-zero for extraction.
        /// </summary>
        [DllImport(dllname, EntryPoint = "lme_obj_get_sizew", CharSet = CharSet.Unicode)]
        public static extern int lme_obj_get_size(ref int hwLME, [In] int ObjNum);
        [DllImport(dllname, EntryPoint = "lme_obj_extractw", CharSet = CharSet.Unicode)]
        public static extern bool lme_obj_extract(ref int hwLME, [In] int ObjNum, [In] string wcOutPath);
        [DllImport(dllname, EntryPoint = "lme_obj_extract_allw", CharSet = CharSet.Unicode)]
        public static extern bool lme_obj_extract_all(ref int hwLME, [In] string wcOutPath);

        /// <summary>
        /// Parses the text by fixed position: characters 0–3 are the year, 4–5 the month, 6–7 the
        /// day, 8–9 the hour, 10–11 the minute and 12–13 the second. For example, month text "03"
        /// becomes 3, and anything past 14 characters is ignored. Shorter text, including the empty
        /// string the getters produce from a null pointer, makes Substring throw
        /// ArgumentOutOfRangeException. Non-digits make Convert.ToInt32 throw FormatException, and
        /// an impossible part such as month 13 makes the DateTime constructor throw.
        /// </summary>
        private static DateTime AAMMDDHHMMSSToDateTime(string AMDHMS)
        {
            //AAMMDDHHMMSS
            return new DateTime(Convert.ToInt32(AMDHMS.Substring(0, 4)),
                                Convert.ToInt32(AMDHMS.Substring(4, 2)),
                                Convert.ToInt32(AMDHMS.Substring(6, 2)),
                                Convert.ToInt32(AMDHMS.Substring(8, 2)),
                                Convert.ToInt32(AMDHMS.Substring(10, 2)),
                                Convert.ToInt32(AMDHMS.Substring(12, 2))
                                );
        }
        /// <summary>
        /// Builds the same fixed-width layout by zero-padding each part, so month 3 gives "03" and
        /// hour 7 gives "07". The result is always 14 characters, because a DateTime year is
        /// between 1 and 9999. Milliseconds and DateTime.Kind are ignored, and no time-zone
        /// conversion happens.
        /// </summary>
        private static string DateTimeToAAMMDDHHMMSS(DateTime dt)
        {
            return dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") +
                   dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00");
        }

        /// <summary>
        /// The value is sent exactly as its own fields read, with the sub-second part dropped by
        /// the formatter.
        /// </summary>
        public static void lme_set_create_date(ref int hwLME, DateTime wcDate)
        {
            i_lme_set_create_date(ref hwLME, DateTimeToAAMMDDHHMMSS(wcDate));
        }

        /// <summary>
        /// Same conversion as lme_set_create_date, applied to the second date field.
        /// </summary>
        public static void lme_set_ttl_date(ref int hwLME, DateTime wcDate)
        {
            i_lme_set_ttl_date(ref hwLME, DateTimeToAAMMDDHHMMSS(wcDate));
        }

        /// <summary>
        /// A null native pointer becomes "", so callers cannot tell an absent field from an empty
        /// one. Marshal.PtrToStringUni copies characters up to the first null character.
        /// </summary>
        public static string lme_get_from(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_from(ref hwLME);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

        public static string lme_get_to(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_to(ref hwLME);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

        public static string lme_get_position(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_position(ref hwLME);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

        /// <summary>
        /// Unlike the string getters, a null pointer is not absorbed here: it becomes "", and
        /// AAMMDDHHMMSSToDateTime then throws ArgumentOutOfRangeException. Callers reading a field
        /// that may be unset need to catch that.
        /// </summary>
        public static DateTime lme_get_create_date(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_create_date(ref hwLME);
            string s = ptr == (IntPtr)0 ? "" : Marshal.PtrToStringUni(ptr);
            return AAMMDDHHMMSSToDateTime(s);

         }

        /// <summary>
        /// Same conversion and the same exception on a null pointer as lme_get_create_date.
        /// </summary>
        public static DateTime lme_get_ttl_date(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_ttl_date(ref hwLME);
            string s = ptr == (IntPtr)0 ? "" : Marshal.PtrToStringUni(ptr);

            return AAMMDDHHMMSSToDateTime(s);
        }

        public static string lme_get_subject(ref int hwLME)
        {
            IntPtr ptr;
            ptr = i_lme_get_subject(ref hwLME);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

        /// <summary>
        /// The slot number goes to the native side unchanged, with no range check in this wrapper.
        /// Use numbers below lme_slot_get_count.
        /// </summary>
        public static string lme_slot_get_key_bynum(ref int hwLME, int nSlot)
        {
        
            IntPtr ptr;
            ptr = i_lme_slot_get_key_bynum(ref hwLME, nSlot);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }
        /// <summary>
        /// Using the same number as lme_slot_get_key_bynum pairs a value with its key. A null
        /// pointer and an empty value both come back as "".
        /// </summary>
        public static string lme_slot_get_value_bynum(ref int hwLME, [In] int nSlot)
        {
            IntPtr ptr;
            ptr = i_lme_slot_get_value_bynum(ref hwLME, nSlot);
            if (ptr != (IntPtr)0)
            {
                string s = Marshal.PtrToStringUni(ptr);
                return s;                
            }
            else
                return "";
        }
        /// <summary>
        /// Both a null native result and an empty value return "", so the two cannot be told apart
        /// from the result alone.
        /// </summary>
        public static string lme_slot_get_value_bykey(ref int hwLME, [In] string wcSlot)
        {
            IntPtr ptr;
            ptr = i_lme_slot_get_value_bykey(ref hwLME, wcSlot);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }
         
         /// <summary>
         /// The object number is passed through unchanged. Valid numbers are bounded by
         /// lme_obj_count, and no check is made here.
         /// </summary>
         public static string lme_obj_get_filename(ref int hwLME, [In] int ObjNum)
        {
            IntPtr ptr;
            ptr = i_lme_obj_get_filename(ref hwLME, ObjNum);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }
        /// <summary>
        /// Same null-to-empty copy as lme_obj_get_filename, applied to the object's MIME type text.
        /// </summary>
        public static string lme_obj_get_mimetype(ref int hwLME, [In] int ObjNum)
        {
            IntPtr ptr;
            ptr = i_lme_obj_get_mimetype(ref hwLME, ObjNum);
            if (ptr != (IntPtr)0)
                return Marshal.PtrToStringUni(ptr);
            else
                return "";
        }

    }
}
