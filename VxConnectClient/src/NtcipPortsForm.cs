/*
 * Lists each stream configuration of an NTCIP plugin in a grid where only the Port column can be
 * edited, and on Save writes the checked ports back before sending the plugin info with
 * Client.EditPlugin. Each row's Tag holds the config object the row was built from, so saving
 * needs no lookup by stream id. A bad port shows an error prompt and keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VxConnect.Config;

namespace VxConnect.Client
{
    /// <summary>
    /// Shows the NTCIP plugin's port per stream (stream, source, endpoint, port); changed ports
    /// are saved into the plugin with Client.EditPlugin.
    /// </summary>
    public class NtcipPortsForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        public DataGridView dgvPorts;
        private DataGridViewTextBoxColumn colStream;
        private DataGridViewTextBoxColumn colSource;
        private DataGridViewTextBoxColumn colEndpoint;
        private DataGridViewTextBoxColumn colPort;
        private Button btnSave;
        private Button btnCancel;

        #endregion

        private readonly NtcipPluginInfo _info;

        public NtcipPortsForm(NtcipPluginInfo info)
        {
            InitializeComponent();
            titleBar.Configure("NTCIP Port Assignments", true, false, false, true);
            _info = info;

            foreach (var config in info.StreamConfig)
            {
                // Rows.Add returns the new row's index, and the values follow the column order
                // Stream, Source, Endpoint, Port, which is why the save handler reads the port
                // from Cells[3].
                var i = dgvPorts.Rows.Add(config.StreamId, config.SourceName, config.Endpoint, config.Port);
                dgvPorts.Rows[i].Tag = config;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            // Commits a port cell still in edit mode; without it the last typed value would not
            // yet be in Cells[3].Value.
            dgvPorts.EndEdit();
            foreach (DataGridViewRow row in dgvPorts.Rows)
            {
                // A null cell becomes an empty string and fails TryParse; "70000" parses but is
                // above 65535 and "0" is below 1, so both are rejected.
                if (!int.TryParse(Convert.ToString(row.Cells[3].Value), out var port) || port < 1 || port > 65535)
                {
                    using (var form = new PromptForm("Invalid Port", $"The port of {row.Cells[0].Value} must be a number from 1 to 65535.", false, "", "OK", true))
                    {
                        form.ShowDialog();
                    }
                    // The Save button carries DialogResult.OK, so resetting to None stops the form
                    // closing; rows before the bad one already have their new Port set.
                    DialogResult = DialogResult.None;
                    return;
                }
                ((NtcipStreamConfig)row.Tag).Port = port;
            }

            // Reached only when every row passed the check; the form then closes with OK.
            Client.EditPlugin(_info);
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
            this.dgvPorts = new DataGridView();
            this.colStream = new DataGridViewTextBoxColumn();
            this.colSource = new DataGridViewTextBoxColumn();
            this.colEndpoint = new DataGridViewTextBoxColumn();
            this.colPort = new DataGridViewTextBoxColumn();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.dgvPorts)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.Transparent;
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(560, 25);
            this.titleBar.TabIndex = 20;
            // 
            // dgvPorts
            // 
            this.dgvPorts.AllowUserToAddRows = false;
            this.dgvPorts.AllowUserToDeleteRows = false;
            this.dgvPorts.AllowUserToResizeRows = false;
            this.dgvPorts.BackgroundColor = Color.White;
            this.dgvPorts.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvPorts.Columns.AddRange(new DataGridViewColumn[] { this.colStream, this.colSource, this.colEndpoint, this.colPort });
            this.dgvPorts.Location = new Point(10, 30);
            this.dgvPorts.MultiSelect = false;
            this.dgvPorts.Name = "dgvPorts";
            this.dgvPorts.RowHeadersVisible = false;
            this.dgvPorts.Size = new Size(540, 220);
            this.dgvPorts.TabIndex = 0;
            // 
            // colStream
            // 
            this.colStream.HeaderText = "Stream";
            this.colStream.Name = "colStream";
            this.colStream.ReadOnly = true;
            this.colStream.Width = 120;
            // 
            // colSource
            // 
            this.colSource.HeaderText = "Source";
            this.colSource.Name = "colSource";
            this.colSource.ReadOnly = true;
            this.colSource.Width = 110;
            // 
            // colEndpoint
            // 
            this.colEndpoint.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colEndpoint.HeaderText = "Endpoint";
            this.colEndpoint.Name = "colEndpoint";
            this.colEndpoint.ReadOnly = true;
            // 
            // colPort
            // 
            this.colPort.HeaderText = "Port";
            this.colPort.Name = "colPort";
            this.colPort.Width = 60;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.FromArgb(204, 204, 204);
            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnSave.Location = new Point(418, 258);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(62, 23);
            this.btnSave.TabIndex = 1;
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
            this.btnCancel.Location = new Point(488, 258);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(62, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // NtcipPortsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(560, 290);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvPorts);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "NtcipPortsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "NTCIP Port Assignments";
            ((ISupportInitialize)(this.dgvPorts)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
