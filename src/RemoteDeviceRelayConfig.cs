/*
 * Dialog for editing a remote device user's button-to-relay settings, name, description, visible
 * index, validity window, distinguished flag and access groups. The user constructor edits with
 * index validation. The device constructor builds a throwaway user around the device, removes
 * every panel except the buttons and OK/Cancel, shrinks the form and turns validation off. Both
 * constructors go through Initialize, which unpacks the device's fields into the controls. Callers
 * read the results through the getter properties once the dialog closes. Every edit of the visible
 * index reruns ValidateData, which enables or disables OK.
 */
using System;
using System.Windows.Forms;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Logic;

namespace RE434Manager
{
    public partial class RemoteDeviceRelayConfig : Form
    {
        private RemoteDeviceUser user;
        /// <summary>
        /// When false, ValidateData returns at once, so OK is never disabled.
        /// </summary>
        private bool validate;

        public RemoteDeviceRelayConfig(RemoteDeviceUser user, bool enableTextBoxes)
        {
            // These are set before Initialize because setting the index text there fires
            // TextChanged, and ValidateData reads both.
            this.user = user;
            validate = true;

            InitializeComponent();

            Initialize(user, enableTextBoxes);
        }

        public RemoteDeviceRelayConfig(RemoteDevice device)
        {
            validate = false;
            InitializeComponent();
            RemoteDeviceUser user = new RemoteDeviceUser();
            // The user field stays null here, and the height is rebuilt from the two remaining
            // panels plus 10.
            this.Controls.Remove(panelExpiry);
            this.Controls.Remove(panelIndex);
            this.Controls.Remove(panelUserDescription);
            this.Controls.Remove(panelAccessGroups);
            user.RemoteDevice = device;
            this.Height = panelMid.Height + panelBottom.Height + 10;
            Initialize(user, false);
        }

        private void Initialize(RemoteDeviceUser user, bool enableTextBoxes)
        {
            RemoteDevice device = user.RemoteDevice;
            // Relay
            buttonRelayConfig1.ButtonConfigByte = (byte)(device.RelayConf & 0x000f);
            // RelayConf holds one 4-bit field per button: button 1 in bits 0-3, button 2 in bits
            // 4-7, button 4 in bits 8-11 and button 3 in bits 12-15. For 0x1234 this gives 4, 3, 1
            // and 2 for buttons 1 to 4.
            buttonRelayConfig2.ButtonConfigByte = (byte)((device.RelayConf >> 4) & 0x000f);
            buttonRelayConfig3.ButtonConfigByte = (byte)((device.RelayConf >> 12) & 0x000f);
            buttonRelayConfig4.ButtonConfigByte = (byte)((device.RelayConf >> 8) & 0x000f);
            buttonRelayConfig1.LoadRelaysNames();
            buttonRelayConfig2.LoadRelaysNames();
            buttonRelayConfig3.LoadRelaysNames();
            buttonRelayConfig4.LoadRelaysNames();
            // User and description
            if (enableTextBoxes)
            {
                textBoxUser.Text = user.Name;
                textBoxDescription.Text = user.Description;
                textBoxVisibleIndex.Text = user.VisibleIndex.ToString();
            }
            else
            {
                // The index text is left empty here, and CausesValidation false makes ValidateData
                // accept it anyway.
                textBoxDescription.Enabled = false;
                textBoxUser.Enabled = false;
                textBoxVisibleIndex.Enabled = false;
                textBoxVisibleIndex.CausesValidation = false;
                // Removes the error icon that the designer attaches to the index box.
                errorProviderDeviceIndex.Clear();
            }
            // Expiry
            dtpValidFrom.Value = user.RemoteDevice.ValidFrom;
            dtpValidTo.Value = user.RemoteDevice.ValidTo;
            // Distinguished user
            cbDistinguished.Checked = user.RemoteDevice.Distinguished;
            // AccessGroups
            checkedListBoxAccessGroups.Items.Clear();
            // This replaces the designer's items. Bit i of AccessGroups checks item i, and the
            // names come from the current project, which must list at least 8 groups.
            for (int i = 0; i < 8; i++)
            {
                bool item = (device.AccessGroups & (1 << i)) != 0;
                checkedListBoxAccessGroups.Items.Add(
                    ProjectManager.CurrentProject.DeviceConfiguration.AccessGroups[i].Name, item);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        public ushort RelayConfig
        {
            get {
                // This is the inverse of the unpacking in Initialize: 4 + (3 << 4) + (2 << 8) + (1
                // << 12) gives back 0x1234.
                return (ushort)(buttonRelayConfig1.ButtonConfigByte + (buttonRelayConfig2.ButtonConfigByte << 4) + 
                    (buttonRelayConfig3.ButtonConfigByte << 12) + 
                    (buttonRelayConfig4.ButtonConfigByte << 8)); 
            }
        }

        public string User
        {
            get { return textBoxUser.Text; }
        }

        public string Description
        {
            get { return textBoxDescription.Text; }
        }

        public byte AccessGroups {
            get {
                int result = 0;
                // Each checked position sets its bit, so checking items 0 and 2 yields 5.
                foreach (int checkedIndex in checkedListBoxAccessGroups.CheckedIndices) {
                    result |= (1 << checkedIndex);
                }
                return (byte)result;
            } 
        }

        private void RemoteDeviceRelayConfig_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter saves only while OK is enabled, so it does no more than the button can.
            if (e.KeyChar == (char)Keys.Enter && buttonOK.Enabled)
                buttonOK_Click(sender, System.EventArgs.Empty);
        }

        public bool ViewExpiryPanel {
            get { return panelExpiry.Visible; }
            set {
                panelExpiry.Visible = value;
            }
        }

        public DateTime ValidFrom {
            get { return dtpValidFrom.Value; }
        }

        public DateTime ValidTo {
            get { return dtpValidTo.Value; }
        }

        public ushort VisibleIndex
        {
            get {
                try
                {
                    // Empty, non-numeric or out-of-range text yields 0, and ValidateData rejects
                    // 0.
                    return ushort.Parse(textBoxVisibleIndex.Text);
                }
                catch
                {
                    return 0;
                }
            }
        }

        public bool Distinguished
        {
            get { return cbDistinguished.Checked; }
        }

        private void ValidateData() {
            if (validate == false)
                return;
            bool validation = true;
            // sprawdzenie poprawności numeru porzadkowego
            try {
                ushort newIndex = ushort.Parse(textBoxVisibleIndex.Text);
                // && binds tighter than ||. The index passes if it is nonzero and free in the
                // project's user list, or if it equals the edited user's current index, so an
                // unchanged index is accepted.
                validation = ( newIndex != 0  && ProjectManager.CurrentProject.DeviceConfiguration.Users.IsFreeNumber(newIndex)
                           || (user != null && newIndex == user.VisibleIndex));
            }
            catch {
                validation = false;
            }
            // A disabled index box overrides any parse or duplicate failure.
            if (textBoxVisibleIndex.CausesValidation == false)
                validation = true;
            buttonOK.Enabled = validation;
            // An empty message clears the error icon.
            errorProviderDeviceIndex.SetError(textBoxVisibleIndex, 
                validation ? "" : Properties.Resources.VisibleIndexInUse);
        }

        /// <summary>
        /// sprawdzenie czy podany w polu TextBox nr porządkowy jest poprawny - nie powtarza się
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxVisibleIndex_TextChanged(object sender, EventArgs e)
        {
            ValidateData();
        }
    }
}
