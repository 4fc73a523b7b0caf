using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fenbevel.Tests
{
    /// <summary>
    /// Drives the program's forms: reaches their controls and handlers, and answers the modal
    /// boxes and dialogs they open from a WinForms timer, so that no test waits on one.
    /// </summary>
    /// <summary>
    /// Base of the tests: the program reads its settings once per type; under the test host,
    /// Mono's first SOAP proxy swaps the configuration system for the host's, so the settings
    /// are read before any proxy exists.
    /// </summary>
    public abstract class UiTest
    {
        static UiTest()
        {
            foreach (Type t in new[] { typeof(Fenbevel.Client.ClientInfo), typeof(Fenbevel.Data.VersionInfo), typeof(Fenbevel.Data.DBConnect),
                typeof(Fenbevel.Data.ParamsConfQnaire), typeof(Fenbevel.Reports.IndiReport), typeof(Fenbevel.Services.KsService) })
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
        }
    }

    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// A small folder of its own for the files the tests pick in file dialogs, which list it.
        /// </summary>
        public static readonly string Dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fenbevel-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        public static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) return (T)f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length && x.DeclaringType == t);
                if (m != null)
                {
                    try { return m.Invoke(o, args); }
                    catch (TargetInvocationException ex) { throw ex.InnerException; }
                }
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Clicks a button through its Click handlers.
        /// </summary>
        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Answers a file dialog with path, as a user types it and presses Open or Save.
        /// </summary>
        public static Action<Form> PickFile(string path)
        {
            return f =>
            {
                int y = f.Controls.OfType<Label>().Single(l => l.Text == "File name:").Top;
                f.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => Math.Abs(c.Top - y)).First().Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        public static void Pump(int times = 10)
        {
            for (int i = 0; i < times; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// The text of the one message box that action shows.
        /// </summary>
        public static string Box(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            return Answering(action, answer, onDialog).Single().Split('|')[0];
        }

        /// <summary>
        /// Runs action; every modal form it opens is handed to onDialog (a message box to its text)
        /// and then closed with answer. Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            List<string> texts = new List<string>();
            Exception failure = null;
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Timer timer = new Timer { Interval = 50 };
            Dictionary<Form, int> tries = new Dictionary<Form, int>();
            Dictionary<Form, int> seen = new Dictionary<Form, int>();
            HashSet<Form> handled = new HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (before.Contains(f) || !f.Modal || !f.Visible || !f.IsHandleCreated) continue;
                    if (handled.Contains(f))
                    {
                        // Still open after its answer: close it again.
                        f.Close();
                        continue;
                    }
                    if (f.GetType().Name.Contains("MessageBox"))
                        texts.Add(string.Join("|", f.GetType().GetFields(All).Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f))));
                    else if (onDialog != null)
                    {
                        // A dialog gets a second to fill itself (a file dialog lists its folder on
                        // another thread) before it is answered.
                        int ticks;
                        seen.TryGetValue(f, out ticks);
                        seen[f] = ++ticks;
                        if (ticks < 20) continue;
                        try { onDialog(f); }
                        catch (Exception ex)
                        {
                            // A dialog still laying itself out is tried again on a later tick.
                            int n;
                            tries.TryGetValue(f, out n);
                            tries[f] = ++n;
                            if (n < 100) continue;
                            failure = failure ?? ex;
                        }
                    }
                    handled.Add(f);
                    if (f.DialogResult != DialogResult.None) continue;
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null) throw new Exception("in a dialog: " + failure.Message, failure);
            return texts;
        }
    }
}
