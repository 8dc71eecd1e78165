/*
 * Keeps application-wide settings (serial port name and several on/off flags) in one lazily
 * created instance that is stored as XML in Config.xml under ProjectManager.StoragePath. The
 * Instance getter tries Load first and falls back to the constructor defaults only when Load
 * returns null, which happens when the file does not exist. Save serializes whatever Instance
 * returns, so calling it before any other access loads or creates the instance first. A file that
 * exists but cannot be deserialized makes Load throw rather than fall back, because its finally
 * block only closes the stream.
 */
using System.IO;
using System.Xml.Serialization;
using RE434Manager.Logic.ProjectManagement;
using System.IO.Ports;

namespace RE434Manager.Logic
{
    public class ApplicationConfig
    {
        private static ApplicationConfig instance;
        /// <summary>
        /// Computed once, when the type is first used, from the storage path at that moment.
        /// </summary>
        private static string configPath = Path.Combine(ProjectManager.StoragePath, "Config.xml");

        public string ComPort { get; set; }

        public bool OutputReceivedBytes { get; set; }
        public bool OpenReportAfterPrint { get; set; }
        public bool AutoSaveProjectOnClose { get; set; }
        public bool PlaySoundOnEvent { get; set; }
        public bool RetrieveMissingEvents { get; set; }

        internal ApplicationConfig()
        {
            OpenReportAfterPrint = true;
            AutoSaveProjectOnClose = true;
            OutputReceivedBytes = false;
            PlaySoundOnEvent = true;
            RetrieveMissingEvents = false;

            // Takes the first port name the system reports; with no ports present ComPort stays
            // null.
            var ports = SerialPort.GetPortNames();
            foreach (var port in ports)
            {
                this.ComPort = port;
                break;
            }
        }
        public static ApplicationConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Load();
                    // Load gives null only when Config.xml is absent, so the defaults are used
                    // then.
                    if (instance == null)
                    {
                        instance = new ApplicationConfig();
                    }
                }
                return instance;
            }
        }

        private static ApplicationConfig Load()
        {
            FileStream fileStream = null;
            ApplicationConfig result = null;
            if (File.Exists(configPath))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ApplicationConfig));
                    fileStream = new FileStream(configPath, FileMode.Open);
                    result = (ApplicationConfig)serializer.Deserialize(fileStream);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }
            return result;
        }
        public static void Save()
        {
            FileStream fileStream = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ApplicationConfig));
                // FileMode.Create truncates an existing Config.xml before the new content is
                // written.
                fileStream = new FileStream(configPath, FileMode.Create);
                serializer.Serialize(fileStream, ApplicationConfig.Instance);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
    }
}
