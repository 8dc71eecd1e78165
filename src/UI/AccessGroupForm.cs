/*
 * Edits a list of access groups: the list box on the left picks a group, and LoadGroup fills the
 * name box, four channel check boxes and two grids from it. Each editor's change handler writes
 * straight back into the selected group, and the loading flag stops those handlers while the
 * editors are being filled. Channels are bits of Relays, and each day's entry in ActiveDays is a
 * bit mask over the group's ranges. Check box cells are committed on click, so each tick is
 * written back at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.AccessControl;
using RE434Manager.Logic.ProjectManagement;

namespace RE434Manager.UI
{
    /// <summary>
    /// Edits access groups in place: name, channels, time ranges and the days each range is on.
    /// The caller passes copies and keeps them only on OK.
    /// </summary>
    public class AccessGroupForm : Form
    {
        // ActiveDays is indexed like the receiver's weekday (CommandManager.SetTime): 0 is Sunday.
        private static readonly string[] DayNames = { "Niedziela", "Poniedziałek", "Wtorek", "Środa", "Czwartek", "Piątek", "Sobota" };

        private List<AccessGroup> groups;
        // Set while the editors are filled from a group, so that filling writes nothing back.
        private bool loading;

        private ListBox listBoxGroups;
        private Panel panelBottom;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panelGroup;
        private Label labelName;
        private TextBox textBoxName;
        private GroupBox groupBoxRelays;
        private CheckBox[] checkBoxRelays;
        private GroupBox groupBoxRanges;
        private DataGridView dataGridViewRanges;
        private GroupBox groupBoxDays;
        private DataGridView dataGridViewDays;

        public AccessGroupForm()
        {
            InitializeComponent();
            // Captions are read once from the current project's output names, so a later rename
            // doesn't reach a dialog that is already open.
            checkBoxRelays[0].Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay1);
            checkBoxRelays[1].Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay2);
            checkBoxRelays[2].Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay3);
            checkBoxRelays[3].Text = ProjectManager.CurrentProject.DeviceConfiguration.RelayConfig.GetRelayName(Relay.Relay4);
        }

        /// <summary>
        /// The groups are edited directly, so set them before ShowDialog and read them after OK.
        /// </summary>
        public List<AccessGroup> Groups
        {
            get { return groups; }
            set
            {
                groups = value;
                // The binding list follows each group's Name, so renames show in the list.
                listBoxGroups.DataSource = new BindingList<AccessGroup>(groups);
                listBoxGroups.DisplayMember = "Name";
                // Fills the editors from whatever is selected now; with an empty list the editor
                // panel is disabled.
                LoadGroup();
            }
        }

        private AccessGroup SelectedGroup
        {
            get { return listBoxGroups.SelectedItem as AccessGroup; }
        }

        private void LoadGroup()
        {
            AccessGroup group = SelectedGroup;
            panelGroup.Enabled = (group != null);
            if (group == null)
                return;

            // Set first, because each assignment below raises a change handler that would
            // otherwise write the same values back into the group.
            loading = true;
            textBoxName.Text = group.Name;
            for (int i = 0; i < checkBoxRelays.Length; i++)
            {
                // Bit i of Relays is channel i + 1, so Relays of 5 ticks channels 1 and 3.
                checkBoxRelays[i].Checked = (group.Relays & (1 << i)) != 0;
            }

            // Rows are rebuilt on every load, so row r always matches AccessRanges[r], which the
            // cell handlers rely on when they index the list by row.
            dataGridViewRanges.Rows.Clear();
            for (int r = 0; r < group.AccessRanges.Count; r++)
            {
                AccessRange range = group.AccessRanges[r];
                // The column order here (number, start, stop, access, in, out) matches the column
                // indexes that dataGridViewRanges_CellValueChanged switches on.
                dataGridViewRanges.Rows.Add(r + 1, FormatTime(range.Start), FormatTime(range.Stop),
                    range.AllowAccess, range.In, range.Out);
            }

            // One check box column per range: bit r of a day's mask turns range r on that day.
            dataGridViewDays.Rows.Clear();
            // The columns depend on the range count, so they are rebuilt for each group; column 0
            // holds the day name and column r + 1 holds range r.
            dataGridViewDays.Columns.Clear();
            dataGridViewDays.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Dzień", ReadOnly = true, Width = 100 });
            for (int r = 0; r < group.AccessRanges.Count; r++)
            {
                dataGridViewDays.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Przedział " + (r + 1), Width = 75 });
            }
            // One row per ActiveDays entry, named from DayNames, which has seven names, so
            // ActiveDays is expected to hold at most seven entries.
            for (int d = 0; d < group.ActiveDays.Count; d++)
            {
                object[] values = new object[group.AccessRanges.Count + 1];
                values[0] = DayNames[d];
                for (int r = 0; r < group.AccessRanges.Count; r++)
                {
                    // For example, a mask of 5 ticks ranges 1 and 3 on that day.
                    values[r + 1] = (group.ActiveDays[d] & (1 << r)) != 0;
                }
                dataGridViewDays.Rows.Add(values);
            }
            loading = false;
        }

        private static string FormatTime(TimeOfDay time)
        {
            // Both parts are padded to two digits, so 7 h 5 min shows as 07:05, which is the form
            // TryParseTime reads back.
            return string.Format("{0:00}:{1:00}", time.Hour, time.Minute);
        }

        /// <summary>
        /// Accepts "h:mm" from 0:00 to 24:00; 24:00 is the value of an unused range.
        /// </summary>
        private static bool TryParseTime(object value, out int minutes)
        {
            minutes = 0;
            // A null cell has no colon, so it fails the two-part check below.
            string[] parts = Convert.ToString(value).Split(':');
            int hour;
            int minute;
            if (parts.Length != 2 || !int.TryParse(parts[0], out hour) || !int.TryParse(parts[1], out minute))
                return false;
            // The hour has no cap of its own; the total is checked instead, so 24:00 gives 1440
            // and passes while 25:00 gives 1500 and fails.
            if (hour < 0 || minute < 0 || minute > 59)
                return false;
            minutes = hour * 60 + minute;
            return minutes <= 1440;
        }

        private void listBoxGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadGroup();
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (!loading && SelectedGroup != null)
                SelectedGroup.Name = textBoxName.Text;
        }

        private void checkBoxRelay_CheckedChanged(object sender, EventArgs e)
        {
            if (loading || SelectedGroup == null)
                return;

            // The sender's position in checkBoxRelays gives the bit, so the third box gives 1 <<
            // 2, which is 4.
            int bit = 1 << Array.IndexOf(checkBoxRelays, sender);
            // Only the channel's own bit changes; bits 4-7 are kept as they are.
            if (((CheckBox)sender).Checked)
                SelectedGroup.Relays = (byte)(SelectedGroup.Relays | bit);
            else
                SelectedGroup.Relays = (byte)(SelectedGroup.Relays & ~bit);
        }

        private void dataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Check boxes are committed at once, so CellValueChanged follows each click.
            DataGridView grid = (DataGridView)sender;
            // Only check box cells are committed early; text cells still commit when the user
            // leaves them, so a half-typed time is never parsed.
            if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewRanges_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, which has no range behind it.
            if (loading || SelectedGroup == null || e.RowIndex < 0)
                return;

            AccessRange range = SelectedGroup.AccessRanges[e.RowIndex];
            DataGridViewCell cell = dataGridViewRanges.Rows[e.RowIndex].Cells[e.ColumnIndex];
            switch (e.ColumnIndex)
            {
                case 1:
                case 2:
                    TimeOfDay time = (e.ColumnIndex == 1) ? range.Start : range.Stop;
                    int minutes;
                    if (TryParseTime(cell.Value, out minutes))
                        time.TotalMinutes = minutes;
                    // A bad entry goes back to the stored time; a good one is shown as hh:mm.
                    loading = true;
                    cell.Value = FormatTime(time);
                    loading = false;
                    break;
                case 3:
                    // The early commit in dataGridView_CurrentCellDirtyStateChanged means the
                    // check box cell already holds its new bool here.
                    range.AllowAccess = (bool)cell.Value;
                    break;
                case 4:
                    range.In = (bool)cell.Value;
                    break;
                case 5:
                    range.Out = (bool)cell.Value;
                    break;
            }
        }

        private void dataGridViewDays_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (loading || SelectedGroup == null || e.RowIndex < 0 || e.ColumnIndex < 1)
                return;

            // Column 1 is range 0, so a click in column 3 flips bit 2, which is 4, of that day's
            // mask.
            int bit = 1 << (e.ColumnIndex - 1);
            ushort mask = SelectedGroup.ActiveDays[e.RowIndex];
            if ((bool)dataGridViewDays.Rows[e.RowIndex].Cells[e.ColumnIndex].Value)
                mask = (ushort)(mask | bit);
            else
                mask = (ushort)(mask & ~bit);
            // The indexer returns the ushort by value, so the changed mask has to be stored back.
            SelectedGroup.ActiveDays[e.RowIndex] = mask;
        }

        /// <summary>
        /// Builds the layout; the four channel check boxes are made in a loop and share one
        /// handler, and both grids share the dirty-state handler.
        /// </summary>
        private void InitializeComponent()
        {
            listBoxGroups = new ListBox();
            panelBottom = new Panel();
            buttonOK = new Button();
            buttonCancel = new Button();
            panelGroup = new Panel();
            labelName = new Label();
            textBoxName = new TextBox();
            groupBoxRelays = new GroupBox();
            checkBoxRelays = new CheckBox[4];
            groupBoxRanges = new GroupBox();
            dataGridViewRanges = new DataGridView();
            groupBoxDays = new GroupBox();
            dataGridViewDays = new DataGridView();
            panelBottom.SuspendLayout();
            panelGroup.SuspendLayout();
            groupBoxRelays.SuspendLayout();
            groupBoxRanges.SuspendLayout();
            ((ISupportInitialize)dataGridViewRanges).BeginInit();
            groupBoxDays.SuspendLayout();
            ((ISupportInitialize)dataGridViewDays).BeginInit();
            SuspendLayout();
            // 
            // listBoxGroups
            // 
            listBoxGroups.Dock = DockStyle.Left;
            listBoxGroups.IntegralHeight = false;
            listBoxGroups.Location = new Point(0, 0);
            listBoxGroups.Name = "listBoxGroups";
            listBoxGroups.Size = new Size(160, 521);
            listBoxGroups.TabIndex = 0;
            listBoxGroups.SelectedIndexChanged += new EventHandler(listBoxGroups_SelectedIndexChanged);
            // 
            // panelBottom
            // 
            panelBottom.Controls.Add(buttonOK);
            panelBottom.Controls.Add(buttonCancel);
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Location = new Point(0, 521);
            panelBottom.Name = "panelBottom";
            panelBottom.Size = new Size(784, 40);
            panelBottom.TabIndex = 2;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(616, 9);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(697, 9);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelGroup
            // 
            panelGroup.Controls.Add(labelName);
            panelGroup.Controls.Add(textBoxName);
            panelGroup.Controls.Add(groupBoxRelays);
            panelGroup.Controls.Add(groupBoxRanges);
            panelGroup.Controls.Add(groupBoxDays);
            panelGroup.Dock = DockStyle.Fill;
            panelGroup.Location = new Point(160, 0);
            panelGroup.Name = "panelGroup";
            panelGroup.Size = new Size(624, 521);
            panelGroup.TabIndex = 1;
            // 
            // labelName
            // 
            labelName.Location = new Point(12, 15);
            labelName.Name = "labelName";
            labelName.Size = new Size(50, 13);
            labelName.TabIndex = 0;
            labelName.Text = "Nazwa:";
            // 
            // textBoxName
            // 
            textBoxName.Location = new Point(68, 12);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(250, 20);
            textBoxName.TabIndex = 1;
            textBoxName.TextChanged += new EventHandler(textBoxName_TextChanged);
            // 
            // groupBoxRelays
            // 
            groupBoxRelays.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxRelays.Location = new Point(12, 42);
            groupBoxRelays.Name = "groupBoxRelays";
            groupBoxRelays.Size = new Size(600, 48);
            groupBoxRelays.TabIndex = 2;
            groupBoxRelays.TabStop = false;
            groupBoxRelays.Text = "Kanały";
            for (int i = 0; i < checkBoxRelays.Length; i++)
            {
                checkBoxRelays[i] = new CheckBox();
                checkBoxRelays[i].Location = new Point(10 + i * 145, 19);
                checkBoxRelays[i].Name = "checkBoxRelay" + (i + 1);
                checkBoxRelays[i].Size = new Size(140, 20);
                checkBoxRelays[i].TabIndex = i;
                checkBoxRelays[i].UseVisualStyleBackColor = true;
                checkBoxRelays[i].CheckedChanged += new EventHandler(checkBoxRelay_CheckedChanged);
                groupBoxRelays.Controls.Add(checkBoxRelays[i]);
            }
            // 
            // groupBoxRanges
            // 
            groupBoxRanges.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxRanges.Controls.Add(dataGridViewRanges);
            groupBoxRanges.Location = new Point(12, 98);
            groupBoxRanges.Name = "groupBoxRanges";
            groupBoxRanges.Size = new Size(600, 170);
            groupBoxRanges.TabIndex = 3;
            groupBoxRanges.TabStop = false;
            groupBoxRanges.Text = "Przedziały czasu";
            // 
            // dataGridViewRanges
            // 
            dataGridViewRanges.AllowUserToAddRows = false;
            dataGridViewRanges.AllowUserToDeleteRows = false;
            dataGridViewRanges.AllowUserToResizeRows = false;
            dataGridViewRanges.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewRanges.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Nr", ReadOnly = true, Width = 40 });
            dataGridViewRanges.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Od (gg:mm)", Width = 90 });
            dataGridViewRanges.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Do (gg:mm)", Width = 90 });
            dataGridViewRanges.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Dostęp", Width = 70 });
            dataGridViewRanges.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Wejście", Width = 70 });
            dataGridViewRanges.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Wyjście", Width = 70 });
            dataGridViewRanges.Dock = DockStyle.Fill;
            dataGridViewRanges.Name = "dataGridViewRanges";
            dataGridViewRanges.RowHeadersVisible = false;
            dataGridViewRanges.TabIndex = 0;
            dataGridViewRanges.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewRanges_CellValueChanged);
            dataGridViewRanges.CurrentCellDirtyStateChanged += new EventHandler(dataGridView_CurrentCellDirtyStateChanged);
            // 
            // groupBoxDays
            // 
            groupBoxDays.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxDays.Controls.Add(dataGridViewDays);
            groupBoxDays.Location = new Point(12, 276);
            groupBoxDays.Name = "groupBoxDays";
            groupBoxDays.Size = new Size(600, 235);
            groupBoxDays.TabIndex = 4;
            groupBoxDays.TabStop = false;
            groupBoxDays.Text = "Dni tygodnia (zaznaczone przedziały działają w danym dniu)";
            // 
            // dataGridViewDays
            // 
            dataGridViewDays.AllowUserToAddRows = false;
            dataGridViewDays.AllowUserToDeleteRows = false;
            dataGridViewDays.AllowUserToResizeRows = false;
            dataGridViewDays.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDays.Dock = DockStyle.Fill;
            dataGridViewDays.Name = "dataGridViewDays";
            dataGridViewDays.RowHeadersVisible = false;
            dataGridViewDays.TabIndex = 0;
            dataGridViewDays.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewDays_CellValueChanged);
            dataGridViewDays.CurrentCellDirtyStateChanged += new EventHandler(dataGridView_CurrentCellDirtyStateChanged);
            // 
            // AccessGroupForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(784, 561);
            Controls.Add(panelGroup);
            Controls.Add(listBoxGroups);
            Controls.Add(panelBottom);
            Name = "AccessGroupForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Grupy dostępu";
            panelBottom.ResumeLayout(false);
            panelGroup.ResumeLayout(false);
            panelGroup.PerformLayout();
            groupBoxRelays.ResumeLayout(false);
            groupBoxRanges.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewRanges).EndInit();
            groupBoxDays.ResumeLayout(false);
            ((ISupportInitialize)dataGridViewDays).EndInit();
            ResumeLayout(false);
        }
    }
}
