// Stand-in for Microsoft.WindowsCE.Forms.MessageWindow and Message of the .NET Compact Framework:
// a hidden window whose messages reach the virtual WndProc; the base WndProc does the default
// processing.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        public IntPtr HWnd { get; set; }
        public int Msg { get; set; }
        public IntPtr WParam { get; set; }
        public IntPtr LParam { get; set; }
        public IntPtr Result { get; set; }
    }

    /// <summary>
    /// Unlike the Compact Framework's MessageWindow, this stub has no Hwnd property, so the handle
    /// of the hidden window can't be read from it.
    /// </summary>
    public class MessageWindow
    {
        readonly Window window;

        public MessageWindow()
        {
            window = new Window(this);
            window.CreateHandle(new CreateParams { Caption = "" });
        }

        protected virtual void WndProc(ref Message m)
        {
            System.Windows.Forms.Message wm = System.Windows.Forms.Message.Create(m.HWnd, m.Msg, m.WParam, m.LParam);
            window.Default(ref wm);
            m.Result = wm.Result;
        }

        class Window : NativeWindow
        {
            readonly MessageWindow owner;

            public Window(MessageWindow owner) { this.owner = owner; }

            public void Default(ref System.Windows.Forms.Message m) { base.DefWndProc(ref m); }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                Message ce = new Message { HWnd = m.HWnd, Msg = m.Msg, WParam = m.WParam, LParam = m.LParam };
                owner.WndProc(ref ce);
                m.Result = ce.Result;
            }
        }
    }
}
