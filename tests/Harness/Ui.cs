using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Fennovel.BP.Tests.Harness
{
    /// <summary>
    /// Drives the program's windows from the test thread: the program runs its own message loop on
    /// an STA thread, and every action here is marshalled onto that loop.
    /// </summary>
    internal static class Ui
    {
        public const int Timeout = 20000;
        private static Thread uiThread;
        private static Exception uiFailure;

        /// <summary>
        /// Starts Program.Main (INI, port dialog, main window) as the program itself does.
        /// </summary>
        public static void StartProgram()
        {
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            uiThread = new Thread(() =>
            {
                try
                {
                    main.Invoke(null, null);
                }
                catch (Exception e)
                {
                    uiFailure = e;
                }
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        /// <summary>
        /// Waits until Program.Main has returned (the program has ended).
        /// </summary>
        public static void WaitProgramEnd(int timeout = Timeout)
        {
            if (!uiThread.Join(timeout))
                throw new TimeoutException("the program did not end; open: " + OpenFormsText());
            if (uiFailure != null)
                throw new Exception("the program failed", uiFailure);
        }

        /// <summary>
        /// Waits for an open form of type T (or whose type name is typeName) that matches.
        /// </summary>
        public static T WaitForm<T>(Func<T, bool> match = null, int timeout = Timeout) where T : Form
        {
            return (T)WaitForm(f => f is T && (match == null || match((T)f)), typeof(T).Name, timeout);
        }

        public static Form WaitForm(string typeName, int timeout = Timeout)
        {
            return WaitForm(f => f.GetType().Name == typeName, typeName, timeout);
        }

        private static Form WaitForm(Func<Form, bool> match, string what, int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < end)
            {
                if (uiFailure != null)
                    throw new Exception("the program failed", uiFailure);
                Form found = null;
                try
                {
                    found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && match(f));
                }
                catch (InvalidOperationException)
                {
                }
                if (found != null)
                    return found;
                Thread.Sleep(50);
            }
            throw new TimeoutException("no " + what + " opened; open: " + OpenFormsText());
        }

        private static string OpenFormsText()
        {
            try
            {
                return string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'" + (f.Visible ? "" : " (hidden)") + DescribeLabels(f)));
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        private static string DescribeLabels(Form f)
        {
            // Mono's MessageBoxForm draws its text itself, from the field msgbox_text.
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return f.GetType().Name.Contains("MessageBox") || f.GetType().Name.Contains("Exception") ? " [" + (text == null ? "" : text.GetValue(f) + "|") + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)) + "]" : "";
        }

        /// <summary>
        /// Mono's file dialog is its own form (type DialogForm) whose owner is the dialog component;
        /// waits for that form, with the title when one is given.
        /// </summary>
        private static Form FileDialogForm(string title)
        {
            return WaitForm<Form>(f => f.GetType().Name == "DialogForm" && (title == null || f.Text == title));
        }

        public static FileDialog FileDialog(string title = null)
        {
            return Field<FileDialog>(FileDialogForm(title), "owner");
        }

        /// <summary>
        /// Answers Mono's file dialog (Open or Save) as a user does: the path typed into its
        /// file-name box, then its Open or Save button. Returns the dialog's form.
        /// </summary>
        public static Form AnswerFileDialog(string path, string title = null)
        {
            Form form = FileDialogForm(title);
            FileDialog dialog = Field<FileDialog>(form, "owner");
            ComboBox fileName = Field<ComboBox>(dialog, "fileNameComboBox");
            Do(form, () => fileName.Text = path);
            Click(Field<Button>(dialog, "openSaveButton"));
            return form;
        }

        /// <summary>
        /// Waits until the form is closed (a closed dialog has lost its window handle).
        /// </summary>
        public static void WaitClosed(Form form, int timeout = Timeout)
        {
            Until(() =>
            {
                try
                {
                    return form.IsDisposed || !form.IsHandleCreated || !Get(form, () => form.Visible);
                }
                catch (InvalidOperationException)
                {
                    return true;
                }
            }, "a window to close", timeout);
        }

        public static void Until(Func<bool> condition, string what, int timeout = Timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs the action on the control's thread and waits for it.
        /// </summary>
        public static void Do(Control control, Action action)
        {
            control.Invoke(action);
        }

        public static TResult Get<TResult>(Control control, Func<TResult> get)
        {
            return (TResult)control.Invoke(get);
        }

        /// <summary>
        /// Clicks without waiting, so a click that opens a modal dialog does not block the test.
        /// Like the user's click it raises Click, also on a button the designer left hidden.
        /// </summary>
        public static void Click(Control control)
        {
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            control.BeginInvoke(new Action(() =>
            {
                try
                {
                    onClick.Invoke(control, new object[] { EventArgs.Empty });
                }
                catch (TargetInvocationException e)
                {
                    uiFailure = e.InnerException;
                }
            }));
        }

        public static void Click(ToolStripItem item, Control owner)
        {
            owner.BeginInvoke(new Action(() => item.PerformClick()));
        }

        /// <summary>
        /// Ends a modal dialog (a message box, say) with the given answer.
        /// </summary>
        public static void Answer(Form dialog, DialogResult result)
        {
            dialog.BeginInvoke(new Action(() => dialog.DialogResult = result));
        }

        /// <summary>
        /// A private field of the program's object, e.g. a form's control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Calls a private method of the program's object on its thread.
        /// </summary>
        public static object Call(Control owner, string name, params object[] args)
        {
            MethodInfo m = owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return owner.Invoke(new Func<object>(() => m.Invoke(owner, args)));
        }
    }
}
