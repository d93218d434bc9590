/*
 * Adds a system, or edits the one in the grid's first selected row, whose VxSystem Tag pre-fills
 * the fields. Save copies the fields onto that system, or onto a new one when adding, and sends it
 * through Client.AddVxSystem or Client.EditVxSystem. On success it writes the returned system into
 * the grid, adding a new row when adding. A null result shows a prompt and keeps the dialog open.
 * Edit mode needs a selected row in the grid, both when the form is built and when Save runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VxConnect.Client.Properties;
using VxConnect.Config;

namespace VxConnect.Client
{
    /// <summary>
    /// Adds a VideoXpert system, or edits the one selected in the grid, and adds or updates its
    /// grid row the way VxSystemSettingsForm fills it (name, IP, port, license icon; Tag = system).
    /// </summary>
    public class VxSystemForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        private Label lblName;
        public TextBox tbxName;
        private Label lblIp;
        public TextBox tbxIp;
        private Label lblPort;
        public NumericUpDown nudPort;
        private Label lblUsername;
        public TextBox tbxUsername;
        private Label lblPassword;
        public TextBox tbxPassword;
        private Button btnSave;
        private Button btnCancel;

        #endregion

        private readonly DataGridView _grid;
        private readonly bool _isAdd;

        public VxSystemForm(DataGridView grid, bool isAdd)
        {
            InitializeComponent();
            _grid = grid;
            _isAdd = isAdd;
            titleBar.Configure(isAdd ? "Add VideoXpert System" : "Edit VideoXpert System", true, false, false, true);

            // When editing, SelectedRows[0] must exist. A Tag that is not a VxSystem leaves the
            // fields at their defaults, with port 443.
            if (isAdd || !(grid.SelectedRows[0].Tag is VxSystem system))
                return;

            tbxName.Text = system.Name;
            tbxIp.Text = system.Ip;
            // NumericUpDown throws if the port lies outside 1 to 65535.
            nudPort.Value = system.Port;
            tbxUsername.Text = system.Username;
            tbxPassword.Text = system.Password;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // An edit keeps the system's Id, so the service replaces that system.
            var system = (_isAdd ? null : _grid.SelectedRows[0].Tag as VxSystem) ?? new VxSystem();
            // When editing, these writes change the object held in the row's Tag before the call.
            // If the edit fails, that object keeps the new values, though the row's cells do not
            // change.
            system.Name = tbxName.Text;
            system.Ip = tbxIp.Text;
            // Value is a decimal within 1 to 65535, so the cast keeps it whole.
            system.Port = (int)nudPort.Value;
            system.Username = tbxUsername.Text;
            system.Password = tbxPassword.Text;

            var result = _isAdd ? Client.AddVxSystem(system) : Client.EditVxSystem(system);
            if (result == null)
            {
                using (var form = new PromptForm("VideoXpert System", "Unable to log in to the system. Verify settings and try again.", false, "", "OK", true))
                {
                    form.ShowDialog();
                }
                // Setting None cancels the close that btnSave's DialogResult.OK would cause, so
                // the user can correct the fields.
                DialogResult = DialogResult.None;
                return;
            }

            // Expired is tested before grace, as VxSystemSettingsForm does.
            var licenseIcon = result.LicenseExpired ? Resources.locked : result.GraceLicenseActive ? Resources.lockedKey : Resources.online;
            // The order must match the grid's columns: name, IP, port, license icon.
            object[] values = { result.Name, result.Ip, result.Port, licenseIcon };
            // Rows.Add returns the new row's index. SetValues then writes the same values again.
            var row = _isAdd ? _grid.Rows[_grid.Rows.Add(values)] : _grid.SelectedRows[0];
            row.SetValues(values);
            // The Tag holds the system the service returned, not the one sent, so a later edit
            // starts from the returned one.
            row.Tag = result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Save is the AcceptButton, so pressing Enter also runs ButtonSave_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.titleBar = new TitleBarControl();
            this.lblName = new Label();
            this.tbxName = new TextBox();
            this.lblIp = new Label();
            this.tbxIp = new TextBox();
            this.lblPort = new Label();
            this.nudPort = new NumericUpDown();
            this.lblUsername = new Label();
            this.tbxUsername = new TextBox();
            this.lblPassword = new Label();
            this.tbxPassword = new TextBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.Transparent;
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(300, 25);
            this.titleBar.TabIndex = 20;
            // 
            // lblName
            // 
            this.lblName.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblName.Location = new Point(12, 34);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(180, 15);
            this.lblName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Location = new Point(15, 51);
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new Size(270, 20);
            this.tbxName.TabIndex = 0;
            // 
            // lblIp
            // 
            this.lblIp.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblIp.Location = new Point(12, 78);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new Size(180, 15);
            this.lblIp.Text = "Address";
            // 
            // tbxIp
            // 
            this.tbxIp.Location = new Point(15, 95);
            this.tbxIp.Name = "tbxIp";
            this.tbxIp.Size = new Size(180, 20);
            this.tbxIp.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblPort.Location = new Point(202, 78);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(80, 15);
            this.lblPort.Text = "Port";
            // 
            // nudPort
            // 
            this.nudPort.Location = new Point(205, 95);
            this.nudPort.Maximum = 65535;
            this.nudPort.Minimum = 1;
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new Size(80, 20);
            this.nudPort.TabIndex = 2;
            this.nudPort.Value = 443;
            // 
            // lblUsername
            // 
            this.lblUsername.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblUsername.Location = new Point(12, 122);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(180, 15);
            this.lblUsername.Text = "Username";
            // 
            // tbxUsername
            // 
            this.tbxUsername.Location = new Point(15, 139);
            this.tbxUsername.Name = "tbxUsername";
            this.tbxUsername.Size = new Size(270, 20);
            this.tbxUsername.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblPassword.Location = new Point(12, 166);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(180, 15);
            this.lblPassword.Text = "Password";
            // 
            // tbxPassword
            // 
            this.tbxPassword.Location = new Point(15, 183);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Size = new Size(270, 20);
            this.tbxPassword.TabIndex = 4;
            this.tbxPassword.UseSystemPasswordChar = true;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(204, 204, 204);
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnSave.Location = new Point(153, 216);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(62, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.ButtonSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(204, 204, 204);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Location = new Point(223, 216);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(62, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // VxSystemForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(300, 250);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tbxPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbxUsername);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.tbxIp);
            this.Controls.Add(this.lblIp);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "VxSystemForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VideoXpert System";
            ((ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
