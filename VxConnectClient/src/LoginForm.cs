/*
 * Builds the service endpoint from the entered server and port, signs in, and hands over to the
 * main window on success. The server list comes from the client config, and picking an entry fills
 * in its saved port and user name. When the service reports no account, the entered credentials
 * are written into the service config and the login is retried once. A successful sign-in records
 * the server in the client config, hides this form and loads the accounts. The form is registered
 * in Global so that logging out can show it again.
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
    /// Signs in to a VxConnect service: address, port, user name and password. Servers signed in
    /// to are kept in the client config and offered again.
    /// </summary>
    public class LoginForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        private Label lblServer;
        public ComboBox cbxServer;
        private Label lblPort;
        public NumericUpDown nudPort;
        private Label lblUsername;
        public TextBox tbxUsername;
        private Label lblPassword;
        public TextBox tbxPassword;
        private Button btnLogin;
        private Button btnCancel;

        #endregion

        public LoginForm()
        {
            InitializeComponent();
            Global.LoginWindow = this;
            titleBar.Configure("VxConnect Login", true, false, false, true);

            var servers = Helpers.ReadClientConfig().Servers;
            foreach (var server in servers)
                cbxServer.Items.Add(server.Ip);
            // SaveServer appends new servers and leaves known ones where they are, so the last
            // entry is the most recently added server, not the most recently used one.
            cbxServer.Text = servers.Count > 0 ? servers.Last().Ip : "localhost";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        private void cbxServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The config is read again on every change, and the match uses the exact address
            // string. An unknown address leaves the port and user name unchanged.
            var server = Helpers.ReadClientConfig().Servers.FirstOrDefault(s => s.Ip == cbxServer.Text);
            if (server == null)
                return;
            nudPort.Value = server.Port;
            tbxUsername.Text = server.Username;
        }

        private void ButtonLogin_Click(object sender, EventArgs e)
        {
            var ip = cbxServer.Text.Trim();
            // nudPort is limited to 1 through 65535, so this cast cannot overflow.
            var port = (int)nudPort.Value;

            // Client.Login reads an empty user name or password as "the last ones used".
            if (ip.Length == 0 || tbxUsername.Text.Length == 0 || tbxPassword.Text.Length == 0)
            {
                Prompt("Invalid Login", "Enter the server, a username and a password.");
                return;
            }

            var result = Client.Create($"net.tcp://{ip}:{port}/VxConnect")
                ? Client.Login(tbxUsername.Text, tbxPassword.Text)
                : Helpers.ValidationResponses.Unknown;

            if (result == Helpers.ValidationResponses.NoAccount)
            {
                // The service has no login yet and nothing else sets one: the first sign-in
                // chooses it.
                var config = Client.GetConfig();
                // If the service config cannot be read or written, the result stays NoAccount and
                // falls through to the default case.
                if (config != null)
                {
                    config.Username = tbxUsername.Text;
                    config.Password = tbxPassword.Text;
                    if (Client.SetConfig(config) != null)
                        result = Client.Login(tbxUsername.Text, tbxPassword.Text);
                }
            }

            switch (result)
            {
                case Helpers.ValidationResponses.Success:
                    SaveServer(ip, port);
                    // Cleared so that the form shown again after logging out asks for the
                    // password.
                    tbxPassword.Text = string.Empty;
                    Hide();
                    Global.MainForm.Show();
                    Global.AccountCtrl.LoadAccounts();
                    break;

                case Helpers.ValidationResponses.Fail:
                    Prompt("Login Failed", "Invalid username or password.");
                    break;

                default:
                    Prompt("Connection Failed", $"Unable to reach the VxConnect service at {ip}:{port}.");
                    break;
            }
        }

        /// <summary>
        /// Only the port and user name are stored, and the password is not written to the client
        /// config. A new server entry takes its address as its name.
        /// </summary>
        private void SaveServer(string ip, int port)
        {
            var config = Helpers.ReadClientConfig();
            var server = config.Servers.FirstOrDefault(s => s.Ip == ip);
            if (server == null)
                config.Servers.Add(server = new ClientConfig.ServerInfo { Name = ip, Ip = ip });
            server.Port = port;
            server.Username = tbxUsername.Text;
            Helpers.WriteClientConfig(config);
        }

        private static void Prompt(string title, string message)
        {
            using (var form = new PromptForm(title, message, false, "", "OK", true))
            {
                form.ShowDialog();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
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
            this.lblServer = new Label();
            this.cbxServer = new ComboBox();
            this.lblPort = new Label();
            this.nudPort = new NumericUpDown();
            this.lblUsername = new Label();
            this.tbxUsername = new TextBox();
            this.lblPassword = new Label();
            this.tbxPassword = new TextBox();
            this.btnLogin = new Button();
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
            // lblServer
            // 
            this.lblServer.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblServer.Location = new Point(12, 36);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(180, 15);
            this.lblServer.Text = "Server";
            // 
            // cbxServer
            // 
            this.cbxServer.Location = new Point(15, 53);
            this.cbxServer.Name = "cbxServer";
            this.cbxServer.Size = new Size(180, 21);
            this.cbxServer.TabIndex = 0;
            this.cbxServer.SelectedIndexChanged += new EventHandler(this.cbxServer_SelectedIndexChanged);
            // 
            // lblPort
            // 
            this.lblPort.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblPort.Location = new Point(202, 36);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new Size(80, 15);
            this.lblPort.Text = "Port";
            // 
            // nudPort
            // 
            this.nudPort.Location = new Point(205, 53);
            this.nudPort.Maximum = 65535;
            this.nudPort.Minimum = 1;
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new Size(80, 20);
            this.nudPort.TabIndex = 1;
            this.nudPort.Value = 8523;
            // 
            // lblUsername
            // 
            this.lblUsername.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblUsername.Location = new Point(12, 84);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new Size(180, 15);
            this.lblUsername.Text = "Username";
            // 
            // tbxUsername
            // 
            this.tbxUsername.Location = new Point(15, 101);
            this.tbxUsername.Name = "tbxUsername";
            this.tbxUsername.Size = new Size(270, 20);
            this.tbxUsername.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblPassword.Location = new Point(12, 130);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(180, 15);
            this.lblPassword.Text = "Password";
            // 
            // tbxPassword
            // 
            this.tbxPassword.Location = new Point(15, 147);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.Size = new Size(270, 20);
            this.tbxPassword.TabIndex = 3;
            this.tbxPassword.UseSystemPasswordChar = true;
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.FromArgb(204, 204, 204);
            this.btnLogin.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnLogin.FlatStyle = FlatStyle.Flat;
            this.btnLogin.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnLogin.Location = new Point(151, 182);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(64, 23);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.ButtonLogin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(204, 204, 204);
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Location = new Point(221, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(64, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Exit";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.ClientSize = new Size(300, 216);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.tbxPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbxUsername);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.cbxServer);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VxConnect Login";
            ((ISupportInitialize)(this.nudPort)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
