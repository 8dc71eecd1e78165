using System.Windows.Forms;
namespace RE434Manager
{
    public class PinCodeForm : Form
    {
        public string Password { get; set; }
    }
}
