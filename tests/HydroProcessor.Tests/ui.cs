using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HydroProcessor.Tests
{
    //Drives the program's screens. Test bodies run on one UI thread, where a timer closes the message boxes
    //that the screens open (Mono's MessageBoxForm) and keeps their texts in messages.
    static class ui
    {
        /// <summary>
        /// filled from the UI thread and from the watcher's thread, so it is only touched under
        /// lock (closing)
        /// </summary>
        public static List<string> messages = new List<string>();
        /// <summary>
        /// the UI thread takes these one at a time, in the order they were added
        /// </summary>
        static BlockingCollection<Action> work = new BlockingCollection<Action>();

        //one UI thread for all tests: Mono's WindowsFormsSynchronizationContext posts to the thread that first used it
        static ui()
        {
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => close_message_boxes(false);
                timer.Start();
                while (true)
                {
                    Action action;
                    // the 20 ms wait keeps DoEvents running when no test is queued
                    if (work.TryTake(out action, 20)) action();
                    Application.DoEvents();   //the timer also closes boxes that other threads left open
                }
            });
            // a background thread does not keep the test process alive
            thread.IsBackground = true;
            // Windows Forms expects a single-threaded apartment
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void run(Action body)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                // cleared on the UI thread so that nothing from an earlier test's boxes is left
                lock (closing) messages.Clear();
                Application.DoEvents();   //takes the quit that an earlier test's Application.Exit left
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                try { body(); }
                catch (Exception e) { error = e; }
                finally
                {
                    // ToList first, since disposing a form changes OpenForms; the next test starts
                    // with no forms open
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    Thread.CurrentThread.CurrentCulture = culture;   //a test may run the screens in another culture
                    done.Set();
                }
            });
            done.WaitOne();
            // rethrown on the test thread, keeping the body's stack trace
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public const string patience = "Please be patient.\nThe processor may take a few minutes.";
        static HashSet<Form> closing = new HashSet<Form>();
        /// <summary>
        /// every 10 ms from a pool thread; OpenForms can change while it is listed, and that tick
        /// is dropped for the next one
        /// </summary>
        static System.Threading.Timer watcher = new System.Threading.Timer(s => { try { close_message_boxes(true); } catch (InvalidOperationException) { } }, null, 0, 10);

        //The UI thread's timer closes the boxes of the UI thread. The "Please be patient" box that the HSPF screens
        //show from a thread of their own is closed by that thread, from a watcher that runs while the UI thread is busy:
        //Mono's Application.Exit destroys a box of another thread and leaves that thread hanging.
        static void close_message_boxes(bool patient)
        {
            lock (closing)
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    // a box already counted is skipped while its close is pending, so its text is
                    // kept once
                    if (box.GetType().Name != "MessageBoxForm" || closing.Contains(box)) continue;
                    // reads the text from a private field of Mono's MessageBoxForm
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // the UI timer takes every box but the patience box, and the watcher takes
                    // only that one
                    if ((text == patience) != patient) continue;
                    closing.Add(box);
                    messages.Add(text);
                    // BeginInvoke runs Close on the thread that owns the box
                    if (patient) box.BeginInvoke((MethodInvoker)box.Close);
                    else box.Close();
                }
            }
        }

        public static bool boxes_open()
        {
            try { return Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm" && !f.IsDisposed && f.Visible); }
            catch (InvalidOperationException) { return true; }   //the UI thread changed the list: look again
        }

        public static bool seen(string message)
        {
            return seen(m => m == message);
        }

        public static bool seen(Func<string, bool> message)
        {
            lock (closing) return messages.Any(message);
        }

        //Waits for the "Please be patient" box that another thread shows to come and go, without taking the UI thread's
        //events meanwhile: Mono's X11 can crash when one thread reads events while another creates a window.
        public static void patience_gone()
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            // the box must have been seen and none may still be open; without the first the loop
            // could end before the box appears
            while (!seen(patience) || boxes_open())
            {
                if (DateTime.Now > end) throw new TimeoutException("messages: " + string.Join(" | ", messages));
                Thread.Sleep(10);
            }
        }

        //the screen of type T that is showing
        public static T form<T>() where T : Form
        {
            // the last one opened among those showing; hidden screens are passed over
            T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
            if (form == null) throw new InvalidOperationException(typeof(T).Name + " is not showing; messages: " + string.Join(" | ", messages));
            return form;
        }

        public static T control<T>(Form form, string name) where T : Control
        {
            // Single throws when no control or more than one has that name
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
                // the path below samples/<name> is kept, subfolders included
                string target = copy + file.Substring(Path.Combine(root, "samples", name).Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return copy;
        }

        public static string temp_folder()
        {
            // a new GUID each time, so no two tests share a folder
            string folder = Path.Combine(Path.GetTempPath(), "hydroprocessor_tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        //rows of a CSV file the program wrote
        public static List<string[]> csv(string folder, string name)
        {
            // splits on every comma, so no field may contain one
            return File.ReadAllLines(Path.Combine(folder, name)).Select(l => l.Split(',')).ToList();
        }
    }

    //A file of the input folder made a named pipe, so that the program waits while it reads it: the text goes in,
    //from another process (Mono refuses a second open of a file within a process), once release is called and, with
    //patience, the "Please be patient" box has come and gone. opened tells that the program has opened it. The writer
    //gives up after two minutes, so that a test that fails before release leaves no process behind.
    class pipe
    {
        string flags = ui.temp_folder();

        public pipe(string file)
        {
            // the text is kept in the flags folder before the file gives way to a FIFO of the same
            // name
            File.Copy(file, flags + "/text");
            File.Delete(file);
            Process.Start("mkfifo", file).WaitForExit();
            // exec 3> blocks until the program opens the FIFO for reading, so "open" appears only
            // then; "go" lets the text through
            Process.Start("timeout", "120 sh -c \"exec 3>" + file + "; touch " + flags + "/open; while [ ! -e " + flags + "/go ]; do sleep 0.01; done; cat " + flags + "/text >&3\"");
        }

        public bool opened { get { return File.Exists(flags + "/open"); } }

        public void release(bool patience)
        {
            Task.Run(() =>
            {
                while (patience && (!ui.seen(ui.patience) || ui.boxes_open())) Thread.Sleep(10);
                // the writer polls for this file and then sends the text
                File.Create(flags + "/go").Dispose();
            });
        }
    }
}
