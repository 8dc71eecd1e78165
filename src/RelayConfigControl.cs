using System;
using System.Windows.Forms;
namespace RE434Manager
{
    public class RelayConfigControl : UserControl
    {
        public string Label { get; set; }
        public string DisplayName { get; set; }
        public ushort RelayTime { get; set; }
        public bool DoubleClickActivation { get; set; }
        public event EventHandler ValueChanged;
        public event EventHandler RelayTextChanged;
    }
}
