using System.Collections.Generic;
using System.Windows.Forms;
using RE434Manager.Logic;
namespace RE434Manager.UI.Reports
{
    public class EventReport : Form
    {
        public EventReport(List<RemoteDeviceUser> users, List<RemoteDeviceEvent> events) { }
    }
}
