using System.Collections.Generic;
using System.Windows.Forms;
using RE434Manager.Logic.AccessControl;
namespace RE434Manager.UI
{
    public class AccessGroupForm : Form
    {
        public List<AccessGroup> Groups { get; set; }
    }
}
