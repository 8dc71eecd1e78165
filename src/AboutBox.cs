using System.Windows.Forms;
namespace RE434Manager
{
    public class AboutBox : Form
    {
    }
}
