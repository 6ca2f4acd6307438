using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AdapterStandIn;
using CalteRio;
using CalteRio.Define;
using CalteRio.Info;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelvaVel.Tests
{
    /// <summary>
    /// Drives the program's windows on the test thread, and runs the adapter stand-in for each test that needs it.
    /// </summary>
    public class Ui : IDisposable
    {
        private readonly StandIn standIn = StandIn.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt"));
        private readonly StringWriter log = new StringWriter();
        private readonly TextWriter output;

        public Ui()
        {
            output = TextWriter.Synchronized(log);
            Console.SetOut(output);
        }

        /// <summary>What the stand-in and the program printed so far.</summary>
        public string Log
        {
            get
            {
                // the synchronized writer locks itself while it writes
                lock (output)
                {
                    return log.ToString();
                }
            }
        }

        /// <summary>Pumps messages until done() holds; false after the timeout.</summary>
        public static bool PumpUntil(Func<bool> done, int timeout = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > timeout)
                {
                    return false;
                }
                // Handles the window messages on the test thread, and the sleep stops the loop
                // from spinning.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs the steps one after another from the message loop (also inside ShowDialog): each step is
        /// tried again on the next tick until it returns true. Dialogs still open after a minute are closed,
        /// so that a test whose dialog never finishes fails instead of hanging.
        /// </summary>
        public static void Script(params Func<bool>[] steps)
        {
            int step = 0;
            Stopwatch watch = Stopwatch.StartNew();
            // A Forms timer ticks inside any message loop on this thread, including a modal
            // ShowDialog, so steps keep running while a dialog blocks.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                List<Form> dialogs = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
                // On timeout, the open dialogs are closed and the timer is stopped below.
                if (watch.ElapsedMilliseconds > 60000)
                {
                    dialogs.ForEach(f => f.Close());
                }
                else if (step < steps.Length)
                {
                    // A step that returns false is tried again on the next tick.
                    step += steps[step]() ? 1 : 0;
                    return;
                }
                else if (dialogs.Count > 0)
                {
                    // Keeps ticking until the last dialog closes, so the timeout still covers it.
                    return;
                }
                timer.Dispose();
            };
            timer.Start();
        }

        /// <summary>An adapter of the stand-in as the search reports it.</summary>
        public static DeviceInfo Adapter(string ip)
        {
            string line = File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt")).First(l => l.Contains("ip=" + ip + ","));
            return new DeviceInfo(line) { ipAddress = ip };
        }

        /// <summary>Types the password into the open lock dialog and presses OK.</summary>
        public static bool EnterPassword(string password)
        {
            LockInputForm form = Open<LockInputForm>();
            if (form == null)
            {
                return false;
            }
            Find<TextBox>(form, "textBoxPassword").Text = password;
            Click(form, "buttonOK");
            return true;
        }

        /// <summary>Shows the main window as the program starts it and waits for the adapters it lists.</summary>
        public static Main StartMain(out FlowLayoutPanel rows)
        {
            var main = new Main();
            main.Show();
            rows = Find<FlowLayoutPanel>(main, "flowLayoutPanel");
            FlowLayoutPanel panel = rows;
            Assert.True(PumpUntil(() => panel.Controls.Count == 5), "the search lists the stand-in's five adapters");
            // the search ignores a new one while it sends (2 s)
            PumpUntil(() => !(bool)Get(main, "isSearching"));
            return main;
        }

        /// <summary>Ends a main window as the program's exit does, so that the next test's window alone searches.</summary>
        public static void Close(Main main)
        {
            // The handler gets a null sender.
            Invoke(main, "Application_ApplicationExit");
            ((System.Windows.Forms.Timer)Get(main, "searchDeviceTimer")).Dispose();
            // Stops the closed window from receiving list updates.
            ForgetListListeners();
            main.Dispose();
        }

        /// <summary>Drops the windows and tests that listen to the program's adapter list.</summary>
        public static void ForgetListListeners()
        {
            // Clearing the event's backing field drops every subscriber at once.
            typeof(DeviceInfoProvider).GetField("UpdatedDeviceList", Private).SetValue(DeviceInfoProvider.Instance, null);
        }

        /// <summary>The open, visible window of type T, or null.</summary>
        public static T Open<T>() where T : Form
        {
            // Hidden forms stay in OpenForms, so only visible ones count.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants and throws unless exactly one control has the name.
            return (T)root.Controls.Find(name, true).Single();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        /// <summary>The text of the open message box, which it then closes; null while none is open.</summary>
        public static string TakeMessage()
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
            if (box == null)
            {
                return null;
            }
            string text = (string)Get(box, "msgbox_text");
            // The close is posted, so the text is read before the box goes away.
            box.BeginInvoke((MethodInvoker)box.Close);
            return text;
        }

        /// <summary>Calls a private handler of a window, as its (possibly hidden) button does.</summary>
        public static void Invoke(object target, string handler)
        {
            target.GetType().GetMethod(handler, Private).Invoke(target, new object[] { null, EventArgs.Empty });
        }

        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A private field of a window.</summary>
        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Private).GetValue(target);
        }

        public void Dispose()
        {
            standIn.Dispose();
            // The capture writer is replaced with a flushing standard output writer.
            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        }
    }
}
