using System.Windows.Forms;
using RE434Manager.Logic.ProjectManagement;
namespace RE434Manager
{
    public class ProjectListForm : Form
    {
        public bool AutoLoadFirstProject { get; set; }
        public Project ProjectToLoad { get; set; }
    }
}
