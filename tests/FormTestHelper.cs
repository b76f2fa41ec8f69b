using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace ZenraNo.Tests
{
    /// <summary>Shared helper for form tests under Xvfb: one UI thread, showing, keys, modal dialogs.</summary>
    public static class FormTestHelper
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static FormTestHelper()
        {
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>Runs a test body on the one thread that owns every form (Mono pumps per thread); rethrows its failure.</summary>
        public static void Ui(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() => { try { body(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("UI test body did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Processes pending window messages and timers for at least ms milliseconds.</summary>
        public static void Pump(int ms = 50)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < end);
        }

        /// <summary>Shows the form non-modally and pumps until its Load and first timers (DelayLoad) have run.</summary>
        public static T Show<T>(T form, int ms = 300) where T : Form
        {
            form.Show();
            Pump(ms);
            return form;
        }

        /// <summary>Raises a key through the control's protected OnKeyDown (as the device keypad does), then pumps.</summary>
        public static void Key(Control c, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new KeyEventArgs(key) });
            Pump();
        }

        /// <summary>Gives c the focus and hands it a typed key as the message loop does, through the control's own PreProcessMessage.</summary>
        public static void Press(Control c, Keys key)
        {
            c.Focus();
            Message m = Message.Create(c.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)(int)key, IntPtr.Zero);
            c.PreProcessMessage(ref m);
            Pump();
        }

        /// <summary>Runs open(); every modal dialog it shows gets act(dialog), which must close it; returns the dialogs' texts, one a line.</summary>
        public static string AnswerDialogs(Action open, Action<Form> act)
        {
            List<string> texts = new List<string>();
            Form answered = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f != answered);
                if (dialog == null) return;
                // Forms such as MessageBoxEx are shown again and again; one counts as new once it has been hidden.
                answered = dialog;
                EventHandler hidden = null;
                hidden = (s, e) => { if (!dialog.Visible) { answered = null; dialog.VisibleChanged -= hidden; } };
                dialog.VisibleChanged += hidden;
                texts.Add(DialogText(dialog));
                act(dialog);
            };
            timer.Start();
            try { open(); }
            finally { timer.Stop(); timer.Dispose(); }
            return string.Join("\n", texts.ToArray());
        }

        /// <summary>The message of a dialog: Mono's MessageBox text, else the title and the texts of its labels.</summary>
        public static string DialogText(Form dialog)
        {
            FieldInfo msg = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (msg != null) return (string)msg.GetValue(dialog);
            return string.Join(" ", new[] { dialog.Text }.Concat(All(dialog).OfType<Label>().Select(l => l.Text)).ToArray());
        }

        /// <summary>A form's field by name, private ones too (the forms keep their controls in private fields).</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>The control and all controls nested in it.</summary>
        public static IEnumerable<Control> All(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
        }
    }
}
