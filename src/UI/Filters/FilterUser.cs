/*
 * A user control whose fields (an active flag, a text, four output check boxes and a date range)
 * raise FilterChanged on every edit, while the CurrentFilter property copies them into a new
 * GeneralFilter on demand. Until Initialize runs against a loaded project, the output boxes keep
 * the designer captions "1" to "4". The date range starts as the past month.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.Filter;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.UI.Filters
{
    /// <summary>
    /// Filter fields for the users and events lists.
    /// </summary>
    public class FilterUser : UserControl
    {
        private CheckBox checkBoxActive;
        private Label labelText;
        private TextBox textBoxText;
        private Label labelOutputs;
        private CheckBox checkBoxOutput1;
        private CheckBox checkBoxOutput2;
        private CheckBox checkBoxOutput3;
        private CheckBox checkBoxOutput4;
        private Label labelFrom;
        private DateTimePicker dateTimePickerFrom;
        private Label labelTo;
        private DateTimePicker dateTimePickerTo;

        public FilterUser()
        {
            InitializeComponent();
            // InitializeComponent has already hooked ValueChanged, so these assignments call
            // field_Changed, but nothing can have subscribed to FilterChanged yet. Opened on 15
            // March, From becomes 15 February and To becomes 15 March, both at midnight.
            dateTimePickerFrom.Value = DateTime.Today.AddMonths(-1);
            dateTimePickerTo.Value = DateTime.Today;
        }

        public event EventHandler FilterChanged;

        /// <summary>
        /// Names the output check boxes after the relays; needs a loaded project.
        /// </summary>
        public void Initialize()
        {
            // Setting Text raises no CheckedChanged, so relabelling the outputs sends no
            // FilterChanged.
            checkBoxOutput1.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1);
            checkBoxOutput2.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2);
            checkBoxOutput3.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3);
            checkBoxOutput4.Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4);
        }

        /// <summary>
        /// A new filter built from the fields on each call.
        /// </summary>
        public GeneralFilter CurrentFilter
        {
            get
            {
                // A caller that keeps a filter does not see later edits and must read the property
                // again.
                GeneralFilter filter = new GeneralFilter();
                filter.IsActive = checkBoxActive.Checked;
                filter.Text = textBoxText.Text;
                filter.Output1 = checkBoxOutput1.Checked;
                filter.Output2 = checkBoxOutput2.Checked;
                filter.Output3 = checkBoxOutput3.Checked;
                filter.Output4 = checkBoxOutput4.Checked;
                // The dates are copied as picked, with no check that From lies before To.
                filter.Start = dateTimePickerFrom.Value;
                filter.End = dateTimePickerTo.Value;
                return filter;
            }
        }

        /// <summary>
        /// This is the shared handler for every field, so the text box reports each keystroke, and
        /// listeners receive this control as sender. The null check covers the case of no
        /// subscribers.
        /// </summary>
        private void field_Changed(object sender, EventArgs e)
        {
            if (FilterChanged != null)
                FilterChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tab order runs top to bottom from 0 to 11, and the text box and pickers are anchored
        /// left and right so they stretch with the control.
        /// </summary>
        private void InitializeComponent()
        {
            checkBoxActive = new CheckBox();
            labelText = new Label();
            textBoxText = new TextBox();
            labelOutputs = new Label();
            checkBoxOutput1 = new CheckBox();
            checkBoxOutput2 = new CheckBox();
            checkBoxOutput3 = new CheckBox();
            checkBoxOutput4 = new CheckBox();
            labelFrom = new Label();
            dateTimePickerFrom = new DateTimePicker();
            labelTo = new Label();
            dateTimePickerTo = new DateTimePicker();
            SuspendLayout();
            // 
            // checkBoxActive
            // 
            checkBoxActive.Location = new Point(3, 3);
            checkBoxActive.Name = "checkBoxActive";
            checkBoxActive.Size = new Size(150, 19);
            checkBoxActive.TabIndex = 0;
            checkBoxActive.Text = "Filtr aktywny";
            checkBoxActive.UseVisualStyleBackColor = true;
            checkBoxActive.CheckedChanged += new EventHandler(field_Changed);
            // 
            // labelText
            // 
            labelText.Location = new Point(3, 29);
            labelText.Name = "labelText";
            labelText.Size = new Size(36, 13);
            labelText.TabIndex = 1;
            labelText.Text = "Tekst:";
            // 
            // textBoxText
            // 
            textBoxText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxText.Location = new Point(40, 26);
            textBoxText.Name = "textBoxText";
            textBoxText.Size = new Size(113, 20);
            textBoxText.TabIndex = 2;
            textBoxText.TextChanged += new EventHandler(field_Changed);
            // 
            // labelOutputs
            // 
            labelOutputs.Location = new Point(3, 52);
            labelOutputs.Name = "labelOutputs";
            labelOutputs.Size = new Size(150, 13);
            labelOutputs.TabIndex = 3;
            labelOutputs.Text = "Wyjścia:";
            // 
            // checkBoxOutput1
            // 
            checkBoxOutput1.Location = new Point(3, 67);
            checkBoxOutput1.Name = "checkBoxOutput1";
            checkBoxOutput1.Size = new Size(150, 18);
            checkBoxOutput1.TabIndex = 4;
            checkBoxOutput1.Text = "1";
            checkBoxOutput1.UseVisualStyleBackColor = true;
            checkBoxOutput1.CheckedChanged += new EventHandler(field_Changed);
            // 
            // checkBoxOutput2
            // 
            checkBoxOutput2.Location = new Point(3, 85);
            checkBoxOutput2.Name = "checkBoxOutput2";
            checkBoxOutput2.Size = new Size(150, 18);
            checkBoxOutput2.TabIndex = 5;
            checkBoxOutput2.Text = "2";
            checkBoxOutput2.UseVisualStyleBackColor = true;
            checkBoxOutput2.CheckedChanged += new EventHandler(field_Changed);
            // 
            // checkBoxOutput3
            // 
            checkBoxOutput3.Location = new Point(3, 103);
            checkBoxOutput3.Name = "checkBoxOutput3";
            checkBoxOutput3.Size = new Size(150, 18);
            checkBoxOutput3.TabIndex = 6;
            checkBoxOutput3.Text = "3";
            checkBoxOutput3.UseVisualStyleBackColor = true;
            checkBoxOutput3.CheckedChanged += new EventHandler(field_Changed);
            // 
            // checkBoxOutput4
            // 
            checkBoxOutput4.Location = new Point(3, 121);
            checkBoxOutput4.Name = "checkBoxOutput4";
            checkBoxOutput4.Size = new Size(150, 18);
            checkBoxOutput4.TabIndex = 7;
            checkBoxOutput4.Text = "4";
            checkBoxOutput4.UseVisualStyleBackColor = true;
            checkBoxOutput4.CheckedChanged += new EventHandler(field_Changed);
            // 
            // labelFrom
            // 
            labelFrom.Location = new Point(3, 149);
            labelFrom.Name = "labelFrom";
            labelFrom.Size = new Size(36, 13);
            labelFrom.TabIndex = 8;
            labelFrom.Text = "Od:";
            // 
            // dateTimePickerFrom
            // 
            dateTimePickerFrom.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePickerFrom.Format = DateTimePickerFormat.Short;
            dateTimePickerFrom.Location = new Point(40, 146);
            dateTimePickerFrom.Name = "dateTimePickerFrom";
            dateTimePickerFrom.Size = new Size(113, 20);
            dateTimePickerFrom.TabIndex = 9;
            dateTimePickerFrom.ValueChanged += new EventHandler(field_Changed);
            // 
            // labelTo
            // 
            labelTo.Location = new Point(3, 175);
            labelTo.Name = "labelTo";
            labelTo.Size = new Size(36, 13);
            labelTo.TabIndex = 10;
            labelTo.Text = "Do:";
            // 
            // dateTimePickerTo
            // 
            dateTimePickerTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            dateTimePickerTo.Format = DateTimePickerFormat.Short;
            dateTimePickerTo.Location = new Point(40, 172);
            dateTimePickerTo.Name = "dateTimePickerTo";
            dateTimePickerTo.Size = new Size(113, 20);
            dateTimePickerTo.TabIndex = 11;
            dateTimePickerTo.ValueChanged += new EventHandler(field_Changed);
            // 
            // FilterUser
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dateTimePickerTo);
            Controls.Add(labelTo);
            Controls.Add(dateTimePickerFrom);
            Controls.Add(labelFrom);
            Controls.Add(checkBoxOutput4);
            Controls.Add(checkBoxOutput3);
            Controls.Add(checkBoxOutput2);
            Controls.Add(checkBoxOutput1);
            Controls.Add(labelOutputs);
            Controls.Add(textBoxText);
            Controls.Add(labelText);
            Controls.Add(checkBoxActive);
            Name = "FilterUser";
            Size = new Size(157, 196);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
