using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HydroProcessor.Tests
{
    //Drives the program's screens. A test body runs on its own UI thread, where a timer closes the message
    //boxes that the screens open (Mono's MessageBoxForm) and keeps their texts in messages.
    static class ui
    {
        public static List<string> messages = new List<string>();
        static BlockingCollection<Action> work = new BlockingCollection<Action>();

        //one UI thread for all tests: Mono's WindowsFormsSynchronizationContext posts to the thread that first used it
        static ui()
        {
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => close_message_boxes();
                timer.Start();
                foreach (Action action in work.GetConsumingEnumerable()) action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                messages.Clear();
                Application.DoEvents();   //takes the quit that an earlier test's Application.Exit left
                try { body(); }
                catch (Exception e) { error = e; }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                done.Set();
            });
            done.WaitOne();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void close_message_boxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        }

        //the screen of type T that is showing
        public static T form<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last(f => f.Visible);
        }

        public static T control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void click(Form form, string button)
        {
            control<Button>(form, button).PerformClick();
        }

        public static void wait_for(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("messages: " + string.Join(" | ", messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        //a copy of samples/<name> in a new folder
        public static string sample(string name)
        {
            string root = Path.GetDirectoryName(typeof(ui).Assembly.Location);
            while (!Directory.Exists(Path.Combine(root, "samples"))) root = Path.GetDirectoryName(root);
            string copy = temp_folder();
            foreach (string file in Directory.GetFiles(Path.Combine(root, "samples", name), "*", SearchOption.AllDirectories))
            {
                string target = copy + file.Substring(Path.Combine(root, "samples", name).Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return copy;
        }

        public static string temp_folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hydroprocessor_tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        //rows of a CSV file the program wrote
        public static List<string[]> csv(string folder, string name)
        {
            return File.ReadAllLines(Path.Combine(folder, name)).Select(l => l.Split(',')).ToList();
        }
    }
}
