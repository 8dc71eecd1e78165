/*
 * Shows four relay check boxes inside a captioned group box, and converts between their checked
 * states and a one-byte relay mask through ButtonConfigByte. LoadRelaysNames relabels the boxes
 * from the current project's relay configuration at call time, so later renames appear only after
 * it is called again.
 */
using System.Windows.Forms;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Logic;

namespace RE434Manager
{
    public partial class ButtonRelayConfig : UserControl
    {
        #region Constructors

        public ButtonRelayConfig()
        {
            InitializeComponent();
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Ustawia etykiety przycisków zgodnie z nazwami przekaźników.
        /// </summary>
        public void LoadRelaysNames()
        {
            checkBoxRelay1.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1);
            checkBoxRelay2.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2);
            checkBoxRelay3.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3);
            checkBoxRelay4.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4);
        }

        #endregion Methods


        #region Properties

        /// <summary>
        /// The group box caption serves as the label under which this button's relay choice is
        /// shown.
        /// </summary>
        public string ButtonGroupName
        {
            get
            {
                return groupBox1.Text;
            }

            set
            {
                groupBox1.Text = value;
            }
        }

        /// <summary>
        /// Bit 0 stands for Relay1 through bit 3 for Relay4; for example, Relay1 and Relay3 checked
        /// give 0x01 | 0x04 = 0x05.
        /// </summary>
        public byte ButtonConfigByte
        {
            get
            {
                byte rez = 0;
                if (checkBoxRelay1.Checked)
                    rez |= 0x01;
                if (checkBoxRelay2.Checked)
                    rez |= 0x02;
                if (checkBoxRelay3.Checked)
                    rez |= 0x04;
                if (checkBoxRelay4.Checked)
                    rez |= 0x08;

                return rez;
            }
            
            // Only the low four bits are read, so 0xF5 checks Relay1 and Relay3 exactly as 0x05
            // does, and the upper bits are lost on the next get.
            set
            {
                checkBoxRelay1.Checked = (value & 0x01) != 0;
                checkBoxRelay2.Checked = (value & 0x02) != 0;
                checkBoxRelay3.Checked = (value & 0x04) != 0;
                checkBoxRelay4.Checked = (value & 0x08) != 0;
            }
        } 
        
        #endregion Properties
    }
}
