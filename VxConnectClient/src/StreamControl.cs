/*
 * Shows the streams or the users of the account selected in the account grid, one grid per tab,
 * and edits them through Client calls. Changing tabs clears and refills the visible grid from the
 * selected account row's Tag, and every row's Tag holds that AccountInfo so the click handlers
 * know which account to call. A click on a row's first column toggles Enabled and saves it, a
 * click on its last column deletes it after a prompt, and any other click copies the row's values
 * into the editors on Global.SettingsCtrl. Status codes arrive through UpdateStreamStatus, which
 * records them in Global.StatusList and swaps the matching row's icon; GetStatusImage reads the
 * same list when rows are built.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VxConnect.Config;
using VxConnect.Framework;

namespace VxConnect.Client
{
    public partial class StreamControl : UserControl
    {
        /// <summary>
        /// These static images are assigned by the constructor, so until a StreamControl has been
        /// constructed they are null and GetStatusImage returns null.
        /// </summary>
        public static Image LoadingImage;
        public static Image OnlineImage;
        public static Image OfflineImage;
        public static Image UnknownImage;
        public static Image UnlicensedImage;
        public static Image ExpiredLicensedImage;

        /// <summary>
        /// Built over dgvStreams in the constructor and exposed read-only to other code.
        /// </summary>
        public DataGridViewImageAnimator DataGridImageAnimator { get; }

        /// <summary>
        /// Column and row of the last dgvStreams cell the pointer entered, or -1 when none;
        /// CellMouseEnter uses them to ignore repeated events for the same cell and CellMouseLeave
        /// resets them.
        /// </summary>
        private int _cellColumnIndex = -1;
        private int _cellRowIndex = -1;

        public StreamControl()
        {
            InitializeComponent();

            // Handlers below reach the grids through Global.StreamCtrl, so it must point at this
            // instance before any of them run.
            Global.StreamCtrl = this;
            lblHint.Visible = true;

            // Must follow InitializeComponent, which creates dgvStreams.
            DataGridImageAnimator = new DataGridViewImageAnimator(dgvStreams);

            LoadingImage = Properties.Resources.spinner;
            OnlineImage = Properties.Resources.online;
            OfflineImage = Properties.Resources.offline;
            UnlicensedImage = Properties.Resources.lockedKey;
            ExpiredLicensedImage = Properties.Resources.locked;
            UnknownImage = Properties.Resources.unknown;
        }

        /// <summary>
        /// Picks the icon in a fixed order: a source named "None" gives UnknownImage; the stream's
        /// own LicenseExpired flag wins over any recorded status; a recorded GraceSuccess gives the
        /// key icon, a recorded LicenseExpired the lock, and Success or any other code online or
        /// offline; with no recorded status the spinner is kept.
        /// </summary>
        public static Image GetStatusImage(StreamInfo stream)
        {
            if (stream.Source.Name == "None")
            {
                return UnknownImage;
            }

            var key = new Uri(stream.Uri).AbsolutePath.Substring(1);
            var isRegistered = Global.StatusList.ContainsKey(key);

            var statusImage = LoadingImage;
            if (stream.LicenseExpired)
            {
                statusImage = ExpiredLicensedImage;
            }
            else if (isRegistered)
            {
                if (Global.StatusList[key] == StatusCodes.GraceSuccess)
                {
                    statusImage = UnlicensedImage;
                }
                else if (Global.StatusList[key] == StatusCodes.LicenseExpired)
                {
                    statusImage = ExpiredLicensedImage;
                }
                else
                {
                    // StatusCodes.Success means online. Any other code besides GraceSuccess and
                    // LicenseExpired shows as offline.
                    statusImage = Global.StatusList[key] == StatusCodes.Success ?
                        OnlineImage : OfflineImage;
                }
            }

            return statusImage;
        }

        /// <summary>
        /// Exceptions, including an invalid Uri in a row, are logged and not rethrown, so a bad row
        /// ends the update without reaching the caller.
        /// </summary>
        public void UpdateStreamStatus(StatusCodes code, string endpoint, DateTime? expireTime)
        {
            try
            {
                // The code is stored before the empty-grid check, so rows added later by the tab
                // handler still pick it up through GetStatusImage.
                Global.StatusList[endpoint] = code;

                if (dgvStreams.Rows.Count == 0)
                {
                    return;
                }

                foreach (DataGridViewRow row in dgvStreams.Rows)
                {
                    // Column 1 holds the stream Uri; its path minus the leading slash is compared
                    // with endpoint, e.g. "/cam1" matches "cam1".
                    if (new Uri(row.Cells[1].Value.ToString()).AbsolutePath.Substring(1) != endpoint)
                    {
                        continue;
                    }

                    // A matching row whose cell is not a TextAndImageCell ends the whole update,
                    // not just this row.
                    if (!(row.Cells[1] is TextAndImageCell cell))
                    {
                        return;
                    }

                    Image newStatus;

                    switch (code)
                    {
                        case StatusCodes.LicenseExpired:
                            newStatus = ExpiredLicensedImage;
                            cell.ToolTipText = "The license on the system that hosts this stream has expired.";
                            break;

                        case StatusCodes.GraceSuccess:
                            newStatus = UnlicensedImage;
                            cell.ToolTipText = "The license grace period is active for this stream.";
                            // The expiry is shown in local time, giving "...active for this
                            // stream. It will expire on <short date> at <short time>."
                            if (expireTime.HasValue)
                            {
                                cell.ToolTipText += $" It will expire on {expireTime.Value.ToLocalTime().ToShortDateString()} " +
                                    $"at {expireTime.Value.ToLocalTime().ToShortTimeString()}.";
                            }
                            break;

                        default:
                            newStatus = code == StatusCodes.Success ? OnlineImage : OfflineImage;
                            cell.ToolTipText = null;
                            break;
                    }

                    // The tooltip has already been updated; an unchanged image only skips the
                    // repaint, the trace log and the rest of the scan.
                    if (cell.Image == newStatus)
                    {
                        return;
                    }

                    cell.Image = newStatus;

                    // Queues the repaint through the grid's message loop instead of painting
                    // inline.
                    dgvStreams.BeginInvoke(new MethodInvoker(() => dgvStreams.Refresh()));

                    MainWindow.Log.Trace("Stream Status Update: " + code + " - " + endpoint);

                    // Only the first row with a matching key is updated.
                    break;
                }
            }
            catch (Exception ex)
            {
                MainWindow.Log.Error("Error Setting Stream Status: " + ex.Message);
            }
        }

        /// <summary>
        /// Shared by both grids; on every row paint it restyles checkbox cells as flat and black
        /// and marks cells read-only.
        /// </summary>
        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            var grid = (DataGridView)sender;

            if (grid == null)
            {
                return;
            }

            // The range covers indices 4 to 7 on the users grid (Live, Rec., PTZ and the remove
            // image, which is not a checkbox so only becomes read-only) and 3 to 7 on the streams
            // grid (Interface through PTZ). The grid is told apart by its Name.
            var startIndex = grid.Name == "dgvUsers" ? 4 : 3;
            for (var i = startIndex; i < 8; i++)
            {
                var cell = grid.Rows[e.RowIndex].Cells[i];

                if (cell is DataGridViewCheckBoxCell checkbox)
                {
                    checkbox.Style.ForeColor = Color.Black;
                    checkbox.Style.SelectionForeColor = Color.Black;
                    checkbox.FlatStyle = FlatStyle.Flat;
                }

                cell.ReadOnly = true;
            }
        }

        private void dgvStreams_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var gridView = (DataGridView)sender;

            // The Uri in column 1 is parsed before any column check, so an unparsable value throws
            // on any click in that row.
            var uri = gridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            var streamUri = new Uri(uri);

            // Column 0 is Enabled. The stream is looked up by Uri in the account on the row's Tag,
            // its Enabled set to the inverse of the cell, and the account returned by EditStream
            // replaces both this row's Tag and the selected account row's Tag.
            if (e.ColumnIndex == 0)
            {
                gridView.Rows[e.RowIndex].Selected = false;

                if (gridView.Rows[e.RowIndex].Tag is AccountInfo accountInfo)
                {
                    var stream = Client.GetStreams(accountInfo.Id).FirstOrDefault(s => s.Uri == uri);
                    if (stream != null)
                    {
                        stream.Enabled = !(bool)gridView.Rows[e.RowIndex].Cells[0].Value;
                        var updatedAccount = Client.EditStream(accountInfo.Id, stream, true);
                        gridView.Rows[e.RowIndex].Tag = updatedAccount;
                        Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = updatedAccount;
                    }
                }

                // The cell is flipped even when no stream matched, so the grid can then differ
                // from the stored account.
                gridView.Rows[e.RowIndex].Cells[0].Value = !(bool)gridView.Rows[e.RowIndex].Cells[0].Value;
                gridView.Refresh();

                return;
            }

            // Column 8 is the remove image column.
            if (e.ColumnIndex == 8)
            {
                var dialogResult = DialogResult.Cancel;

                using (var prompt = new PromptForm("Delete Stream", $"Delete the stream \"{streamUri.Segments.Last()}\"?", true))
                {
                    dialogResult = prompt.ShowDialog();
                }

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                // Deletion uses the account on the selected account row, not this row's Tag, and
                // reloads that account afterwards so its Tag reflects the removal.
                if (Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag is AccountInfo accountInfo)
                {
                    var stream = Client.GetStreams(accountInfo.Id).FirstOrDefault(
                        s => s.Uri == gridView.Rows[e.RowIndex].Cells[1].Value.ToString());
                    if (stream != null)
                    {
                        Client.DeleteStream(accountInfo.Id, stream.Id);
                    }

                    Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = Client.GetAccount(accountInfo.Id);
                }

                // The row is removed and the editors hidden even when no stored stream matched.
                gridView.Rows.Remove(gridView.Rows[e.RowIndex]);

                Global.SettingsCtrl.ToggleControls(false);

                if (gridView.SelectedRows.Count > 0)
                {
                    gridView.SelectedRows[0].Selected = false;
                }

                // Column 2 of the selected account row holds the stream count, a boxed int,
                // lowered by one for the removed row.
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[2].Value = 
                    (int)Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[2].Value - 1;

                return;
            }

            if (gridView.CurrentRow == null)
            {
                return;
            }

            gridView.CurrentRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(74, 74, 74);

            // A source picked while another stream was edited is not applied to this one.
            Global.SettingsCtrl.SourceModified = false;
            // Shows the editors before they are filled with this row's values.
            Global.SettingsCtrl.ToggleControls(true);

            Global.SettingsCtrl.lblStreamTitle.Text = "Stream Configuration for:";
            Global.SettingsCtrl.lblStreamName.Text = streamUri.Segments.Last();
            // Columns 2 and 3 hold source name and interface; the interface may be null, hence the
            // null-conditional call.
            Global.SettingsCtrl.lblStreamDataSource.Text = gridView.CurrentRow.Cells[2].Value.ToString();
            Global.SettingsCtrl.lblStreamDataInterface.Text = Helpers.UppercaseFirst(gridView.CurrentRow.Cells[3].Value?.ToString());

            Global.SettingsCtrl.tbxStreamName.Text = streamUri.Segments.Last();
            Global.SettingsCtrl.cbxStreamEnabled.Checked = (bool)gridView.CurrentRow.Cells[0].Value;
            // Columns 4 to 7 hold Multicast, Live, Rec. and PTZ, all boxed bools as added by the
            // tab handler.
            Global.SettingsCtrl.cbxUseMulticast.Checked = (bool)gridView.CurrentRow.Cells[4].Value;
            Global.SettingsCtrl.cbxStreamLive.Checked = (bool)gridView.CurrentRow.Cells[5].Value;
            Global.SettingsCtrl.cbxStreamRecorded.Checked = (bool)gridView.CurrentRow.Cells[6].Value;
            Global.SettingsCtrl.cbxStreamPtz.Checked = (bool)gridView.CurrentRow.Cells[7].Value;
        }

        /// <summary>
        /// The user is found by username within the account on the row's Tag; when none matches,
        /// the click does nothing, including on the toggle and remove columns.
        /// </summary>
        private void dgvUsers_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            var gridView = (DataGridView)sender;

            UserInfo userInfo = null;
            var username = gridView.Rows[e.RowIndex].Cells[1].Value.ToString();
            var accountInfo = gridView.Rows[e.RowIndex].Tag as AccountInfo;
            if (accountInfo != null)
            {
                userInfo = Client.GetUsers(accountInfo.Id).FirstOrDefault(u => u.Username == username);
            }

            if (userInfo == null)
            {
                return;
            }

            if (e.ColumnIndex == 0)
            {
                gridView.Rows[e.RowIndex].Selected = false;

                // As with streams, the user's Enabled is set to the inverse of the cell before
                // saving, then the cell itself is flipped to match.
                userInfo.Enabled = !(bool)gridView.Rows[e.RowIndex].Cells[0].Value;
                var updatedAccount = Client.EditUser(accountInfo.Id, userInfo, true);
                gridView.Rows[e.RowIndex].Tag = updatedAccount;
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = updatedAccount;

                gridView.Rows[e.RowIndex].Cells[0].Value = !(bool)gridView.Rows[e.RowIndex].Cells[0].Value;
                gridView.Refresh();

                return;
            }

            // Column 7 is the remove image column.
            if (e.ColumnIndex == 7)
            {
                var dialogResult = DialogResult.Cancel;

                using (var prompt = new PromptForm("Delete User", $"Delete the user \"{username}\"?", true))
                {
                    dialogResult = prompt.ShowDialog();
                }

                if (dialogResult != DialogResult.OK)
                {
                    return;
                }

                Client.DeleteUser(accountInfo.Id, userInfo.Id, true);
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag = Client.GetAccount(accountInfo.Id);

                gridView.Rows.Remove(gridView.Rows[e.RowIndex]);

                Global.SettingsCtrl.ToggleControls(false);

                if (gridView.SelectedRows.Count > 0)
                {
                    gridView.SelectedRows[0].Selected = false;
                }

                // Column 1 of the selected account row holds the user count, a boxed int, lowered
                // by one.
                Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[1].Value =
                    (int)Global.AccountCtrl.dgvAccounts.SelectedRows[0].Cells[1].Value - 1;

                return;
            }

            if (gridView.CurrentRow != null)
            {
                gridView.CurrentRow.DefaultCellStyle.SelectionBackColor = Color.FromArgb(74, 74, 74);
                // A list picked while another user was edited is not applied to this one.
                Global.SettingsCtrl.SelectedPermissions = null;
                Global.SettingsCtrl.ToggleControls(true);

                Global.SettingsCtrl.lblUserTitle.Text = "User Configuration for:";
                Global.SettingsCtrl.lblUserName.Text = username;

                Global.SettingsCtrl.tbxUserName.Text = username;
                Global.SettingsCtrl.tbxUserPassword.Text = userInfo.Password;
                Global.SettingsCtrl.cbxUserEnabled.Checked = (bool)gridView.CurrentRow.Cells[0].Value;
                // Column 3 holds PtzPriority as a boxed int; NumericUpDown throws if it lies
                // outside the control's Minimum and Maximum.
                Global.SettingsCtrl.nudUserPtzPriority.Value = (int)gridView.CurrentRow.Cells[3].Value;
                Global.SettingsCtrl.cbxUserLive.Checked = (bool)gridView.CurrentRow.Cells[4].Value;
                Global.SettingsCtrl.cbxUserRecorded.Checked = (bool)gridView.CurrentRow.Cells[5].Value;
                Global.SettingsCtrl.cbxUserPtz.Checked = (bool)gridView.CurrentRow.Cells[6].Value;
            }

            // Counts enabled permissions; when all are enabled the label reads "All Streams",
            // otherwise e.g. 3 of 5 gives "3 Streams". With no permissions at all, 0 equals 0 and
            // it also reads "All Streams". The grid column instead follows UseAllStreams.
            var assigned = userInfo.StreamPermissions.Count(p => p.Enabled);
            Global.SettingsCtrl.lblUserAssignments.Text = assigned == userInfo.StreamPermissions.Count ?
                "All Streams" : $"{assigned} Streams";
        }

        /// <summary>
        /// Does nothing until the account control is initialised and an account is selected.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!Global.AccountCtrl.HasInit || Global.AccountCtrl.dgvAccounts.SelectedRows.Count == 0)
            {
                return;
            }

            if (dgvStreams.SelectedRows.Count > 0)
            {
                dgvStreams.SelectedRows[0].Selected = false;
            }

            // Locks the account and stream grids so the selection cannot change while AddStream's
            // editor is open.
            Global.AccountCtrl.dgvAccounts.Enabled = false;
            Global.StreamCtrl.dgvStreams.Enabled = false;

            Global.SettingsCtrl.AddStream();
        }

        /// <summary>
        /// A click on blank grid space, where the hit test finds nothing, hides the editors and
        /// clears the selection.
        /// </summary>
        private void dgv_MouseClick(object sender, MouseEventArgs e)
        {
            var grid = (DataGridView)sender;

            var hit = grid.HitTest(e.X, e.Y);

            if (hit.Type != DataGridViewHitTestType.None)
            {
                return;
            }

            Global.SettingsCtrl.ToggleControls(false);

            if (grid.SelectedRows.Count > 0)
            {
                grid.SelectedRows[0].Selected = false;
            }
        }

        /// <summary>
        /// Resets the editors and both selections, then rebuilds only the grid of the newly visible
        /// tab from the selected account row's Tag.
        /// </summary>
        internal void tcfgConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            Global.SettingsCtrl.lblHint.Text = tcfgConfig.SelectedIndex == 0 ? "Select a Stream" : "Select a User";
            Global.SettingsCtrl.ToggleControls(false);

            if (dgvStreams.SelectedRows.Count > 0)
            {
                dgvStreams.SelectedRows[0].Selected = false;
            }

            if (dgvUsers.SelectedRows.Count > 0)
            {
                dgvUsers.SelectedRows[0].Selected = false;
            }

            if (Global.AccountCtrl.dgvAccounts.SelectedRows.Count <= 0)
            {
                return;
            }

            if (!(Global.AccountCtrl.dgvAccounts.SelectedRows[0].Tag is AccountInfo account))
            {
                return;
            }

            if (tcfgConfig.SelectedIndex == 0)
            {
                Global.StreamCtrl.dgvStreams.Rows.Clear();

                // Sorts the account's own list in place, by ordinal Uri comparison, so the order
                // persists on that AccountInfo.
                account.Streams.Sort((x, y) => string.Compare(x.Uri, y.Uri, StringComparison.Ordinal));

                foreach (var stream in account.Streams)
                {
                    // Values must follow the designer's column order: Enabled, Endpoint, Source,
                    // Interface, Multicast, Live, Rec., PTZ; the remove column keeps its image.
                    object[] streamRow =
                    {
                        stream.Enabled,
                        stream.Uri,
                        stream.Source.Name,
                        Helpers.UppercaseFirst(stream.Source.SelectedInterface?.DataEncodingId),
                        stream.UseMulticast,
                        stream.LiveEnabled,
                        stream.PlaybackEnabled,
                        stream.PtzEnabled
                    };

                    var i = Global.StreamCtrl.dgvStreams.Rows.Add(streamRow);
                    // The Tag is what the click handlers read to find the account.
                    Global.StreamCtrl.dgvStreams.Rows[i].Tag = account;

                    ((TextAndImageCell)Global.StreamCtrl.dgvStreams.Rows[i].Cells[1]).Image = GetStatusImage(stream);
                }
            }
            else
            {
                Global.StreamCtrl.dgvUsers.Rows.Clear();

                account.Users.Sort((x, y) => string.Compare(x.Username, y.Username, StringComparison.Ordinal));

                foreach (var user in account.Users)
                {
                    // Shows "All" when UseAllStreams is set, otherwise the number of enabled
                    // permissions.
                    var assigned = user.UseAllStreams ? "All" : user.StreamPermissions.Count(p => p.Enabled).ToString();
                    object[] userRow =
                    {
                        user.Enabled,
                        user.Username,
                        assigned,
                        user.PtzPriority,
                        user.LiveEnabled,
                        user.PlaybackEnabled,
                        user.PtzEnabled
                    };

                    var i = Global.StreamCtrl.dgvUsers.Rows.Add(userRow);
                    Global.StreamCtrl.dgvUsers.Rows[i].Tag = account;
                }
            }
        }

        /// <summary>
        /// Same guard and locking as btnAdd_Click, for the users grid and AddUser.
        /// </summary>
        private void btnAddUser_Click(object sender, EventArgs e)
        {
            if (!Global.AccountCtrl.HasInit || Global.AccountCtrl.dgvAccounts.SelectedRows.Count == 0)
            {
                return;
            }

            if (dgvUsers.SelectedRows.Count > 0)
            {
                dgvUsers.SelectedRows[0].Selected = false;
            }

            Global.AccountCtrl.dgvAccounts.Enabled = false;
            Global.StreamCtrl.dgvUsers.Enabled = false;

            Global.SettingsCtrl.AddUser();
        }

        private void dgvStreams_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            _cellColumnIndex = -1;
            _cellRowIndex = -1;

            // Hides any status tooltip shown for the cell being left.
            Global.MainForm.ttLogout.Hide(this);
        }

        private void dgvStreams_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == _cellColumnIndex && e.RowIndex == _cellRowIndex )
            {
                return;
            }

            _cellColumnIndex = e.ColumnIndex;
            _cellRowIndex = e.RowIndex;

            // Only the Endpoint column of real rows shows a tooltip; header cells have row index
            // -1.
            if (_cellColumnIndex != 1 || _cellRowIndex < 0)
            {
                return;
            }

            if (!(dgvStreams[_cellColumnIndex, _cellRowIndex] is TextAndImageCell cell))
            {
                return;
            }

            // Places the tooltip 8 pixels right of and below the pointer, converted to this
            // control's coordinates.
            var relativeLocation =
                PointToClient(new Point(Control.MousePosition.X + 8, Control.MousePosition.Y + 8));

            // Online and offline rows have a null tooltip, so nothing is shown for them.
            if (cell.ToolTipText != null)
            {
                Global.MainForm.ttLogout.Show(cell.ToolTipText, this, relativeLocation);
            }
        }
    }
}
