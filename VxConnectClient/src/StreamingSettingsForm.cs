/*
 * Edits the streaming server settings: the constructor loads the current config into the port box,
 * multicast box and two adapter grids (outgoing and incoming), and Save writes the choices back.
 * On Save the handler checks that both adapters are chosen, asks before changing settings that
 * need a restart, and checks the multicast address. It then rewrites the host and port of every
 * account's stream URI and stores the config. Because Save has DialogResult OK, the form would
 * close after any click, so a failed check sets CancelCloseEvent and OnFormClosing cancels that
 * one close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VxConnect.Config;
using VxConnect.Framework;

namespace VxConnect.Client
{
    public partial class StreamingSettingsForm : Form
    {
        #region Properties

        /// <summary>
        /// Set by ButtonSave_Click when a check fails or the restart prompt is declined;
        /// OnFormClosing reads it and clears it, so it blocks only the next close.
        /// </summary>
        public bool CancelCloseEvent { get; set; }

        #endregion

        #region Constructors

        public StreamingSettingsForm()
        {
            InitializeComponent();

            titleBar.Configure("Streaming Server Settings", true, false, false, true);

            // Runs after InitializeComponent because it fills the controls and, by checking the
            // Auto boxes, fires the handlers wired there, which disable the matching grid or text
            // box.
            LoadConfig();
        }

        #endregion

        #region Overridden methods

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            // The window has no border, so a 2-pixel frame is drawn inset by one pixel to keep the
            // whole line inside the form.
            Rectangle bounds = new Rectangle(1, 1, this.Bounds.Width - 2, this.Bounds.Height - 2);
            using (Pen pen = new Pen(Color.FromArgb(70, 70, 70), 2f))
                e.Graphics.DrawRectangle(pen, bounds);
        }
        #endregion

        #region CreateParams
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x20000; // enable drop shadow
                return cp;
            }
        }
        #endregion

        #endregion

        #region Private methods

        private void LoadConfig()
        {
            ServerConfig serverConfig = Client.GetConfig();
            if (serverConfig == null)
            {
                // With no config the grids stay empty and no adapters are listed.
                return;
            }

            // NumericUpDown throws if the value is outside 0..65535.
            nudStreamingPort.Value = serverConfig.StreamingPort;

            // "localhost" marks the Auto choice; Save writes the same string back when Auto is
            // checked.
            if (serverConfig.StreamingMacAddress == "localhost")
            {
                cbxServerAll.Checked = true;
            }

            if (serverConfig.IncomingStreamMacAddress == "localhost")
            {
                cbxIncomingAll.Checked = true;
            }

            // A null or empty address means automatic multicast, and Save stores an empty string
            // for Auto.
            if (String.IsNullOrEmpty(serverConfig.MulticastIPAddress))
            {
                cbxAutoMulticast.Checked = true;
            }
            else
            {
                tbxMulticastAddress.Text = serverConfig.MulticastIPAddress;
            }

            NetworkInfo networkInfo = Client.GetNetworkInfo();

            // Every interface adds one row to each grid, checked only where its MAC equals the
            // stored one; the MAC lives in the row Tag because no column shows it, and Save reads
            // it back from there.
            foreach (NetworkInfo.Interface ni in networkInfo.Interfaces)
            {
                object[] streamingRow = { ni.MacAddress == serverConfig.StreamingMacAddress, ni.Ip, ni.Description };
                int streamingIndex = dgvStreamingAdapters.Rows.Add(streamingRow);
                dgvStreamingAdapters.Rows[streamingIndex].Tag = ni.MacAddress;

                object[] incomingRow = { ni.MacAddress == serverConfig.IncomingStreamMacAddress, ni.Ip, ni.Description };
                int incomingIndex = dgvIncomingAdapters.Rows.Add(incomingRow);
                dgvIncomingAdapters.Rows[incomingIndex].Tag = ni.MacAddress;
            }
        }

        #endregion

        #region Handling methods
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter anywhere acts as Save; returning true stops the key from reaching the focused
            // control.
            if (keyData == Keys.Return)
            {
                btnSave.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ButtonSave_Click(object sender, EventArgs e)
        {
            ServerConfig serverConfig = Client.GetConfig();

            string macAddress = String.Empty;
            string ipAddress = String.Empty;
            string incomingMacAddress = String.Empty;

            if (cbxServerAll.Checked)
            {
                macAddress = "localhost";
                ipAddress = "localhost";
            }
            else
            {
                // If several rows were checked, the last one wins; CellContentClick normally
                // leaves at most one.
                foreach (DataGridViewRow row in dgvStreamingAdapters.Rows)
                {
                    if ((bool)row.Cells[0].Value)
                    {
                        macAddress = row.Tag as string;
                        ipAddress = row.Cells[1].Value as string;
                    }
                }
            }

            if (cbxIncomingAll.Checked)
            {
                incomingMacAddress = "localhost";
            }
            else
            {
                foreach (DataGridViewRow row in dgvIncomingAdapters.Rows)
                {
                    if ((bool)row.Cells[0].Value)
                    {
                        incomingMacAddress = row.Tag as string;
                    }
                }
            }

            // An empty value means Auto is off and no row is checked in that grid.
            if (String.IsNullOrEmpty(macAddress) || String.IsNullOrEmpty(incomingMacAddress))
            {
                using (var form = new PromptForm("Invalid interface", "The streaming network interface has not been selected.  Please select an interface and try again.", false, "", "OK", true))
                {
                    form.ShowDialog();
                    this.CancelCloseEvent = true;
                }

                return;
            }

            // Check for one server restart scenario
            bool restart = false;
            if (serverConfig != null)
            {
                // Only the port and the two adapter MACs count as restart changes; a multicast
                // change alone is saved without asking.
                if (serverConfig.StreamingPort != (int)nudStreamingPort.Value ||
                    serverConfig.StreamingMacAddress != macAddress ||
                    serverConfig.IncomingStreamMacAddress != incomingMacAddress)
                {
                    using (var form = new PromptForm("Streaming Server Modified", "The streaming server settings have been modified and will need to be restarted, would you like to proceed?", true, "Cancel", "OK", false))
                    {
                        if (form.ShowDialog() != DialogResult.OK)
                        {
                            this.CancelCloseEvent = true;
                            return;
                        }

                        restart = true;
                    }
                }
            }

            // All checks come before any write, so a failed check returns with the config
            // unchanged.
            if (cbxAutoMulticast.Checked)
            {
                if (serverConfig != null)
                {
                    serverConfig.MulticastIPAddress = string.Empty;
                }
            }
            else
            {
                if (!Helpers.ValidateIPv4(tbxMulticastAddress.Text))
                {
                    using (var form = new PromptForm("Invalid Multicast IP address", "Verify settings and try again.", false, "", "OK", true))
                    {
                        form.ShowDialog();
                    }

                    this.CancelCloseEvent = true;
                    return;
                }
                else
                {
                    if (serverConfig != null)
                    {
                        serverConfig.MulticastIPAddress = tbxMulticastAddress.Text;
                    }
                }
            }

            if (serverConfig != null)
            {
                serverConfig.StreamingPort = (int)nudStreamingPort.Value;
                serverConfig.StreamingMacAddress = macAddress;
                serverConfig.IncomingStreamMacAddress = incomingMacAddress;

                foreach (AccountInfo account in serverConfig.Accounts)
                {
                    foreach (StreamInfo stream in account.Streams)
                    {
                        if (serverConfig.StreamingPort < 0 || serverConfig.StreamingPort == 554)
                        {
                            // Replace with standard RTSP port
                            stream.Uri = stream.Uri.Replace(new Uri(stream.Uri).Host, ipAddress);
                            if (new Uri(stream.Uri).Port > 0)
                            {
                                stream.Uri = stream.Uri.Replace(":" + new Uri(stream.Uri).Port.ToString(), "");
                            }
                        }
                        else
                        {
                            if (new Uri(stream.Uri).Port < 0)
                            {
                                // Port doesn't exist
                                stream.Uri = stream.Uri.Replace(new Uri(stream.Uri).Host, ipAddress + ":" + serverConfig.StreamingPort);
                            }
                            else
                            {
                                // Update IP address and port
                                stream.Uri = stream.Uri.Replace(new Uri(stream.Uri).Host, ipAddress);
                                stream.Uri = stream.Uri.Replace(":" + new Uri(stream.Uri).Port.ToString(), ":" + serverConfig.StreamingPort.ToString());
                            }
                        }
                    }
                }

                // The config is stored once, after every stream URI has been updated.
                Client.SetConfig(serverConfig);
            }

            if (restart)
            {
                // Called only when the user agreed to the restart prompt.
                MainWindow.RefreshSettings();
            }
        }

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (dgv == null)
            {
                return;
            }

            // Only clicks on the checkbox column count.
            if (e.ColumnIndex != 0)
            {
                return;
            }

            // Clearing every row and then checking the current one makes the column single-select;
            // clicking a row that is already checked leaves it checked, so a grid can't be set
            // back to no selection this way.
            foreach (DataGridViewRow row in dgv.Rows)
            {
                row.Cells[0].Value = false;
            }

            if (dgv.CurrentRow != null)
            {
                // Select the clicked cell, for instance if the user clicks on the select checkbox
                dgv.CurrentRow.Cells[0].Value = true;
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs args)
        {
            if (this.CancelCloseEvent == true)
            {
                // Cancels only this close; the flag is reset either way, so the next Cancel or
                // close works.
                args.Cancel = true;
            }

            this.CancelCloseEvent = false;
        }

        private void cbxAutoMulticast_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbx = sender as CheckBox;

            if (cbx == null)
            {
                return;
            }

            // With Auto checked the address box is disabled and greyed, and Save ignores its text.
            this.tbxMulticastAddress.Enabled = !cbx.Checked;
            this.tbxMulticastAddress.BackColor = cbx.Checked ? Color.FromArgb(170, 170, 170) : SystemColors.Window;
        }

        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbx = sender as CheckBox;

            if (cbx == null)
            {
                return;
            }

            // The grid is chosen by the sender's name; any box other than cbxServerAll maps to the
            // incoming grid.
            DataGridView dgv = (cbx.Name == "cbxServerAll") ? dgvStreamingAdapters : dgvIncomingAdapters;
            dgv.Enabled = !cbx.Checked;

            Color bgColor = dgv.Enabled ? SystemColors.Window : SystemColors.ControlDark;
            Color fgColor = dgv.Enabled ? SystemColors.ControlText : SystemColors.ControlDarkDark;

            // The selection colours are set as well, so the selected row doesn't stand out while
            // the grid is disabled; Refresh repaints the grid with the new style.
            dgv.DefaultCellStyle.BackColor = dgv.DefaultCellStyle.SelectionBackColor = bgColor;
            dgv.DefaultCellStyle.ForeColor = dgv.DefaultCellStyle.SelectionForeColor = fgColor;
            dgv.Refresh();
        }

        #endregion
    }
}
