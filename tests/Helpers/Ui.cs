// Test helpers: build the main window as Program does, reach its members, answer its message boxes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SesameWindowsClient.Tests
{
    public static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>A fresh temporary folder.</summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "swc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>The main window as Program.Main creates it, shown, over a fresh data folder.</summary>
        public static MainWindow NewWindow()
        {
            Helpers.SesameRepositoryHelper.CloseCurrentRepository();
            Helpers.SesameRepositoryHelper.DataStorageBaseDir = TempDir();
            var window = new MainWindow();
            window.Show();
            Application.DoEvents();
            return window;
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            MethodInfo m = type.GetMethods(All).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Calls an event handler of the window with (sender, EventArgs.Empty).</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
            Application.DoEvents();
        }

        public static T Get<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            object instance = target is Type ? null : target;
            FieldInfo f = type.GetField(name, All);
            if (f != null) return (T)f.GetValue(instance);
            return (T)type.GetProperty(name, All).GetValue(instance);
        }

        /// <summary>Pumps the message loop until the condition holds (background workers report through it).</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not reached");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }

    /// <summary>Answers every message box shown while it lives, and keeps "caption: text" of each.</summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        readonly Timer timer = new Timer { Interval = 100 };

        public Dialogs(DialogResult answer = DialogResult.Yes)
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList())
                {
                    Texts.Add(f.Text + ": " + Ui.Get<string>(f, "msgbox_text"));
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            timer.Start();
        }

        public string All { get { return string.Join("\n", Texts); } }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
