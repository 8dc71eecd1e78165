/*
 * Each test gets a socat pty pair in its own temp folder, the receiver program from the stubs
 * folder on one end, and, unless connect is false, a SerialCommunication and CommandManager on the
 * other end over a project built from the embedded configuration. Tests drive the receiver by
 * writing press lines to its press path, and Mute freezes it for one command while a timer answers
 * the retry boxes. Progress collects the manager's reports under a lock. WaitFor disposes
 * everything itself before throwing on timeout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using RE434Manager.Logic;
using RE434Manager.Logic.Communication;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Properties;

namespace RE434Manager.Tests
{
    /// <summary>
    /// Each test gets a fresh receiver stand-in on a socat pty pair and a CommandManager joined to
    /// it as MainForm joins it, over a new project.
    /// </summary>
    public abstract class ReceiverTestBase : IDisposable
    {
        /// <summary>
        /// Five levels up from the test assembly's folder; the receiver program is found under it,
        /// in stubs.
        /// </summary>
        private static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ReceiverTestBase).Assembly.Location), "../../../../.."));
        /// <summary>
        /// A fresh folder per test keeps both pty links and the press path apart from those of
        /// every other test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private readonly Process receiver;
        private readonly SerialCommunication comm;
        protected readonly CommandManager Manager;
        protected readonly List<string> Progress = new List<string>();
        private readonly List<string> receiverOutput = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while the UI queue is pumped, as in WaitFor, and starts
        /// disabled until Mute enables it.
        /// </summary>
        private readonly System.Windows.Forms.Timer retry = new System.Windows.Forms.Timer { Interval = 100 };

        protected ReceiverTestBase(bool connect = true)
        {
            retry.Tick += (sender, e) =>
            {
                // ToList copies the list first, because setting DialogResult closes the box and
                // changes OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(MainWindow.IsMessageBox).ToList())
                    box.DialogResult = DialogResult.No;
            };
            Directory.CreateDirectory(dir);
            socat = Start("socat", $"pty,raw,echo=0,link={dir}/pc pty,raw,echo=0,link={dir}/rx");
            // socat makes the links on its own schedule, so the receiver must not start before
            // both paths exist.
            WaitFor(() => File.Exists(dir + "/pc") && File.Exists(dir + "/rx"));
            receiver = Start("mono", $"{Root}/stubs/Receiver/bin/Debug/net48/Receiver.exe {dir}/rx {dir}/press");
            receiver.OutputDataReceived += (sender, e) => { lock (receiverOutput) receiverOutput.Add(e.Data); };
            receiver.BeginOutputReadLine();
            // Data is null when the output stream ends, hence the null check; the prompt shows the
            // receiver has opened its end.
            WaitFor(() => { lock (receiverOutput) return receiverOutput.Any(l => l != null && l.StartsWith("press a remote")); });
            // Without connect, comm and Manager stay null, which Dispose allows for with comm?.
            if (connect)
            {
                ProjectManager.CurrentProject = NewProject();
                comm = new SerialCommunication(new SerialPort(PortName));
                Manager = new CommandManager(comm);
                Manager.ProgressReportEvent += text => { lock (Progress) Progress.Add(text); };
            }
        }

        /// <summary>
        /// The program's end of the pty pair.
        /// </summary>
        protected string PortName
        {
            get
            {
                return dir + "/pc";
            }
        }

        private static Process Start(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        }

        protected static Project NewProject()
        {
            // Deserializing on every call gives each project a configuration object of its own.
            var configuration = (DeviceConfiguration)new XmlSerializer(typeof(DeviceConfiguration)).Deserialize(new StringReader(Properties.Resources.DeviceConfiguration));
            return new Project { DeviceConfiguration = configuration, EventLog = new DeviceEventLog() };
        }

        /// <summary>
        /// Waits, pumping the UI queue as the program does, until the condition holds; a stand-in
        /// that never gets there fails the test and is stopped.
        /// </summary>
        protected void WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            long end = Common.TickCount + milliseconds;
            while (!condition())
            {
                if (Common.TickCount > end)
                {
                    // Disposing here matters when the constructor is waiting, since a constructor
                    // that throws leaves no object for the test to dispose.
                    Dispose();
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Presses a button of a remote at the stand-in, as its shell command does.
        /// </summary>
        protected void Press(uint serial, int button)
        {
            using (var fifo = new StreamWriter(new FileStream(dir + "/press", FileMode.Open, FileAccess.Write)))
            {
                fifo.Write($"press {serial} {button}\n");
            }
            // The pause gives the receiver time to act on the line before the test goes on.
            Thread.Sleep(500);
        }

        /// <summary>
        /// The stand-in stops answering when the program sends this command, and answers again
        /// when it sends another one; the program's "retry?" box is answered No meanwhile.
        /// </summary>
        protected void Mute(CommandType command)
        {
            string sending = Resources.MessageSendingCommand + " ";
            bool stopped = false;
            Manager.ProgressReportEvent += text =>
            {
                // While running, only the exact sending line of the muted command acts; once
                // stopped, that command's lines are ignored and any other sending line resumes the
                // receiver, e.g. muting a write then sending a read.
                if (!text.StartsWith(sending) || (text == sending + CommandNames.GetCommandName(command)) == stopped)
                    return;
                stopped = !stopped;
                // SIGSTOP freezes the process, so the port goes silent without the pty closing;
                // SIGCONT resumes it.
                Process.Start("kill", (stopped ? "-STOP " : "-CONT ") + receiver.Id).WaitForExit();
                retry.Enabled = stopped;
            };
        }

        protected static RemoteDevice Remote(uint serial, ushort relayConf = 0x4821)
        {
            // ValidFrom stays at Common.StartingDate from the default constructor; serial times 7
            // gives each remote its own encrypted part.
            return new RemoteDevice { SerialNumber = serial, EncryptedPart = serial * 7, RelayConf = relayConf, AccessGroups = 3, ValidTo = new DateTime(2030, 1, 1) };
        }

        public void Dispose()
        {
            retry.Dispose();
            comm?.Dispose();
            // The receiver is stopped before socat, so its end of the pty goes away first.
            foreach (Process process in new[] { receiver, socat }.Where(p => p != null && !p.HasExited))
            {
                process.Kill();
                process.WaitForExit();
            }
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            ProjectManager.CurrentProject = null;
        }
    }
}
