// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms.Message: the window message that
// MessageWindow.PostMessage carries to a MessageWindow's WndProc.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
    }
}
