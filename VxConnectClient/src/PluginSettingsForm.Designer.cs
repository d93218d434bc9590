namespace VxConnect.Client
{
    partial class PluginSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PluginSettingsForm));
            this.titleBar = new TitleBarControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblPluginName = new System.Windows.Forms.Label();
            this.lblPluginDesc = new System.Windows.Forms.Label();
            this.lblSeperator = new System.Windows.Forms.Label();
            this.lvPlugins = new System.Windows.Forms.ListView();
            this.chPlugins = new System.Windows.Forms.ColumnHeader();
            this.cbxSelectAll = new System.Windows.Forms.CheckBox();
            this.dgvAdapters = new System.Windows.Forms.DataGridView();
            this.colSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nudPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblNetworkAdapters = new System.Windows.Forms.Label();
            this.cbxEnable = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLogLevel = new System.Windows.Forms.Label();
            this.cbxLogLevel = new System.Windows.Forms.ComboBox();
            this.pnlPluginControl = new System.Windows.Forms.Panel();
            this.lblPluginVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdapters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = System.Drawing.Color.Transparent;
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(751, 25);
            this.titleBar.TabIndex = 20;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnSave.Location = new System.Drawing.Point(677, 500);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // lblPluginName
            // 
            this.lblPluginName.AutoSize = true;
            this.lblPluginName.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblPluginName.ForeColor = System.Drawing.Color.Black;
            this.lblPluginName.Location = new System.Drawing.Point(144, 30);
            this.lblPluginName.Name = "lblPluginName";
            this.lblPluginName.Size = new System.Drawing.Size(107, 19);
            this.lblPluginName.TabIndex = 22;
            this.lblPluginName.Text = "Select a Plugin";
            // 
            // lblPluginDesc
            // 
            this.lblPluginDesc.AutoSize = true;
            this.lblPluginDesc.Location = new System.Drawing.Point(146, 51);
            this.lblPluginDesc.Name = "lblPluginDesc";
            this.lblPluginDesc.Size = new System.Drawing.Size(0, 13);
            this.lblPluginDesc.TabIndex = 23;
            this.lblPluginDesc.Visible = false;
            // 
            // lblSeperator
            // 
            this.lblSeperator.BackColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.lblSeperator.Location = new System.Drawing.Point(147, 69);
            this.lblSeperator.Name = "lblSeperator";
            this.lblSeperator.Size = new System.Drawing.Size(588, 2);
            this.lblSeperator.TabIndex = 24;
            this.lblSeperator.Visible = false;
            // 
            // lvPlugins
            // 
            this.lvPlugins.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvPlugins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chPlugins});
            this.lvPlugins.FullRowSelect = true;
            this.lvPlugins.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvPlugins.Location = new System.Drawing.Point(9, 31);
            this.lvPlugins.MultiSelect = false;
            this.lvPlugins.Name = "lvPlugins";
            this.lvPlugins.Size = new System.Drawing.Size(129, 465);
            this.lvPlugins.TabIndex = 25;
            this.lvPlugins.UseCompatibleStateImageBehavior = false;
            this.lvPlugins.View = System.Windows.Forms.View.Details;
            this.lvPlugins.SelectedIndexChanged += new System.EventHandler(this.lvPlugins_SelectedIndexChanged);
            // 
            // chPlugins
            // 
            this.chPlugins.Text = "";
            this.chPlugins.Width = 129;
            // 
            // cbxSelectAll
            // 
            this.cbxSelectAll.AutoSize = true;
            this.cbxSelectAll.Location = new System.Drawing.Point(398, 84);
            this.cbxSelectAll.Name = "cbxSelectAll";
            this.cbxSelectAll.Size = new System.Drawing.Size(70, 17);
            this.cbxSelectAll.TabIndex = 61;
            this.cbxSelectAll.Text = "Select All";
            this.cbxSelectAll.UseVisualStyleBackColor = true;
            this.cbxSelectAll.Visible = false;
            this.cbxSelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            // 
            // dgvAdapters
            // 
            this.dgvAdapters.AllowUserToAddRows = false;
            this.dgvAdapters.AllowUserToDeleteRows = false;
            this.dgvAdapters.AllowUserToResizeRows = false;
            this.dgvAdapters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdapters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelect,
            this.colAddress,
            this.colDesc});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAdapters.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAdapters.Location = new System.Drawing.Point(307, 104);
            this.dgvAdapters.MultiSelect = false;
            this.dgvAdapters.Name = "dgvAdapters";
            this.dgvAdapters.RowHeadersVisible = false;
            this.dgvAdapters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAdapters.ShowEditingIcon = false;
            this.dgvAdapters.ShowRowErrors = false;
            this.dgvAdapters.Size = new System.Drawing.Size(432, 115);
            this.dgvAdapters.TabIndex = 60;
            this.dgvAdapters.Visible = false;
            this.dgvAdapters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            // 
            // colSelect
            // 
            this.colSelect.HeaderText = "";
            this.colSelect.MinimumWidth = 30;
            this.colSelect.Name = "colSelect";
            this.colSelect.Width = 30;
            // 
            // colAddress
            // 
            this.colAddress.HeaderText = "Address";
            this.colAddress.MinimumWidth = 100;
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colDesc
            // 
            this.colDesc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDesc.HeaderText = "Name";
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            // 
            // nudPort
            // 
            this.nudPort.BackColor = System.Drawing.Color.White;
            this.nudPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudPort.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.nudPort.Location = new System.Drawing.Point(149, 137);
            this.nudPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new System.Drawing.Size(120, 20);
            this.nudPort.TabIndex = 58;
            this.nudPort.Visible = false;
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.ForeColor = System.Drawing.Color.Black;
            this.lblPort.Location = new System.Drawing.Point(147, 121);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 13);
            this.lblPort.TabIndex = 59;
            this.lblPort.Text = "Port:";
            this.lblPort.Visible = false;
            // 
            // lblNetworkAdapters
            // 
            this.lblNetworkAdapters.AutoSize = true;
            this.lblNetworkAdapters.ForeColor = System.Drawing.Color.Black;
            this.lblNetworkAdapters.Location = new System.Drawing.Point(305, 84);
            this.lblNetworkAdapters.Name = "lblNetworkAdapters";
            this.lblNetworkAdapters.Size = new System.Drawing.Size(87, 13);
            this.lblNetworkAdapters.TabIndex = 57;
            this.lblNetworkAdapters.Text = "Network Adapter";
            this.lblNetworkAdapters.Visible = false;
            // 
            // cbxEnable
            // 
            this.cbxEnable.AutoSize = true;
            this.cbxEnable.Location = new System.Drawing.Point(149, 83);
            this.cbxEnable.Name = "cbxEnable";
            this.cbxEnable.Size = new System.Drawing.Size(59, 17);
            this.cbxEnable.TabIndex = 62;
            this.cbxEnable.Text = "Enable";
            this.cbxEnable.UseVisualStyleBackColor = true;
            this.cbxEnable.Visible = false;
            this.cbxEnable.CheckedChanged += new System.EventHandler(this.cbxEnable_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnCancel.Location = new System.Drawing.Point(609, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 23);
            this.btnCancel.TabIndex = 63;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblLogLevel
            // 
            this.lblLogLevel.AutoSize = true;
            this.lblLogLevel.Location = new System.Drawing.Point(148, 182);
            this.lblLogLevel.Name = "lblLogLevel";
            this.lblLogLevel.Size = new System.Drawing.Size(77, 13);
            this.lblLogLevel.TabIndex = 65;
            this.lblLogLevel.Text = "Logging Level:";
            this.lblLogLevel.Visible = false;
            // 
            // cbxLogLevel
            // 
            this.cbxLogLevel.FormattingEnabled = true;
            this.cbxLogLevel.Items.AddRange(new object[] {
            "Trace",
            "Debug",
            "Info",
            "Warn",
            "Error",
            "Fatal",
            "Off"});
            this.cbxLogLevel.Location = new System.Drawing.Point(150, 198);
            this.cbxLogLevel.Name = "cbxLogLevel";
            this.cbxLogLevel.Size = new System.Drawing.Size(124, 21);
            this.cbxLogLevel.TabIndex = 64;
            this.cbxLogLevel.Visible = false;
            // 
            // pnlPluginControl
            // 
            this.pnlPluginControl.Location = new System.Drawing.Point(151, 225);
            this.pnlPluginControl.Name = "pnlPluginControl";
            this.pnlPluginControl.Size = new System.Drawing.Size(588, 271);
            this.pnlPluginControl.TabIndex = 66;
            // 
            // lblPluginVersion
            // 
            this.lblPluginVersion.Location = new System.Drawing.Point(660, 51);
            this.lblPluginVersion.Name = "lblPluginVersion";
            this.lblPluginVersion.Size = new System.Drawing.Size(75, 13);
            this.lblPluginVersion.TabIndex = 67;
            this.lblPluginVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblPluginVersion.Visible = false;
            // 
            // PluginSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.ClientSize = new System.Drawing.Size(751, 529);
            this.Controls.Add(this.lblPluginVersion);
            this.Controls.Add(this.pnlPluginControl);
            this.Controls.Add(this.lblLogLevel);
            this.Controls.Add(this.cbxLogLevel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxEnable);
            this.Controls.Add(this.cbxSelectAll);
            this.Controls.Add(this.dgvAdapters);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblNetworkAdapters);
            this.Controls.Add(this.lvPlugins);
            this.Controls.Add(this.lblSeperator);
            this.Controls.Add(this.lblPluginDesc);
            this.Controls.Add(this.lblPluginName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PluginSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdapters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TitleBarControl titleBar;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblPluginName;
        private System.Windows.Forms.Label lblPluginDesc;
        private System.Windows.Forms.Label lblSeperator;
        private System.Windows.Forms.ListView lvPlugins;
        private System.Windows.Forms.ColumnHeader chPlugins;
        private System.Windows.Forms.CheckBox cbxSelectAll;
        private System.Windows.Forms.DataGridView dgvAdapters;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDesc;
        private System.Windows.Forms.NumericUpDown nudPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblNetworkAdapters;
        private System.Windows.Forms.CheckBox cbxEnable;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblLogLevel;
        private System.Windows.Forms.ComboBox cbxLogLevel;
        private System.Windows.Forms.Panel pnlPluginControl;
        private System.Windows.Forms.Label lblPluginVersion;
    }
}
