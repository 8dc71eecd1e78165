using System;
using System.Windows.Forms;
namespace RE434Manager.UI.Components
{
    public class VirtualRemote : UserControl
    {
        public bool ButtonSettingsVisible { get; set; }
        public event EventHandler Button1Pressed;
        public event EventHandler Button2Pressed;
        public event EventHandler Button3Pressed;
        public event EventHandler Button4Pressed;
        public event EventHandler ButtonSettingsPressed;
    }
}
