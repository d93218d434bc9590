/*
 * Hosts the account list, the stream and user grids, and the settings panel side by side. A top
 * bar of buttons opens the service-wide settings forms as modal dialogs. LogOut drops the
 * connection and swaps back to the login form. RefreshSettings is static and works only through
 * Global, so it can be called without a window reference. Closing this window exits the
 * application, which also closes the hidden login form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLog;

namespace VxConnect.Client
{
    /// <summary>
    /// The main window: accounts, their streams and users, and the stream/user settings panel,
    /// with buttons for the service-wide settings. Program.Main builds it hidden before sign-in,
    /// so its constructor calls no service; closing it ends the program.
    /// </summary>
    public class MainWindow : Form
    {
        public static Logger Log = LogManager.GetLogger("Client.MainWindow");

        #region Designer members

        private IContainer components;
        public ToolTip ttLogout;
        private Panel pnlTop;
        private Label lblTitle;
        private Button btnStreamingSettings;
        private Button btnPluginSettings;
        private Button btnVxSystems;
        private Button btnLogout;
        private AccountControl accountControl;
        private StreamControl streamControl;
        private StreamSettingsControl streamSettingsControl;

        #endregion

        public MainWindow()
        {
            InitializeComponent();
            ttLogout.SetToolTip(btnLogout, "Log out of the VxConnect service");
        }

        /// <summary>
        /// Closes the connection and goes back to the login form.
        /// </summary>
        public void LogOut()
        {
            Client.Disconnect();
            Hide();
            Global.LoginWindow.Show();
        }

        /// <summary>
        /// The stream server restarted with new settings: the stream URIs and their statuses
        /// changed, so accounts and streams are loaded again.
        /// </summary>
        public static void RefreshSettings()
        {
            Global.StatusList.Clear();
            Global.AccountCtrl.LoadAccounts();
        }

        private void ButtonStreamingSettings_Click(object sender, EventArgs e)
        {
            // The using block disposes each settings form once its modal dialog closes, and
            // passing this makes the main window its owner.
            using (var form = new StreamingSettingsForm())
                form.ShowDialog(this);
        }

        private void ButtonPluginSettings_Click(object sender, EventArgs e)
        {
            using (var form = new PluginSettingsForm())
                form.ShowDialog(this);
        }

        private void ButtonVxSystems_Click(object sender, EventArgs e)
        {
            using (var form = new VxSystemSettingsForm())
                form.ShowDialog(this);
        }

        private void ButtonLogout_Click(object sender, EventArgs e)
        {
            LogOut();
        }

        private void MainWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the message loop and closes every open form, including the hidden login form.
            Application.Exit();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Docking follows the reverse of the order in which controls are added. pnlTop, added
        /// last, takes the top, then the account list takes the left and the settings panel the
        /// right. The stream control, added first, fills the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ttLogout = new ToolTip(this.components);
            this.pnlTop = new Panel();
            this.lblTitle = new Label();
            this.btnStreamingSettings = new Button();
            this.btnPluginSettings = new Button();
            this.btnVxSystems = new Button();
            this.btnLogout = new Button();
            this.accountControl = new AccountControl();
            this.streamControl = new StreamControl();
            this.streamSettingsControl = new StreamSettingsControl();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = Color.FromArgb(34, 34, 34);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.btnStreamingSettings);
            this.pnlTop.Controls.Add(this.btnPluginSettings);
            this.pnlTop.Controls.Add(this.btnVxSystems);
            this.pnlTop.Controls.Add(this.btnLogout);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(1360, 36);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.FromArgb(53, 184, 232);
            this.lblTitle.Location = new Point(8, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(200, 22);
            this.lblTitle.Text = "VxConnect";
            // 
            // btnStreamingSettings
            // 
            this.btnStreamingSettings.BackColor = Color.FromArgb(51, 51, 51);
            this.btnStreamingSettings.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnStreamingSettings.FlatStyle = FlatStyle.Flat;
            this.btnStreamingSettings.ForeColor = Color.FromArgb(170, 170, 170);
            this.btnStreamingSettings.Location = new Point(230, 6);
            this.btnStreamingSettings.Name = "btnStreamingSettings";
            this.btnStreamingSettings.Size = new Size(130, 23);
            this.btnStreamingSettings.TabIndex = 0;
            this.btnStreamingSettings.Text = "Streaming Settings";
            this.btnStreamingSettings.UseVisualStyleBackColor = false;
            this.btnStreamingSettings.Click += new EventHandler(this.ButtonStreamingSettings_Click);
            // 
            // btnPluginSettings
            // 
            this.btnPluginSettings.BackColor = Color.FromArgb(51, 51, 51);
            this.btnPluginSettings.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnPluginSettings.FlatStyle = FlatStyle.Flat;
            this.btnPluginSettings.ForeColor = Color.FromArgb(170, 170, 170);
            this.btnPluginSettings.Location = new Point(366, 6);
            this.btnPluginSettings.Name = "btnPluginSettings";
            this.btnPluginSettings.Size = new Size(130, 23);
            this.btnPluginSettings.TabIndex = 1;
            this.btnPluginSettings.Text = "Plugin Settings";
            this.btnPluginSettings.UseVisualStyleBackColor = false;
            this.btnPluginSettings.Click += new EventHandler(this.ButtonPluginSettings_Click);
            // 
            // btnVxSystems
            // 
            this.btnVxSystems.BackColor = Color.FromArgb(51, 51, 51);
            this.btnVxSystems.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnVxSystems.FlatStyle = FlatStyle.Flat;
            this.btnVxSystems.ForeColor = Color.FromArgb(170, 170, 170);
            this.btnVxSystems.Location = new Point(502, 6);
            this.btnVxSystems.Name = "btnVxSystems";
            this.btnVxSystems.Size = new Size(130, 23);
            this.btnVxSystems.TabIndex = 2;
            this.btnVxSystems.Text = "VideoXpert Systems";
            this.btnVxSystems.UseVisualStyleBackColor = false;
            this.btnVxSystems.Click += new EventHandler(this.ButtonVxSystems_Click);
            // 
            // btnLogout
            // 
            this.btnLogout.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnLogout.BackColor = Color.FromArgb(51, 51, 51);
            this.btnLogout.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnLogout.FlatStyle = FlatStyle.Flat;
            this.btnLogout.ForeColor = Color.FromArgb(170, 170, 170);
            this.btnLogout.Location = new Point(1270, 6);
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.Size = new Size(80, 23);
            this.btnLogout.TabIndex = 3;
            this.btnLogout.Text = "Log Out";
            this.btnLogout.UseVisualStyleBackColor = false;
            this.btnLogout.Click += new EventHandler(this.ButtonLogout_Click);
            // 
            // accountControl
            // 
            this.accountControl.Dock = DockStyle.Left;
            this.accountControl.Name = "accountControl";
            this.accountControl.Size = new Size(220, 483);
            // 
            // streamControl
            // 
            this.streamControl.Dock = DockStyle.Fill;
            this.streamControl.Name = "streamControl";
            this.streamControl.Size = new Size(767, 483);
            // 
            // streamSettingsControl
            // 
            this.streamSettingsControl.Dock = DockStyle.Right;
            this.streamSettingsControl.Name = "streamSettingsControl";
            this.streamSettingsControl.Size = new Size(360, 459);
            // 
            // MainWindow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.ClientSize = new Size(1360, 560);
            this.Controls.Add(this.streamControl);
            this.Controls.Add(this.streamSettingsControl);
            this.Controls.Add(this.accountControl);
            this.Controls.Add(this.pnlTop);
            this.MinimumSize = new Size(1000, 400);
            this.Name = "MainWindow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VxConnect";
            this.FormClosed += new FormClosedEventHandler(this.MainWindow_FormClosed);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
