/*
 * Runs workspace saving and loading, screensets and the migration of old files against real
 * folders, with each context built by ProgramServices. A restart is imitated by building a second
 * context and loading the same workspace into it, so whatever comes back must have gone through
 * the saved files. Every context built is kept so that Dispose can unregister its sensors and shut
 * down its log writer. Paths a test creates outside the TestWorkspace are collected in _leftovers
 * and deleted afterwards. The migration tests plant old-format files, call
 * RunCompatibilityMeasures, and then check both the converted result and what was kept.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OceanView.Control;
using OceanView.Dialog;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.Model.VelvaVio;
using Xunit;

namespace OceanView.Tests
{
    /// <summary>
    /// Workspaces, screensets and the migration of old files, with services joined as Program joins
    /// them. A workspace made here has a unique name and is deleted again, and the program's
    /// LastLoaded.xml is put back.
    /// </summary>
    public class WorkspaceTests : IDisposable
    {
        private readonly TestWorkspace _workspace = new TestWorkspace();
        /// <summary>
        /// Every context from Build, including a restarted one, so that Dispose can stop the
        /// services of each.
        /// </summary>
        private readonly List<ApplicationContext> _contexts = new List<ApplicationContext>();
        /// <summary>
        /// Folders and files to delete in Dispose; each entry is deleted as a directory if one
        /// exists at that path, and otherwise as a file.
        /// </summary>
        private readonly List<string> _leftovers = new List<string>();
        private TcpDevice _device;

        public void Dispose()
        {
            // The services of every context are stopped first, then the TCP device and the
            // workspace are disposed, and the leftovers are deleted last.
            _contexts.ForEach(c => c.GetService<SensorManagement>().UnregisterAllSensors());
            _contexts.ForEach(c => c.GetService<LogsWriter>().Shutdown());
            _device?.Dispose();
            _workspace.Dispose();
            _leftovers.ForEach(f => { if (Directory.Exists(f)) Directory.Delete(f, true); else File.Delete(f); });
        }

        private ApplicationContext Build()
        {
            var context = ProgramServices.Build(new ApplicationContext());
            _contexts.Add(context);
            return context;
        }

        [Fact]
        public void SaveSetupThenLoadWorkspaceRestoresConnectionsAlertsAndTriggers()
        {
            // Listens on port 6250, the port that the Ethernet sensor config below points at on
            // 127.0.0.1.
            _device = new TcpDevice(6250, 0, false);
            var context = Build();
            var workspaces = context.GetService<WorkspaceManagement>();
            // The workspace is created and loaded first, so the saves below, including the one to
            // GetTriggeredResponsesFilename, go into it.
            workspaces.CreateWorkspace(_workspace.Name);
            Assert.NotNull(workspaces.LoadWorkspace(_workspace.Name));

            var sensors = context.GetService<SensorManagement>();
            sensors.RegisterSensor(new PortConfig("127.0.0.1", 6250, "SDI-4711", PortConfig.SensorInterfaceCode.Ethernet));
            // A virtual sensor has no port; it must not stop the connections from being saved.
            sensors.RegisterSensor(new VirtualSensor(context));
            var condition = new AlertCondition(new ValueIdentifier("SDI-4711", "DS1,0", 2), CompareMethod.GreaterThan, 5.0) { Name = "warm" };
            context.GetService<AlertManagement>().RegisterAlert(condition);
            context.GetService<TriggeredResponsesManagement>().RegisterTriggeredResponse(new TriggeredResponse<InPortPin, SendTelegramResponse>(
                new InPortPin { PortName = "COM99", Pin = InPortPin.InPinName.Cts, TargetState = true },
                new SendTelegramResponse("SDI-4711", new NmeaTelegram("$PSDPV,0,0,R,0*23\r\n"))));
            // The triggered responses dialog saves its list itself.
            workspaces.SaveTriggeredResponses(workspaces.GetTriggeredResponsesFilename());
            workspaces.SaveSetup(new ViewSetup { MainWindowSetup = new MainWindowSetup() });

            // A second context loading the same workspace sees only what the saves wrote to disk.
            var restarted = Build();
            Assert.NotNull(restarted.GetService<WorkspaceManagement>().LoadWorkspace(_workspace.Name));
            // Assert.Single shows that only the Ethernet sensor is restored; the virtual sensor
            // does not come back.
            var sensor = Assert.Single(restarted.GetService<SensorManagement>().Sensors);
            Assert.Equal("SDI-4711", sensor.ID);
            // The restored condition has to compare equal to the registered instance, so this
            // relies on AlertCondition's equality.
            Assert.Equal(condition, Assert.Single(restarted.GetService<AlertManagement>().Conditions));
            var trigger = Assert.Single(restarted.GetService<TriggeredResponsesManagement>().GetAll());
            Assert.Equal("COM99", trigger.Trigger.PortName);
            Assert.Equal("SDI-4711", trigger.Response.TargetSensorID);
        }

        [Fact]
        public void ScreensetSavesReportsUnchangedAndReloadsAtItsPlaces()
        {
            // A unique folder under the temp path, removed in Dispose.
            string folder = Path.Combine(Path.GetTempPath(), "h12sets" + Guid.NewGuid().ToString("N"));
            _leftovers.Add(folder);
            var context = Build();
            var comView = new FrmComView { Bounds = new Rectangle(50, 60, 500, 300) };
            var alertLog = new FrmAlertMessageDisplay { Bounds = new Rectangle(600, 100, 400, 350) };
            var setup = new ViewSetup();
            setup.Windows.AddRange(new Form[] { comView, alertLog });

            Screensets.SaveScreenset(folder, "Survey", setup);
            // Right after saving, the set compares as unchanged; moving one window from Left 50 to
            // 70 makes it changed.
            Assert.False(Screensets.CheckScreensetChanged(folder, setup, "Survey"));
            comView.Left = 70;
            Assert.True(Screensets.CheckScreensetChanged(folder, setup, "Survey"));

            // Loading builds new forms bound to the given context; their bounds are the saved
            // ones, so the com view comes back at Left 50, not at the later 70.
            var loaded = Screensets.LoadScreenset(context, folder, "Survey").Windows;
            var loadedComView = Assert.IsType<FrmComView>(loaded.Single(w => w is FrmComView));
            Assert.Same(context, loadedComView.Context);
            // With Manual, WinForms places the form at its Location instead of choosing a position
            // itself.
            Assert.Equal(FormStartPosition.Manual, loadedComView.StartPosition);
            Assert.Equal(new Rectangle(50, 60, 500, 300), loadedComView.Bounds);
            Assert.Equal(new Rectangle(600, 100, 400, 350), loaded.Single(w => w is FrmAlertMessageDisplay).Bounds);
            // Only the saved set is listed under its name.
            Assert.Equal(new[] { "Survey" }, Screensets.GetScreensetNames(folder));

            // A last loaded set that was deleted since counts as changed, and no temporary set is left.
            Screensets.DeleteScreenset(folder, "Survey");
            Assert.True(Screensets.CheckScreensetChanged(folder, setup, "Survey"));
            Assert.Empty(Screensets.GetScreensetNames(folder));
            // The loaded forms and the original ones are all disposed.
            loaded.Concat(setup.Windows).ToList().ForEach(w => w.Dispose());
        }

        [Fact]
        public void MigrationConvertsAnOldSensorFileAndKeepsABackup()
        {
            // The old sensor file goes into the sensor config folder itself, under a unique name,
            // because the migration is expected to find it there.
            string file = Path.Combine(SensorManagement.SensorConfigPath, "h12old" + Guid.NewGuid().ToString("N") + ".xml");
            // The migration is expected to keep the original beside the converted file, with the
            // .bkp extension.
            string backup = Path.ChangeExtension(file, ".bkp");
            _leftovers.AddRange(new[] { file, backup });
            // The old format nests field names under a subformat key and a field key; with keys 1
            // and 0, the converted file lists them under DS1,0.
            string old = "<?xml version=\"1.0\" encoding=\"utf-8\"?><SerSensor><CustomName>CTD</CustomName><ID>SDI-4711</ID>" +
                         "<DatafieldIdentifiers><ElementOfSubFormatCollectionOfString><Key>1</Key><Value><ElementOfFieldCollectionOfString>" +
                         "<Key>0</Key><Value><string>Temperature</string><string>Pressure</string></Value>" +
                         "</ElementOfFieldCollectionOfString></Value></ElementOfSubFormatCollectionOfString></DatafieldIdentifiers>" +
                         "<DatafieldUnits /></SerSensor>";
            File.WriteAllText(file, old);

            CompatibilityFeatures.RunCompatibilityMeasures();

            // The backup has to hold the old text unchanged.
            Assert.Equal(old, File.ReadAllText(backup));
            var sensor = Serializer.Deserialize<SerSensorV2>(file);
            Assert.Equal("CTD", sensor.CustomName);
            Assert.Equal(new[] { "Temperature", "Pressure" }, sensor.DatafieldIdentifiers["DS1,0"]);
        }

        [Fact]
        public void MigrationOfAnOldSystemsFolderKeepsTheExistingWorkspaces()
        {
            // The old folder has the name of an existing workspace, as an earlier migration leaves it.
            string workspaces = WorkspaceManagement.GetWorkspacesFolder();
            // The migrated copy is expected under the workspace name with " (2)" added, because
            // the plain name is already taken.
            string old = _workspace.Name + " (2)";
            string oldFile = Path.Combine(WorkspaceManagement.GetVelvaVioFolder(), "Systems", _workspace.Name, "Config", "a.txt");
            string mine = Path.Combine(workspaces, _workspace.Name, "Config", "a.txt");
            // Only the (2) folder is left to Dispose; the workspace's own folder is removed with
            // TestWorkspace.
            _leftovers.Add(Path.Combine(workspaces, old));
            Directory.CreateDirectory(Path.GetDirectoryName(oldFile));
            File.WriteAllText(oldFile, "old");
            Directory.CreateDirectory(Path.GetDirectoryName(mine));
            File.WriteAllText(mine, "mine");

            CompatibilityFeatures.RunCompatibilityMeasures();

            // The existing workspace file stays untouched, and the old file ends up in the renamed
            // folder.
            Assert.Equal("mine", File.ReadAllText(mine));
            Assert.Equal("old", File.ReadAllText(Path.Combine(workspaces, old, "Config", "a.txt")));
        }
    }
}
