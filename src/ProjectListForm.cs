/*
 * Lists the stored projects in an editable grid and lets the user create, import, export or delete
 * a project, or pick one to open. Every change goes through ProjectManager and then rebuilds the
 * list with LoadProjects. LoadProjects puts the currently open Project object in place of its
 * listed copy, so edits reach the open project. Choosing a project sets ProjectToLoad and closes
 * the dialog with OK, so ProjectToLoad can be read after the dialog returns. When
 * AutoLoadFirstProject is set, the first row is chosen as soon as the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Logic.ProjectManagement;
using RE434Manager.Properties;

namespace RE434Manager
{
    public class ProjectListForm : Form
    {
        private IContainer components;
        private DataGridView dataGridViewProjects;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnDescription;
        private Button buttonNew;
        private Button buttonNewFromFile;
        private Button buttonImport;
        private Button buttonExport;
        private Button buttonDelete;
        private Button buttonOpen;
        private Button buttonCancel;

        public ProjectListForm()
        {
            InitializeComponent();
            // Only the two designer columns are shown; without this the grid would add a column
            // for every public property of Project.
            dataGridViewProjects.AutoGenerateColumns = false;
        }

        public bool AutoLoadFirstProject { get; set; }
        public Project ProjectToLoad { get; set; }

        /// <summary>
        /// Gives the project bound to the focused row, or null when the grid has no current row.
        /// The buttons that act on a selection return early on null.
        /// </summary>
        private Project SelectedProject
        {
            get
            {
                if (dataGridViewProjects.CurrentRow == null)
                    return null;
                return dataGridViewProjects.CurrentRow.DataBoundItem as Project;
            }
        }

        private void LoadProjects()
        {
            BindingList<Project> projects = ProjectManager.GetProjects();
            // The open project is listed as itself, so a rename or delete here reaches it too.
            for (int i = 0; i < projects.Count; i++)
            {
                // Projects are matched by WorkingPath, so a listed object counts as the open
                // project even when it is a different instance.
                if (ProjectManager.CurrentProject != null && projects[i].WorkingPath == ProjectManager.CurrentProject.WorkingPath)
                    projects[i] = ProjectManager.CurrentProject;
            }
            dataGridViewProjects.DataSource = projects;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadProjects();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // On start the first project is opened at once, without waiting for the user.
            if (AutoLoadFirstProject && dataGridViewProjects.Rows.Count > 0)
            {
                // Rows[0] is the first project in the order GetProjects returned them. Setting
                // DialogResult here closes the dialog right after it appears.
                ProjectToLoad = dataGridViewProjects.Rows[0].DataBoundItem as Project;
                DialogResult = DialogResult.OK;
            }
        }

        private void dataGridViewProjects_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report a row index of -1 and carry no project.
            if (e.RowIndex < 0)
                return;
            // Name and Description are saved at once; a new name may rename the project folder.
            ProjectManager.SaveProjectMetaData(dataGridViewProjects.Rows[e.RowIndex].DataBoundItem as Project);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            ProjectManager.CreateNewProject();
            // The list is read again so that the newly created project appears as a row.
            LoadProjects();
        }

        private void buttonNewFromFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The extension appears twice in the filter, once in the visible text and once in
                // the pattern, so only device configuration files are listed.
                dialog.Filter = string.Format("{0} (*{1})|*{1}", Resources.ImportOldFileName, Common.DeviceConfigurationFileExtension);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ProjectManager.CreateNewProject(dialog.FileName);
                    LoadProjects();
                }
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // Only files named exactly Project.xml are offered for import.
                dialog.Filter = "Projekt (Project.xml)|Project.xml";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ProjectManager.Import(dialog.FileName);
                    LoadProjects();
                }
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            Project project = SelectedProject;
            if (project == null)
                return;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ProjectManager.Export(project, dialog.SelectedPath);
                    // The confirmation appears only after Export returns, so an exception from
                    // Export skips it.
                    MessageBox.Show(Resources.ExportComplete);
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Project project = SelectedProject;
            if (project == null)
                return;
            // The empty caption leaves the message box without a title, and only Yes goes on to
            // delete.
            if (MessageBox.Show(Resources.MessageDeleteProject, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                ProjectManager.DeleteProject(project);
                // A deleted project is no longer open, so nothing saves it back.
                if (project == ProjectManager.CurrentProject)
                    ProjectManager.CurrentProject = null;
                LoadProjects();
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Project project = SelectedProject;
            if (project == null)
                return;
            // ProjectToLoad must be set before DialogResult, because setting DialogResult ends the
            // modal loop that the opener is waiting on.
            ProjectToLoad = project;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            dataGridViewProjects = new DataGridView();
            columnName = new DataGridViewTextBoxColumn();
            columnDescription = new DataGridViewTextBoxColumn();
            buttonNew = new Button();
            buttonNewFromFile = new Button();
            buttonImport = new Button();
            buttonExport = new Button();
            buttonDelete = new Button();
            buttonOpen = new Button();
            buttonCancel = new Button();
            ((ISupportInitialize)dataGridViewProjects).BeginInit();
            SuspendLayout();
            // 
            // dataGridViewProjects
            // 
            dataGridViewProjects.AllowUserToAddRows = false;
            dataGridViewProjects.AllowUserToDeleteRows = false;
            dataGridViewProjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewProjects.Columns.AddRange(new DataGridViewColumn[] { columnName, columnDescription });
            dataGridViewProjects.Location = new Point(12, 12);
            dataGridViewProjects.MultiSelect = false;
            dataGridViewProjects.Name = "dataGridViewProjects";
            dataGridViewProjects.RowHeadersVisible = false;
            dataGridViewProjects.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewProjects.Size = new Size(440, 276);
            dataGridViewProjects.TabIndex = 0;
            dataGridViewProjects.CellValueChanged += new DataGridViewCellEventHandler(dataGridViewProjects_CellValueChanged);
            // 
            // columnName
            // 
            columnName.DataPropertyName = "Name";
            columnName.HeaderText = "Nazwa";
            columnName.Name = "columnName";
            columnName.Width = 160;
            // 
            // columnDescription
            // 
            columnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnDescription.DataPropertyName = "Description";
            columnDescription.HeaderText = "Opis";
            columnDescription.Name = "columnDescription";
            // 
            // buttonNew
            // 
            buttonNew.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonNew.Location = new Point(464, 12);
            buttonNew.Name = "buttonNew";
            buttonNew.Size = new Size(120, 23);
            buttonNew.TabIndex = 1;
            buttonNew.Text = "Nowy projekt";
            buttonNew.UseVisualStyleBackColor = true;
            buttonNew.Click += new EventHandler(buttonNew_Click);
            // 
            // buttonNewFromFile
            // 
            buttonNewFromFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonNewFromFile.Location = new Point(464, 41);
            buttonNewFromFile.Name = "buttonNewFromFile";
            buttonNewFromFile.Size = new Size(120, 23);
            buttonNewFromFile.TabIndex = 2;
            buttonNewFromFile.Text = "Nowy z pliku...";
            buttonNewFromFile.UseVisualStyleBackColor = true;
            buttonNewFromFile.Click += new EventHandler(buttonNewFromFile_Click);
            // 
            // buttonImport
            // 
            buttonImport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonImport.Location = new Point(464, 70);
            buttonImport.Name = "buttonImport";
            buttonImport.Size = new Size(120, 23);
            buttonImport.TabIndex = 3;
            buttonImport.Text = "Importuj...";
            buttonImport.UseVisualStyleBackColor = true;
            buttonImport.Click += new EventHandler(buttonImport_Click);
            // 
            // buttonExport
            // 
            buttonExport.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonExport.Location = new Point(464, 99);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new Size(120, 23);
            buttonExport.TabIndex = 4;
            buttonExport.Text = "Eksportuj...";
            buttonExport.UseVisualStyleBackColor = true;
            buttonExport.Click += new EventHandler(buttonExport_Click);
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDelete.Location = new Point(464, 128);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new Size(120, 23);
            buttonDelete.TabIndex = 5;
            buttonDelete.Text = "Usuń";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += new EventHandler(buttonDelete_Click);
            // 
            // buttonOpen
            // 
            buttonOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOpen.Location = new Point(464, 236);
            buttonOpen.Name = "buttonOpen";
            buttonOpen.Size = new Size(120, 23);
            buttonOpen.TabIndex = 6;
            buttonOpen.Text = "Otwórz";
            buttonOpen.UseVisualStyleBackColor = true;
            buttonOpen.Click += new EventHandler(buttonOpen_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(464, 265);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(120, 23);
            buttonCancel.TabIndex = 7;
            buttonCancel.Text = "Anuluj";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ProjectListForm
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(596, 300);
            Controls.Add(dataGridViewProjects);
            Controls.Add(buttonNew);
            Controls.Add(buttonNewFromFile);
            Controls.Add(buttonImport);
            Controls.Add(buttonExport);
            Controls.Add(buttonDelete);
            Controls.Add(buttonOpen);
            Controls.Add(buttonCancel);
            MinimizeBox = false;
            Name = "ProjectListForm";
            Text = "Projekty";
            ((ISupportInitialize)dataGridViewProjects).EndInit();
            ResumeLayout(false);
        }
    }
}
