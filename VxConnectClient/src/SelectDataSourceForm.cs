/*
 * Fills a read-only grid with the service's data sources sorted by name, each row tagged with its
 * DataSources.Info. Selecting a row refills the interface list from that source's DataInterfaces
 * in the same order, so list index i maps to DataInterfaces[i]. The constructor preselects the
 * stream's current source and then the interface with the same DataEncodingId. On OK the choices
 * are stored in SelectedInfo and SelectedIface for the caller to read after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VxConnect.Config;
using VxConnect.Framework;

namespace VxConnect.Client
{
    /// <summary>
    /// Picks a stream's data source and one of its interfaces from the service's data sources.
    /// The stream's current source and interface are preselected.
    /// </summary>
    public class SelectDataSourceForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        private DataGridView dgvSources;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colSystem;
        private DataGridViewTextBoxColumn colState;
        private Label lblInterface;
        private ComboBox cbxInterface;
        private Button btnOk;
        private Button btnCancel;

        #endregion

        /// <summary>
        /// Set only by ButtonOk_Click; stays null unless OK was pressed with a row selected.
        /// </summary>
        public DataSources.Info SelectedInfo { get; set; }

        public InterfaceInfo SelectedIface { get; set; }

        public SelectDataSourceForm(StreamInfo stream)
        {
            InitializeComponent();
            titleBar.Configure("Select Data Source", true, false, false, true);

            // A null result or null Collection leaves the grid empty; ordinal ordering puts "Zeta"
            // before "alpha" because uppercase letters have lower character codes.
            var sources = Client.GetDataSources();
            if (sources?.Collection != null)
            {
                foreach (var info in sources.Collection.OrderBy(s => s.Name, StringComparer.Ordinal))
                {
                    var i = dgvSources.Rows.Add(info.Name, info.SystemName, info.State);
                    dgvSources.Rows[i].Tag = info;
                }
            }

            // Leaves no row selected when the stream's source is not found below.
            dgvSources.ClearSelection();
            var current = dgvSources.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((DataSources.Info)r.Tag).Id == stream?.Source?.Id);
            if (current != null)
            {
                // Selecting raises SelectionChanged, which fills cbxInterface and picks item 0
                // before the matching index below can replace it.
                current.Selected = true;
                var encoding = stream.Source.SelectedInterface?.DataEncodingId;
                // The index in DataInterfaces equals the combo index because the handler added
                // items in the same order; -1 keeps item 0.
                var index = ((DataSources.Info)current.Tag).DataInterfaces.FindIndex(iface => iface.DataEncodingId == encoding);
                if (index >= 0)
                    cbxInterface.SelectedIndex = index;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        private void dgvSources_SelectionChanged(object sender, EventArgs e)
        {
            cbxInterface.Items.Clear();
            // With no selected row the interface list stays empty.
            if (dgvSources.SelectedRows.Count == 0 || !(dgvSources.SelectedRows[0].Tag is DataSources.Info info))
                return;

            // Item i is DataInterfaces[i].
            foreach (var iface in info.DataInterfaces)
                cbxInterface.Items.Add($"{Helpers.UppercaseFirst(iface.DataEncodingId)} ({iface.Format} {iface.ResolutionX}x{iface.ResolutionY})");
            if (cbxInterface.Items.Count > 0)
                cbxInterface.SelectedIndex = 0;
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (dgvSources.SelectedRows.Count == 0 || !(dgvSources.SelectedRows[0].Tag is DataSources.Info info))
            {
                // Keeps the dialog open, since btnOk would otherwise close it with OK.
                DialogResult = DialogResult.None;
                return;
            }

            SelectedInfo = info;
            // A source with no interfaces leaves SelectedIndex at -1, giving a null SelectedIface.
            SelectedIface = cbxInterface.SelectedIndex >= 0 ? info.DataInterfaces[cbxInterface.SelectedIndex] : null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.titleBar = new TitleBarControl();
            this.dgvSources = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colSystem = new DataGridViewTextBoxColumn();
            this.colState = new DataGridViewTextBoxColumn();
            this.lblInterface = new Label();
            this.cbxInterface = new ComboBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.dgvSources)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.Transparent;
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(420, 25);
            this.titleBar.TabIndex = 20;
            // 
            // dgvSources
            // 
            this.dgvSources.AllowUserToAddRows = false;
            this.dgvSources.AllowUserToDeleteRows = false;
            this.dgvSources.AllowUserToResizeRows = false;
            this.dgvSources.BackgroundColor = Color.White;
            this.dgvSources.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvSources.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colSystem, this.colState });
            this.dgvSources.Location = new Point(10, 30);
            this.dgvSources.MultiSelect = false;
            this.dgvSources.Name = "dgvSources";
            this.dgvSources.ReadOnly = true;
            this.dgvSources.RowHeadersVisible = false;
            this.dgvSources.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSources.Size = new Size(400, 180);
            this.dgvSources.TabIndex = 0;
            this.dgvSources.SelectionChanged += new EventHandler(this.dgvSources_SelectionChanged);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Data Source";
            this.colName.Name = "colName";
            // 
            // colSystem
            // 
            this.colSystem.HeaderText = "System";
            this.colSystem.Name = "colSystem";
            // 
            // colState
            // 
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            this.colState.Width = 70;
            // 
            // lblInterface
            // 
            this.lblInterface.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblInterface.Location = new Point(8, 220);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new Size(60, 15);
            this.lblInterface.Text = "Interface";
            // 
            // cbxInterface
            // 
            this.cbxInterface.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxInterface.Location = new Point(70, 216);
            this.cbxInterface.Name = "cbxInterface";
            this.cbxInterface.Size = new Size(340, 21);
            this.cbxInterface.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(204, 204, 204);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOk.Location = new Point(278, 248);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(62, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.ButtonOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(204, 204, 204);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Location = new Point(348, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(62, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // SelectDataSourceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cbxInterface);
            this.Controls.Add(this.lblInterface);
            this.Controls.Add(this.dgvSources);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SelectDataSourceForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select Data Source";
            ((ISupportInitialize)(this.dgvSources)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
