/*
 * Edits the SNMP v2c community strings and SNMP v3 user, authentication and privacy settings of
 * one NtcipPluginInfo in a WinForms control. The constructor copies the object's values into the
 * text boxes and combo boxes. Reading Info writes the current control contents back into that same
 * object. The port button opens a modal form, then refreshes only the stream configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VxConnect.Client
{
    public class NtcipPluginControl : UserControl
    {
        /// <summary>
        /// Shared by Info and the port button; it stays unset when the constructor gets anything
        /// other than an NtcipPluginInfo.
        /// </summary>
        private VxConnect.Config.NtcipPluginInfo _info;
        private IContainer components;
        public ComboBox cbxPrivacy;
        public GroupBox gbxSnmpV2c;
        public Label lblRwCommString;
        public Label lblCommString;
        public TextBox tbxTrapCommString;
        public TextBox tbxCommString;
        public TextBox tbxRwCommString;
        public Label lblTrapCommString;
        public GroupBox gbxSnmpV3;
        public TextBox tbxSnmpUser;
        public TextBox tbxAuthentication;
        public Label lblPrivacy;
        public Label lblAuthentication;
        public Label lblSnmpUser;
        public TextBox tbxPrivacy;
        public ComboBox cbxAuthentication;
        private Button btnViewNtcipPorts;

        public VxConnect.Config.NtcipPluginInfo Info
        {
            // Each read overwrites _info's fields with what the controls show now, so callers
            // always get the latest edits.
            get
            {
                _info.CommString = tbxCommString.Text;
                _info.RwCommString = tbxRwCommString.Text;
                _info.TrapCommString = tbxTrapCommString.Text;
                _info.SnmpUser = tbxSnmpUser.Text;
                _info.AuthString = tbxAuthentication.Text;
                _info.PrivacyString = tbxPrivacy.Text;
                // Both casts depend on the combo item order (None/MD5/SHA, None/DES/AES) matching
                // the enum values; an empty selection gives -1.
                _info.AuthType = (VxConnect.Config.NtcipPluginInfo.AuthTypes)cbxAuthentication.SelectedIndex;
                _info.PrivacyType = (VxConnect.Config.NtcipPluginInfo.PrivacyTypes)cbxPrivacy.SelectedIndex;
                return _info;
            }
            set { _info = value; }
        }

        public NtcipPluginControl(VxConnect.Config.PluginInfo info)
        {
            InitializeComponent();

            var plugin = info as VxConnect.Config.NtcipPluginInfo;

            // For any other plugin type the controls keep their designer defaults and nothing is
            // bound.
            if (plugin == null)
                return;

            Info = plugin;
            tbxCommString.Text = plugin.CommString;
            tbxRwCommString.Text = plugin.RwCommString;
            tbxTrapCommString.Text = plugin.TrapCommString;
            tbxSnmpUser.Text = plugin.SnmpUser;
            tbxAuthentication.Text = plugin.AuthString;
            tbxPrivacy.Text = plugin.PrivacyString;
            cbxAuthentication.SelectedIndex = (int)plugin.AuthType;
            cbxPrivacy.SelectedIndex = (int)plugin.PrivacyType;
        }

        private void ButtonViewNtcipPorts_Click(object sender, EventArgs e)
        {
            using (NtcipPortsForm frm = new NtcipPortsForm(_info))
            {
                frm.ShowDialog();
            }

            // Reloads the plugin by Id and copies back only StreamConfig, so unsaved SNMP edits in
            // _info survive; a failed lookup changes nothing.
            var tmpInfo = Client.GetPlugin(_info.Id) as VxConnect.Config.NtcipPluginInfo;
            if (tmpInfo == null)
                return;

            _info.StreamConfig = tmpInfo.StreamConfig;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbxSnmpV2c = new System.Windows.Forms.GroupBox();
            this.tbxCommString = new System.Windows.Forms.TextBox();
            this.tbxRwCommString = new System.Windows.Forms.TextBox();
            this.lblTrapCommString = new System.Windows.Forms.Label();
            this.lblRwCommString = new System.Windows.Forms.Label();
            this.lblCommString = new System.Windows.Forms.Label();
            this.tbxTrapCommString = new System.Windows.Forms.TextBox();
            this.gbxSnmpV3 = new System.Windows.Forms.GroupBox();
            this.cbxPrivacy = new System.Windows.Forms.ComboBox();
            this.cbxAuthentication = new System.Windows.Forms.ComboBox();
            this.tbxSnmpUser = new System.Windows.Forms.TextBox();
            this.tbxAuthentication = new System.Windows.Forms.TextBox();
            this.lblPrivacy = new System.Windows.Forms.Label();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.lblSnmpUser = new System.Windows.Forms.Label();
            this.tbxPrivacy = new System.Windows.Forms.TextBox();
            this.btnViewNtcipPorts = new System.Windows.Forms.Button();
            this.gbxSnmpV2c.SuspendLayout();
            this.gbxSnmpV3.SuspendLayout();
            this.SuspendLayout();
            // gbxSnmpV2c
            this.gbxSnmpV2c.Controls.Add(this.tbxCommString);
            this.gbxSnmpV2c.Controls.Add(this.tbxRwCommString);
            this.gbxSnmpV2c.Controls.Add(this.lblTrapCommString);
            this.gbxSnmpV2c.Controls.Add(this.lblRwCommString);
            this.gbxSnmpV2c.Controls.Add(this.lblCommString);
            this.gbxSnmpV2c.Controls.Add(this.tbxTrapCommString);
            this.gbxSnmpV2c.Location = new System.Drawing.Point(3, 3);
            this.gbxSnmpV2c.Name = "gbxSnmpV2c";
            this.gbxSnmpV2c.Size = new System.Drawing.Size(284, 188);
            this.gbxSnmpV2c.TabIndex = 0;
            this.gbxSnmpV2c.TabStop = false;
            this.gbxSnmpV2c.Text = "SNMP V2c";
            // tbxCommString
            this.tbxCommString.Location = new System.Drawing.Point(27, 39);
            this.tbxCommString.Name = "tbxCommString";
            this.tbxCommString.Size = new System.Drawing.Size(209, 20);
            this.tbxCommString.TabIndex = 0;
            // tbxRwCommString
            this.tbxRwCommString.Location = new System.Drawing.Point(27, 93);
            this.tbxRwCommString.Name = "tbxRwCommString";
            this.tbxRwCommString.Size = new System.Drawing.Size(209, 20);
            this.tbxRwCommString.TabIndex = 1;
            // lblTrapCommString
            this.lblTrapCommString.AutoSize = true;
            this.lblTrapCommString.Location = new System.Drawing.Point(24, 131);
            this.lblTrapCommString.Name = "lblTrapCommString";
            this.lblTrapCommString.Size = new System.Drawing.Size(113, 13);
            this.lblTrapCommString.TabIndex = 3;
            this.lblTrapCommString.Text = "Trap Community String";
            // lblRwCommString
            this.lblRwCommString.AutoSize = true;
            this.lblRwCommString.Location = new System.Drawing.Point(24, 77);
            this.lblRwCommString.Name = "lblRwCommString";
            this.lblRwCommString.Size = new System.Drawing.Size(147, 13);
            this.lblRwCommString.TabIndex = 2;
            this.lblRwCommString.Text = "Read/Write Community String";
            // lblCommString
            this.lblCommString.AutoSize = true;
            this.lblCommString.Location = new System.Drawing.Point(24, 23);
            this.lblCommString.Name = "lblCommString";
            this.lblCommString.Size = new System.Drawing.Size(88, 13);
            this.lblCommString.TabIndex = 1;
            this.lblCommString.Text = "Community String";
            // tbxTrapCommString
            this.tbxTrapCommString.Location = new System.Drawing.Point(27, 147);
            this.tbxTrapCommString.Name = "tbxTrapCommString";
            this.tbxTrapCommString.Size = new System.Drawing.Size(209, 20);
            this.tbxTrapCommString.TabIndex = 2;
            // gbxSnmpV3
            this.gbxSnmpV3.Controls.Add(this.cbxPrivacy);
            this.gbxSnmpV3.Controls.Add(this.cbxAuthentication);
            this.gbxSnmpV3.Controls.Add(this.tbxSnmpUser);
            this.gbxSnmpV3.Controls.Add(this.tbxAuthentication);
            this.gbxSnmpV3.Controls.Add(this.lblPrivacy);
            this.gbxSnmpV3.Controls.Add(this.lblAuthentication);
            this.gbxSnmpV3.Controls.Add(this.lblSnmpUser);
            this.gbxSnmpV3.Controls.Add(this.tbxPrivacy);
            this.gbxSnmpV3.Location = new System.Drawing.Point(304, 3);
            this.gbxSnmpV3.Name = "gbxSnmpV3";
            this.gbxSnmpV3.Size = new System.Drawing.Size(281, 188);
            this.gbxSnmpV3.TabIndex = 1;
            this.gbxSnmpV3.TabStop = false;
            this.gbxSnmpV3.Text = "SNMP V3";
            // cbxPrivacy
            this.cbxPrivacy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrivacy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxPrivacy.FormattingEnabled = true;
            this.cbxPrivacy.Items.AddRange(new object[] {
            "None",
            "DES",
            "AES"});
            this.cbxPrivacy.Location = new System.Drawing.Point(27, 147);
            this.cbxPrivacy.Name = "cbxPrivacy";
            this.cbxPrivacy.Size = new System.Drawing.Size(60, 21);
            this.cbxPrivacy.TabIndex = 3;
            // cbxAuthentication
            this.cbxAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAuthentication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxAuthentication.FormattingEnabled = true;
            this.cbxAuthentication.Items.AddRange(new object[] {
            "None",
            "MD5",
            "SHA"});
            this.cbxAuthentication.Location = new System.Drawing.Point(27, 93);
            this.cbxAuthentication.Name = "cbxAuthentication";
            this.cbxAuthentication.Size = new System.Drawing.Size(60, 21);
            this.cbxAuthentication.TabIndex = 1;
            // tbxSnmpUser
            this.tbxSnmpUser.Location = new System.Drawing.Point(27, 39);
            this.tbxSnmpUser.Name = "tbxSnmpUser";
            this.tbxSnmpUser.Size = new System.Drawing.Size(228, 20);
            this.tbxSnmpUser.TabIndex = 0;
            // tbxAuthentication
            this.tbxAuthentication.Location = new System.Drawing.Point(93, 93);
            this.tbxAuthentication.Name = "tbxAuthentication";
            this.tbxAuthentication.Size = new System.Drawing.Size(162, 20);
            this.tbxAuthentication.TabIndex = 2;
            // lblPrivacy
            this.lblPrivacy.AutoSize = true;
            this.lblPrivacy.Location = new System.Drawing.Point(24, 131);
            this.lblPrivacy.Name = "lblPrivacy";
            this.lblPrivacy.Size = new System.Drawing.Size(42, 13);
            this.lblPrivacy.TabIndex = 3;
            this.lblPrivacy.Text = "Privacy";
            // lblAuthentication
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Location = new System.Drawing.Point(24, 77);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(75, 13);
            this.lblAuthentication.TabIndex = 2;
            this.lblAuthentication.Text = "Authentication";
            // lblSnmpUser
            this.lblSnmpUser.AutoSize = true;
            this.lblSnmpUser.Location = new System.Drawing.Point(24, 23);
            this.lblSnmpUser.Name = "lblSnmpUser";
            this.lblSnmpUser.Size = new System.Drawing.Size(63, 13);
            this.lblSnmpUser.TabIndex = 1;
            this.lblSnmpUser.Text = "SNMP User";
            // tbxPrivacy
            this.tbxPrivacy.Location = new System.Drawing.Point(93, 147);
            this.tbxPrivacy.Name = "tbxPrivacy";
            this.tbxPrivacy.Size = new System.Drawing.Size(162, 20);
            this.tbxPrivacy.TabIndex = 4;
            // btnViewNtcipPorts
            this.btnViewNtcipPorts.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnViewNtcipPorts.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnViewNtcipPorts.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(93, 93, 93);
            this.btnViewNtcipPorts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewNtcipPorts.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnViewNtcipPorts.Location = new System.Drawing.Point(30, 207);
            this.btnViewNtcipPorts.Name = "btnViewNtcipPorts";
            this.btnViewNtcipPorts.Size = new System.Drawing.Size(128, 23);
            this.btnViewNtcipPorts.TabIndex = 4;
            this.btnViewNtcipPorts.Text = "View Port Assignments";
            this.btnViewNtcipPorts.UseVisualStyleBackColor = false;
            this.btnViewNtcipPorts.Click += new System.EventHandler(this.ButtonViewNtcipPorts_Click);
            // NtcipPluginControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(221, 221, 221);
            this.Controls.Add(this.btnViewNtcipPorts);
            this.Controls.Add(this.gbxSnmpV3);
            this.Controls.Add(this.gbxSnmpV2c);
            this.Name = "NtcipPluginControl";
            this.Size = new System.Drawing.Size(588, 271);
            this.gbxSnmpV2c.ResumeLayout(false);
            this.gbxSnmpV2c.PerformLayout();
            this.gbxSnmpV3.ResumeLayout(false);
            this.gbxSnmpV3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
