/*
 * Stores each project as a folder under the common application data directory, and each folder
 * holds three XML files: the project metadata, the device configuration and the event log.
 * GetProjects reads only the metadata files, and LoadProject makes a project current and reads its
 * other two files. The save, backup and event-log methods write these files back, and several of
 * them act on the static CurrentProject. Load returns a fresh default object when a file is
 * missing or cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using RE434Manager.Properties;
using System.ComponentModel;

namespace RE434Manager.Logic.ProjectManagement
{
    public class ProjectManager
    {
        /// <summary>
        /// Fixed file names used inside every project folder.
        /// </summary>
        private const string PROJECT_FILENAME = "Project.xml";
        private const string DEVICE_CONF_FILENAME = "DeviceConfiguration.xml";
        private const string DEVICE_LOG_FILENAME = "EventLog.xml";

        /// <summary>
        /// Set by LoadProject; the parameterless SaveProject and CreateBackup, and SaveEventLog,
        /// act on it.
        /// </summary>
        public static Project CurrentProject { get; set; }

        public static string StoragePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RE434ManagerPlus");
            }
        }

        /// <summary>
        /// Creates the storage root on first use. Only direct subfolders that contain a project
        /// file are listed, so backup subfolders inside a project are not picked up. WorkingPath is
        /// taken from the folder because it is not serialized.
        /// </summary>
        public static BindingList<Project> GetProjects()
        {
            BindingList<Project> projects = new BindingList<Project>();

            if (!Directory.Exists(StoragePath))
            {
                Directory.CreateDirectory(StoragePath);
            }

            IEnumerable<string> storagePaths = Directory.GetDirectories(StoragePath);

            foreach (string path in storagePaths)
            {
                string projectFile = Path.Combine(path, PROJECT_FILENAME);
                if (File.Exists(projectFile))
                {
                    Project project = ProjectManager.Load<Project>(projectFile);
                    project.WorkingPath = Path.GetDirectoryName(projectFile);
                    projects.Add(project);
                }
            }

            return projects;
        }

        /// <summary>
        /// A missing or unreadable configuration or log file yields a new empty object instead of
        /// an exception.
        /// </summary>
        public static void LoadProject(Project project)
        {
            CurrentProject = project;
            project.DeviceConfiguration = ProjectManager.Load<DeviceConfiguration>(Path.Combine(project.WorkingPath, DEVICE_CONF_FILENAME));
            project.EventLog = ProjectManager.Load<DeviceEventLog>(Path.Combine(project.WorkingPath, DEVICE_LOG_FILENAME));
        }

        public static void SaveProject(Project project, bool isBackup = false)
        {
            // The guard checks CurrentProject rather than the project passed in, so nothing is
            // written until some project has been loaded.
            if (CurrentProject != null)
            {
                string path = project.WorkingPath;

                // A backup goes into a subfolder of the project folder named from the current
                // local time, down to the second, and it leaves out the event log.
                if (isBackup)
                {
                    path = Path.Combine(path, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"));
                }

                Directory.CreateDirectory(path);

                if (!isBackup)
                {
                    ProjectManager.Save<DeviceEventLog>(Path.Combine(path, DEVICE_LOG_FILENAME), project.EventLog);
                }

                ProjectManager.Save<Project>(Path.Combine(path, PROJECT_FILENAME), project);
                ProjectManager.Save<DeviceConfiguration>(Path.Combine(path, DEVICE_CONF_FILENAME), project.DeviceConfiguration);
            }
        }

        public static void SaveEventLog()
        {
            if (CurrentProject != null)
            {
                ProjectManager.Save<DeviceEventLog>(Path.Combine(CurrentProject.WorkingPath, DEVICE_LOG_FILENAME), CurrentProject.EventLog);
            }
        }

        public static void SaveProject()
        {
            ProjectManager.SaveProject(CurrentProject);
        }

        /// <summary>
        /// Any open or parse error is swallowed and the method falls through to a new T(). DTDs are
        /// rejected and no external resources are resolved. The finally block closes the stream
        /// even on the early return.
        /// </summary>
        static private T Load<T>(string path) where T : new()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream fs = null;

            if (File.Exists(path))
            {
                try
                {
                    fs = new FileStream(path, FileMode.Open);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fs, settings))
                    {
                        return (T)serializer.Deserialize(reader);
                    }
                }
                catch
                {
                    //nothing with file
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }

            return new T();
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Unlike Load, errors reach the caller.
        /// </summary>
        static private void Save<T>(string path, T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            FileStream fs = null;

            try
            {
                fs = new FileStream(path, FileMode.Create);
                serializer.Serialize(fs, obj);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes the timestamped copy first, then does a normal save that also writes the event
        /// log.
        /// </summary>
        internal static void CreateBackup(Project project)
        {
            SaveProject(project, true);
            ProjectManager.SaveProject(project);
        }

        internal static void CreateBackup()
        {
            ProjectManager.CreateBackup(CurrentProject);
        }

        /// <summary>
        /// The new folder is named after a fresh GUID and is seeded from the embedded template
        /// texts. An import copies only the Users from the given configuration file into the new
        /// template. The project does not become current; GetProjects lists it next time.
        /// </summary>
        internal static void CreateNewProject(string importFromPath = null)
        {
            Guid id = Guid.NewGuid();
            string path = Path.Combine(ProjectManager.StoragePath, id.ToString());

            Directory.CreateDirectory(path);

            File.WriteAllText(Path.Combine(path, PROJECT_FILENAME), Resources.Project);
            File.WriteAllText(Path.Combine(path, DEVICE_CONF_FILENAME), Resources.DeviceConfiguration);

            if (importFromPath != null)
            {
                string newProject = Path.Combine(path, ProjectManager.DEVICE_CONF_FILENAME);
                DeviceConfiguration loaded = ProjectManager.Load<DeviceConfiguration>(importFromPath);
                DeviceConfiguration conf = ProjectManager.Load<DeviceConfiguration>(newProject);
                conf.Users = loaded.Users;

                ProjectManager.Save<DeviceConfiguration>(newProject, conf);
            }
        }

        /// <summary>
        /// Deletes the whole project folder recursively, backups included.
        /// </summary>
        internal static void DeleteProject(Project project)
        {
            Directory.Delete(project.WorkingPath, true);
        }

        /// <summary>
        /// The name stored on disk is compared with the in-memory name, and the folder is renamed
        /// only when they differ. For example, folder "G" holding the placeholder name is first
        /// renamed to "Alpha": the stripped old name "Nazwa projektu" is not in "G", so the folder
        /// becomes "Alpha G". A later rename to "Beta" finds "Alpha" in the folder name and
        /// replaces it, giving "Beta G".
        /// </summary>
        internal static void SaveProjectMetaData(Project project)
        {
            if (project != null)
            {
                Project dbProject = ProjectManager.Load<Project>(Path.Combine(project.WorkingPath, PROJECT_FILENAME));

                if (dbProject.Name != project.Name)
                {
                    string name = project.Name ?? string.Empty;
                    string oldName = dbProject.Name ?? string.Empty;
                    // Removes characters that are not allowed in file or path names, so the name
                    // can be used in a folder name. For example, "A/B" becomes "AB". The old name
                    // is looked for in the folder name in the same form.
                    string invalid = new String(Path.GetInvalidFileNameChars()) + new String(Path.GetInvalidPathChars());

                    for (int i = 0; i < invalid.Length; i++)
                    {
                        name = name.Replace(invalid[i].ToString(), "");
                        oldName = oldName.Replace(invalid[i].ToString(), "");
                    }

                    if (!String.IsNullOrEmpty(oldName) && Path.GetFileName(project.WorkingPath).Contains(oldName))
                    {
                        string oldPath = project.WorkingPath;
                        string lastDir = Path.GetFileName(project.WorkingPath);

                        string newDirName = lastDir.Replace(oldName, name);
                        project.WorkingPath = project.WorkingPath.Replace(lastDir, newDirName);

                        // Names that differ only in such characters keep the folder.
                        if (oldPath != project.WorkingPath)
                            Directory.Move(oldPath, project.WorkingPath);
                    }
                    else
                    {
                        string oldPath = project.WorkingPath;
                        string lastDir = Path.GetFileName(project.WorkingPath);

                        project.WorkingPath = project.WorkingPath.Replace(lastDir, name + " " + lastDir);

                        Directory.Move(oldPath, project.WorkingPath);
                    }
                }

                // Written after any move, so the file lands in the renamed folder.
                ProjectManager.Save<Project>(Path.Combine(project.WorkingPath, PROJECT_FILENAME), project);
            }
        }

        /// <summary>
        /// Creates a folder of the same name under the target and copies only the top-level files
        /// into it, overwriting existing ones; subfolders such as backups are not copied.
        /// </summary>
        internal static void Export(Project project, string exportToPath)
        {
            CopyDirectory(project.WorkingPath, exportToPath);
        }

        /// <summary>
        /// Copies the folder that holds the chosen project file into storage under that folder's
        /// name.
        /// </summary>
        internal static void Import(string projectFilePath)
        {
            CopyDirectory(Path.GetDirectoryName(projectFilePath), StoragePath);
        }

        private static void CopyDirectory(string source, string dst)
        {
            string targetDir = Path.Combine(dst, Path.GetFileName(source));

            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(targetDir, Path.GetFileName(file)), true);
            }
        }
    }
}
