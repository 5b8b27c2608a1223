/*
 * Drives the main window and the connections panel under xUnit. The window test builds the
 * services with ProgramServices.Build, then creates and loads a workspace of its own. It shows
 * FrmMain on an STA thread, moves and closes it, then builds a second context with new services,
 * and expects the new window to come back at the same state and bounds. Every context made goes
 * into _contexts, so Dispose can unregister their sensors before TestWorkspace deletes the
 * workspace and writes LastLoaded.xml back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using OceanView.Control;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// The start as Program.Main does it: the services in Program's order, then the main window.
    /// A workspace made here has a unique name and is deleted again, and LastLoaded.xml is put back.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Created with the test instance and disposed at the end of Dispose, after the sensors of
        /// every context are unregistered.
        /// </summary>
        private readonly TestWorkspace _workspace = new TestWorkspace();
        /// <summary>
        /// Holds both contexts of the window test and the panel test's context, so none of their
        /// sensors outlive the test.
        /// </summary>
        private readonly List<ApplicationContext> _contexts = new List<ApplicationContext>();

        public void Dispose()
        {
            _contexts.ForEach(c => c.GetService<SensorManagement>().UnregisterAllSensors());
            _workspace.Dispose();
        }

        [Fact]
        public void MainWindowSavesItsPlaceOnCloseAndTakesItBackAtTheNextStart()
        {
            // The window runs on a thread of its own, as on Program's [STAThread] main thread.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // An exception left unhandled on this thread would end the process instead of
                // failing the test, so it is kept and rethrown after Join.
                try { OpenCloseAndReopen(); }
                catch (Exception ex) { failure = ex; }
            });
            // Windows Forms needs a single-threaded apartment, and the state has to be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join returns false if the thread still runs after 60 s, which fails the test instead
            // of hanging the run.
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)));
            if (failure != null)
                throw new Exception("Main window", failure);
        }

        [Fact]
        public void ConnectionsPanelStopsItsTimerWhenDisposed()
        {
            var context = new ApplicationContext();
            _contexts.Add(context);
            context.AddService(new SensorManagement());
            context.AddService(new OceanView.Model.DradaNex_Winch.WinchControlClass());
            var display = new OceanView.Dialog.ConnectionsDisplay(context);

            display.Dispose();

            // _updateTimer is private, so it is read by reflection after Dispose; its Enabled flag
            // must be false.
            var timer = (System.Windows.Forms.Timer)typeof(OceanView.Dialog.ConnectionsDisplay)
                .GetField("_updateTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(display);
            Assert.False(timer.Enabled);
        }

        /// <summary>
        /// Both starts run on this one STA thread. Closing the first window must write Main.xml,
        /// and the second window, with only the files on disk in common, must read its place back.
        /// </summary>
        private void OpenCloseAndReopen()
        {
            var context = new ApplicationContext();
            _contexts.Add(context);
            ProgramServices.Build(context);
            context.GetService<WorkspaceManagement>().CreateWorkspace(_workspace.Name);
            // Recorded as the last loaded workspace, which the main window opens at start.
            context.GetService<WorkspaceManagement>().LoadWorkspace(_workspace.Name);

            var main = new FrmMain { Context = context };
            main.Show();
            // Pumps the messages that Show queued, so the window's start-up has run before
            // CurrentWorkspace is checked.
            Application.DoEvents();
            Assert.EndsWith(_workspace.Name, context.GetService<WorkspaceManagement>().CurrentWorkspace);
            main.WindowState = FormWindowState.Normal;
            main.Bounds = new Rectangle(40, 50, 700, 500);
            main.Close();
            // The place is expected under the workspaces folder, then the workspace name, then
            // Config, in Main.xml.
            Assert.True(File.Exists(Path.Combine(WorkspaceManagement.GetWorkspacesFolder(), _workspace.Name, "Config", "Main.xml")));

            // A new context with new services, so nothing in memory carries the bounds from the
            // first window to the second.
            var restarted = new ApplicationContext();
            _contexts.Add(restarted);
            ProgramServices.Build(restarted);
            var again = new FrmMain { Context = restarted };
            again.Show();
            Application.DoEvents();
            Assert.Equal(FormWindowState.Normal, again.WindowState);
            Assert.Equal(new Rectangle(40, 50, 700, 500), again.Bounds);
            again.Close();
        }
    }
}
