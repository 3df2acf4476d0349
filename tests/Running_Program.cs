/*
 * Starts Form1 on its own STA thread with Application.Run, waits until the window is shown, and
 * then lets a test drive it from the test thread. Every read goes through Get, which runs a
 * function on the UI thread with Form.Invoke. Click uses BeginInvoke instead, so a modal box
 * opened by the click does not block the test, and the Answer methods then poll
 * Application.OpenForms for that box or dialog. The assembly attribute makes tests run one at a
 * time, since they share the application's open forms and, in Unit_Tests, one port path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pressure_Monitor.Tests
{
    // Runs Form1 as Program does, on a UI thread of its own, and lets a test use it as a user would:
    // click its buttons and menu items, and answer its message boxes and file dialogs.
    internal sealed class Running_Program : IDisposable
    {
        /// <summary>
        /// Assigned on the UI thread; the test thread reads it only after Shown has been set.
        /// </summary>
        public Form1 Form;
        public readonly Thread Ui_Thread;

        public Running_Program()
        {
            // The Shown event sets this, so the constructor returns only once the window has a
            // handle and Invoke can reach it; if 30 seconds pass first, the assert fails.
            ManualResetEvent Shown = new ManualResetEvent(false);
            Ui_Thread = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (sender, e) => Shown.Set();
                Application.Run(Form);
            });
            // WinForms and its file dialogs need a single-threaded apartment.
            Ui_Thread.SetApartmentState(ApartmentState.STA);
            Ui_Thread.Start();
            Assert.True(Shown.WaitOne(30000), "the main window did not open");
        }

        public T Get<T>(Func<T> Read)
        {
            // Blocks until Read has run on the UI thread, then casts the returned object back to
            // T.
            return (T)Form.Invoke(Read);
        }

        public T Find<T>(string Name) where T : class
        {
            // Controls.Find searches nested controls by Name, but tool strip and menu items are
            // not controls. When it finds nothing, the items of every ToolStrip in the window are
            // searched, descending into menu drop-downs. The result is null if nothing matches or
            // if the match is not a T.
            return Get(() => (object)Form.Controls.Find(Name, true).FirstOrDefault() ?? Find_Item(Get_All(Form).OfType<ToolStrip>().SelectMany(Strip => Strip.Items.Cast<ToolStripItem>()), Name)) as T;
        }

        // Clicks without waiting, since a click may open a modal box
        public void Click(string Name)
        {
            // The target is looked up now, before the click is queued.
            object Target = Find<object>(Name);
            Form.BeginInvoke((Action)(() =>
            {
                // Only a Button or a menu item can be clicked; for any other target the cast
                // throws on the UI thread.
                if (Target is Button)
                {
                    ((Button)Target).PerformClick();
                }
                else
                {
                    ((ToolStripMenuItem)Target).PerformClick();
                }
            }));
        }

        public void Wait_Until(Func<bool> Condition, int Seconds = 30)
        {
            // Polls every 50 ms and evaluates Condition on the UI thread each time. Once the
            // deadline has passed with the condition still false, the assert fails with "timed
            // out".
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            while (!Get(Condition))
            {
                Assert.True(DateTime.Now < End, "timed out");
                Thread.Sleep(50);
            }
        }

        // Waits for a message box, answers it with its first button, and returns its text
        public string Answer_Message_Box(int Seconds = 30)
        {
            Form Box = null;
            // The box is recognised by its runtime type name, MessageBoxForm, and the condition
            // itself stores it in Box.
            Wait_Until(() => (Box = Application.OpenForms.Cast<Form>().FirstOrDefault(Open => Open.GetType().Name == "MessageBoxForm")) != null, Seconds);
            string Text = Get(() =>
            {
                // Clicking the first button closes the box. Its text is then read by reflection
                // from the private field msgbox_text, so this depends on the message box
                // implementation having that field.
                Box.Controls.OfType<Button>().First().PerformClick();
                return (string)Box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Box);
            });
            Wait_Until(() => !Box.Modal); // its modal loop has ended
            return Text;
        }

        // Waits for a file dialog, types the file's name and presses Open or Save
        public void Answer_File_Dialog(string Path)
        {
            Button Accept = null;
            // The dialog is recognised by a button that reads Open or Save once the '&' mnemonic
            // marker is removed, searched through every control of every open form.
            Wait_Until(() => (Accept = Application.OpenForms.Cast<Form>().SelectMany(Get_All).OfType<Button>().FirstOrDefault(Found => Found.Text.Replace("&", "") == "Open" || Found.Text.Replace("&", "") == "Save")) != null);
            Get(() =>
            {
                // The file name box is taken as the first combo box whose exact type is ComboBox,
                // not a subclass, and whose style is DropDown. Setting its text and pressing the
                // button accepts the path.
                Get_All(Accept.FindForm()).OfType<ComboBox>().First(Found => Found.GetType() == typeof(ComboBox) && Found.DropDownStyle == ComboBoxStyle.DropDown).Text = Path;
                Accept.PerformClick();
                // Get needs a result, so a dummy value is returned.
                return 0;
            });
            Wait_Until(() => !Accept.FindForm().Modal);
        }

        // The colours drawn in the chart
        public HashSet<int> Get_Chart_Colours()
        {
            return Get(() =>
            {
                // Only Fuel_Viewer is rendered; the indexer throws if no control has that name.
                Control Chart = Form.Controls.Find("Fuel_Viewer", true)[0];
                HashSet<int> Colours = new HashSet<int>();
                // DrawToBitmap paints the control into a bitmap of its own size, and each pixel's
                // ARGB value goes into the set. Tests can therefore ask only whether a colour
                // appears somewhere, not where.
                using (Bitmap Picture = new Bitmap(Chart.Width, Chart.Height))
                {
                    Chart.DrawToBitmap(Picture, new Rectangle(0, 0, Chart.Width, Chart.Height));
                    for (int X = 0; X < Picture.Width; X++)
                    {
                        for (int Y = 0; Y < Picture.Height; Y++)
                        {
                            Colours.Add(Picture.GetPixel(X, Y).ToArgb());
                        }
                    }
                }
                return Colours;
            });
        }

        public void Dispose()
        {
            if (Ui_Thread.IsAlive)
            {
                // Forms close newest first, so message boxes and dialogs close before the main
                // window, and closing the main window ends Application.Run. If the UI thread has
                // already ended, only the join runs, waiting at most 30 seconds.
                Form.BeginInvoke((Action)(() =>
                {
                    foreach (Form Open in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    {
                        Open.Close();
                    }
                }));
            }
            Ui_Thread.Join(30000);
        }

        private static IEnumerable<Control> Get_All(Control Parent)
        {
            // Depth-first: each child comes first, then all of its descendants.
            return Parent.Controls.Cast<Control>().SelectMany(Child => new[] { Child }.Concat(Get_All(Child)));
        }

        private static ToolStripItem Find_Item(IEnumerable<ToolStripItem> Items, string Name)
        {
            // Returns the first item whose Name matches, trying each item itself before its
            // drop-down items.
            return Items.Select(Item => Item.Name == Name ? Item : Item is ToolStripMenuItem ? Find_Item(((ToolStripMenuItem)Item).DropDownItems.Cast<ToolStripItem>(), Name) : null).FirstOrDefault(Item => Item != null);
        }
    }
}
