/*
 * Keeps the account list in step with the service and drives the stream panel from it.
 * LoadAccounts runs after sign-in and after a settings change, and it rebuilds the rows from
 * Client.GetAccounts. Each row's Tag holds its AccountInfo, which the Save and Delete handlers
 * read back from the selected row. Selecting a row calls ShowAccount, which resets the stream and
 * user grids and has StreamControl fill them for that account. Add, Save and Delete each validate
 * or confirm first, call the service, and change the grid only when that call succeeds.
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
    /// Lists the service's accounts (name, user count, stream count; Tag = AccountInfo). Selecting
    /// one fills the stream and user grids of Global.StreamCtrl; accounts are added, edited and
    /// deleted from the fields below the list.
    /// </summary>
    public class AccountControl : UserControl
    {
        #region Designer Fields
        private IContainer components;
        private Label lblAccounts;
        public DataGridView dgvAccounts;
        private DataGridViewTextBoxColumn colAccountName;
        private DataGridViewTextBoxColumn colAccountUsers;
        private DataGridViewTextBoxColumn colAccountStreams;
        private Label lblAccountName;
        public TextBox tbxAccountName;
        private Label lblStreamPrefix;
        public TextBox tbxStreamPrefix;
        private Button btnAddAccount;
        private Button btnSaveAccount;
        private Button btnDeleteAccount;
        #endregion

        /// <summary>
        /// Set once the accounts have been loaded after sign-in; adding streams or users waits for
        /// it.
        /// </summary>
        public bool HasInit { get; set; }

        public AccountControl()
        {
            InitializeComponent();
            // Registered in Global so LoginForm and MainWindow.RefreshSettings can reach
            // LoadAccounts without holding a reference to this control.
            Global.AccountCtrl = this;
        }

        public void LoadAccounts()
        {
            dgvAccounts.Rows.Clear();
            var accounts = Client.GetAccounts();
            if (accounts != null)
            {
                // Ordinal order puts capitals first, so "Zulu" sorts before "alpha". A null list
                // from the service leaves the grid empty but still marks the control as loaded.
                accounts.Sort((x, y) => string.Compare(x.Name, y.Name, StringComparison.Ordinal));
                foreach (var account in accounts)
                    AddRow(account);
            }

            // Nothing is selected after a load, so the stream panel asks for an account.
            dgvAccounts.ClearSelection();
            ShowAccount(null);
            HasInit = true;
        }

        /// <summary>
        /// Returns the new row's index so the Add handler can select that row.
        /// </summary>
        private int AddRow(AccountInfo account)
        {
            // Cells 1 and 2 hold ints: the stream and user handlers count them up and down.
            var i = dgvAccounts.Rows.Add(account.Name, account.Users.Count, account.Streams.Count);
            dgvAccounts.Rows[i].Tag = account;
            return i;
        }

        private void dgvAccounts_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so SelectedRows holds at most one row; with none selected the
            // panel goes to its empty state.
            ShowAccount(dgvAccounts.SelectedRows.Count > 0 ? dgvAccounts.SelectedRows[0].Tag as AccountInfo : null);
        }

        /// <summary>
        /// Clears the stream and user grids and fills the open tab's grid through StreamControl's
        /// tab-change handler, which fills the other one when its tab is opened.
        /// </summary>
        private void ShowAccount(AccountInfo account)
        {
            Global.StreamCtrl.dgvStreams.Rows.Clear();
            Global.StreamCtrl.dgvUsers.Rows.Clear();
            // Called with false here because both grids have just been cleared, so no stream or
            // user row is selected.
            Global.SettingsCtrl.ToggleControls(false);
            Global.StreamCtrl.lblHint.Visible = account == null;
            tbxAccountName.Text = account?.Name ?? string.Empty;
            tbxStreamPrefix.Text = account?.StreamPrefix ?? string.Empty;
            // Core carries no prefix change to an account's streams and users, so only a new
            // account takes one.
            tbxStreamPrefix.ReadOnly = account != null;
            if (account == null)
                return;

            Global.StreamCtrl.tcfgConfig_SelectedIndexChanged(this, EventArgs.Empty);
            // Cleared after filling so that no stream or user starts out selected.
            Global.StreamCtrl.dgvStreams.ClearSelection();
            Global.StreamCtrl.dgvUsers.ClearSelection();
        }

        /// <summary>
        /// Name and prefix are required; the prefix becomes a segment of every stream URI, so it
        /// follows the stream name rules. Neither may repeat another account's, ignoring case.
        /// </summary>
        private bool ValidateAccount(AccountInfo current)
        {
            string message = null;
            // For example, the prefix "my cam" fails the relative-URI check because of the space,
            // and "a/b" fails on the slash, which would add a path segment.
            if (string.IsNullOrEmpty(tbxAccountName.Text) || string.IsNullOrEmpty(tbxStreamPrefix.Text))
                message = "Verify settings and try again.";
            else if (tbxStreamPrefix.Text.Contains("/") || !Uri.IsWellFormedUriString(tbxStreamPrefix.Text, UriKind.Relative))
                message = "Stream prefix can not contain spaces or special characters.";
            else if (dgvAccounts.Rows.Cast<DataGridViewRow>().Select(r => r.Tag as AccountInfo).Any(a => a != null && a.Id != current?.Id &&
                (string.Equals(a.Name, tbxAccountName.Text, StringComparison.OrdinalIgnoreCase) ||
                 string.Equals(a.StreamPrefix, tbxStreamPrefix.Text, StringComparison.OrdinalIgnoreCase))))
                message = "An account with this name or stream prefix already exists.";

            if (message == null)
                return true;

            using (var form = new PromptForm("Invalid Account", message, false, "", "OK", true))
            {
                form.ShowDialog();
            }
            return false;
        }

        private void ButtonAddAccount_Click(object sender, EventArgs e)
        {
            if (!ValidateAccount(null))
                return;

            var account = Client.AddAccount(new AccountInfo { Name = tbxAccountName.Text, StreamPrefix = tbxStreamPrefix.Text });
            if (account == null)
                return;

            var i = AddRow(account);
            dgvAccounts.ClearSelection();
            // Selecting the new row raises SelectionChanged, so ShowAccount displays the account
            // and makes its prefix box read-only.
            dgvAccounts.Rows[i].Selected = true;
        }

        private void ButtonSaveAccount_Click(object sender, EventArgs e)
        {
            if (dgvAccounts.SelectedRows.Count == 0 || !(dgvAccounts.SelectedRows[0].Tag is AccountInfo account))
                return;
            if (!ValidateAccount(account))
                return;

            // The row's AccountInfo is changed in place before the service call.
            account.Name = tbxAccountName.Text;
            account.StreamPrefix = tbxStreamPrefix.Text;
            var updated = Client.EditAccount(account);
            if (updated == null)
                return;

            // The row takes the object the service returns. Only the name cell is rewritten,
            // because the user and stream counts are unaffected.
            dgvAccounts.SelectedRows[0].Tag = updated;
            dgvAccounts.SelectedRows[0].Cells[0].Value = updated.Name;
        }

        private void ButtonDeleteAccount_Click(object sender, EventArgs e)
        {
            if (dgvAccounts.SelectedRows.Count == 0 || !(dgvAccounts.SelectedRows[0].Tag is AccountInfo account))
                return;

            using (var prompt = new PromptForm("Delete Account", $"Delete the account \"{account.Name}\"?", true))
            {
                if (prompt.ShowDialog() != DialogResult.OK)
                    return;
            }

            if (!Client.DeleteAccount(account))
                return;

            // Removing the selected row can move the selection to another row, so the selection is
            // cleared and the panel is reset to its empty state.
            dgvAccounts.Rows.Remove(dgvAccounts.SelectedRows[0]);
            dgvAccounts.ClearSelection();
            ShowAccount(null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// The account grid is read-only and selects one full row at a time, so accounts change
        /// only through the three buttons.
        /// </summary>
        private void InitializeComponent()
        {
            lblAccounts = new Label();
            dgvAccounts = new DataGridView();
            colAccountName = new DataGridViewTextBoxColumn();
            colAccountUsers = new DataGridViewTextBoxColumn();
            colAccountStreams = new DataGridViewTextBoxColumn();
            lblAccountName = new Label();
            tbxAccountName = new TextBox();
            lblStreamPrefix = new Label();
            tbxStreamPrefix = new TextBox();
            btnAddAccount = new Button();
            btnSaveAccount = new Button();
            btnDeleteAccount = new Button();
            ((ISupportInitialize)dgvAccounts).BeginInit();
            SuspendLayout();

            // lblAccounts
            lblAccounts.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblAccounts.ForeColor = Color.FromArgb(170, 170, 170);
            lblAccounts.Location = new Point(4, 4);
            lblAccounts.Name = "lblAccounts";
            lblAccounts.Size = new Size(200, 22);
            lblAccounts.Text = "Accounts";

            // dgvAccounts
            dgvAccounts.AllowUserToAddRows = false;
            dgvAccounts.AllowUserToDeleteRows = false;
            dgvAccounts.AllowUserToResizeRows = false;
            dgvAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dgvAccounts.BackgroundColor = Color.FromArgb(51, 51, 51);
            dgvAccounts.BorderStyle = BorderStyle.None;
            dgvAccounts.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgvAccounts.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(68, 68, 68);
            dgvAccounts.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(131, 131, 131);
            dgvAccounts.Columns.AddRange(new DataGridViewColumn[] { colAccountName, colAccountUsers, colAccountStreams });
            dgvAccounts.DefaultCellStyle.BackColor = Color.FromArgb(51, 51, 51);
            dgvAccounts.DefaultCellStyle.ForeColor = Color.FromArgb(170, 170, 170);
            dgvAccounts.DefaultCellStyle.SelectionBackColor = Color.FromArgb(74, 74, 74);
            dgvAccounts.DefaultCellStyle.SelectionForeColor = Color.FromArgb(53, 184, 232);
            dgvAccounts.EnableHeadersVisualStyles = false;
            dgvAccounts.GridColor = Color.FromArgb(39, 39, 39);
            dgvAccounts.Location = new Point(4, 28);
            dgvAccounts.MultiSelect = false;
            dgvAccounts.Name = "dgvAccounts";
            dgvAccounts.ReadOnly = true;
            dgvAccounts.RowHeadersVisible = false;
            dgvAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvAccounts.Size = new Size(212, 300);
            dgvAccounts.TabIndex = 0;
            dgvAccounts.SelectionChanged += dgvAccounts_SelectionChanged;

            // colAccountName
            colAccountName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAccountName.HeaderText = "Name";
            colAccountName.Name = "colAccountName";
            colAccountName.ReadOnly = true;

            // colAccountUsers
            colAccountUsers.HeaderText = "Users";
            colAccountUsers.Name = "colAccountUsers";
            colAccountUsers.ReadOnly = true;
            colAccountUsers.Width = 45;

            // colAccountStreams
            colAccountStreams.HeaderText = "Streams";
            colAccountStreams.Name = "colAccountStreams";
            colAccountStreams.ReadOnly = true;
            colAccountStreams.Width = 55;

            // lblAccountName
            lblAccountName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblAccountName.ForeColor = Color.FromArgb(170, 170, 170);
            lblAccountName.Location = new Point(4, 336);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new Size(200, 15);
            lblAccountName.Text = "Account Name";

            // tbxAccountName
            tbxAccountName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbxAccountName.BackColor = Color.FromArgb(37, 37, 37);
            tbxAccountName.BorderStyle = BorderStyle.FixedSingle;
            tbxAccountName.ForeColor = Color.FromArgb(200, 200, 200);
            tbxAccountName.Location = new Point(6, 353);
            tbxAccountName.Name = "tbxAccountName";
            tbxAccountName.Size = new Size(208, 20);
            tbxAccountName.TabIndex = 1;

            // lblStreamPrefix
            lblStreamPrefix.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblStreamPrefix.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamPrefix.Location = new Point(4, 382);
            lblStreamPrefix.Name = "lblStreamPrefix";
            lblStreamPrefix.Size = new Size(200, 15);
            lblStreamPrefix.Text = "Stream Prefix";

            // tbxStreamPrefix
            tbxStreamPrefix.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            tbxStreamPrefix.BackColor = Color.FromArgb(37, 37, 37);
            tbxStreamPrefix.BorderStyle = BorderStyle.FixedSingle;
            tbxStreamPrefix.ForeColor = Color.FromArgb(200, 200, 200);
            tbxStreamPrefix.Location = new Point(6, 399);
            tbxStreamPrefix.Name = "tbxStreamPrefix";
            tbxStreamPrefix.Size = new Size(208, 20);
            tbxStreamPrefix.TabIndex = 2;

            // btnAddAccount
            btnAddAccount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAddAccount.BackColor = Color.FromArgb(51, 51, 51);
            btnAddAccount.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnAddAccount.FlatStyle = FlatStyle.Flat;
            btnAddAccount.ForeColor = Color.FromArgb(170, 170, 170);
            btnAddAccount.Location = new Point(6, 430);
            btnAddAccount.Name = "btnAddAccount";
            btnAddAccount.Size = new Size(64, 23);
            btnAddAccount.TabIndex = 3;
            btnAddAccount.Text = "Add";
            btnAddAccount.UseVisualStyleBackColor = false;
            btnAddAccount.Click += ButtonAddAccount_Click;

            // btnSaveAccount
            btnSaveAccount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSaveAccount.BackColor = Color.FromArgb(51, 51, 51);
            btnSaveAccount.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnSaveAccount.FlatStyle = FlatStyle.Flat;
            btnSaveAccount.ForeColor = Color.FromArgb(170, 170, 170);
            btnSaveAccount.Location = new Point(78, 430);
            btnSaveAccount.Name = "btnSaveAccount";
            btnSaveAccount.Size = new Size(64, 23);
            btnSaveAccount.TabIndex = 4;
            btnSaveAccount.Text = "Save";
            btnSaveAccount.UseVisualStyleBackColor = false;
            btnSaveAccount.Click += ButtonSaveAccount_Click;

            // btnDeleteAccount
            btnDeleteAccount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnDeleteAccount.BackColor = Color.FromArgb(51, 51, 51);
            btnDeleteAccount.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnDeleteAccount.FlatStyle = FlatStyle.Flat;
            btnDeleteAccount.ForeColor = Color.FromArgb(170, 170, 170);
            btnDeleteAccount.Location = new Point(150, 430);
            btnDeleteAccount.Name = "btnDeleteAccount";
            btnDeleteAccount.Size = new Size(64, 23);
            btnDeleteAccount.TabIndex = 5;
            btnDeleteAccount.Text = "Delete";
            btnDeleteAccount.UseVisualStyleBackColor = false;
            btnDeleteAccount.Click += ButtonDeleteAccount_Click;

            // AccountControl
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(68, 68, 68);
            Controls.Add(lblAccounts);
            Controls.Add(dgvAccounts);
            Controls.Add(lblAccountName);
            Controls.Add(tbxAccountName);
            Controls.Add(lblStreamPrefix);
            Controls.Add(tbxStreamPrefix);
            Controls.Add(btnAddAccount);
            Controls.Add(btnSaveAccount);
            Controls.Add(btnDeleteAccount);
            Margin = new Padding(0);
            Name = "AccountControl";
            Size = new Size(220, 459);
            ((ISupportInitialize)dgvAccounts).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
