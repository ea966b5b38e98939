using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HyperSync.Forms.Secondary;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HyperSync.Tests
{
    /// <summary>Runs test bodies on a UI thread and reaches the forms' private parts.</summary>
    public static class Ui
    {
        public static readonly string AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "HyperSync");
        public static readonly string Run = Environment.GetEnvironmentVariable("STUB_RUN") ?? Path.GetTempPath();

        static Ui()
        {
            // The program opens es_systems.xml, Databases\MAME.xml, Cache\ and Log\ relative to the working folder.
            // CodeBase is the build folder; Location is xunit's shadow copy, which lacks the data files.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath));
            Directory.CreateDirectory("Cache");
            var thread = new Thread(() =>
            {
                foreach (var body in Work.GetConsumingEnumerable()) body();
            }) {IsBackground = true};
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>Runs the body on the one UI thread of the tests; a fresh settings folder unless keep.</summary>
        public static void Test(Action body, bool keep = false)
        {
            if (!keep && Directory.Exists(AppData)) Directory.Delete(AppData, true);
            Exception failure = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { failure = ex; }
                finally
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    done.Set();
                }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "test body timed out");
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        /// <summary>Handles window messages until the condition holds.</summary>
        public static void Pump(Func<bool> until, int timeoutMs = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "condition not reached in time");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Get<T>(object target, string field) => (T)Field(target, field).GetValue(target);

        public static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);

        private static FieldInfo Field(object target, string name)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return f;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Clicks the named control the way a user would.</summary>
        public static void Click(object form, string control) => Call(Get<Control>(form, control), "OnClick", EventArgs.Empty);

        /// <summary>Acts once on each visible form of type T (that which accepts), from a timer on the UI thread.</summary>
        public static IDisposable Watch<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            var handled = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer {Interval = 100};
            timer.Tick += (s, e) =>
            {
                List<T> forms;
                try { forms = Application.OpenForms.OfType<T>().ToList(); }
                catch (InvalidOperationException) { return; } // a worker opened a form meanwhile; next tick
                foreach (var form in forms.Where(f => f.Visible && (which == null || which(f)) && handled.Add(f))) act(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes every message box that opens with the given answer, keeping title and text.</summary>
        public static IDisposable AnswerBoxes(List<string> seen, DialogResult answer = DialogResult.Yes) =>
            Watch<MBox>(box =>
            {
                seen.Add(box.title + "|" + box.content);
                box.DialogResult = answer;
            });

        /// <summary>Runs the body with every web request sent to a proxy that refuses it.</summary>
        public static void Offline(Action body)
        {
            var proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
            try { body(); }
            finally { WebRequest.DefaultWebProxy = proxy; }
        }

        public static string Ini(string file, string section, string key)
        {
            var ini = new IniFile();
            ini.Load(Path.Combine(AppData, file));
            return ini.GetKeyValue(section, key);
        }

        public static void WriteFile(string name, string text)
        {
            Directory.CreateDirectory(AppData);
            File.WriteAllText(Path.Combine(AppData, name), text);
        }
    }
}
