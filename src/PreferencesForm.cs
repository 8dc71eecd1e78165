using System.Windows.Forms;
using RE434Manager.Logic;
namespace RE434Manager
{
    public class PreferencesForm : Form
    {
        public PreferencesForm(ApplicationConfig config) { }
        public string SelectedComPort { get; set; }
        public bool OpenReportAfterSave { get; set; }
        public bool PlaySoundOnEvent { get; set; }
        public bool AutoSaveProjectOnClose { get; set; }
        public bool RetrieveMissingEvents { get; set; }
    }
}
