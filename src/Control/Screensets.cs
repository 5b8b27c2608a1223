/*
 * Saves and restores window layouts as one folder per set under a base path, with one XML file for
 * each kind of window: Loggers.xml, ComView.xml, AlertDisplay.xml and ValueDisplays.xml.
 * SaveScreenset picks windows out of a ViewSetup by type and serializes their bounds and state.
 * LoadScreenset reads whichever files exist and builds new, unshown forms into a fresh ViewSetup.
 * One reserved folder holds the layout saved at shutdown and is kept out of the listed names.
 * CheckScreensetChanged saves the current layout into a temporary folder, compares its files with
 * the last loaded set, and then deletes that folder.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using OceanView.Dialog;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.Helpers;
using OceanView.Model.Helpers.SerializableClasses;
using OceanView.WpfUserControls;

namespace OceanView.Control
{
    static class Screensets
    {
        /// <summary>
        /// Folder name of the layout saved at shutdown; GetScreensetNames drops it, so it never
        /// shows up as a set the user can pick.
        /// </summary>
        private const string SaveOnShutdown = "LastShutdown";

        /// <summary>
        /// Without WPF (Mono) no logger or value display can be open, and code naming their types
        /// throws TypeLoadException, so their files are neither written nor read there.
        /// </summary>
        internal static readonly bool WpfMissing = System.Type.GetType("System.Windows.UIElement, PresentationCore, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") == null;

        /// <summary>
        /// Each subfolder of basePath counts as one set, named by its folder name; a missing
        /// basePath is created, so a first run gives an empty list rather than an exception. For
        /// example, folders "A", "B" and "LastShutdown" give ["A", "B"].
        /// </summary>
        public static List<string> GetScreensetNames(string basePath)
        {
            if (basePath == null)
                return null;

            if (!Directory.Exists(basePath))
                Directory.CreateDirectory(basePath);

            var dirs = Directory.GetDirectories(basePath);
            var screensets = new List<string>();
            foreach (var dir in dirs)
            {
                screensets.Add(Path.GetFileName(dir));
            }

            if (screensets.Contains(SaveOnShutdown))
                screensets.Remove(SaveOnShutdown);

            return screensets;
        }

        /// <summary>
        /// Null or empty set names and a missing folder give null, but an existing folder with none
        /// of the files gives an empty ViewSetup. Each loader returns null when its file is absent,
        /// so that kind of window is skipped. Windows are filled in this order: loggers, com view,
        /// alert display, value displays.
        /// </summary>
        public static ViewSetup LoadScreenset(IApplicationContext windowContext, string basePath, string set)
        {
            if (string.IsNullOrEmpty(set))
                return null;

            var result = new ViewSetup();
            var screensetPath = Path.Combine(basePath, set);
            if (Directory.Exists(screensetPath))
            {
                var loggers = WpfMissing ? null : LoadLoggers(windowContext, Path.Combine(screensetPath, "Loggers.xml"));
                if (loggers != null)
                    result.Windows.AddRange(loggers);
                var ccView = LoadComView(windowContext, Path.Combine(screensetPath, "ComView.xml"));
                if (ccView != null)
                    result.Windows.Add(ccView);
                var alertView = LoadAlertDisplay(windowContext, Path.Combine(screensetPath, "AlertDisplay.xml"));
                if (alertView != null)
                    result.Windows.Add(alertView);
                var valueDisplays = WpfMissing ? null : LoadValueDisplays(windowContext, Path.Combine(screensetPath, "ValueDisplays.xml"));
                if (valueDisplays != null)
                    result.Windows.AddRange(valueDisplays);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Deletes the folder with everything in it; a missing folder is a no-op.
        /// </summary>
        public static void DeleteScreenset(string basePath, string set)
        {
            var screensetPath = Path.Combine(basePath, set);
            if (Directory.Exists(screensetPath))
                Directory.Delete(screensetPath, true);
        }

        /// <summary>
        /// The folder is created before the null checks, so a null set or null Windows still leaves
        /// an empty set folder behind.
        /// </summary>
        public static void SaveScreenset(string basePath, string name, ViewSetup set)
        {
            var screensetPath = Path.Combine(basePath, name);
            if (!Directory.Exists(screensetPath))
                Directory.CreateDirectory(screensetPath);

            if (set == null)
                return;
            if (set.Windows == null)
                return;

            //Save loggers
            var loggers = WpfMissing ? null : set.Windows.FindAll(frm => frm is FrmLogger).ConvertAll(frm => frm as FrmLogger);
            // With WpfMissing the list is null and any existing Loggers.xml is left as it was; an
            // empty list still writes a file holding an empty list.
            SaveLoggerWindows(Path.Combine(screensetPath, "Loggers.xml"), loggers);

            //save alert display
            var alertDisplay = set.Windows.Find(frm => frm is FrmAlertMessageDisplay);
            // Find returns only the first matching window; when there is none, SaveGenericWindow
            // deletes the old file so a closed window does not come back on load.
            SaveGenericWindow(Path.Combine(screensetPath, "AlertDisplay.xml"), alertDisplay);

            //Save Com Window
            var comView = set.Windows.Find(frm => frm is FrmComView);
            SaveGenericWindow(Path.Combine(screensetPath, "ComView.xml"), comView);

            //save value displays
            if (WpfMissing)
                return;
            // Reached only with WPF present; otherwise ValueDisplays.xml is left untouched.
            var valueDisplays = GetValueDisplays(set.Windows);
            SaveValueDisplays(Path.Combine(screensetPath, "ValueDisplays.xml"), valueDisplays);
        }

        /// <summary>
        /// Detects unsaved changes by saving the current layout under a temporary tick-based name
        /// and comparing its files with the last loaded set. The temporary folder is deleted on
        /// every path out. A last loaded set that no longer exists counts as changed.
        /// </summary>
        public static bool CheckScreensetChanged(string basePath, ViewSetup setup, string lastLoaded)
        {
            if (!Directory.Exists(Path.Combine(basePath, lastLoaded)))
                return true;
            // The current tick count gives a fresh numeric folder name; while it exists,
            // GetScreensetNames lists it like any other set.
            var setName = System.DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
            SaveScreenset(basePath, setName, setup);
            var lastLoadedFiles = Directory.GetFiles(Path.Combine(basePath, lastLoaded), "*.*", SearchOption.AllDirectories);
            var actFiles = Directory.GetFiles(Path.Combine(basePath, setName), "*.*", SearchOption.AllDirectories);
            // Differing counts already prove a change: for example, a last set with Loggers.xml
            // and ComView.xml against a current save with only Loggers.xml gives 2 against 1.
            if (lastLoadedFiles.Length != actFiles.Length)
            {
                DeleteScreenset(basePath, setName);
                return true;
            }
            // Files are matched by file name alone, so equal counts plus every old name found in
            // the new folder means both hold the same names.
            var lastLoadedDictionary = BuildDictionary(lastLoadedFiles);
            var actDictionary = BuildDictionary(actFiles);

            foreach (var file in lastLoadedDictionary)
            {
                string actFile;
                actDictionary.TryGetValue(file.Key, out actFile);
                if (actFile == null)
                {
                    DeleteScreenset(basePath, setName);
                    return true;
                }
                // Any file whose contents the comparer reports as different counts as a change.
                if (!FileComparer.CompareFiles(actFile, file.Value))
                {
                    DeleteScreenset(basePath, setName);
                    return true;
                }
            }
            DeleteScreenset(basePath, setName);
            return false;
        }

        /// <summary>
        /// Keys are bare file names; Dictionary.Add throws if two paths share a file name, which
        /// can happen when the search reaches subfolders.
        /// </summary>
        private static Dictionary<string, string> BuildDictionary(IEnumerable<string> pathsArray)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var path in pathsArray)
            {
                var fileName = Path.GetFileName(path);
                if (fileName != null)
                    dictionary.Add(fileName, path);
            }
            return dictionary;
        }

        /// <summary>
        /// Takes only hosts whose child is exactly WpfValueDisplay; the type test is exact, so a
        /// subclass of it is not picked.
        /// </summary>
        private static List<FrmWpfHost> GetValueDisplays(IEnumerable<Form> windows)
        {
            var valueDisplays = new List<FrmWpfHost>();
            foreach (var win in windows)
            {
                if (win is FrmWpfHost)
                {
                    var frm = win as FrmWpfHost;
                    if (frm.Child.GetType() == typeof(WpfValueDisplay))
                        valueDisplays.Add(frm);
                }
            }
            return valueDisplays;
        }
        /// <summary>
        /// Refuses a missing old folder and a newName that already exists; returns whether it renamed.
        /// </summary>
        public static bool RenameScreenset(string basePath, string oldName, string newName)
        {
            // On either refusal the user sees an error box and nothing on disk changes.
            var oldPath = Path.Combine(basePath, oldName);
            if (!Directory.Exists(oldPath))
            {
                MessageBox.Show("Missing old screenset folder", "Folder Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            var newPath = Path.Combine(basePath, newName);
            if (Directory.Exists(newPath))
            {
                MessageBox.Show("A screenset with this name already exists", "Screenset Exists", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Directory.Move(oldPath, newPath);
            return true;
        }

        /// <summary>
        /// Returns null when no shutdown layout has been saved yet, because LoadScreenset finds no
        /// folder.
        /// </summary>
        public static ViewSetup LoadOnExitSaveScreenset(IApplicationContext windowContext, string basePath)
        {
            return LoadScreenset(windowContext, basePath, SaveOnShutdown);
        }

        public static void SaveOnExitScreenset(string basePath, ViewSetup viewSetup)
        {
            SaveScreenset(basePath, SaveOnShutdown, viewSetup);
        }

        #region Loaders and Savers
        /// <summary>
        /// Only bounds and window state are restored; the form is built but not shown, and a
        /// missing file gives null.
        /// </summary>
        private static FrmComView LoadComView(IApplicationContext windowContext, string filename)
        {
            var frmSetup = LoadGenericWindowSetup(filename);
            FrmComView frm = null;
            if (frmSetup != null)
            {
                frm = new FrmComView()
                {
                    Context = windowContext,
                    // Without Manual the saved place gives way to the system's default place on Show.
                    StartPosition = FormStartPosition.Manual,
                    Bounds = frmSetup.Bounds,
                    WindowState = frmSetup.WindowState
                };
            }
            return frm;
        }

        /// <summary>
        /// A missing file gives null instead of an exception, which the callers use to mean "no
        /// window of this kind".
        /// </summary>
        private static SerWindowGeneric LoadGenericWindowSetup(string filename)
        {
            return File.Exists(filename) ? Serializer.Deserialize<SerWindowGeneric>(filename) : null;
        }

        private static FrmAlertMessageDisplay LoadAlertDisplay(IApplicationContext windowContext, string filename)
        {
            // The file goes through CompatibilityFeatures.RunFileChecker before it is
            // deserialized, and only when it exists.
            if (File.Exists(filename))
                CompatibilityFeatures.RunFileChecker(filename);
            var frmSetup = LoadGenericWindowSetup(filename);
            FrmAlertMessageDisplay frm = null;
            if (frmSetup != null)
            {
                frm = new FrmAlertMessageDisplay()
                {
                    Context = windowContext,
                    StartPosition = FormStartPosition.Manual,
                    Bounds = frmSetup.Bounds,
                    WindowState = frmSetup.WindowState
                };
            }
            return frm;
        }

        /// <summary>
        /// Every saved entry becomes an FrmLogger built from its setup; a file holding an empty
        /// list gives an empty result, and a missing file gives null.
        /// </summary>
        private static IEnumerable<Form> LoadLoggers(IApplicationContext windowContext, string filename)
        {
            if (File.Exists(filename))
            {
                CompatibilityFeatures.RunFileChecker(filename);
                var setups = Serializer.Deserialize<List<SerLoggerWindowV2>>(filename);
                var result = new List<Form>();
                foreach (var setup in setups)
                {
                    var logger = new FrmLogger(setup)
                    {
                        Context = windowContext
                    };
                    result.Add(logger);
                    // Bounds are assigned after construction, and the title only when one was
                    // saved, so a null title keeps the form's own text.
                    logger.Bounds = setup.Bounds;
                    if (setup.Title != null)
                    {
                        logger.Text = setup.Title;
                    }
                }
                return result;
            }
            return null;
        }

        private static IEnumerable<Form> LoadValueDisplays(IApplicationContext windowContext, string filename)
        {
            if (File.Exists(filename))
            {
                CompatibilityFeatures.RunFileChecker(filename);
                var setups = Serializer.Deserialize<List<SerValueDisplay>>(filename);
                var result = new List<Form>();
                foreach (var setup in setups)
                {
                    // Each entry hosts a new WpfValueDisplay bound to its saved value identifier;
                    // the saved bounds go through OverrideBounds rather than Bounds.
                    var valueDisplay = new FrmWpfHost(new WpfValueDisplay(windowContext, setup.SmartDiValueIdentifier))
                    {
                        OverrideBounds = setup.Bounds,
                        WindowState = setup.WindowState
                    };
                    // FrmWpfHost's Load sets the page's title, so the saved title follows it.
                    valueDisplay.Load += (sender, e) => valueDisplay.Text = setup.Title;
                    result.Add(valueDisplay);
                }
                return result;
            }
            return null;
        }
        /// <summary>
        /// A null form means no window of this kind, so the old file is removed; otherwise only
        /// bounds and window state are written.
        /// </summary>
        private static void SaveGenericWindow(string filename, Form form)
        {
            if (form == null)
            {
                if (File.Exists(filename))
                    File.Delete(filename);
                return;
            }
            var setup = new SerWindowGeneric()
            {
                Bounds = form.Bounds,
                WindowState = form.WindowState
            };

            Serializer.Serialize(setup, filename);
        }

        /// <summary>
        /// A null list writes nothing and keeps the old file. When directory access is denied, a
        /// warning is shown and nothing is written.
        /// </summary>
        private static void SaveLoggerWindows(string filename, IEnumerable<FrmLogger> loggers)
        {
            if (loggers == null) return;
            if (!FileAccessSecurityCheck.DirectoryAccessPermitted(filename))
            {
                MessageBox.Show(
                    @"Unable to wite into folder " + filename + "\nplease make sure, the current user has got write access to this folder.",
                    @"write to Folder failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var setups = new List<SerLoggerWindowV2>();
            foreach (var logger in loggers)
            {
                setups.Add(new SerLoggerWindowV2(logger));
            }
            Serializer.Serialize(setups, filename);
        }

        /// <summary>
        /// An empty list deletes the file, so a set saved without value displays loads none.
        /// </summary>
        private static void SaveValueDisplays(string filename, List<FrmWpfHost> valueDisplays)
        {
            if (valueDisplays.Count == 0)
            {
                if (File.Exists(filename))
                    File.Delete(filename);
                return;
            }
            var setups = new List<SerValueDisplay>();
            foreach (var disp in valueDisplays)
            {
                setups.Add(new SerValueDisplay(disp));
            }

            Serializer.Serialize(setups, filename);
        }

        #endregion Loaders and Savers

    }
}
