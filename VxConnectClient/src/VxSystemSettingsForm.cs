/*
 * Shows the configured VideoXpert systems in a borderless grid dialog and lets the user add, edit,
 * delete and reload them. The constructor builds the controls, then LoadConfig reads the list from
 * Client.GetVxSystems and appends one row per system, with a license icon and the VxSystem stored
 * in the row Tag. The hover handlers on the license column read that Tag and show an expiry
 * message through the main form's ttLogout tooltip. Add and Edit pass the grid to VxSystemForm.
 * Delete removes the system from the configuration, then its row. Refresh License clears the grid
 * and reloads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VxConnect.Client.Properties;
using VxConnect.Config;

namespace VxConnect.Client
{
    /// <summary>
    /// Borderless dialog that lists VideoXpert systems, one row per system, with the VxSystem kept
    /// in each row's Tag.
    /// </summary>
    public class VxSystemSettingsForm : Form
    {
        #region Designer members

        /// <summary>
        /// Owns the toolTip component, which Dispose releases.
        /// </summary>
        private IContainer components;
        private TitleBarControl titleBar;
        private Button btnClose;
        /// <summary>
        /// Add and Edit pass this grid to VxSystemForm.
        /// </summary>
        public DataGridView dgvVxSystems;
        private TitleBarControl.NoFocusButton btnAdd;
        private TitleBarControl.NoFocusButton btnEdit;
        private TitleBarControl.NoFocusButton btnDelete;
        private ToolTip toolTip;
        private TitleBarControl.NoFocusButton btnRefreshLicense;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colIp;
        private DataGridViewTextBoxColumn colPort;
        private DataGridViewImageColumn colLicense;

        #endregion

        #region Public read/write members

        /// <summary>
        /// One-shot flag: when set, the next close is cancelled and the flag is cleared again.
        /// </summary>
        public bool CancelCloseEvent { get; set; }

        #endregion

        #region Private members

        /// <summary>
        /// Last grid cell the mouse entered, or -1 after it leaves; stops the license tooltip being
        /// shown again while the pointer stays in the same cell.
        /// </summary>
        private int _cellColumnIndex = -1;
        private int _cellRowIndex = -1;

        #endregion

        #region Constructors/destructors

        public VxSystemSettingsForm()
        {
            InitializeComponent();

            // Set after InitializeComponent, because that is where toolTip and the buttons are
            // created.
            toolTip.SetToolTip(btnAdd, "Add VideoXpert System");
            toolTip.SetToolTip(btnEdit, "Edit VideoXpert System");
            toolTip.SetToolTip(btnDelete, "Delete VideoXpert System");
            toolTip.SetToolTip(btnRefreshLicense, "Refresh License Info");

            titleBar.Configure("VideoXpert Systems", true, false, false, true);

            // Must come after InitializeComponent, because it fills the grid.
            LoadConfig();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The form has no border style, so a 2 px frame is drawn by hand. The rectangle is inset
        /// by 1 so the pen, centred on its edge, covers pixels 0 to 2.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            using (Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2))
                e.Graphics.DrawRectangle(framePen, rect);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // Adds a drop shadow, since the borderless form has no system frame.
                param.ClassStyle |= 0x00020000; // CS_DROPSHADOW
                return param;
            }
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, and base.Dispose runs
        /// on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds rows to the grid without clearing it, so callers that reload must clear the rows
        /// first. A null list leaves the grid unchanged.
        /// </summary>
        private void LoadConfig()
        {
            List<VxSystem> systems = Client.GetVxSystems(true);
            if (systems == null)
            {
                return;
            }

            foreach (VxSystem system in systems)
            {
                // Example: LicenseExpired false with GraceLicenseActive true gives lockedKey; both
                // false gives online.
                Image licenseIcon;
                // Expired is tested before grace, so an expired system shows the locked icon even
                // if its grace flag is also set.
                if (system.LicenseExpired)
                {
                    licenseIcon = Resources.locked;
                }
                else if (system.GraceLicenseActive)
                {
                    licenseIcon = Resources.lockedKey;
                }
                else
                {
                    licenseIcon = Resources.online;
                }

                // Rows.Add maps these values by position, so their order must match the column
                // order set in InitializeComponent: name, IP, port, license.
                object[] values = new object[] { system.Name, system.Ip, system.Port, licenseIcon };
                // Rows.Add returns the new row's index, which is used to reach the row and set its
                // Tag.
                int rowIndex = dgvVxSystems.Rows.Add(values);
                // The hover tooltip and Delete read the system from this Tag.
                dgvVxSystems.Rows[rowIndex].Tag = system;
            }
        }

        private void dgvVxSystems_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Reset so that entering the same cell again shows the tooltip again.
            _cellColumnIndex = -1;
            _cellRowIndex = -1;
            // This hides the main form's ttLogout, not this form's own toolTip, on leaving any
            // cell, whatever its column.
            Global.MainForm.ttLogout.Hide(this);
        }

        private void dgvVxSystems_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Example: if the pointer enters cell (3, 1) and (3, 1) is still recorded, no leave
            // has happened since, so the tooltip is not shown a second time.
            if (e.ColumnIndex == _cellColumnIndex &&
                e.RowIndex == _cellRowIndex)
            {
                return;
            }

            // The cell is recorded before the column test, so cells outside the license column
            // also count as the last cell entered.
            _cellColumnIndex = e.ColumnIndex;
            _cellRowIndex = e.RowIndex;

            // A negative row index is the header row, which has no system.
            if (_cellColumnIndex != colLicense.Index || _cellRowIndex < 0)
            {
                return;
            }

            // A row whose Tag is not a VxSystem gets no tooltip.
            if (!(dgvVxSystems.Rows[_cellRowIndex].Tag is VxSystem system))
            {
                return;
            }

            // Offset by 8 px from the cursor, then converted from screen to form client
            // coordinates.
            Point position = PointToClient(new Point(MousePosition.X + 8, MousePosition.Y + 8));
            // Expired is tested before grace, as in LoadConfig's icon choice. A system with
            // neither flag set gets no tooltip.
            if (system.LicenseExpired)
            {
                Global.MainForm.ttLogout.Show("The license on this system has expired.", this, position);
                return;
            }

            if (system.GraceLicenseActive)
            {
                // The expiry is converted to local time, and the date and time are each formatted
                // in the current culture's short form.
                Global.MainForm.ttLogout.Show(string.Format("The license grace period is active for this system. " +
                    "It will expire on {0} at {1}.", system.GraceLicenseExpiration.ToLocalTime().ToShortDateString(), 
                    system.GraceLicenseExpiration.ToLocalTime().ToShortTimeString()), this, position);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys other than Return go through normal command-key handling.
            if (keyData != Keys.Return)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Return always acts as Close, even while the grid has focus; returning true consumes
            // the key.
            btnClose.PerformClick();
            return true;
        }

        /// <summary>
        /// Close raises FormClosing, where OnFormClosing can cancel it through CancelCloseEvent.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // With no selected row, Delete does nothing and shows no prompt.
            if (dgvVxSystems.SelectedRows.Count <= 0)
            {
                return;
            }

            // MultiSelect is off, so SelectedRows[0] is the only selection.
            string message = string.Format("Delete the VideoXpert system \"{0}\"?",
                dgvVxSystems.SelectedRows[0].Cells[0].Value);

            DialogResult result;
            // The prompt is disposed before its result is tested. Only OK continues; any other
            // result, such as Cancel, leaves the system and the row alone.
            using (PromptForm promptForm = new PromptForm("Delete VideoXpert System", message, true, "Cancel", "OK", false))
            {
                result = promptForm.ShowDialog();
            }

            if (result != DialogResult.OK)
            {
                return;
            }

            // Rows added by LoadConfig have a VxSystem in their Tag. A row with no VxSystem there
            // is neither deleted from the configuration nor removed from the grid.
            VxSystem system = dgvVxSystems.SelectedRows[0].Tag as VxSystem;
            if (system == null)
            {
                return;
            }

            // The system is removed from the configuration before its row, so a row without a
            // VxSystem Tag is left in place.
            Client.DeleteVxSystem(system.Id);
            // The selection is unchanged by DeleteVxSystem, so SelectedRows[0] is still the row
            // that was confirmed.
            dgvVxSystems.Rows.RemoveAt(dgvVxSystems.SelectedRows[0].Index);
            dgvVxSystems.Refresh();
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            if (dgvVxSystems.SelectedRows.Count <= 0)
            {
                return;
            }

            // Passes the grid with false, where ButtonAdd_Click passes true. The grid is redrawn
            // only when the dialog returns OK.
            using (VxSystemForm frm = new VxSystemForm(dgvVxSystems, false))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Refresh only repaints the grid; it does not reload the configuration as
            // ButtonRefreshLicense_Click does.
            dgvVxSystems.Refresh();
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            using (VxSystemForm frm = new VxSystemForm(dgvVxSystems, true))
            {
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            // Only repaints; no rows are cleared or reloaded here.
            dgvVxSystems.Refresh();
        }

        private void ButtonRefreshLicense_Click(object sender, EventArgs args)
        {
            // Cleared first because LoadConfig appends rows.
            dgvVxSystems.Rows.Clear();
            LoadConfig();
            dgvVxSystems.Refresh();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs args)
        {
            if (CancelCloseEvent)
            {
                args.Cancel = true;
            }
            CancelCloseEvent = false;
        }

        private void toolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // OwnerDraw is set on toolTip, so without these calls the tooltip would draw nothing.
            // The default calls use the BackColor and ForeColor set on it.
            e.DrawBackground();
            e.DrawText();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The grid's FullRowSelect and MultiSelect set to false give Edit and Delete a single
        /// whole-row selection. The column order set here fixes the value order that LoadConfig
        /// adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle ipCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VxSystemSettingsForm));
            this.titleBar = new TitleBarControl();
            this.btnClose = new Button();
            this.dgvVxSystems = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colIp = new DataGridViewTextBoxColumn();
            this.colPort = new DataGridViewTextBoxColumn();
            this.colLicense = new DataGridViewImageColumn();
            this.btnAdd = new TitleBarControl.NoFocusButton();
            this.btnEdit = new TitleBarControl.NoFocusButton();
            this.btnDelete = new TitleBarControl.NoFocusButton();
            this.toolTip = new ToolTip(this.components);
            this.btnRefreshLicense = new TitleBarControl.NoFocusButton();
            ((ISupportInitialize)(this.dgvVxSystems)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.Transparent;
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Location = new Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(459, 25);
            this.titleBar.TabIndex = 20;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(204, 204, 204);
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnClose.Location = new Point(386, 190);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(62, 23);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.ButtonClose_Click);
            // 
            // dgvVxSystems
            // 
            this.dgvVxSystems.AllowUserToAddRows = false;
            this.dgvVxSystems.AllowUserToDeleteRows = false;
            this.dgvVxSystems.AllowUserToResizeRows = false;
            this.dgvVxSystems.BackgroundColor = Color.White;
            this.dgvVxSystems.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvVxSystems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = Color.FromArgb(204, 204, 204);
            headerCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = Color.FromArgb(64, 64, 64);
            headerCellStyle.SelectionBackColor = Color.FromArgb(204, 204, 204);
            headerCellStyle.SelectionForeColor = Color.FromArgb(64, 64, 64);
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvVxSystems.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvVxSystems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvVxSystems.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colIp,
            this.colPort,
            this.colLicense});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Window;
            defaultCellStyle.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvVxSystems.DefaultCellStyle = defaultCellStyle;
            this.dgvVxSystems.EnableHeadersVisualStyles = false;
            this.dgvVxSystems.GridColor = Color.Gainsboro;
            this.dgvVxSystems.Location = new Point(10, 28);
            this.dgvVxSystems.Margin = new Padding(0);
            this.dgvVxSystems.MultiSelect = false;
            this.dgvVxSystems.Name = "dgvVxSystems";
            this.dgvVxSystems.RowHeadersVisible = false;
            rowsCellStyle.SelectionBackColor = Color.DarkGray;
            rowsCellStyle.SelectionForeColor = Color.Black;
            this.dgvVxSystems.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvVxSystems.RowTemplate.DefaultCellStyle.BackColor = Color.White;
            this.dgvVxSystems.RowTemplate.DefaultCellStyle.ForeColor = Color.FromArgb(64, 64, 64);
            this.dgvVxSystems.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(210, 210, 210);
            this.dgvVxSystems.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgvVxSystems.ScrollBars = ScrollBars.Vertical;
            this.dgvVxSystems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvVxSystems.ShowCellErrors = false;
            this.dgvVxSystems.ShowCellToolTips = false;
            this.dgvVxSystems.ShowEditingIcon = false;
            this.dgvVxSystems.ShowRowErrors = false;
            this.dgvVxSystems.Size = new Size(438, 158);
            this.dgvVxSystems.TabIndex = 0;
            this.dgvVxSystems.CellMouseEnter += new DataGridViewCellEventHandler(this.dgvVxSystems_CellMouseEnter);
            this.dgvVxSystems.CellMouseLeave += new DataGridViewCellEventHandler(this.dgvVxSystems_CellMouseLeave);
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.MinimumWidth = 150;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colIp
            // 
            ipCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colIp.DefaultCellStyle = ipCellStyle;
            this.colIp.HeaderText = "IP";
            this.colIp.MinimumWidth = 80;
            this.colIp.Name = "colIp";
            this.colIp.ReadOnly = true;
            this.colIp.Width = 80;
            // 
            // colPort
            // 
            this.colPort.HeaderText = "Port";
            this.colPort.MinimumWidth = 50;
            this.colPort.Name = "colPort";
            this.colPort.ReadOnly = true;
            this.colPort.Width = 50;
            // 
            // colLicense
            // 
            this.colLicense.HeaderText = "License";
            this.colLicense.Name = "colLicense";
            this.colLicense.ReadOnly = true;
            this.colLicense.Width = 50;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = Color.FromArgb(161, 161, 161);
            this.btnAdd.Image = Resources.addDark;
            this.btnAdd.Location = new Point(6, 186);
            this.btnAdd.Margin = new Padding(3, 0, 3, 0);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(19, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.ButtonAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = Color.FromArgb(161, 161, 161);
            this.btnEdit.Image = Resources.editDark;
            this.btnEdit.Location = new Point(37, 186);
            this.btnEdit.Margin = new Padding(3, 0, 3, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(19, 25);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.ButtonEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = Color.FromArgb(161, 161, 161);
            this.btnDelete.Image = Resources.deleteDark;
            this.btnDelete.Location = new Point(68, 186);
            this.btnDelete.Margin = new Padding(3, 0, 3, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(19, 25);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.ButtonDelete_Click);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = Color.FromArgb(34, 34, 34);
            this.toolTip.ForeColor = Color.FromArgb(170, 170, 170);
            this.toolTip.OwnerDraw = true;
            this.toolTip.Draw += new DrawToolTipEventHandler(this.toolTip_Draw);
            // 
            // btnRefreshLicense
            // 
            this.btnRefreshLicense.FlatAppearance.BorderSize = 0;
            this.btnRefreshLicense.FlatStyle = FlatStyle.Flat;
            this.btnRefreshLicense.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRefreshLicense.ForeColor = Color.FromArgb(161, 161, 161);
            this.btnRefreshLicense.Image = Resources.refreshLicense;
            this.btnRefreshLicense.Location = new Point(100, 187);
            this.btnRefreshLicense.Margin = new Padding(3, 0, 3, 0);
            this.btnRefreshLicense.Name = "btnRefreshLicense";
            this.btnRefreshLicense.Size = new Size(19, 25);
            this.btnRefreshLicense.TabIndex = 21;
            this.btnRefreshLicense.UseVisualStyleBackColor = false;
            this.btnRefreshLicense.Click += new EventHandler(this.ButtonRefreshLicense_Click);
            // 
            // VxSystemSettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.ClientSize = new Size(459, 218);
            this.Controls.Add(this.btnRefreshLicense);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvVxSystems);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VxSystemSettingsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Account";
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            ((ISupportInitialize)(this.dgvVxSystems)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
