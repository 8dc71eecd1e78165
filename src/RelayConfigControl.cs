/*
 * Edits the settings of one output and reports only user edits, through two events:
 * RelayTextChanged for the name box and ValueChanged for the bistable, time and double-click
 * boxes. Each setter raises the updating flag around its writes, so loading values from code never
 * echoes back as an edit. The pulse time is shown in seconds but read and written in tenths.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RE434Manager
{
    /// <summary>
    /// Editor of one output: name, bistable or pulse time, and double-click activation.
    /// </summary>
    public class RelayConfigControl : UserControl
    {
        private Label labelCaption;
        private TextBox textBoxName;
        private CheckBox checkBoxBistable;
        private NumericUpDown numericUpDownTime;
        private Label labelSeconds;
        private CheckBox checkBoxDoubleClick;

        // Set while a property is written from code, so only user changes raise the events.
        private bool updating;

        public RelayConfigControl()
        {
            InitializeComponent();
        }

        public event EventHandler ValueChanged;
        public event EventHandler RelayTextChanged;

        public string Label
        {
            get { return labelCaption.Text; }
            set { labelCaption.Text = value; }
        }

        public string DisplayName
        {
            get { return textBoxName.Text; }
            set
            {
                updating = true;
                textBoxName.Text = value;
                updating = false;
            }
        }

        /// <summary>
        /// 0 means bistable; otherwise the pulse time in tenths of a second, e.g. 6 is 0.6 s.
        /// </summary>
        public ushort RelayTime
        {
            get
            {
                if (checkBoxBistable.Checked)
                    return 0;
                // The box holds 0.1 to 6553.5 in steps of 0.1, so times ten gives 1 to 65535,
                // which always fits a ushort; for example 0.6 gives 6.
                return (ushort)Math.Round(numericUpDownTime.Value * 10);
            }
            set
            {
                updating = true;
                // Changing Checked runs checkBoxBistable_CheckedChanged at once, and the updating
                // flag keeps that handler from raising ValueChanged.
                checkBoxBistable.Checked = (value == 0);
                // A bistable output keeps the last pulse time in the box, for when it is unticked.
                if (value != 0)
                    numericUpDownTime.Value = value / 10m;
                // Set here as well because CheckedChanged fires only when Checked actually
                // changes.
                numericUpDownTime.Enabled = (value != 0);
                updating = false;
            }
        }

        public bool DoubleClickActivation
        {
            get { return checkBoxDoubleClick.Checked; }
            set
            {
                updating = true;
                checkBoxDoubleClick.Checked = value;
                updating = false;
            }
        }

        private void checkBoxBistable_CheckedChanged(object sender, EventArgs e)
        {
            // A bistable output has no pulse time, so the box is greyed out while the tick is on.
            numericUpDownTime.Enabled = !checkBoxBistable.Checked;
            OnValueChanged();
        }

        private void value_Changed(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            // Name edits have their own event, apart from ValueChanged, and the DisplayName setter
            // mutes it the same way.
            if (!updating && RelayTextChanged != null)
                RelayTextChanged(this, EventArgs.Empty);
        }

        private void OnValueChanged()
        {
            if (!updating && ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            labelCaption = new Label();
            textBoxName = new TextBox();
            checkBoxBistable = new CheckBox();
            numericUpDownTime = new NumericUpDown();
            labelSeconds = new Label();
            checkBoxDoubleClick = new CheckBox();
            ((System.ComponentModel.ISupportInitialize)numericUpDownTime).BeginInit();
            SuspendLayout();
            // 
            // labelCaption
            // 
            labelCaption.AutoEllipsis = true;
            labelCaption.Location = new Point(2, 4);
            labelCaption.Name = "labelCaption";
            labelCaption.Size = new Size(58, 13);
            labelCaption.TabIndex = 0;
            labelCaption.Text = "Wyjście";
            // 
            // textBoxName
            // 
            textBoxName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxName.Location = new Point(62, 1);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(87, 20);
            textBoxName.TabIndex = 1;
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            // 
            // checkBoxBistable
            // 
            checkBoxBistable.Location = new Point(4, 21);
            checkBoxBistable.Name = "checkBoxBistable";
            checkBoxBistable.Size = new Size(78, 19);
            checkBoxBistable.TabIndex = 2;
            checkBoxBistable.Text = "Bistabilne";
            checkBoxBistable.UseVisualStyleBackColor = true;
            checkBoxBistable.CheckedChanged += new EventHandler(checkBoxBistable_CheckedChanged);
            // 
            // numericUpDownTime
            // 
            numericUpDownTime.DecimalPlaces = 1;
            numericUpDownTime.Increment = 0.1m;
            numericUpDownTime.Location = new Point(84, 21);
            numericUpDownTime.Maximum = 6553.5m;
            numericUpDownTime.Minimum = 0.1m;
            numericUpDownTime.Name = "numericUpDownTime";
            numericUpDownTime.Size = new Size(50, 20);
            numericUpDownTime.TabIndex = 3;
            numericUpDownTime.Value = 0.6m;
            numericUpDownTime.ValueChanged += new EventHandler(value_Changed);
            // 
            // labelSeconds
            // 
            labelSeconds.Location = new Point(135, 24);
            labelSeconds.Name = "labelSeconds";
            labelSeconds.Size = new Size(14, 13);
            labelSeconds.TabIndex = 4;
            labelSeconds.Text = "s";
            // 
            // checkBoxDoubleClick
            // 
            checkBoxDoubleClick.Location = new Point(4, 41);
            checkBoxDoubleClick.Name = "checkBoxDoubleClick";
            checkBoxDoubleClick.Size = new Size(145, 19);
            checkBoxDoubleClick.TabIndex = 5;
            checkBoxDoubleClick.Text = "Podwójne kliknięcie";
            checkBoxDoubleClick.UseVisualStyleBackColor = true;
            checkBoxDoubleClick.CheckedChanged += new EventHandler(value_Changed);
            // 
            // RelayConfigControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(checkBoxDoubleClick);
            Controls.Add(labelSeconds);
            Controls.Add(numericUpDownTime);
            Controls.Add(checkBoxBistable);
            Controls.Add(textBoxName);
            Controls.Add(labelCaption);
            Name = "RelayConfigControl";
            Size = new Size(153, 62);
            ((System.ComponentModel.ISupportInitialize)numericUpDownTime).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
