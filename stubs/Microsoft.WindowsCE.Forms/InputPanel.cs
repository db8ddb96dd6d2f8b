// Stand-in for the Compact Framework's Microsoft.WindowsCE.Forms.InputPanel, the on-screen keyboard
// of the handheld; a desktop has a real keyboard, so this one only remembers whether it is shown.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value) return;
                enabled = value;
                if (EnabledChanged != null) EnabledChanged(this, EventArgs.Empty);
            }
        }
    }
}
