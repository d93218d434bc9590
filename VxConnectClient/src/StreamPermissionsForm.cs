/*
 * Fills a grid with one row per stream of the account selected in the shared accounts grid,
 * ticking each box from the matching permission in the list passed in. On OK it turns every row
 * back into a StreamPermission. Each row's Tag holds the stream id, and check-box columns 1 to 4
 * are read as Enabled, Live, Playback and PTZ in that order, so column order and Tag must stay in
 * step with ButtonOk_Click. OK also writes a count of enabled streams into the settings label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VxConnect.Config;

namespace VxConnect.Client
{
    /// <summary>
    /// Sets a user's permissions on each stream of the selected account: enabled, live, playback
    /// and PTZ. A stream without a permission yet starts with everything allowed.
    /// </summary>
    public class StreamPermissionsForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        public DataGridView dgvPermissions;
        private DataGridViewTextBoxColumn colStream;
        private DataGridViewCheckBoxColumn colEnabled;
        private DataGridViewCheckBoxColumn colLive;
        private DataGridViewCheckBoxColumn colPlayback;
        private DataGridViewCheckBoxColumn colPtz;
        private Button btnOk;
        private Button btnCancel;

        #endregion

        private readonly string _userId;

        public List<StreamPermission> SelectedPermissions { get; set; }

        public StreamPermissionsForm(List<StreamPermission> existingPermissions)
        {
            InitializeComponent();
            // Shows the title and the close button, hides maximize and minimize, and lets the form
            // be dragged by its title bar.
            titleBar.Configure("Assigned Streams", true, false, false, true);

            // The user id comes from the first existing permission. With a null or empty list it
            // stays null, and every permission built on OK then has a null UserId.
            _userId = existingPermissions?.FirstOrDefault()?.UserId;
            // The account is read from the first selected row of the accounts grid, not passed in.
            // With no selection, or a Tag that is not AccountInfo, the grid stays empty and OK
            // yields an empty list.
            var account = Global.AccountCtrl.dgvAccounts.SelectedRows.Count > 0
                ? Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag as AccountInfo : null;
            if (account == null)
                return;

            foreach (var stream in account.Streams)
            {
                // If several permissions share a StreamId, only the first one is used.
                var permission = existingPermissions?.FirstOrDefault(p => p.StreamId == stream.Id);
                var i = dgvPermissions.Rows.Add(stream.Name, permission?.Enabled ?? true, permission?.LiveEnabled ?? true,
                    permission?.PlaybackEnabled ?? true, permission?.PtzEnabled ?? true);
                // OK reads the stream id back from the Tag as StreamId; the shown name is never
                // read back.
                dgvPermissions.Rows[i].Tag = stream.Id;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        private void dgvPermissions_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A ticked box counts at once, not only when the cell is left.
            if (dgvPermissions.IsCurrentCellDirty)
                dgvPermissions.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Commits any pending edit, so the cell values read below are current.
            dgvPermissions.EndEdit();
            SelectedPermissions = dgvPermissions.Rows.Cast<DataGridViewRow>().Select(row => new StreamPermission
            {
                StreamId = (string)row.Tag,
                UserId = _userId,
                Enabled = (bool)row.Cells[1].Value,
                LiveEnabled = (bool)row.Cells[2].Value,
                PlaybackEnabled = (bool)row.Cells[3].Value,
                PtzEnabled = (bool)row.Cells[4].Value
            }).ToList();

            // Save reads this label: "All Streams" makes the user use every stream.
            var assigned = SelectedPermissions.Count(p => p.Enabled);
            // Only Enabled is counted. For example, 3 of 5 rows enabled gives "3 Streams" and 5 of
            // 5 gives "All Streams"; with no rows, 0 equals 0, which also gives "All Streams".
            Global.SettingsCtrl.lblUserAssignments.Text = assigned == SelectedPermissions.Count ?
                "All Streams" : $"{assigned} Streams";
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
            this.dgvPermissions = new DataGridView();
            this.colStream = new DataGridViewTextBoxColumn();
            this.colEnabled = new DataGridViewCheckBoxColumn();
            this.colLive = new DataGridViewCheckBoxColumn();
            this.colPlayback = new DataGridViewCheckBoxColumn();
            this.colPtz = new DataGridViewCheckBoxColumn();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.dgvPermissions)).BeginInit();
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
            // dgvPermissions
            // 
            this.dgvPermissions.AllowUserToAddRows = false;
            this.dgvPermissions.AllowUserToDeleteRows = false;
            this.dgvPermissions.AllowUserToResizeRows = false;
            this.dgvPermissions.BackgroundColor = Color.White;
            this.dgvPermissions.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvPermissions.Columns.AddRange(new DataGridViewColumn[] { this.colStream, this.colEnabled, this.colLive, this.colPlayback, this.colPtz });
            this.dgvPermissions.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvPermissions.Location = new Point(10, 30);
            this.dgvPermissions.MultiSelect = false;
            this.dgvPermissions.Name = "dgvPermissions";
            this.dgvPermissions.RowHeadersVisible = false;
            this.dgvPermissions.Size = new Size(400, 200);
            this.dgvPermissions.TabIndex = 0;
            this.dgvPermissions.CurrentCellDirtyStateChanged += new EventHandler(this.dgvPermissions_CurrentCellDirtyStateChanged);
            // 
            // colStream
            // 
            this.colStream.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colStream.HeaderText = "Stream";
            this.colStream.Name = "colStream";
            this.colStream.ReadOnly = true;
            // 
            // colEnabled
            // 
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.Width = 55;
            // 
            // colLive
            // 
            this.colLive.HeaderText = "Live";
            this.colLive.Name = "colLive";
            this.colLive.Width = 45;
            // 
            // colPlayback
            // 
            this.colPlayback.HeaderText = "Rec.";
            this.colPlayback.Name = "colPlayback";
            this.colPlayback.Width = 45;
            // 
            // colPtz
            // 
            this.colPtz.HeaderText = "PTZ";
            this.colPtz.Name = "colPtz";
            this.colPtz.Width = 45;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(204, 204, 204);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOk.Location = new Point(278, 238);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(62, 23);
            this.btnOk.TabIndex = 1;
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
            this.btnCancel.Location = new Point(348, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(62, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // StreamPermissionsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(420, 270);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvPermissions);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "StreamPermissionsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Assigned Streams";
            ((ISupportInitialize)(this.dgvPermissions)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
