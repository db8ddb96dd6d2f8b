// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms.MessageWindow: a window with an
// Hwnd whose WndProc receives, on the thread that created it, the messages posted to that Hwnd.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class MessageWindow : IDisposable
    {
        private static readonly Dictionary<IntPtr, MessageWindow> windows = new Dictionary<IntPtr, MessageWindow>();
        private static int lastHandle;
        private readonly Control owner = new Control();
        private readonly IntPtr hwnd;

        public MessageWindow()
        {
            owner.CreateControl();
            IntPtr dummy = owner.Handle;
            lock (windows)
            {
                hwnd = (IntPtr)(++lastHandle);
                windows[hwnd] = this;
            }
        }

        public IntPtr Hwnd { get { return hwnd; } }

        protected virtual void WndProc(ref Message m) { }

        public static void PostMessage(ref Message m)
        {
            MessageWindow window;
            lock (windows)
                if (!windows.TryGetValue(m.HWnd, out window)) return;
            Message posted = m;
            window.owner.BeginInvoke((MethodInvoker)delegate { window.WndProc(ref posted); });
        }

        public void Dispose()
        {
            lock (windows) windows.Remove(hwnd);
            owner.Dispose();
        }
    }
}
