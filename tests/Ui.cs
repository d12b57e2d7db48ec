/*
 * Runs every test on one STA thread that pumps WinForms messages, and lets tests reach into
 * controls by reflection. The static constructor starts that thread and keeps a hidden control as
 * the handle for marshalling. Run invokes a test body there and waits for its Task. Until polls a
 * condition while awaiting, so the message loop keeps running, and Answer closes modal dialogs
 * from a timer that ticks inside their modal loops. Start and SignIn wrap the program's own
 * startup and sign-in, waiting for the state they produce.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace _MELNERIA_DOWNLOADER.Tests
{
    /// <summary>
    /// The collection fixture is disposed after every test in the "UI" collection has run, which
    /// ends the shared UI thread.
    /// </summary>
    [CollectionDefinition("UI")]
    public class UiCollection : ICollectionFixture<UiCollection.UiThread>
    {
        public class UiThread : IDisposable
        {
            public void Dispose() => Ui.Exit();
        }
    }

    // Drives the real forms as the program joins them: a UI thread that pumps messages, the
    // controls' own event methods, and answers to the modal dialogs they open.
    internal static class Ui
    {
        /// <summary>
        /// A hidden control created on the UI thread; its handle is what BeginInvoke and Invoke
        /// post to.
        /// </summary>
        private static Control marshal;
        /// <summary>
        /// First unhandled exception from the UI thread's message loop, cleared at the start of
        /// each Run.
        /// </summary>
        private static Exception threadError;

        // One UI thread for all tests, as the program has one
        static Ui()
        {
            // The constructor blocks on this until the control has a handle, so marshal is never
            // used before it can accept invokes.
            var ready = new ManualResetEventSlim();
            Control control = null;
            var thread = new Thread(() =>
            {
                // Only the first error is kept, since later ones are usually consequences of it.
                Application.ThreadException += (sender, e) => threadError = threadError ?? e.Exception;
                // Awaits inside test bodies then resume on this same thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                control = new Control();
                control.CreateControl();
                ready.Set();
                // A loop with no main form keeps pumping until Exit calls ExitThread.
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            marshal = control;
        }

        public static void Run(Func<Task> body)
        {
            threadError = null;
            // The body runs on the UI thread until its first await and hands back its Task. Run
            // allows up to 60 seconds for the invoke and another 60 for the Task.
            IAsyncResult started = marshal.BeginInvoke(body);
            // A faulted Task makes Wait throw AggregateException, so assertion failures surface
            // wrapped. A timeout or a loop error is rethrown with its original stack.
            if (!started.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)) || !((Task)marshal.EndInvoke(started)).Wait(TimeSpan.FromSeconds(60)) || threadError != null)
            {
                ExceptionDispatchInfo.Capture(threadError ?? new TimeoutException("The test did not finish.")).Throw();
            }
        }

        // Ends the UI thread once all tests are done, so the test domain can unload
        public static void Exit() => marshal.Invoke((Action)Application.ExitThread);

        /// <summary>
        /// Polls every 20 ms and gives up after 15 seconds, naming the caller's file and line and
        /// listing the open forms to show where the window stalled.
        /// </summary>
        public static async Task Until(Func<bool> condition, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(15))
                {
                    throw new TimeoutException($"The window never reached the state awaited at {Path.GetFileName(file)}:{line}; open: " +
                        string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " " + f.Text)));
                }
                await Task.Delay(20);
            }
        }

        // Opens the main window and waits for the background and the message from the downloads host
        public static async Task<Form1> Start()
        {
            var form = new Form1();
            // Captured before Show, so the wait below can tell when the downloaded background
            // replaces the bundled one.
            Image bundled = Field<PictureBox>(form, "cuteBackground").Image;
            // The scroll timer is not owned by the form, so it stops here once the test is done with it
            form.Disposed += (sender, e) => Field<System.Windows.Forms.Timer>(form, "scrollTimer").Stop();
            form.Show();
            // Startup counts as done only once both the new background and the message have
            // arrived.
            await Until(() => Field<PictureBox>(form, "cuteBackground").Image != bundled && Field<RichTextBox>(form, "rtbMessage").Text != "");
            return form;
        }

        public static async Task<SearchAndDisplayControl> SignIn(Form1 form, string accountNo, string passWord)
        {
            var login = Field<LoginControl>(form, "loginControl");
            var view = Field<SearchAndDisplayControl>(form, "searchAndDisplayControl");
            // The sign-in replaces the list object, so the old reference tells when the new one is
            // ready.
            var before = view.pagedBindingList;
            login.txtAccountNo.Text = accountNo;
            login.txtPassWord.Text = passWord;
            login.btnLogin.PerformClick();
            await Until(() => view.pagedBindingList != before && view.dataGridView.DataSource == view.pagedBindingList);
            return view;
        }

        // Answers the next modal dialog once it shows, after handing it to inspect
        public static void Answer(DialogResult result, Action<Form> inspect = null)
        {
            // The timer runs on the UI thread, so its ticks keep firing inside the modal loop of a
            // dialog opened after Answer is armed.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Form dialog = null;
            timer.Tick += (sender, e) =>
            {
                if (dialog == null)
                {
                    // The first visible modal form found is taken as the dialog and inspected; it
                    // is only answered on a later tick.
                    dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (dialog != null)
                    {
                        inspect?.Invoke(dialog);
                    }
                }
                else if (!dialog.Visible)
                {
                    // Once the dialog has closed the timer stops, so each Answer handles exactly
                    // one dialog.
                    timer.Stop();
                }
                else
                {
                    // A message box answers through its buttons, a form through its DialogResult
                    Button button = dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == result.ToString());
                    if (button != null)
                    {
                        button.PerformClick();
                    }
                    else
                    {
                        // Setting DialogResult on a modal form closes it.
                        dialog.DialogResult = result;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Calling the protected OnClick raises Click without mouse input.
        /// </summary>
        public static void Click(Control control) => Call(control, "OnClick", EventArgs.Empty);

        /// <summary>
        /// The column is given by name and turned into its index, and the row is an index on the
        /// current page.
        /// </summary>
        public static void ClickCell(SearchAndDisplayControl view, string column, int row) =>
            Call(view.dataGridView, "OnCellContentClick", new DataGridViewCellEventArgs(view.dataGridView.Columns[column].Index, row));

        public static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);

        public static T Field<T>(object target, string name)
        {
            // Walks up the base types, because private fields declared on a base class are not
            // found through the derived type.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        // The placeholder images are each one flat colour, so one pixel tells them apart
        public static bool SameImage(object cellValue, Bitmap expected) =>
            ((Bitmap)cellValue).GetPixel(0, 0) == expected.GetPixel(0, 0);

        /// <summary>
        /// An index into the current page, or -1 when the customer is not on it.
        /// </summary>
        public static int Row(SearchAndDisplayControl view, string customerName) =>
            view.pagedBindingList.ToList().FindIndex(f => f.CustomerName == customerName);

        /// <summary>
        /// Scans folder under the user's Documents folder, with a trailing backslash so names can
        /// be appended directly.
        /// </summary>
        public static string Faces => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DFaces\";

        /// <summary>
        /// Climbs four levels from the test binaries to reach the stubs folder.
        /// </summary>
        public static string Stubs(string path) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", path);
    }
}
