using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using Xunit;

namespace RE434Manager.Tests
{
    /// <summary>
    /// The main window as the program starts it, over a new project of its own, with the dialogs
    /// it opens answered by the test: each answer takes the next modal window that it fits. A
    /// window that no answer fits is closed after three seconds and fails the test, so that no
    /// test waits on a dialog. Disposing closes the window and removes the projects made since.
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private readonly string[] before = ProjectTests.ProjectFolders();
        private readonly Queue<(Func<Form, bool> Fits, Action<Form> Answer)> answers = new Queue<(Func<Form, bool>, Action<Form>)>();
        private readonly List<string> unanswered = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };
        private Form dialog;
        private long dialogSince;
        private bool dialogAnswered;
        public readonly MainForm Form;

        /// <summary>
        /// Makes a project as the project list does, lets the test fill it, saves it and starts
        /// the window, which opens it as the first project in the list.
        /// </summary>
        public MainWindow(Action<Project> prepare = null)
        {
            ProjectTests.NewProject();
            prepare?.Invoke(ProjectManager.CurrentProject);
            ProjectManager.SaveProject();
            ProjectManager.CurrentProject = null;
            timer.Tick += Timer_Tick;
            timer.Start();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public DeviceConfiguration Configuration
        {
            get
            {
                return ProjectManager.CurrentProject.DeviceConfiguration;
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public T Field<T>(string name)
        {
            return Field<T>(Form, name);
        }

        /// <summary>
        /// Runs a handler of the window as its menu item or button does.
        /// </summary>
        public void Click(string handler)
        {
            typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
        }

        public DataGridView Remotes
        {
            get
            {
                return Field<DataGridView>("dataGridViewDevices");
            }
        }

        /// <summary>
        /// Selects the rows of these remotes in the remote list, and only them.
        /// </summary>
        public void Select(params uint[] serials)
        {
            foreach (DataGridViewRow row in Remotes.Rows)
            {
                row.Selected = serials.Contains(((RemoteDeviceUser)row.DataBoundItem).SerialNumber);
            }
        }

        public string Log
        {
            get
            {
                return Field<RichTextBox>("richTextBoxLog").Text;
            }
        }

        /// <summary>
        /// The next dialog of this type is answered by the action, which closes it as the user
        /// would, with its buttons.
        /// </summary>
        public void Answer<T>(Action<T> answer) where T : Form
        {
            answers.Enqueue((f => f is T, f => answer((T)f)));
        }

        /// <summary>
        /// The next message box is answered with this button.
        /// </summary>
        public void AnswerMessage(DialogResult result)
        {
            answers.Enqueue((IsMessageBox, f => f.DialogResult = result));
        }

        internal static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (top != dialog)
            {
                dialog = top;
                dialogSince = Common.TickCount;
                dialogAnswered = false;
            }
            if (dialog == null)
                return;
            Form current = dialog;
            if (!dialogAnswered && answers.Count > 0 && answers.Peek().Fits(current))
            {
                Action<Form> answer = answers.Dequeue().Answer;
                dialogAnswered = true;
                dialogSince = Common.TickCount;
                // The answer runs outside the timer, since it may open a dialog in turn.
                current.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        answer(current);
                    }
                    catch (Exception ex)
                    {
                        unanswered.Add(current.Text + ": " + ex.Message);
                    }
                }));
            }
            else if (Common.TickCount - dialogSince > 3000)
            {
                dialogSince = Common.TickCount;
                unanswered.Add(current.Text);
                current.BeginInvoke(new Action(() => current.DialogResult = IsMessageBox(current) ? DialogResult.No : DialogResult.Cancel));
            }
        }

        public void Dispose()
        {
            // With no project the window closes without asking.
            ProjectManager.CurrentProject = null;
            if (!Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            timer.Dispose();
            foreach (string dir in ProjectTests.ProjectFolders().Except(before))
            {
                Directory.Delete(dir, true);
            }
            Assert.Empty(unanswered);
            Assert.Empty(answers);
        }
    }
}
