using System.Windows.Forms;
namespace RE434Manager.UI.Reports
{
    public class RelayReport : Form
    {
    }
}
