using System.Windows.Forms;
namespace RE434Manager
{
    public class ChangePinCodeForm : Form
    {
        public enum ChangePinMode { ChangeAdminCode, ChangeDeviceCode, InputDeviceCode }
        public ChangePinMode Mode { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
