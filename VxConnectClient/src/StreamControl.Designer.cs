namespace VxConnect.Client
{
    partial class StreamControl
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblHint = new System.Windows.Forms.Label();
            this.tcfgConfig = new FlatTabControl();
            this.tpStreams = new System.Windows.Forms.TabPage();
            this.tlpStreams = new System.Windows.Forms.TableLayoutPanel();
            this.dgvStreams = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tpUsers = new System.Windows.Forms.TabPage();
            this.tlpUsers = new System.Windows.Forms.TableLayoutPanel();
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.colUserEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUsername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserStreams = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserPtzPriority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserLive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUserRecorded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUserPtz = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colUserRemove = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnAddUser = new System.Windows.Forms.Button();
            this.colEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colName = new TextAndImageColumn();
            this.colSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInterface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMulticast = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPlayback = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPtz = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRemove = new System.Windows.Forms.DataGridViewImageColumn();
            this.tcfgConfig.SuspendLayout();
            this.tpStreams.SuspendLayout();
            this.tlpStreams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreams)).BeginInit();
            this.tpUsers.SuspendLayout();
            this.tlpUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHint
            // 
            this.lblHint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblHint.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblHint.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.lblHint.ForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.lblHint.Location = new System.Drawing.Point(229, 243);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(300, 21);
            this.lblHint.TabIndex = 7;
            this.lblHint.Text = "Select an Account";
            this.lblHint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tcfgConfig
            // 
            this.tcfgConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcfgConfig.Controls.Add(this.tpStreams);
            this.tcfgConfig.Controls.Add(this.tpUsers);
            this.tcfgConfig.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tcfgConfig.Location = new System.Drawing.Point(0, 0);
            this.tcfgConfig.myBackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tcfgConfig.Name = "tcfgConfig";
            this.tcfgConfig.SelectedIndex = 0;
            this.tcfgConfig.Size = new System.Drawing.Size(767, 483);
            this.tcfgConfig.TabIndex = 4;
            this.tcfgConfig.SelectedIndexChanged += new System.EventHandler(this.tcfgConfig_SelectedIndexChanged);
            // 
            // tpStreams
            // 
            this.tpStreams.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tpStreams.Controls.Add(this.tlpStreams);
            this.tpStreams.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.tpStreams.Location = new System.Drawing.Point(4, 25);
            this.tpStreams.Name = "tpStreams";
            this.tpStreams.Padding = new System.Windows.Forms.Padding(3);
            this.tpStreams.Size = new System.Drawing.Size(759, 454);
            this.tpStreams.TabIndex = 2;
            this.tpStreams.Text = "Streams";
            // 
            // tlpStreams
            // 
            this.tlpStreams.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpStreams.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tlpStreams.ColumnCount = 1;
            this.tlpStreams.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStreams.Controls.Add(this.dgvStreams, 0, 1);
            this.tlpStreams.Controls.Add(this.btnAdd, 0, 0);
            this.tlpStreams.Location = new System.Drawing.Point(3, 3);
            this.tlpStreams.Name = "tlpStreams";
            this.tlpStreams.RowCount = 2;
            this.tlpStreams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpStreams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStreams.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpStreams.Size = new System.Drawing.Size(753, 448);
            this.tlpStreams.TabIndex = 1;
            // 
            // dgvStreams
            // 
            this.dgvStreams.AllowUserToAddRows = false;
            this.dgvStreams.AllowUserToDeleteRows = false;
            this.dgvStreams.AllowUserToResizeRows = false;
            this.dgvStreams.BackgroundColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvStreams.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvStreams.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvStreams.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvStreams.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvStreams.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvStreams.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvStreams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colEnabled,
            this.colName,
            this.colSource,
            this.colInterface,
            this.colMulticast,
            this.colLive,
            this.colPlayback,
            this.colPtz,
            this.colRemove});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvStreams.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvStreams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvStreams.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvStreams.EnableHeadersVisualStyles = false;
            this.dgvStreams.GridColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.dgvStreams.Location = new System.Drawing.Point(0, 30);
            this.dgvStreams.Margin = new System.Windows.Forms.Padding(0);
            this.dgvStreams.MultiSelect = false;
            this.dgvStreams.Name = "dgvStreams";
            this.dgvStreams.ReadOnly = true;
            this.dgvStreams.RowHeadersVisible = false;
            this.dgvStreams.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvStreams.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            this.dgvStreams.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvStreams.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            this.dgvStreams.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvStreams.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvStreams.ShowCellErrors = false;
            this.dgvStreams.ShowCellToolTips = false;
            this.dgvStreams.ShowEditingIcon = false;
            this.dgvStreams.ShowRowErrors = false;
            this.dgvStreams.Size = new System.Drawing.Size(753, 418);
            this.dgvStreams.TabIndex = 0;
            this.dgvStreams.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStreams_CellClick);
            this.dgvStreams.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStreams_CellMouseEnter);
            this.dgvStreams.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStreams_CellMouseLeave);
            this.dgvStreams.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dgvStreams.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.btnAdd.Location = new System.Drawing.Point(666, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(84, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add Stream";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tpUsers
            // 
            this.tpUsers.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tpUsers.Controls.Add(this.tlpUsers);
            this.tpUsers.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.tpUsers.Location = new System.Drawing.Point(4, 25);
            this.tpUsers.Name = "tpUsers";
            this.tpUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tpUsers.Size = new System.Drawing.Size(759, 454);
            this.tpUsers.TabIndex = 3;
            this.tpUsers.Text = "Users";
            // 
            // tlpUsers
            // 
            this.tlpUsers.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tlpUsers.ColumnCount = 1;
            this.tlpUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpUsers.Controls.Add(this.dgvUsers, 0, 1);
            this.tlpUsers.Controls.Add(this.btnAddUser, 0, 0);
            this.tlpUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpUsers.Location = new System.Drawing.Point(3, 3);
            this.tlpUsers.Name = "tlpUsers";
            this.tlpUsers.RowCount = 2;
            this.tlpUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpUsers.Size = new System.Drawing.Size(753, 448);
            this.tlpUsers.TabIndex = 2;
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.AllowUserToResizeRows = false;
            this.dgvUsers.BackgroundColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvUsers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvUsers.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvUsers.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvUsers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUserEnabled,
            this.colUsername,
            this.colUserStreams,
            this.colUserPtzPriority,
            this.colUserLive,
            this.colUserRecorded,
            this.colUserPtz,
            this.colUserRemove});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsers.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvUsers.EnableHeadersVisualStyles = false;
            this.dgvUsers.GridColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.dgvUsers.Location = new System.Drawing.Point(0, 30);
            this.dgvUsers.Margin = new System.Windows.Forms.Padding(0);
            this.dgvUsers.MultiSelect = false;
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.RowHeadersVisible = false;
            this.dgvUsers.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvUsers.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            this.dgvUsers.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvUsers.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(131, 131, 131);
            this.dgvUsers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsers.ShowCellErrors = false;
            this.dgvUsers.ShowCellToolTips = false;
            this.dgvUsers.ShowEditingIcon = false;
            this.dgvUsers.ShowRowErrors = false;
            this.dgvUsers.Size = new System.Drawing.Size(753, 418);
            this.dgvUsers.TabIndex = 0;
            this.dgvUsers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellClick);
            this.dgvUsers.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dgvUsers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseClick);
            // 
            // colUserEnabled
            // 
            this.colUserEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.NullValue = "True";
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colUserEnabled.DefaultCellStyle = dataGridViewCellStyle5;
            this.colUserEnabled.HeaderText = "Enabled";
            this.colUserEnabled.MinimumWidth = 30;
            this.colUserEnabled.Name = "colUserEnabled";
            this.colUserEnabled.ReadOnly = true;
            this.colUserEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colUserEnabled.Width = 70;
            // 
            // colUsername
            // 
            this.colUsername.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colUsername.HeaderText = "Username";
            this.colUsername.MinimumWidth = 250;
            this.colUsername.Name = "colUsername";
            this.colUsername.ReadOnly = true;
            // 
            // colUserStreams
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colUserStreams.DefaultCellStyle = dataGridViewCellStyle6;
            this.colUserStreams.HeaderText = "Assigned Streams";
            this.colUserStreams.MinimumWidth = 130;
            this.colUserStreams.Name = "colUserStreams";
            this.colUserStreams.ReadOnly = true;
            this.colUserStreams.Width = 130;
            // 
            // colUserPtzPriority
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colUserPtzPriority.DefaultCellStyle = dataGridViewCellStyle7;
            this.colUserPtzPriority.HeaderText = "PTZ Priority";
            this.colUserPtzPriority.MinimumWidth = 100;
            this.colUserPtzPriority.Name = "colUserPtzPriority";
            this.colUserPtzPriority.ReadOnly = true;
            this.colUserPtzPriority.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colUserLive
            // 
            this.colUserLive.HeaderText = "Live";
            this.colUserLive.MinimumWidth = 54;
            this.colUserLive.Name = "colUserLive";
            this.colUserLive.ReadOnly = true;
            this.colUserLive.Width = 54;
            // 
            // colUserRecorded
            // 
            this.colUserRecorded.HeaderText = "Rec.";
            this.colUserRecorded.MinimumWidth = 54;
            this.colUserRecorded.Name = "colUserRecorded";
            this.colUserRecorded.ReadOnly = true;
            this.colUserRecorded.Width = 54;
            // 
            // colUserPtz
            // 
            this.colUserPtz.HeaderText = "PTZ";
            this.colUserPtz.MinimumWidth = 54;
            this.colUserPtz.Name = "colUserPtz";
            this.colUserPtz.ReadOnly = true;
            this.colUserPtz.Width = 54;
            // 
            // colUserRemove
            // 
            this.colUserRemove.FillWeight = 90F;
            this.colUserRemove.HeaderText = "";
            this.colUserRemove.Image = global::VxConnect.Client.Properties.Resources.delete;
            this.colUserRemove.MinimumWidth = 20;
            this.colUserRemove.Name = "colUserRemove";
            this.colUserRemove.ReadOnly = true;
            this.colUserRemove.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUserRemove.Width = 20;
            // 
            // btnAddUser
            // 
            this.btnAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddUser.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnAddUser.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.btnAddUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddUser.ForeColor = System.Drawing.Color.FromArgb(170, 170, 170);
            this.btnAddUser.Location = new System.Drawing.Point(666, 4);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(84, 23);
            this.btnAddUser.TabIndex = 1;
            this.btnAddUser.Text = "Add User";
            this.btnAddUser.UseVisualStyleBackColor = false;
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // colEnabled
            // 
            this.colEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.NullValue = "True";
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colEnabled.DefaultCellStyle = dataGridViewCellStyle8;
            this.colEnabled.FillWeight = 110F;
            this.colEnabled.HeaderText = "Enabled";
            this.colEnabled.MinimumWidth = 55;
            this.colEnabled.Name = "colEnabled";
            this.colEnabled.ReadOnly = true;
            this.colEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colEnabled.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colEnabled.Width = 55;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.colName.DefaultCellStyle = dataGridViewCellStyle9;
            this.colName.HeaderText = "Endpoint";
            this.colName.Image = global::VxConnect.Client.Properties.Resources.unknown;
            this.colName.MinimumWidth = 150;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colSource
            // 
            this.colSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.colSource.DefaultCellStyle = dataGridViewCellStyle10;
            this.colSource.FillWeight = 110F;
            this.colSource.HeaderText = "Source";
            this.colSource.MinimumWidth = 50;
            this.colSource.Name = "colSource";
            this.colSource.ReadOnly = true;
            this.colSource.Width = 65;
            // 
            // colInterface
            // 
            this.colInterface.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(0, 0, 15, 0);
            this.colInterface.DefaultCellStyle = dataGridViewCellStyle11;
            this.colInterface.FillWeight = 120F;
            this.colInterface.HeaderText = "Interface";
            this.colInterface.MinimumWidth = 50;
            this.colInterface.Name = "colInterface";
            this.colInterface.ReadOnly = true;
            this.colInterface.Width = 73;
            // 
            // colMulticast
            // 
            this.colMulticast.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.NullValue = false;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colMulticast.DefaultCellStyle = dataGridViewCellStyle12;
            this.colMulticast.FillWeight = 110F;
            this.colMulticast.HeaderText = "Multicast";
            this.colMulticast.MinimumWidth = 54;
            this.colMulticast.Name = "colMulticast";
            this.colMulticast.ReadOnly = true;
            this.colMulticast.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMulticast.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colMulticast.Width = 54;
            // 
            // colLive
            // 
            this.colLive.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.NullValue = false;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colLive.DefaultCellStyle = dataGridViewCellStyle13;
            this.colLive.FillWeight = 110F;
            this.colLive.HeaderText = "Live";
            this.colLive.MinimumWidth = 40;
            this.colLive.Name = "colLive";
            this.colLive.ReadOnly = true;
            this.colLive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colLive.Width = 40;
            // 
            // colPlayback
            // 
            this.colPlayback.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle14.NullValue = false;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colPlayback.DefaultCellStyle = dataGridViewCellStyle14;
            this.colPlayback.FillWeight = 110F;
            this.colPlayback.HeaderText = "Rec.";
            this.colPlayback.MinimumWidth = 40;
            this.colPlayback.Name = "colPlayback";
            this.colPlayback.ReadOnly = true;
            this.colPlayback.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPlayback.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPlayback.Width = 40;
            // 
            // colPtz
            // 
            this.colPtz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.NullValue = false;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colPtz.DefaultCellStyle = dataGridViewCellStyle15;
            this.colPtz.FillWeight = 110F;
            this.colPtz.HeaderText = "PTZ";
            this.colPtz.MinimumWidth = 40;
            this.colPtz.Name = "colPtz";
            this.colPtz.ReadOnly = true;
            this.colPtz.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colPtz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPtz.Width = 40;
            // 
            // colRemove
            // 
            this.colRemove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRemove.FillWeight = 140F;
            this.colRemove.HeaderText = "";
            this.colRemove.Image = global::VxConnect.Client.Properties.Resources.delete;
            this.colRemove.MinimumWidth = 35;
            this.colRemove.Name = "colRemove";
            this.colRemove.ReadOnly = true;
            this.colRemove.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colRemove.Width = 35;
            // 
            // StreamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.tcfgConfig);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "StreamControl";
            this.Size = new System.Drawing.Size(767, 483);
            this.tcfgConfig.ResumeLayout(false);
            this.tpStreams.ResumeLayout(false);
            this.tlpStreams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStreams)).EndInit();
            this.tpUsers.ResumeLayout(false);
            this.tlpUsers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            this.ResumeLayout(false);
        }

        public FlatTabControl tcfgConfig;
        private System.Windows.Forms.TabPage tpStreams;
        public System.Windows.Forms.Label lblHint;
        private System.Windows.Forms.TableLayoutPanel tlpStreams;
        public System.Windows.Forms.DataGridView dgvStreams;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TabPage tpUsers;
        private System.Windows.Forms.TableLayoutPanel tlpUsers;
        public System.Windows.Forms.DataGridView dgvUsers;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUserEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsername;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserStreams;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserPtzPriority;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUserLive;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUserRecorded;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colUserPtz;
        private System.Windows.Forms.DataGridViewImageColumn colUserRemove;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colEnabled;
        private TextAndImageColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInterface;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colMulticast;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colLive;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPlayback;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPtz;
        private System.Windows.Forms.DataGridViewImageColumn colRemove;
    }
}
