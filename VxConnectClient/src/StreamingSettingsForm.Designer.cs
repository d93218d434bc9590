namespace VxConnect.Client
{
    partial class StreamingSettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StreamingSettingsForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblOutgoingNetworkAdapter = new System.Windows.Forms.Label();
            this.nudStreamingPort = new System.Windows.Forms.NumericUpDown();
            this.lblOutgoingPort = new System.Windows.Forms.Label();
            this.dgvStreamingAdapters = new System.Windows.Forms.DataGridView();
            this.colStreamingSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colStreamingAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStreamingName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbxServerAll = new System.Windows.Forms.CheckBox();
            this.cbxIncomingAll = new System.Windows.Forms.CheckBox();
            this.dgvIncomingAdapters = new System.Windows.Forms.DataGridView();
            this.colIncomingSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colIncomingAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIncomingName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblIncomingNetworkAdapter = new System.Windows.Forms.Label();
            this.lblIncomingConnection = new System.Windows.Forms.Label();
            this.lblOutgoingConnection = new System.Windows.Forms.Label();
            this.lblSourceToVx = new System.Windows.Forms.Label();
            this.lblVxToClient = new System.Windows.Forms.Label();
            this.titleBar = new VxConnect.Client.TitleBarControl();
            this.cbxAutoMulticast = new System.Windows.Forms.CheckBox();
            this.tbxMulticastAddress = new System.Windows.Forms.TextBox();
            this.lblMulticastAddress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudStreamingPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreamingAdapters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIncomingAdapters)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnSave.Location = new System.Drawing.Point(385, 444);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(62, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.ButtonSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnCancel.Location = new System.Drawing.Point(317, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblOutgoingNetworkAdapter
            // 
            this.lblOutgoingNetworkAdapter.AutoSize = true;
            this.lblOutgoingNetworkAdapter.ForeColor = System.Drawing.Color.Black;
            this.lblOutgoingNetworkAdapter.Location = new System.Drawing.Point(9, 98);
            this.lblOutgoingNetworkAdapter.Name = "lblOutgoingNetworkAdapter";
            this.lblOutgoingNetworkAdapter.Size = new System.Drawing.Size(87, 13);
            this.lblOutgoingNetworkAdapter.TabIndex = 45;
            this.lblOutgoingNetworkAdapter.Text = "Network Adapter";
            // 
            // nudStreamingPort
            // 
            this.nudStreamingPort.BackColor = System.Drawing.Color.White;
            this.nudStreamingPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudStreamingPort.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.nudStreamingPort.Location = new System.Drawing.Point(12, 71);
            this.nudStreamingPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nudStreamingPort.Name = "nudStreamingPort";
            this.nudStreamingPort.Size = new System.Drawing.Size(120, 20);
            this.nudStreamingPort.TabIndex = 49;
            // 
            // lblOutgoingPort
            // 
            this.lblOutgoingPort.AutoSize = true;
            this.lblOutgoingPort.ForeColor = System.Drawing.Color.Black;
            this.lblOutgoingPort.Location = new System.Drawing.Point(9, 54);
            this.lblOutgoingPort.Name = "lblOutgoingPort";
            this.lblOutgoingPort.Size = new System.Drawing.Size(26, 13);
            this.lblOutgoingPort.TabIndex = 50;
            this.lblOutgoingPort.Text = "Port";
            // 
            // dgvStreamingAdapters
            // 
            this.dgvStreamingAdapters.AllowUserToAddRows = false;
            this.dgvStreamingAdapters.AllowUserToDeleteRows = false;
            this.dgvStreamingAdapters.AllowUserToResizeRows = false;
            this.dgvStreamingAdapters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStreamingAdapters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStreamingSelect,
            this.colStreamingAddress,
            this.colStreamingName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStreamingAdapters.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStreamingAdapters.Location = new System.Drawing.Point(12, 116);
            this.dgvStreamingAdapters.MultiSelect = false;
            this.dgvStreamingAdapters.Name = "dgvStreamingAdapters";
            this.dgvStreamingAdapters.RowHeadersVisible = false;
            this.dgvStreamingAdapters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStreamingAdapters.ShowEditingIcon = false;
            this.dgvStreamingAdapters.ShowRowErrors = false;
            this.dgvStreamingAdapters.Size = new System.Drawing.Size(432, 128);
            this.dgvStreamingAdapters.TabIndex = 52;
            this.dgvStreamingAdapters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            // 
            // colStreamingSelect
            // 
            this.colStreamingSelect.HeaderText = "";
            this.colStreamingSelect.MinimumWidth = 30;
            this.colStreamingSelect.Name = "colStreamingSelect";
            this.colStreamingSelect.Width = 30;
            // 
            // colStreamingAddress
            // 
            this.colStreamingAddress.HeaderText = "Address";
            this.colStreamingAddress.MinimumWidth = 100;
            this.colStreamingAddress.Name = "colStreamingAddress";
            this.colStreamingAddress.ReadOnly = true;
            // 
            // colStreamingName
            // 
            this.colStreamingName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colStreamingName.HeaderText = "Name";
            this.colStreamingName.Name = "colStreamingName";
            this.colStreamingName.ReadOnly = true;
            // 
            // cbxServerAll
            // 
            this.cbxServerAll.AutoSize = true;
            this.cbxServerAll.Location = new System.Drawing.Point(103, 97);
            this.cbxServerAll.Name = "cbxServerAll";
            this.cbxServerAll.Size = new System.Drawing.Size(48, 17);
            this.cbxServerAll.TabIndex = 57;
            this.cbxServerAll.Text = "Auto";
            this.cbxServerAll.UseVisualStyleBackColor = true;
            this.cbxServerAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            // 
            // cbxIncomingAll
            // 
            this.cbxIncomingAll.AutoSize = true;
            this.cbxIncomingAll.Location = new System.Drawing.Point(106, 284);
            this.cbxIncomingAll.Name = "cbxIncomingAll";
            this.cbxIncomingAll.Size = new System.Drawing.Size(48, 17);
            this.cbxIncomingAll.TabIndex = 60;
            this.cbxIncomingAll.Text = "Auto";
            this.cbxIncomingAll.UseVisualStyleBackColor = true;
            this.cbxIncomingAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            // 
            // dgvIncomingAdapters
            // 
            this.dgvIncomingAdapters.AllowUserToAddRows = false;
            this.dgvIncomingAdapters.AllowUserToDeleteRows = false;
            this.dgvIncomingAdapters.AllowUserToResizeRows = false;
            this.dgvIncomingAdapters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIncomingAdapters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIncomingSelect,
            this.colIncomingAddress,
            this.colIncomingName});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIncomingAdapters.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvIncomingAdapters.Location = new System.Drawing.Point(15, 303);
            this.dgvIncomingAdapters.MultiSelect = false;
            this.dgvIncomingAdapters.Name = "dgvIncomingAdapters";
            this.dgvIncomingAdapters.RowHeadersVisible = false;
            this.dgvIncomingAdapters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvIncomingAdapters.ShowEditingIcon = false;
            this.dgvIncomingAdapters.ShowRowErrors = false;
            this.dgvIncomingAdapters.Size = new System.Drawing.Size(432, 128);
            this.dgvIncomingAdapters.TabIndex = 59;
            this.dgvIncomingAdapters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            // 
            // colIncomingSelect
            // 
            this.colIncomingSelect.HeaderText = "";
            this.colIncomingSelect.MinimumWidth = 30;
            this.colIncomingSelect.Name = "colIncomingSelect";
            this.colIncomingSelect.Width = 30;
            // 
            // colIncomingAddress
            // 
            this.colIncomingAddress.HeaderText = "Address";
            this.colIncomingAddress.MinimumWidth = 100;
            this.colIncomingAddress.Name = "colIncomingAddress";
            this.colIncomingAddress.ReadOnly = true;
            // 
            // colIncomingName
            // 
            this.colIncomingName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIncomingName.HeaderText = "Name";
            this.colIncomingName.Name = "colIncomingName";
            this.colIncomingName.ReadOnly = true;
            // 
            // lblIncomingNetworkAdapter
            // 
            this.lblIncomingNetworkAdapter.AutoSize = true;
            this.lblIncomingNetworkAdapter.ForeColor = System.Drawing.Color.Black;
            this.lblIncomingNetworkAdapter.Location = new System.Drawing.Point(12, 284);
            this.lblIncomingNetworkAdapter.Name = "lblIncomingNetworkAdapter";
            this.lblIncomingNetworkAdapter.Size = new System.Drawing.Size(87, 13);
            this.lblIncomingNetworkAdapter.TabIndex = 58;
            this.lblIncomingNetworkAdapter.Text = "Network Adapter";
            // 
            // lblIncomingConnection
            // 
            this.lblIncomingConnection.AutoSize = true;
            this.lblIncomingConnection.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblIncomingConnection.ForeColor = System.Drawing.Color.Black;
            this.lblIncomingConnection.Location = new System.Drawing.Point(11, 258);
            this.lblIncomingConnection.Name = "lblIncomingConnection";
            this.lblIncomingConnection.Size = new System.Drawing.Size(150, 19);
            this.lblIncomingConnection.TabIndex = 61;
            this.lblIncomingConnection.Text = "Incoming Connection";
            // 
            // lblOutgoingConnection
            // 
            this.lblOutgoingConnection.AutoSize = true;
            this.lblOutgoingConnection.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblOutgoingConnection.ForeColor = System.Drawing.Color.Black;
            this.lblOutgoingConnection.Location = new System.Drawing.Point(8, 30);
            this.lblOutgoingConnection.Name = "lblOutgoingConnection";
            this.lblOutgoingConnection.Size = new System.Drawing.Size(151, 19);
            this.lblOutgoingConnection.TabIndex = 62;
            this.lblOutgoingConnection.Text = "Outgoing Connection";
            this.lblOutgoingConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSourceToVx
            // 
            this.lblSourceToVx.AutoSize = true;
            this.lblSourceToVx.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourceToVx.ForeColor = System.Drawing.Color.Black;
            this.lblSourceToVx.Location = new System.Drawing.Point(159, 261);
            this.lblSourceToVx.Name = "lblSourceToVx";
            this.lblSourceToVx.Size = new System.Drawing.Size(112, 13);
            this.lblSourceToVx.TabIndex = 63;
            this.lblSourceToVx.Text = "(Source to VxConnect)";
            // 
            // lblVxToClient
            // 
            this.lblVxToClient.AutoSize = true;
            this.lblVxToClient.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVxToClient.ForeColor = System.Drawing.Color.Black;
            this.lblVxToClient.Location = new System.Drawing.Point(165, 36);
            this.lblVxToClient.Name = "lblVxToClient";
            this.lblVxToClient.Size = new System.Drawing.Size(105, 13);
            this.lblVxToClient.TabIndex = 64;
            this.lblVxToClient.Text = "(VxConnect to Client)";
            // 
            // titleBar
            // 
            this.titleBar.BackColor = System.Drawing.Color.Transparent;
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleBar.Location = new System.Drawing.Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new System.Drawing.Size(459, 25);
            this.titleBar.TabIndex = 20;
            // 
            // cbxAutoMulticast
            // 
            this.cbxAutoMulticast.AutoSize = true;
            this.cbxAutoMulticast.Location = new System.Drawing.Point(394, 73);
            this.cbxAutoMulticast.Name = "cbxAutoMulticast";
            this.cbxAutoMulticast.Size = new System.Drawing.Size(48, 17);
            this.cbxAutoMulticast.TabIndex = 67;
            this.cbxAutoMulticast.Text = "Auto";
            this.cbxAutoMulticast.UseVisualStyleBackColor = true;
            this.cbxAutoMulticast.CheckedChanged += new System.EventHandler(this.cbxAutoMulticast_CheckedChanged);
            // 
            // tbxMulticastAddress
            // 
            this.tbxMulticastAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxMulticastAddress.BackColor = System.Drawing.Color.White;
            this.tbxMulticastAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxMulticastAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbxMulticastAddress.Location = new System.Drawing.Point(227, 71);
            this.tbxMulticastAddress.Name = "tbxMulticastAddress";
            this.tbxMulticastAddress.Size = new System.Drawing.Size(152, 20);
            this.tbxMulticastAddress.TabIndex = 65;
            // 
            // lblMulticastAddress
            // 
            this.lblMulticastAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMulticastAddress.AutoSize = true;
            this.lblMulticastAddress.ForeColor = System.Drawing.Color.Black;
            this.lblMulticastAddress.Location = new System.Drawing.Point(227, 56);
            this.lblMulticastAddress.Name = "lblMulticastAddress";
            this.lblMulticastAddress.Size = new System.Drawing.Size(103, 13);
            this.lblMulticastAddress.TabIndex = 66;
            this.lblMulticastAddress.Text = "Multicast IP Address";
            // 
            // StreamingSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(459, 473);
            this.Controls.Add(this.cbxAutoMulticast);
            this.Controls.Add(this.tbxMulticastAddress);
            this.Controls.Add(this.lblMulticastAddress);
            this.Controls.Add(this.lblVxToClient);
            this.Controls.Add(this.lblSourceToVx);
            this.Controls.Add(this.lblOutgoingConnection);
            this.Controls.Add(this.lblIncomingConnection);
            this.Controls.Add(this.cbxIncomingAll);
            this.Controls.Add(this.dgvIncomingAdapters);
            this.Controls.Add(this.lblIncomingNetworkAdapter);
            this.Controls.Add(this.cbxServerAll);
            this.Controls.Add(this.dgvStreamingAdapters);
            this.Controls.Add(this.nudStreamingPort);
            this.Controls.Add(this.lblOutgoingPort);
            this.Controls.Add(this.lblOutgoingNetworkAdapter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "StreamingSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudStreamingPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreamingAdapters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIncomingAdapters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TitleBarControl titleBar;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblOutgoingNetworkAdapter;
        private System.Windows.Forms.NumericUpDown nudStreamingPort;
        private System.Windows.Forms.Label lblOutgoingPort;
        private System.Windows.Forms.DataGridView dgvStreamingAdapters;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colStreamingSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStreamingAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStreamingName;
        private System.Windows.Forms.CheckBox cbxServerAll;
        private System.Windows.Forms.CheckBox cbxIncomingAll;
        private System.Windows.Forms.DataGridView dgvIncomingAdapters;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIncomingSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIncomingAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIncomingName;
        private System.Windows.Forms.Label lblIncomingNetworkAdapter;
        private System.Windows.Forms.Label lblIncomingConnection;
        private System.Windows.Forms.Label lblOutgoingConnection;
        private System.Windows.Forms.Label lblSourceToVx;
        private System.Windows.Forms.Label lblVxToClient;
        private System.Windows.Forms.CheckBox cbxAutoMulticast;
        private System.Windows.Forms.TextBox tbxMulticastAddress;
        private System.Windows.Forms.Label lblMulticastAddress;
    }
}
