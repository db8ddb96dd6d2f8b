/*
 * Passes every message this Windows CE message window receives to one callback before default
 * handling, so SetCallback must run before any message arrives.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Message = Microsoft.WindowsCE.Forms.Message;

namespace ralraro
{
	public class WinMsg : MessageWindow
	{
		public delegate void Callback(Message m);

		private Callback MyCallback;

		public void SetCallback(Callback cb) {
      MyCallback = cb;
    }

    protected override void WndProc(ref Message m)
    {
      MyCallback(m);
      base.WndProc(ref m);
    }
	}
}
