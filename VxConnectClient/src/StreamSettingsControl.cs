/*
 * Edits one stream or one user of the account selected in the account grid, using two overlapping
 * panels that are switched by the stream control's selected tab. Add or edit mode is read from
 * whether the stream grid or user grid is disabled. AddStream and AddUser reset the fields, and
 * the Configure and Assignments buttons park dialog results in public properties. Save then
 * validates the input, builds or fetches a StreamInfo or UserInfo, sends it through Client, and
 * copies the returned AccountInfo into row Tags and grid cells. Other controls are reached through
 * Global, where the constructor registers this one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using VxConnect.Client.Properties;
using VxConnect.Config;
using static VxConnect.Config.DataSources;
using VxConnect.Framework;

using Timer = System.Windows.Forms.Timer;

namespace VxConnect.Client
{
    public class StreamSettingsControl : UserControl
    {
        #region Designer Fields
        private IContainer components;
        /// <summary>
        /// Shares location (5,5) and size 296x449 with pnlUserConfig, so the two panels overlap and
        /// ToggleControls shows only one of them.
        /// </summary>
        private Panel pnlStreamConfig;
        public Label lblStreamTitle;
        private Button btnStreamCancel;
        public CheckBox cbxStreamLive;
        private Label lblStreamBorder;
        public CheckBox cbxStreamPtz;
        private Label lblStreamPermissions;
        public Label lblStreamName;
        private Label lblStreamEndpoint;
        public CheckBox cbxStreamRecorded;
        private Button btnStreamSave;
        private Label lblStreamDataSourceTitle;
        public TextBox tbxStreamName;
        /// <summary>
        /// Shows the chosen source name. Save uses this text as the Name of a placeholder Info when
        /// the data source dialog returned no Info.
        /// </summary>
        public Label lblStreamDataSource;
        private Label lblStreamEndpointName;
        private Button btnStreamConfigure;
        /// <summary>
        /// Sits directly on the control rather than in either panel, so it stays visible whichever
        /// panel is active while the panel's children are hidden.
        /// </summary>
        public Label lblHint;
        public CheckBox cbxStreamEnabled;
        /// <summary>
        /// The designer starts this panel hidden, so the stream panel shows until ToggleControls
        /// runs with both globals present.
        /// </summary>
        private Panel pnlUserConfig;
        public CheckBox cbxUserEnabled;
        public Label lblUserTitle;
        private Button btnUserCancel;
        public CheckBox cbxUserLive;
        private Label lblUserBorder;
        public CheckBox cbxUserPtz;
        private Label lblUserPermissions;
        public Label lblUserName;
        public CheckBox cbxUserRecorded;
        private Button btnUserSave;
        public TextBox tbxUserName;
        private Label lblUserNameText;
        private Label lblUserPassword;
        public TextBox tbxUserPassword;
        private TitleBarControl.NoFocusButton btnUserShowPassword;
        private Label lblUserPtzPriority;
        /// <summary>
        /// The designer limits this to 1 through 250 with a default of 1. Save casts the decimal
        /// value to int for PtzPriority.
        /// </summary>
        public NumericUpDown nudUserPtzPriority;
        private Label lblUserAssignedStreams;
        private Button btnUserAssignments;
        /// <summary>
        /// Save compares this text with "All Streams" to set UseAllStreams and to choose between
        /// "All" and a permission count in the user grid.
        /// </summary>
        public Label lblUserAssignments;
        public CheckBox cbxUseMulticast;
        /// <summary>
        /// Shows the interface's DataEncodingId with its first letter uppercased. Configure sets it
        /// and AddStream clears it.
        /// </summary>
        public Label lblStreamDataInterface;
        #endregion

        #region Properties
        /// <summary>
        /// These three hold the data source dialog's result until Save applies it. SourceModified
        /// says whether they should be applied at all.
        /// </summary>
        public Info SelectedInfo { get; set; }
        /// <summary>
        /// Save assigns this to the source's SelectedInterface even when it is null, replacing any
        /// interface the source had.
        /// </summary>
        public InterfaceInfo SelectedIface { get; set; }
        /// <summary>
        /// This holds the assignments dialog's result; null means no new selection was made.
        /// </summary>
        public List<StreamPermission> SelectedPermissions { get; set; }

        /// <summary>
        /// Only an OK from the data source dialog sets this to true. AddStream, stream Cancel and
        /// Save reset it, so a source picked for one stream does not leak into the next.
        /// </summary>
        public bool SourceModified { get; set; }

        /// <summary>
        /// Tab 0 is the stream tab; any other tab edits users. Before the main form and stream
        /// control exist, the stream panel is assumed.
        /// </summary>
        public Panel CurrentPanel
        {
            get
            {
                if (Global.MainForm != null && Global.StreamCtrl != null)
                {
                    if (Global.StreamCtrl.tcfgConfig.SelectedIndex == 0)
                        return pnlStreamConfig;
                    else
                        return pnlUserConfig;
                }

                return pnlStreamConfig;
            }
        }
        #endregion

        public StreamSettingsControl()
        {
            // Must run first, because ToggleControls below touches lblHint and the panels that
            // this creates.
            InitializeComponent();
            // The control registers itself globally so other controls can reach it.
            Global.SettingsCtrl = this;

            // At construction the stream control may not exist yet. In that case panel visibility
            // is left as the designer set it, and only the stream panel's children are hidden.
            ToggleControls(false);
        }

        public void ToggleControls(bool showControls)
        {
            if (Global.MainForm != null && Global.StreamCtrl != null)
            {
                if (Global.StreamCtrl.tcfgConfig.SelectedIndex == 0)
                {
                    // Both flags are set because the panels overlap. This leaves exactly one
                    // visible, and it is the same panel CurrentPanel returns for the loop below.
                    pnlStreamConfig.Visible = true;
                    pnlUserConfig.Visible = false;
                }
                else
                {
                    pnlStreamConfig.Visible = false;
                    pnlUserConfig.Visible = true;
                }
            }

            // The hint is shown exactly when the editing controls are hidden.
            lblHint.Visible = !showControls;
            // Only the active panel's children are toggled. The other panel was already hidden as
            // a whole above.
            foreach (var control in CurrentPanel.Controls)
                ((Control)control).Visible = showControls;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The base paint runs first so the border is drawn over the background rather than
            // under it.
            base.OnPaint(pevent);
            Color drawColor = Color.FromArgb(75, 75, 75);
            // A one-pixel border is drawn on all four sides of the control.
            ControlPaint.DrawBorder(pevent.Graphics, ClientRectangle, drawColor, 1, ButtonBorderStyle.Solid,
                drawColor, 1, ButtonBorderStyle.Solid, drawColor, 1, ButtonBorderStyle.Solid, drawColor, 1,
                ButtonBorderStyle.Solid);
        }

        public void AddStream()
        {
            // A source picked for an earlier add or edit is not applied to this one.
            SourceModified = false;
            // Shows the stream panel's editing controls and hides the hint, so the defaults below
            // are visible at once.
            ToggleControls(true);

            lblStreamTitle.Text = "Add New Stream:";
            // No existing stream is being edited, so the name heading is blank.
            lblStreamName.Text = string.Empty;
            tbxStreamName.Text = string.Empty;
            lblStreamDataSource.Text = "None";
            lblStreamDataInterface.Text = string.Empty;
            cbxUseMulticast.Checked = false;
            // A new stream starts enabled with every permission on and multicast off.
            cbxStreamEnabled.Checked = true;
            cbxStreamPtz.Checked = true;
            cbxStreamLive.Checked = true;
            cbxStreamRecorded.Checked = true;
        }

        public void AddUser()
        {
            // A list picked for an earlier add or edit is not applied to this one.
            SelectedPermissions = null;
            // Shows the user panel's editing controls, because the user tab is the active one when
            // this is called.
            ToggleControls(true);

            lblUserTitle.Text = "Add New user:";
            lblUserName.Text = string.Empty;
            tbxUserName.Text = string.Empty;
            // The password starts blank, so ValidateUserSettings forces one of at least 8
            // characters to be typed.
            tbxUserPassword.Text = string.Empty;
            lblUserAssignments.Text = "All Streams";
            cbxUserEnabled.Checked = true;
            cbxUserLive.Checked = true;
            cbxUserPtz.Checked = true;
        }

        private void BorderLabel_Paint(object sender, PaintEventArgs e)
        {
            // Draws a solid box around the label's display area. With the border label's height of
            // 2 pixels, the box appears as a thin separator line.
            var label = (Label)sender;
            ControlPaint.DrawBorder(e.Graphics, label.DisplayRectangle, Color.FromArgb(42, 42, 42), ButtonBorderStyle.Solid);
        }

        private void ButtonStreamCancel_Click(object sender, EventArgs e)
        {
            // SelectedInfo and SelectedIface are left as they are. With the flag false, Save never
            // reads them.
            SourceModified = false;
            // Re-enabling the stream grid also ends add mode, because Save tests this grid's
            // Enabled flag to tell add from edit.
            Global.StreamCtrl.dgvStreams.Enabled = true;
            Global.AccountCtrl.dgvAccounts.Enabled = true;

            // Deselecting leaves no row marked as the edit target once the panel is closed.
            if (Global.StreamCtrl.dgvStreams.SelectedRows.Count > 0)
                Global.StreamCtrl.dgvStreams.SelectedRows[0].Selected = false;

            ToggleControls(false);
        }

        /// <summary>
        /// Returns true only when the name passes every check: no case-insensitive duplicate among
        /// the selected account's streams, not empty, no slash, and a well-formed relative URI.
        /// Each failure shows a modal prompt and returns false. Duplicates are checked against the
        /// Streams list of the AccountInfo in the account row's Tag, which Save refreshes after
        /// each add or edit.
        /// </summary>
        private bool ValidateStreamName(bool isAdd)
        {
            // An account row must be selected, because SelectedRows[0] is read without a count
            // check.
            var account = Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag as AccountInfo;
            if (account != null)
            {
                if (isAdd)
                {
                    // Stream names must be unique within the account, ignoring letter case.
                    if (account.Streams.Any(streamInfo => string.Equals(streamInfo.Name, tbxStreamName.Text, StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var form = new PromptForm("Duplicate Name",
                            string.Format("A stream with the name {0} already exists.", tbxStreamName.Text), false, "", "OK", true))
                        {
                            form.ShowDialog();
                        }
                        return false;
                    }
                }
                else
                {
                    // The stream being edited is found by matching its URI against column 1 of the
                    // selected row. Keeping its own name, in any letter case, is not a duplicate;
                    // taking another stream's name is.
                    var existingStream = Client.GetStreams(account.Id).FirstOrDefault(s => s.Uri == (string) Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1].Value);
                    // If no stream matches the row's URI, the duplicate check is skipped. For
                    // example, renaming cam1 to CAM1 passes, while renaming cam1 to cam2 fails
                    // when cam2 exists.
                    if (existingStream != null &&
                        !string.Equals(existingStream.Name, tbxStreamName.Text, StringComparison.OrdinalIgnoreCase) &&
                        account.Streams.Any(streamInfo => string.Equals(streamInfo.Name, tbxStreamName.Text, StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var form = new PromptForm("Duplicate Name",
                            string.Format("A stream with the name {0} already exists.", tbxStreamName.Text), false, "", "OK", true))
                        {
                            form.ShowDialog();
                        }
                        return false;
                    }
                }
            }
            // The empty-name check comes after the duplicate check, so an empty name is reported
            // as invalid only when no stream has an empty name.
            if (string.IsNullOrEmpty(tbxStreamName.Text))
            {
                using (var form = new PromptForm("Invalid Name",
                    "Verify settings and try again.", false, "", "OK", true))
                {
                    form.ShowDialog();
                }
                return false;
            }

            if (tbxStreamName.Text.Contains("/"))
            {
                using (var form = new PromptForm("Invalid Name",
                        "Name can not contain a \"/\".", false, "", "OK", true))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // A slash is rejected separately because it is legal in a relative URI. The name
            // becomes the last path segment of the stream URI, so a slash would add another
            // segment.
            if (Uri.IsWellFormedUriString(tbxStreamName.Text, UriKind.Relative))
                return true;

            // Reached for names such as "cam 1", where the unescaped space makes the string not
            // well formed.
            using (var form = new PromptForm("Invalid Name",
                "Name can not contain spaces or special characters.", false, "", "OK", true))
            {
                form.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// Follows the same pattern as ValidateStreamName for the username, then requires a
        /// non-empty password of at least 8 characters. Each failure shows a modal prompt and
        /// returns false, and the checks run in the order the prompts appear.
        /// </summary>
        private bool ValidateUserSettings(bool isAdd)
        {
            // Like the stream check, this reads SelectedRows[0], so an account row must be
            // selected.
            var account = Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag as AccountInfo;
            if (account != null)
            {
                if (isAdd)
                {
                    // Usernames are unique within the account, ignoring letter case. For example,
                    // "bob" is rejected when "Bob" exists.
                    if (account.Users.Any(userInfo => string.Equals(userInfo.Username, tbxUserName.Text, StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var form = new PromptForm("Duplicate Name",
                            string.Format("A user with the name {0} already exists.", tbxUserName.Text), false, "", "OK", true))
                        {
                            form.ShowDialog();
                        }
                        return false;
                    }
                }
                else
                {
                    // The edited user is matched by exact, case-sensitive username, while
                    // duplicates are compared ignoring case. Renaming "Bob" to "bob" is therefore
                    // allowed.
                    var existingUser = Client.GetUsers(account.Id).FirstOrDefault(s => s.Username == (string)Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[1].Value);
                    // When no user matches the row's username, the duplicate check is skipped
                    // entirely.
                    if (existingUser != null &&
                        !string.Equals(existingUser.Username, tbxUserName.Text, StringComparison.OrdinalIgnoreCase) &&
                        account.Users.Any(userInfo => string.Equals(userInfo.Username, tbxUserName.Text, StringComparison.OrdinalIgnoreCase)))
                    {
                        using (var form = new PromptForm("Duplicate Name",
                            string.Format("A user with the name {0} already exists.", tbxUserName.Text), false, "", "OK", true))
                        {
                            form.ShowDialog();
                        }
                        return false;
                    }
                }
            }
            // Runs after the duplicate checks, so an empty name is reported here only when no
            // existing user has an empty name.
            if (string.IsNullOrEmpty(tbxUserName.Text))
            {
                using (var form = new PromptForm("Invalid Username",
                    "Verify settings and try again.", false, "", "OK", true))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // A blank password gets its own prompt before the length rule is checked.
            if (string.IsNullOrEmpty(tbxUserPassword.Text))
            {
                using (var form = new PromptForm("Invalid Password",
                        "Verify settings and try again.", false, "", "OK", true))
                {
                    form.ShowDialog();
                }
                return false;
            }

            // At least 8 characters are required, which matches the "more than 7" message.
            if (tbxUserPassword.Text.Length >= 8)
                return true;

            using (var form = new PromptForm("Invalid Password",
                "Password must contain more than 7 characters.", false, "", "OK", true))
            {
                form.ShowDialog();
            }
            return false;
        }

        private void ButtonStreamSave_Click(object sender, EventArgs e)
        {
            // A disabled stream grid marks add mode; an enabled grid means the selected row is
            // being edited. Both Save and Cancel re-enable the grids, so the mode ends with either
            // button.
            if (Global.StreamCtrl.dgvStreams.Enabled == false)
            {
                // Validation runs before the grids are re-enabled, so a rejected name keeps the
                // stream grid disabled and add mode active for the next Save.
                if (!this.ValidateStreamName(true))
                    return;
                Global.StreamCtrl.dgvStreams.Enabled = true;
                Global.AccountCtrl.dgvAccounts.Enabled = true;
                // Hiding the panel leaves the text boxes and check boxes as they are, so they are
                // still read below.
                ToggleControls(false);

                // ValidateStreamName has already read SelectedRows[0] of the account grid, so a
                // selected row exists here.
                var account = Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag as AccountInfo;
                // The URI is the server endpoint, the account prefix, a slash and the name. With
                // prefix p and name cam1 it ends in p/cam1. A null account leaves the prefix
                // empty.
                var info = new StreamInfo
                {
                    Uri = string.Format("{0}{1}/{2}", Client.StreamServerEndpoint(), account?.StreamPrefix, tbxStreamName.Text),
                    Name = tbxStreamName.Text,
                    Enabled = cbxStreamEnabled.Checked,
                    UseMulticast = cbxUseMulticast.Checked,
                    LiveEnabled = cbxStreamLive.Checked,
                    PlaybackEnabled = cbxStreamRecorded.Checked,
                    PtzEnabled = cbxStreamPtz.Checked
                };

                if (SourceModified)
                {
                    // If the dialog returned no Info, a placeholder named after the label text is
                    // used. That text is "None" for a new stream.
                    info.Source = SelectedInfo ?? new Info {Name = lblStreamDataSource.Text};
                    info.Source.SelectedInterface = SelectedIface;
                }

                // The dialog result is cleared so the next add or edit does not reuse a source
                // picked earlier.
                SourceModified = false;
                SelectedInfo = null;
                SelectedIface = null;

                // The service call returns the updated AccountInfo, which is stored in the new
                // row's Tag and in the account row's Tag below.
                var newAccountInfo = Client.AddStream(account?.Id, info, true);

                // The cell order must match the grid's columns: enabled, URI, source name,
                // encoding, multicast, live, playback, PTZ. The edit branch writes the same
                // columns by index 0 through 7.
                var streamConfigRow = new object[]
                {
                info.Enabled,
                info.Uri,
                info.Source.Name,
                Helpers.UppercaseFirst(info.Source.SelectedInterface?.DataEncodingId),
                info.UseMulticast,
                info.LiveEnabled,
                info.PlaybackEnabled,
                info.PtzEnabled
                };

                // Rows.Add returns the index of the new row, and that index is used to reach its
                // cells and Tag.
                var newRow = Global.StreamCtrl.dgvStreams.Rows.Add(streamConfigRow);

                ((TextAndImageCell)Global.StreamCtrl.dgvStreams.Rows[newRow].Cells[1]).Image = StreamControl.GetStatusImage(info);
                // Rows carry the AccountInfo returned by the service, so later
                // GetStreams(account.Id) lookups start from the updated account.
                Global.StreamCtrl.dgvStreams.Rows[newRow].Tag = newAccountInfo;

                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = newAccountInfo;
                // Column 2 of the account grid holds the stream count. It is bumped locally
                // instead of being re-read from the service.
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[2].Value = (int)Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[2].Value + 1;
            }
            else
            {
                // In edit mode the stream grid is already enabled, so only the account grid needs
                // re-enabling after validation passes.
                if (!this.ValidateStreamName(false))
                    return;
                ToggleControls(false);
                Global.AccountCtrl.dgvAccounts.Enabled = true;
                // In edit mode the account comes from the stream row's Tag, not from the account
                // grid.
                var account = Global.StreamCtrl.dgvStreams.SelectedRows[0].Tag as AccountInfo;
                if (account != null)
                {
                    // The edited stream is looked up fresh from the service by the URI still shown
                    // in the row. The copy returned is then changed and sent back through
                    // EditStream.
                    var info = Client.GetStreams(account.Id).FirstOrDefault(s => s.Uri == (string)Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1].Value);
                    if (info != null)
                    {
                        // The URI is rebuilt from the new name. Renaming cam1 to cam2 under prefix
                        // p moves the URI's ending from p/cam1 to p/cam2.
                        info.Uri = string.Format("{0}{1}/{2}", Client.StreamServerEndpoint(), account.StreamPrefix, tbxStreamName.Text);
                        info.Name = tbxStreamName.Text;

                        if (SourceModified)
                        {
                            info.Source = SelectedInfo ?? new Info { Name = lblStreamDataSource.Text };
                            info.Source.SelectedInterface = SelectedIface;

                            // Status entries are keyed by the stream URI's path without its
                            // leading slash. An absolute path of /p/cam1 gives the key p/cam1. The
                            // entry of the URI still shown in the row is dropped only when a new
                            // data source was picked.
                            var oldStreamName = new Uri((string)Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1].Value).AbsolutePath.Substring(1);
                            if (Global.StatusList.ContainsKey(oldStreamName))
                                Global.StatusList.Remove(oldStreamName);
                        }

                        // These reset only when the stream was found. When no stream matches, the
                        // flag and picks stay set until the next AddStream or Cancel.
                        SourceModified = false;
                        SelectedInfo = null;
                        SelectedIface = null;

                        info.Enabled = cbxStreamEnabled.Checked;
                        info.UseMulticast = cbxUseMulticast.Checked;
                        info.LiveEnabled = cbxStreamLive.Checked;
                        info.PlaybackEnabled = cbxStreamRecorded.Checked;
                        info.PtzEnabled = cbxStreamPtz.Checked;

                        // EditStream returns the updated account, which replaces the Tag on both
                        // the stream row and the account row.
                        var newAccountInfo = Client.EditStream(account.Id, info, true);

                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Tag = newAccountInfo;
                        Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = newAccountInfo;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[0].Value = info.Enabled;
                        // Column 1 must be updated to the new URI, because later lookups (edit,
                        // Configure, validation) find the stream by this cell.
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1].Value = info.Uri;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[2].Value = info.Source.Name;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[3].Value = Helpers.UppercaseFirst(info.Source.SelectedInterface?.DataEncodingId);
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[4].Value = info.UseMulticast;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[5].Value = info.LiveEnabled;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[6].Value = info.PlaybackEnabled;
                        Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[7].Value = info.PtzEnabled;

                        ((TextAndImageCell)Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1]).Image = StreamControl.GetStatusImage(info);
                    }
                }

                // The row is deselected so the next selection starts a fresh edit.
                if (Global.StreamCtrl.dgvStreams.SelectedRows.Count > 0)
                    Global.StreamCtrl.dgvStreams.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// Opens the data source dialog for the selected stream, or for a new stream when no row is
        /// selected. On OK, the dialog's picks are stored for Save and shown in the labels.
        /// </summary>
        private void ButtonConfigure_Click(object sender, EventArgs e)
        {
            // In add mode no row is selected, so the dialog receives null.
            StreamInfo existingStream = null;
            if (Global.StreamCtrl.dgvStreams.SelectedRows.Count > 0)
            {
                var account = Global.StreamCtrl.dgvStreams.SelectedRows[0].Tag as AccountInfo;
                if (account != null)
                    existingStream = Client.GetStreams(account.Id).FirstOrDefault(s => s.Uri == (string)Global.StreamCtrl.dgvStreams.SelectedRows[0].Cells[1].Value);
            }

            // The form is disposed when the block ends, so its SelectedInfo and SelectedIface are
            // copied out before that happens.
            using (var SelectDataSrc = new SelectDataSourceForm(existingStream))
            {
                // Cancel or any other non-OK result leaves SourceModified and the earlier picks
                // unchanged.
                if (SelectDataSrc.ShowDialog() != DialogResult.OK)
                    return;

                // Only an OK result marks the source as changed; cancelling keeps any earlier
                // pick.
                SourceModified = true;
                SelectedInfo = SelectDataSrc.SelectedInfo;
                SelectedIface = SelectDataSrc.SelectedIface;
                // Shown as a selected row shows it, before Save stores it.
                lblStreamDataSource.Text = SelectedInfo.Name;
                lblStreamDataInterface.Text = Helpers.UppercaseFirst(SelectedIface?.DataEncodingId);
            }
        }

        private void ButtonUserSave_Click(object sender, EventArgs e)
        {
            // A disabled user grid marks add mode, and an enabled grid means the selected user row
            // is being edited.
            if (Global.StreamCtrl.dgvUsers.Enabled == false)
            {
                // A failed validation returns before the grids are re-enabled, so add mode and the
                // open panel remain for another try.
                if (!this.ValidateUserSettings(true))
                    return;
                Global.StreamCtrl.dgvUsers.Enabled = true;
                Global.AccountCtrl.dgvAccounts.Enabled = true;
                ToggleControls(false);

                var account = Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag as AccountInfo;
                // A null account returns after the panel is hidden and the grids are re-enabled.
                // Nothing is saved, and SelectedPermissions keeps its value until the next AddUser
                // or Cancel.
                if (account == null)
                    return;
                var userInfo = new UserInfo
                {
                    Username = tbxUserName.Text,
                    Password = tbxUserPassword.Text,
                    UseAllStreams = lblUserAssignments.Text == "All Streams",
                    PtzPriority = (int) nudUserPtzPriority.Value,
                    Enabled = cbxUserEnabled.Checked,
                    LiveEnabled = cbxUserLive.Checked,
                    PlaybackEnabled = cbxUserRecorded.Checked,
                    PtzEnabled = cbxUserPtz.Checked,
                    OnvifUserLevel = OnvifPluginInfo.UserLevels.Administrator,
                };

                // Permissions are replaced only when the assignments dialog produced a list;
                // otherwise the user keeps its existing list.
                if (SelectedPermissions != null)
                    userInfo.StreamPermissions = SelectedPermissions;
                // The dialog result is cleared so the next add or edit does not reuse a list
                // picked for this user.
                SelectedPermissions = null;

                // The service returns the updated AccountInfo, which becomes the Tag of the new
                // user row and of the selected account row.
                var newAccountInfo = Client.AddUser(account.Id, userInfo, true);

                // The grid shows "All" or the number of enabled permissions. If no permission list
                // was ever set for the user, this count needs StreamPermissions to be non-null.
                var streamAssignmentString = ((lblUserAssignments.Text == "All Streams") ? "All" : userInfo.StreamPermissions.Count(p => p.Enabled).ToString());

                // The cell order must match the user grid's columns: enabled, username,
                // assignments, PTZ priority, live, playback, PTZ. The edit branch writes cells 0
                // through 6 in the same order.
                var userConfigRow = new object[]
                {
                    userInfo.Enabled,
                    userInfo.Username,
                    streamAssignmentString,
                    userInfo.PtzPriority,
                    userInfo.LiveEnabled,
                    userInfo.PlaybackEnabled,
                    userInfo.PtzEnabled
                };

                var newRow = Global.StreamCtrl.dgvUsers.Rows.Add(userConfigRow);
                Global.StreamCtrl.dgvUsers.Rows[newRow].Tag = newAccountInfo;

                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = newAccountInfo;
                // Column 1 of the account grid holds the user count. It is bumped locally after a
                // successful add.
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[1].Value = (int)Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[1].Value + 1;
            }
            else
            {
                if (!this.ValidateUserSettings(false))
                    return;
                ToggleControls(false);
                Global.AccountCtrl.dgvAccounts.Enabled = true;
                // In edit mode the account comes from the user row's Tag, which the last add or
                // edit set to the service's AccountInfo.
                var account = Global.StreamCtrl.dgvUsers.SelectedRows[0].Tag as AccountInfo;
                if (account != null)
                {
                    // The user is found by the username still shown in column 1. That cell is
                    // updated below, so the next lookup uses the new name.
                    var userInfo = Client.GetUsers(account.Id).FirstOrDefault(s => s.Username == (string)Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[1].Value);
                    if (userInfo != null)
                    {
                        userInfo.Username = tbxUserName.Text;
                        // The stored password is always replaced with the box's content, which
                        // validation has required to be at least 8 characters.
                        userInfo.Password = tbxUserPassword.Text;
                        userInfo.UseAllStreams = lblUserAssignments.Text == "All Streams";
                        // The spinner is limited to 1 through 250 by the designer, so the priority
                        // stays in that range.
                        userInfo.PtzPriority = (int)nudUserPtzPriority.Value;
                        userInfo.Enabled = cbxUserEnabled.Checked;
                        userInfo.LiveEnabled = cbxUserLive.Checked;
                        userInfo.PlaybackEnabled = cbxUserRecorded.Checked;
                        userInfo.PtzEnabled = cbxUserPtz.Checked;

                        if (SelectedPermissions != null)
                            userInfo.StreamPermissions = SelectedPermissions;
                        SelectedPermissions = null;

                        // The changed copy is sent back to the service, and the returned
                        // AccountInfo replaces the Tags on the user row and the account row.
                        var newAccountInfo = Client.EditUser(account.Id, userInfo, true);

                        var streamAssignmentString = ((lblUserAssignments.Text == "All Streams") ? "All" : userInfo.StreamPermissions.Count(p => p.Enabled).ToString());

                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Tag = newAccountInfo;
                        Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = newAccountInfo;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[0].Value = userInfo.Enabled;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[1].Value = userInfo.Username;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[2].Value = streamAssignmentString;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[3].Value = userInfo.PtzPriority;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[4].Value = userInfo.LiveEnabled;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[5].Value = userInfo.PlaybackEnabled;
                        Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[6].Value = userInfo.PtzEnabled;
                    }
                }

                // Deselecting the row leaves no user marked for editing once the panel is hidden.
                if (Global.StreamCtrl.dgvUsers.SelectedRows.Count > 0)
                    Global.StreamCtrl.dgvUsers.SelectedRows[0].Selected = false;
            }
        }

        private void ButtonUserCancel_Click(object sender, EventArgs e)
        {
            // Dropping the pending list stops it from being applied to the next user that is
            // saved.
            SelectedPermissions = null;
            // Re-enabling the user grid ends add mode, because user Save tests this grid's Enabled
            // flag.
            Global.StreamCtrl.dgvUsers.Enabled = true;
            Global.AccountCtrl.dgvAccounts.Enabled = true;

            if (Global.StreamCtrl.dgvUsers.SelectedRows.Count > 0)
                Global.StreamCtrl.dgvUsers.SelectedRows[0].Selected = false;

            ToggleControls(false);
        }

        private void btnUserShowPassword_Click(object sender, EventArgs e)
        {
            // The icon is chosen from the state before the toggle. A masked box switches to the
            // hide icon as it is unmasked.
            btnUserShowPassword.Image = tbxUserPassword.UseSystemPasswordChar ? Resources.hideeyeLight : Resources.eyeLight;
            tbxUserPassword.UseSystemPasswordChar = !tbxUserPassword.UseSystemPasswordChar;
        }

        private void btnUserAssignments_Click(object sender, EventArgs e)
        {
            List<StreamPermission> existingPermissions = null;
            // An enabled user grid means an existing user is being edited, so that user's
            // permissions seed the dialog. In add mode the dialog starts with null.
            if (Global.StreamCtrl.dgvUsers.Enabled)
            {
                // This reads SelectedRows[0] without a count check, so a user row must be selected
                // while the grid is enabled.
                var account = Global.StreamCtrl.dgvUsers.SelectedRows[0].Tag as AccountInfo;
                if (account != null)
                {
                    var existingUser = Client.GetUsers(account.Id).FirstOrDefault(s => s.Username == (string)Global.StreamCtrl.dgvUsers.SelectedRows[0].Cells[1].Value);
                    if(existingUser != null)
                        existingPermissions = existingUser.StreamPermissions;
                }
            }

            // The dialog receives the user's current list in edit mode, or null in add mode. The
            // form is disposed when the block ends.
            using (var form = new StreamPermissionsForm(existingPermissions))
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                // A dialog closed with OK but no list keeps any earlier selection.
                if (form.SelectedPermissions != null)
                {
                    SelectedPermissions = form.SelectedPermissions;
                }
            }
        }

        #region Designer
        /// <summary>
        /// The components container is disposed only on an explicit dispose and when it exists. The
        /// base call then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both panels at the same place and size inside the 306x459 control and wires every
        /// button and the stream border label to its handler. Layout is suspended while the
        /// properties are set, and BeginInit and EndInit bracket the NumericUpDown so its range and
        /// value are applied together. The top-level controls are added in this order: hint, user
        /// panel, stream panel. Because earlier entries in Controls sit higher in z-order, the hint
        /// draws above both panels.
        /// </summary>
        private void InitializeComponent()
        {
            pnlStreamConfig = new Panel();
            cbxUseMulticast = new CheckBox();
            cbxStreamEnabled = new CheckBox();
            lblStreamTitle = new Label();
            btnStreamCancel = new Button();
            cbxStreamLive = new CheckBox();
            lblStreamBorder = new Label();
            cbxStreamPtz = new CheckBox();
            lblStreamPermissions = new Label();
            lblStreamName = new Label();
            lblStreamEndpoint = new Label();
            cbxStreamRecorded = new CheckBox();
            btnStreamSave = new Button();
            lblStreamDataSourceTitle = new Label();
            tbxStreamName = new TextBox();
            lblStreamDataSource = new Label();
            lblStreamEndpointName = new Label();
            btnStreamConfigure = new Button();
            lblHint = new Label();
            pnlUserConfig = new Panel();
            lblUserAssignments = new Label();
            btnUserAssignments = new Button();
            lblUserAssignedStreams = new Label();
            lblUserPtzPriority = new Label();
            nudUserPtzPriority = new NumericUpDown();
            btnUserShowPassword = new TitleBarControl.NoFocusButton();
            lblUserPassword = new Label();
            tbxUserPassword = new TextBox();
            lblUserNameText = new Label();
            tbxUserName = new TextBox();
            cbxUserEnabled = new CheckBox();
            lblUserTitle = new Label();
            btnUserCancel = new Button();
            cbxUserLive = new CheckBox();
            lblUserBorder = new Label();
            cbxUserPtz = new CheckBox();
            lblUserPermissions = new Label();
            lblUserName = new Label();
            cbxUserRecorded = new CheckBox();
            btnUserSave = new Button();
            lblStreamDataInterface = new Label();
            pnlStreamConfig.SuspendLayout();
            pnlUserConfig.SuspendLayout();
            ((ISupportInitialize)nudUserPtzPriority).BeginInit();
            SuspendLayout();

            // pnlStreamConfig
            pnlStreamConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlStreamConfig.BackColor = Color.FromArgb(51, 51, 51);
            pnlStreamConfig.Controls.Add(lblStreamDataInterface);
            pnlStreamConfig.Controls.Add(cbxUseMulticast);
            pnlStreamConfig.Controls.Add(cbxStreamEnabled);
            pnlStreamConfig.Controls.Add(lblStreamTitle);
            pnlStreamConfig.Controls.Add(btnStreamCancel);
            pnlStreamConfig.Controls.Add(cbxStreamLive);
            pnlStreamConfig.Controls.Add(lblStreamBorder);
            pnlStreamConfig.Controls.Add(cbxStreamPtz);
            pnlStreamConfig.Controls.Add(lblStreamPermissions);
            pnlStreamConfig.Controls.Add(lblStreamName);
            pnlStreamConfig.Controls.Add(lblStreamEndpoint);
            pnlStreamConfig.Controls.Add(cbxStreamRecorded);
            pnlStreamConfig.Controls.Add(btnStreamSave);
            pnlStreamConfig.Controls.Add(lblStreamDataSourceTitle);
            pnlStreamConfig.Controls.Add(tbxStreamName);
            pnlStreamConfig.Controls.Add(lblStreamDataSource);
            pnlStreamConfig.Controls.Add(lblStreamEndpointName);
            pnlStreamConfig.Controls.Add(btnStreamConfigure);
            pnlStreamConfig.Location = new Point(5, 5);
            pnlStreamConfig.Margin = new Padding(0);
            pnlStreamConfig.Name = "pnlStreamConfig";
            pnlStreamConfig.Size = new Size(296, 449);
            pnlStreamConfig.TabIndex = 28;

            // cbxUseMulticast
            cbxUseMulticast.AutoSize = true;
            cbxUseMulticast.Font = new Font("Segoe UI", 9F);
            cbxUseMulticast.ForeColor = Color.FromArgb(170, 170, 170);
            cbxUseMulticast.Location = new Point(6, 143);
            cbxUseMulticast.Name = "cbxUseMulticast";
            cbxUseMulticast.Size = new Size(75, 19);
            cbxUseMulticast.TabIndex = 28;
            cbxUseMulticast.Text = "Multicast";
            cbxUseMulticast.UseVisualStyleBackColor = true;

            // cbxStreamEnabled
            cbxStreamEnabled.AutoSize = true;
            cbxStreamEnabled.Font = new Font("Segoe UI", 9F);
            cbxStreamEnabled.ForeColor = Color.FromArgb(170, 170, 170);
            cbxStreamEnabled.Location = new Point(6, 278);
            cbxStreamEnabled.Name = "cbxStreamEnabled";
            cbxStreamEnabled.Size = new Size(68, 19);
            cbxStreamEnabled.TabIndex = 27;
            cbxStreamEnabled.Text = "Enabled";
            cbxStreamEnabled.UseVisualStyleBackColor = true;

            // lblStreamTitle
            lblStreamTitle.AutoSize = true;
            lblStreamTitle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStreamTitle.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamTitle.Location = new Point(1, 6);
            lblStreamTitle.Name = "lblStreamTitle";
            lblStreamTitle.Size = new Size(182, 19);
            lblStreamTitle.TabIndex = 0;
            lblStreamTitle.Text = "Stream Configuration for:";

            // btnStreamCancel
            btnStreamCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnStreamCancel.BackColor = Color.FromArgb(51, 51, 51);
            btnStreamCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnStreamCancel.FlatStyle = FlatStyle.Flat;
            btnStreamCancel.ForeColor = Color.FromArgb(170, 170, 170);
            btnStreamCancel.Location = new Point(186, 410);
            btnStreamCancel.Name = "btnStreamCancel";
            btnStreamCancel.Size = new Size(50, 23);
            btnStreamCancel.TabIndex = 6;
            btnStreamCancel.Text = "Cancel";
            btnStreamCancel.UseVisualStyleBackColor = false;
            btnStreamCancel.Click += ButtonStreamCancel_Click;

            // cbxStreamLive
            cbxStreamLive.AutoSize = true;
            cbxStreamLive.Font = new Font("Segoe UI", 9F);
            cbxStreamLive.ForeColor = Color.FromArgb(170, 170, 170);
            cbxStreamLive.Location = new Point(6, 311);
            cbxStreamLive.Name = "cbxStreamLive";
            cbxStreamLive.Size = new Size(111, 19);
            cbxStreamLive.TabIndex = 3;
            cbxStreamLive.Text = "View Live Media";
            cbxStreamLive.UseVisualStyleBackColor = true;

            // lblStreamBorder
            lblStreamBorder.Location = new Point(4, 53);
            lblStreamBorder.Name = "lblStreamBorder";
            lblStreamBorder.Size = new Size(270, 2);
            lblStreamBorder.TabIndex = 26;
            lblStreamBorder.Paint += BorderLabel_Paint;

            // cbxStreamPtz
            cbxStreamPtz.AutoSize = true;
            cbxStreamPtz.Font = new Font("Segoe UI", 9F);
            cbxStreamPtz.ForeColor = Color.FromArgb(170, 170, 170);
            cbxStreamPtz.Location = new Point(6, 377);
            cbxStreamPtz.Name = "cbxStreamPtz";
            cbxStreamPtz.Size = new Size(69, 19);
            cbxStreamPtz.TabIndex = 2;
            cbxStreamPtz.Text = "Use PTZ";
            cbxStreamPtz.UseVisualStyleBackColor = true;

            // lblStreamPermissions
            lblStreamPermissions.AutoSize = true;
            lblStreamPermissions.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStreamPermissions.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamPermissions.Location = new Point(3, 244);
            lblStreamPermissions.Name = "lblStreamPermissions";
            lblStreamPermissions.Size = new Size(88, 19);
            lblStreamPermissions.TabIndex = 4;
            lblStreamPermissions.Text = "Permissions";

            // lblStreamName
            lblStreamName.AutoSize = true;
            lblStreamName.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStreamName.ForeColor = Color.FromArgb(53, 184, 232);
            lblStreamName.Location = new Point(1, 27);
            lblStreamName.Name = "lblStreamName";
            lblStreamName.Size = new Size(40, 19);
            lblStreamName.TabIndex = 1;
            lblStreamName.Text = "TEST";

            // lblStreamEndpoint
            lblStreamEndpoint.AutoSize = true;
            lblStreamEndpoint.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStreamEndpoint.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamEndpoint.Location = new Point(3, 72);
            lblStreamEndpoint.Name = "lblStreamEndpoint";
            lblStreamEndpoint.Size = new Size(68, 19);
            lblStreamEndpoint.TabIndex = 25;
            lblStreamEndpoint.Text = "Endpoint";

            // cbxStreamRecorded
            cbxStreamRecorded.AutoSize = true;
            cbxStreamRecorded.Font = new Font("Segoe UI", 9F);
            cbxStreamRecorded.ForeColor = Color.FromArgb(170, 170, 170);
            cbxStreamRecorded.Location = new Point(6, 344);
            cbxStreamRecorded.Name = "cbxStreamRecorded";
            cbxStreamRecorded.Size = new Size(140, 19);
            cbxStreamRecorded.TabIndex = 4;
            cbxStreamRecorded.Text = "View Recorded Media";
            cbxStreamRecorded.UseVisualStyleBackColor = true;

            // btnStreamSave
            btnStreamSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnStreamSave.BackColor = Color.FromArgb(51, 51, 51);
            btnStreamSave.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnStreamSave.FlatStyle = FlatStyle.Flat;
            btnStreamSave.ForeColor = Color.FromArgb(170, 170, 170);
            btnStreamSave.Location = new Point(242, 410);
            btnStreamSave.Name = "btnStreamSave";
            btnStreamSave.Size = new Size(50, 23);
            btnStreamSave.TabIndex = 5;
            btnStreamSave.Text = "Save";
            btnStreamSave.UseVisualStyleBackColor = false;
            btnStreamSave.Click += ButtonStreamSave_Click;

            // lblStreamDataSourceTitle
            lblStreamDataSourceTitle.AutoSize = true;
            lblStreamDataSourceTitle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStreamDataSourceTitle.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamDataSourceTitle.Location = new Point(2, 167);
            lblStreamDataSourceTitle.Name = "lblStreamDataSourceTitle";
            lblStreamDataSourceTitle.Size = new Size(90, 19);
            lblStreamDataSourceTitle.TabIndex = 6;
            lblStreamDataSourceTitle.Text = "Data Source";

            // tbxStreamName
            tbxStreamName.BackColor = Color.FromArgb(37, 37, 37);
            tbxStreamName.BorderStyle = BorderStyle.FixedSingle;
            tbxStreamName.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbxStreamName.ForeColor = Color.FromArgb(200, 200, 200);
            tbxStreamName.Location = new Point(6, 115);
            tbxStreamName.Name = "tbxStreamName";
            tbxStreamName.Size = new Size(268, 20);
            tbxStreamName.TabIndex = 0;

            // lblStreamDataSource
            lblStreamDataSource.Font = new Font("Segoe UI", 9F);
            lblStreamDataSource.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamDataSource.Location = new Point(3, 195);
            lblStreamDataSource.Name = "lblStreamDataSource";
            lblStreamDataSource.Size = new Size(215, 19);
            lblStreamDataSource.TabIndex = 7;
            lblStreamDataSource.Text = "TEST";

            // lblStreamEndpointName
            lblStreamEndpointName.AutoSize = true;
            lblStreamEndpointName.Font = new Font("Segoe UI", 9F);
            lblStreamEndpointName.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamEndpointName.Location = new Point(2, 96);
            lblStreamEndpointName.Name = "lblStreamEndpointName";
            lblStreamEndpointName.Size = new Size(39, 15);
            lblStreamEndpointName.TabIndex = 21;
            lblStreamEndpointName.Text = "Name";

            // btnStreamConfigure
            btnStreamConfigure.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnStreamConfigure.BackColor = Color.FromArgb(51, 51, 51);
            btnStreamConfigure.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnStreamConfigure.FlatStyle = FlatStyle.Flat;
            btnStreamConfigure.ForeColor = Color.FromArgb(170, 170, 170);
            btnStreamConfigure.Location = new Point(229, 195);
            btnStreamConfigure.Name = "btnStreamConfigure";
            btnStreamConfigure.Size = new Size(63, 23);
            btnStreamConfigure.TabIndex = 1;
            btnStreamConfigure.Text = "Configure";
            btnStreamConfigure.UseVisualStyleBackColor = false;
            btnStreamConfigure.Click += ButtonConfigure_Click;

            // lblHint
            lblHint.Anchor = AnchorStyles.None;
            lblHint.AutoSize = true;
            lblHint.BackColor = Color.FromArgb(51, 51, 51);
            lblHint.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            lblHint.ForeColor = Color.FromArgb(70, 70, 70);
            lblHint.Location = new Point(84, 219);
            lblHint.Name = "lblHint";
            lblHint.Size = new Size(127, 21);
            lblHint.TabIndex = 1;
            lblHint.Text = "Select a Stream";

            // pnlUserConfig
            pnlUserConfig.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlUserConfig.BackColor = Color.FromArgb(51, 51, 51);
            pnlUserConfig.Controls.Add(lblUserAssignments);
            pnlUserConfig.Controls.Add(btnUserAssignments);
            pnlUserConfig.Controls.Add(lblUserAssignedStreams);
            pnlUserConfig.Controls.Add(lblUserPtzPriority);
            pnlUserConfig.Controls.Add(nudUserPtzPriority);
            pnlUserConfig.Controls.Add(btnUserShowPassword);
            pnlUserConfig.Controls.Add(lblUserPassword);
            pnlUserConfig.Controls.Add(tbxUserPassword);
            pnlUserConfig.Controls.Add(lblUserNameText);
            pnlUserConfig.Controls.Add(tbxUserName);
            pnlUserConfig.Controls.Add(cbxUserEnabled);
            pnlUserConfig.Controls.Add(lblUserTitle);
            pnlUserConfig.Controls.Add(btnUserCancel);
            pnlUserConfig.Controls.Add(cbxUserLive);
            pnlUserConfig.Controls.Add(lblUserBorder);
            pnlUserConfig.Controls.Add(cbxUserPtz);
            pnlUserConfig.Controls.Add(lblUserPermissions);
            pnlUserConfig.Controls.Add(lblUserName);
            pnlUserConfig.Controls.Add(cbxUserRecorded);
            pnlUserConfig.Controls.Add(btnUserSave);
            pnlUserConfig.Location = new Point(5, 5);
            pnlUserConfig.Margin = new Padding(0);
            pnlUserConfig.Name = "pnlUserConfig";
            pnlUserConfig.Size = new Size(296, 449);
            pnlUserConfig.TabIndex = 29;
            pnlUserConfig.Visible = false;

            // lblUserAssignments
            lblUserAssignments.AutoSize = true;
            lblUserAssignments.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserAssignments.Location = new Point(2, 182);
            lblUserAssignments.Name = "lblUserAssignments";
            lblUserAssignments.Size = new Size(59, 13);
            lblUserAssignments.TabIndex = 61;
            lblUserAssignments.Text = "All Streams";

            // btnUserAssignments
            btnUserAssignments.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUserAssignments.BackColor = Color.FromArgb(51, 51, 51);
            btnUserAssignments.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnUserAssignments.FlatStyle = FlatStyle.Flat;
            btnUserAssignments.ForeColor = Color.FromArgb(170, 170, 170);
            btnUserAssignments.Location = new Point(229, 177);
            btnUserAssignments.Name = "btnUserAssignments";
            btnUserAssignments.Size = new Size(63, 23);
            btnUserAssignments.TabIndex = 60;
            btnUserAssignments.Text = "Configure";
            btnUserAssignments.UseVisualStyleBackColor = false;
            btnUserAssignments.Click += btnUserAssignments_Click;

            // lblUserAssignedStreams
            lblUserAssignedStreams.AutoSize = true;
            lblUserAssignedStreams.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblUserAssignedStreams.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserAssignedStreams.Location = new Point(1, 151);
            lblUserAssignedStreams.Name = "lblUserAssignedStreams";
            lblUserAssignedStreams.Size = new Size(127, 19);
            lblUserAssignedStreams.TabIndex = 59;
            lblUserAssignedStreams.Text = "Assigned Streams";

            // lblUserPtzPriority
            lblUserPtzPriority.AutoSize = true;
            lblUserPtzPriority.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblUserPtzPriority.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserPtzPriority.Location = new Point(1, 358);
            lblUserPtzPriority.Name = "lblUserPtzPriority";
            lblUserPtzPriority.Size = new Size(90, 19);
            lblUserPtzPriority.TabIndex = 58;
            lblUserPtzPriority.Text = "PTZ Priority";

            // nudUserPtzPriority
            nudUserPtzPriority.BackColor = Color.FromArgb(37, 37, 37);
            nudUserPtzPriority.ForeColor = Color.FromArgb(200, 200, 200);
            nudUserPtzPriority.Location = new Point(6, 380);
            nudUserPtzPriority.Maximum = 250;
            nudUserPtzPriority.Minimum = 1;
            nudUserPtzPriority.Name = "nudUserPtzPriority";
            nudUserPtzPriority.Size = new Size(107, 20);
            nudUserPtzPriority.TabIndex = 57;
            nudUserPtzPriority.Value = 1;

            // btnUserShowPassword
            btnUserShowPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUserShowPassword.BackColor = Color.Transparent;
            btnUserShowPassword.BackgroundImageLayout = ImageLayout.Zoom;
            btnUserShowPassword.FlatAppearance.BorderSize = 0;
            btnUserShowPassword.FlatStyle = FlatStyle.Flat;
            btnUserShowPassword.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnUserShowPassword.ForeColor = Color.Transparent;
            btnUserShowPassword.Image = Resources.eyeLight;
            btnUserShowPassword.Location = new Point(259, 123);
            btnUserShowPassword.Margin = new Padding(3, 0, 3, 0);
            btnUserShowPassword.Name = "btnUserShowPassword";
            btnUserShowPassword.Size = new Size(24, 24);
            btnUserShowPassword.TabIndex = 56;
            btnUserShowPassword.UseVisualStyleBackColor = false;
            btnUserShowPassword.Click += btnUserShowPassword_Click;

            // lblUserPassword
            lblUserPassword.AutoSize = true;
            lblUserPassword.Font = new Font("Segoe UI", 9F);
            lblUserPassword.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserPassword.Location = new Point(2, 106);
            lblUserPassword.Name = "lblUserPassword";
            lblUserPassword.Size = new Size(57, 15);
            lblUserPassword.TabIndex = 31;
            lblUserPassword.Text = "Password";

            // tbxUserPassword
            tbxUserPassword.BackColor = Color.FromArgb(37, 37, 37);
            tbxUserPassword.BorderStyle = BorderStyle.FixedSingle;
            tbxUserPassword.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbxUserPassword.ForeColor = Color.FromArgb(200, 200, 200);
            tbxUserPassword.Location = new Point(6, 125);
            tbxUserPassword.Name = "tbxUserPassword";
            tbxUserPassword.Size = new Size(247, 20);
            tbxUserPassword.TabIndex = 30;
            tbxUserPassword.UseSystemPasswordChar = true;

            // lblUserNameText
            lblUserNameText.AutoSize = true;
            lblUserNameText.Font = new Font("Segoe UI", 9F);
            lblUserNameText.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserNameText.Location = new Point(2, 57);
            lblUserNameText.Name = "lblUserNameText";
            lblUserNameText.Size = new Size(60, 15);
            lblUserNameText.TabIndex = 29;
            lblUserNameText.Text = "Username";

            // tbxUserName
            tbxUserName.BackColor = Color.FromArgb(37, 37, 37);
            tbxUserName.BorderStyle = BorderStyle.FixedSingle;
            tbxUserName.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tbxUserName.ForeColor = Color.FromArgb(200, 200, 200);
            tbxUserName.Location = new Point(6, 75);
            tbxUserName.Name = "tbxUserName";
            tbxUserName.Size = new Size(247, 20);
            tbxUserName.TabIndex = 28;

            // cbxUserEnabled
            cbxUserEnabled.AutoSize = true;
            cbxUserEnabled.Font = new Font("Segoe UI", 9F);
            cbxUserEnabled.ForeColor = Color.FromArgb(170, 170, 170);
            cbxUserEnabled.Location = new Point(7, 233);
            cbxUserEnabled.Name = "cbxUserEnabled";
            cbxUserEnabled.Size = new Size(68, 19);
            cbxUserEnabled.TabIndex = 27;
            cbxUserEnabled.Text = "Enabled";
            cbxUserEnabled.UseVisualStyleBackColor = true;

            // lblUserTitle
            lblUserTitle.AutoSize = true;
            lblUserTitle.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblUserTitle.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserTitle.Location = new Point(1, 6);
            lblUserTitle.Name = "lblUserTitle";
            lblUserTitle.Size = new Size(164, 19);
            lblUserTitle.TabIndex = 0;
            lblUserTitle.Text = "User Configuration for:";

            // btnUserCancel
            btnUserCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUserCancel.BackColor = Color.FromArgb(51, 51, 51);
            btnUserCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnUserCancel.FlatStyle = FlatStyle.Flat;
            btnUserCancel.ForeColor = Color.FromArgb(170, 170, 170);
            btnUserCancel.Location = new Point(186, 410);
            btnUserCancel.Name = "btnUserCancel";
            btnUserCancel.Size = new Size(50, 23);
            btnUserCancel.TabIndex = 6;
            btnUserCancel.Text = "Cancel";
            btnUserCancel.UseVisualStyleBackColor = false;
            btnUserCancel.Click += ButtonUserCancel_Click;

            // cbxUserLive
            cbxUserLive.AutoSize = true;
            cbxUserLive.Font = new Font("Segoe UI", 9F);
            cbxUserLive.ForeColor = Color.FromArgb(170, 170, 170);
            cbxUserLive.Location = new Point(7, 266);
            cbxUserLive.Name = "cbxUserLive";
            cbxUserLive.Size = new Size(111, 19);
            cbxUserLive.TabIndex = 3;
            cbxUserLive.Text = "View Live Media";
            cbxUserLive.UseVisualStyleBackColor = true;

            // lblUserBorder
            lblUserBorder.Location = new Point(4, 53);
            lblUserBorder.Name = "lblUserBorder";
            lblUserBorder.Size = new Size(270, 2);
            lblUserBorder.TabIndex = 26;

            // cbxUserPtz
            cbxUserPtz.AutoSize = true;
            cbxUserPtz.Font = new Font("Segoe UI", 9F);
            cbxUserPtz.ForeColor = Color.FromArgb(170, 170, 170);
            cbxUserPtz.Location = new Point(7, 332);
            cbxUserPtz.Name = "cbxUserPtz";
            cbxUserPtz.Size = new Size(69, 19);
            cbxUserPtz.TabIndex = 2;
            cbxUserPtz.Text = "Use PTZ";
            cbxUserPtz.UseVisualStyleBackColor = true;

            // lblUserPermissions
            lblUserPermissions.AutoSize = true;
            lblUserPermissions.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblUserPermissions.ForeColor = Color.FromArgb(170, 170, 170);
            lblUserPermissions.Location = new Point(1, 211);
            lblUserPermissions.Name = "lblUserPermissions";
            lblUserPermissions.Size = new Size(88, 19);
            lblUserPermissions.TabIndex = 4;
            lblUserPermissions.Text = "Permissions";

            // lblUserName
            lblUserName.AutoSize = true;
            lblUserName.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblUserName.ForeColor = Color.FromArgb(53, 184, 232);
            lblUserName.Location = new Point(1, 27);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(40, 19);
            lblUserName.TabIndex = 1;
            lblUserName.Text = "TEST";

            // cbxUserRecorded
            cbxUserRecorded.AutoSize = true;
            cbxUserRecorded.Font = new Font("Segoe UI", 9F);
            cbxUserRecorded.ForeColor = Color.FromArgb(170, 170, 170);
            cbxUserRecorded.Location = new Point(7, 299);
            cbxUserRecorded.Name = "cbxUserRecorded";
            cbxUserRecorded.Size = new Size(140, 19);
            cbxUserRecorded.TabIndex = 4;
            cbxUserRecorded.Text = "View Recorded Media";
            cbxUserRecorded.UseVisualStyleBackColor = true;

            // btnUserSave
            btnUserSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnUserSave.BackColor = Color.FromArgb(51, 51, 51);
            btnUserSave.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            btnUserSave.FlatStyle = FlatStyle.Flat;
            btnUserSave.ForeColor = Color.FromArgb(170, 170, 170);
            btnUserSave.Location = new Point(242, 410);
            btnUserSave.Name = "btnUserSave";
            btnUserSave.Size = new Size(50, 23);
            btnUserSave.TabIndex = 5;
            btnUserSave.Text = "Save";
            btnUserSave.UseVisualStyleBackColor = false;
            btnUserSave.Click += ButtonUserSave_Click;

            // lblStreamDataInterface
            lblStreamDataInterface.Font = new Font("Segoe UI", 9F);
            lblStreamDataInterface.ForeColor = Color.FromArgb(170, 170, 170);
            lblStreamDataInterface.Location = new Point(4, 219);
            lblStreamDataInterface.Name = "lblStreamDataInterface";
            lblStreamDataInterface.Size = new Size(215, 19);
            lblStreamDataInterface.TabIndex = 29;
            lblStreamDataInterface.Text = "TEST";

            // StreamSettingsControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(68, 68, 68);
            Controls.Add(lblHint);
            Controls.Add(pnlUserConfig);
            Controls.Add(pnlStreamConfig);
            Margin = new Padding(0);
            Name = "StreamSettingsControl";
            Size = new Size(306, 459);
            pnlStreamConfig.ResumeLayout(false);
            pnlStreamConfig.PerformLayout();
            pnlUserConfig.ResumeLayout(false);
            pnlUserConfig.PerformLayout();
            ((ISupportInitialize)nudUserPtzPriority).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
