using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

namespace EnterpriseApplications.Tests
{
    /// <summary>
    /// No test waits forever on a dialog: a modal dialog that nothing answers within Patience is closed, and the test
    /// that met it fails, naming the dialog and its text. An exception in a UI callback (a timer's tick, BeginInvoke)
    /// fails its test instead of showing an error box.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class DialogGuardAttribute : BeforeAfterTestAttribute
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);
        private static readonly List<string> Failures = new List<string>();
        private static System.Threading.Timer Watch;
        private static Form Waiting;
        private static DateTime Since;

        public override void Before(MethodInfo methodUnderTest)
        {
            Start();
        }

        /// <summary>Starts the watch once (the test classes' constructors show windows too, before Before runs).</summary>
        public static void Start()
        {
            lock (Failures)
            {
                if (Watch != null) return;
                Application.ThreadException += (s, e) => Fail(e.Exception.ToString());
                Watch = new System.Threading.Timer(Look, null, 1000, 1000);
            }
        }

        /// <summary>A modal dialog still shown when the test ends is taken away, so that it fails this test and no other.</summary>
        public override void After(MethodInfo methodUnderTest)
        {
            foreach (Form left in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                Fail("A dialog was left open: " + Describe(left));
                left.Dispose();
            }
            lock (Failures)
            {
                string failures = string.Join(Environment.NewLine, Failures);
                Failures.Clear();
                if (failures.Length > 0)
                    throw new XunitException(failures);
            }
        }

        /// <summary>Runs a step in a BeginInvoke callback, whose exception Mono drops: it fails the test instead.</summary>
        public static void Guarded(Action step)
        {
            try { step(); }
            catch (Exception e) { Fail(e.ToString()); }
        }

        private static void Fail(string failure)
        {
            lock (Failures) Failures.Add(failure);
        }

        /// <summary>Once a second: the top modal dialog, when it is the one seen for Patience (or for a second once the
        /// test has failed), is noted and closed with the modal dialogs under it (a test that answers those would
        /// show it again); one that stays open is then disposed.</summary>
        private static void Look(object state)
        {
            List<Form> modal;
            try { modal = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList(); }
            catch (InvalidOperationException) { return; }
            Form top = modal.LastOrDefault();
            if (top == null || top != Waiting)
            {
                Waiting = top;
                Since = DateTime.Now;
                return;
            }
            bool failed;
            lock (Failures) failed = Failures.Count > 0;
            if (DateTime.Now - Since < (failed ? TimeSpan.FromSeconds(1) : Patience)) return;
            bool again = Since == DateTime.MinValue;
            Since = DateTime.MinValue;
            top.BeginInvoke(new Action(() =>
            {
                Fail("A dialog was left unanswered: " + Describe(top));
                foreach (Form dialog in Enumerable.Reverse(modal))
                {
                    if (again) dialog.Dispose();
                    else dialog.DialogResult = DialogResult.Cancel;
                }
            }));
        }

        private static string Describe(Form dialog)
        {
            FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = message != null ? (string)message.GetValue(dialog) : string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text));
            return dialog.GetType().Name + " \"" + dialog.Text + "\": " + text;
        }
    }
}
