using System.Windows.Forms;
namespace RE434Manager
{
    public class RTCCalibrationForm : Form
    {
        public int RTCCalibrationValue { get; set; }
    }
}
