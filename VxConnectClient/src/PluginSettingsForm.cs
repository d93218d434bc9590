/*
 * Shows a borderless dialog that lists plugins from Client.GetPlugins on the left and, when one is
 * picked, fills the right side with its enabled flag, port, network adapter choice and logging
 * level. NTCIP plugins also get an extra NtcipPluginControl hosted in pnlPluginControl. On Save,
 * those fields are written onto the plugin that Client.GetPlugin returns for the selected Id, and
 * the result goes to Client.EditPlugin. The Enable and Select All checkboxes decide whether the
 * adapter grid can be used, and three handlers repeat the same enable-and-colour logic. Each
 * adapter row's Tag holds its MAC address, which Save reads back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VxConnect.Config;

namespace VxConnect.Client
{
    public partial class PluginSettingsForm : Form
    {
        /// <summary>
        /// This is the Win32 WM_SETREDRAW message, which turns a window's repainting off or on;
        /// SuspendDrawing and ResumeDrawing send it.
        /// </summary>
        private const Int32 WM_SETREDRAW = 11;

        [DllImport("user32.dll")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 wMsg, Boolean wParam, Int32 lParam);

        /// <summary>
        /// This holds the plugin-specific control shown in pnlPluginControl. It is null for plugins
        /// that have no extra control.
        /// </summary>
        private UserControl PluginUserControl { get; set; }

        /// <summary>
        /// When the owner sets this, the next close attempt is cancelled once; OnFormClosing then
        /// clears it.
        /// </summary>
        public Boolean CancelCloseEvent { get; set; }

        public PluginSettingsForm()
        {
            InitializeComponent();
            titleBar.Configure("Plugin Settings", true, false, false, true);
            lblPluginName.Text = "Select a Plugin";
            lblPluginDesc.Text = String.Empty;
            lblPluginVersion.Text = String.Empty;
            lblSeperator.Visible = false;
            LoadConfig();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A 2-pixel pen centred on a rectangle inset by 1 pixel paints the outermost two
            // pixels of the form. This stands in for the border that FormBorderStyle.None removes.
            var borderRectangle = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            using (var borderPen = new Pen(Color.FromArgb(70, 70, 70), 2)) { e.Graphics.DrawRectangle(borderPen, borderRectangle); }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // CS_DROPSHADOW asks Windows to draw a shadow under the window, since the form has
                // no standard frame.
                const int CS_DROPSHADOW = 0x00020000;
                createParams.ClassStyle |= CS_DROPSHADOW;
                return createParams;
            }
        }

        private void LoadConfig()
        {
            var plugins = Client.GetPlugins();
            // If Client.GetPlugins returns null, the plugin list stays empty and every pane
            // control stays hidden.
            if (plugins == null) return;
            // The sort is ordinal, so uppercase names come first: "Zeta" sorts before "alpha".
            plugins.Sort((x, y) => String.Compare(x.Name, y.Name, StringComparison.Ordinal));
            foreach (var plugin in plugins)
            {
                // The Tag holds the PluginInfo, which both the selection handler and Save read.
                var item = new ListViewItem(plugin.Name) { Tag = plugin };
                lvPlugins.Items.Add(item);
            }
        }

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter anywhere on the form, even inside the combo box or the grid, runs Save.
            // Because btnSave has DialogResult.OK, this also closes a modal dialog unless
            // CancelCloseEvent is set.
            if (keyData == Keys.Return)
            {
                btnSave.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ButtonSave_Click(Object sender, EventArgs e)
        {
            if (lvPlugins.SelectedItems.Count == 0) return;
            const String localhost = "localhost";
            if (!(lvPlugins.SelectedItems[0].Tag is PluginInfo plugin)) return;
            // Edits are applied to the object Client.GetPlugin returns for this Id, not to the Tag
            // object.
            PluginInfo pluginInfo = Client.GetPlugin(plugin.Id);
            if (pluginInfo == null) { return; }

            pluginInfo.Enabled = cbxEnable.Checked;
            pluginInfo.Port = (Int32)nudPort.Value;

            // The string "localhost" in MacAddress stands for all adapters; the selection handler
            // compares against the same value when setting cbxSelectAll.
            if (cbxSelectAll.Checked) { pluginInfo.MacAddress = localhost; }
            else
            {
                foreach (DataGridViewRow row in dgvAdapters.Rows)
                {
                    // Cell 0 is the checkbox column, and the row Tag is the MAC address set when
                    // the grid was filled. If no row is checked, MacAddress keeps its earlier
                    // value.
                    if ((Boolean)row.Cells[0].Value)
                    {
                        pluginInfo.MacAddress = row.Tag as String;
                    }
                }
            }

            // The combo index is cast straight to LogLevels, so the item order in the designer
            // (Trace through Off) must match the enum's numeric values. Client.SetLogLevel is
            // called only when the level actually changed.
            if (cbxLogLevel.SelectedIndex != (Int32)pluginInfo.LoggingLevel)
            {
                Client.SetLogLevel((LogLevels)cbxLogLevel.SelectedIndex, pluginInfo.LogName);
                pluginInfo.LoggingLevel = (LogLevels)cbxLogLevel.SelectedIndex;
            }

            // This is an exact type check, so subclasses of NtcipPluginInfo take the generic path.
            // For NTCIP, the control's Info receives the common fields and is submitted instead.
            // The return stops EditPlugin from running twice.
            if (plugin.GetType() == typeof(NtcipPluginInfo))
            {
                var ntcipPluginInfo = (PluginUserControl as NtcipPluginControl)?.Info;
                if (!(ntcipPluginInfo is null))
                {
                    ntcipPluginInfo.Enabled = pluginInfo.Enabled;
                    ntcipPluginInfo.Port = pluginInfo.Port;
                    ntcipPluginInfo.MacAddress = pluginInfo.MacAddress;
                    ntcipPluginInfo.LoggingLevel = pluginInfo.LoggingLevel;

                    Client.EditPlugin(ntcipPluginInfo);
                    return;
                }
            }

            Client.EditPlugin(pluginInfo);
        }

        private void OnFormClosing(Object sender, FormClosingEventArgs args)
        {
            // This cancels only one close attempt; the reset lets the next one go through.
            if (CancelCloseEvent) { args.Cancel = true; }
            CancelCloseEvent = false;
        }

        private void lvPlugins_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Redraw is off while many controls change visibility. Every return path must call
            // ResumeDrawing, or the form stays frozen.
            SuspendDrawing(this);
            if (lvPlugins.SelectedItems.Count == 0)
            {
                lblPluginName.Text = "Select a Plugin";
                lblSeperator.Visible = false;
                lblPluginDesc.Visible = false;
                lblPluginDesc.Text = String.Empty;
                lblPluginVersion.Visible = false;
                lblPluginVersion.Text = String.Empty;
                nudPort.Visible = false;
                cbxSelectAll.Visible = false;
                cbxEnable.Visible = false;
                dgvAdapters.Visible = false;
                lblPort.Visible = false;
                lblNetworkAdapters.Visible = false;
                lblLogLevel.Visible = false;
                cbxLogLevel.Visible = false;
                PluginUserControl?.Dispose();
                pnlPluginControl.Controls.Clear();
                ResumeDrawing(this);
                return;
            }

            if (!(lvPlugins.SelectedItems[0].Tag is PluginInfo pluginInfo))
            {
                ResumeDrawing(this);
                return;
            }

            if (pluginInfo.GetType() == typeof(NtcipPluginInfo))
            {
                lblPort.Text = "Starting Port:";
                // A new NtcipPluginControl is built from the selected info on each NTCIP
                // selection. Save later reads its Info.
                PluginUserControl = new NtcipPluginControl(pluginInfo);
                pnlPluginControl.Controls.Add(PluginUserControl);
            }
            else
            {
                lblPort.Text = "Port:";
                PluginUserControl?.Dispose();
                PluginUserControl = null;
                pnlPluginControl.Controls.Clear();
            }

            if (PluginUserControl != null)
            {
                // GroupBoxes in the plugin control get the flat grey border drawn by
                // GroupBoxOnPaint.
                foreach (GroupBox gb in PluginUserControl.Controls.OfType<GroupBox>()) { gb.Paint += GroupBoxOnPaint; }
            }

            dgvAdapters.Rows.Clear();
            lblPluginName.Text = pluginInfo.Name;
            lblPluginDesc.Text = pluginInfo.Description;
            lblPluginDesc.Visible = true;
            lblPluginVersion.Text = $"v.{pluginInfo.Version}";
            lblPluginVersion.Visible = true;
            lblSeperator.Visible = true;
            nudPort.Visible = true;
            cbxSelectAll.Visible = true;
            cbxEnable.Visible = true;
            dgvAdapters.Visible = true;
            lblPort.Visible = true;
            lblNetworkAdapters.Visible = true;
            lblLogLevel.Visible = true;
            cbxLogLevel.Visible = true;

            // NumericUpDown throws ArgumentOutOfRangeException if Port is outside 0–65535.
            nudPort.Value = pluginInfo.Port;
            cbxEnable.Checked = pluginInfo.Enabled;
            cbxLogLevel.SelectedIndex = (Int32)pluginInfo.LoggingLevel;
            // Setting Checked here fires SelectAll_CheckedChanged, which updates the grid's state
            // before the adapter rows are added.
            cbxSelectAll.Checked = pluginInfo.MacAddress == "localhost";

            var interfaces = Client.GetNetworkInfo().Interfaces;
            if (interfaces != null)
            {
                foreach (NetworkInfo.Interface network in interfaces)
                {
                    // The three values fill colSelect, colAddress and colDesc. The checkbox starts
                    // ticked only on the adapter whose MAC matches the plugin's.
                    Object[] row =
                    {
                        network.MacAddress == pluginInfo.MacAddress,
                        network.Ip,
                        network.Description
                    };
                    var rowNum = dgvAdapters.Rows.Add(row);
                    dgvAdapters.Rows[rowNum].Tag = network.MacAddress;
                }
            }

            // The grid is usable only when the plugin is enabled and Select All is off. For
            // example, with Enabled true and MacAddress "localhost", the port and Select All are
            // enabled but the grid is greyed out.
            nudPort.Enabled = cbxEnable.Checked;
            cbxSelectAll.Enabled = cbxEnable.Checked;
            dgvAdapters.Enabled = cbxEnable.Checked;
            if (dgvAdapters.Enabled) { dgvAdapters.Enabled = !cbxSelectAll.Checked; }
            Color backColor = dgvAdapters.Enabled ? SystemColors.Window : SystemColors.ControlDark;
            Color foreColor = dgvAdapters.Enabled ? SystemColors.ControlText : SystemColors.ControlDarkDark;
            dgvAdapters.DefaultCellStyle.BackColor = dgvAdapters.DefaultCellStyle.SelectionBackColor = backColor;
            dgvAdapters.DefaultCellStyle.ForeColor = dgvAdapters.DefaultCellStyle.SelectionForeColor = foreColor;
            dgvAdapters.Refresh();

            ResumeDrawing(this);
        }

        private static void GroupBoxOnPaint(Object sender, PaintEventArgs e)
        {
            if (!(sender is GroupBox gb)) { return; }
            Size size = TextRenderer.MeasureText(gb.Text, gb.Font);
            Rectangle borderRect = gb.ClientRectangle;
            // The border starts half the caption height down, so the caption sits on the top edge.
            // For a caption 13 pixels high, integer division moves the top down 6 pixels and
            // reduces the height by 6.
            borderRect.Y = borderRect.Y + (size.Height / 2);
            borderRect.Height = borderRect.Height - (size.Height / 2);
            ControlPaint.DrawBorder(e.Graphics, borderRect, Color.FromArgb(170, 170, 170), ButtonBorderStyle.Solid);
            Rectangle textRect = gb.ClientRectangle;
            textRect.X = textRect.X + 6;
            textRect.Width = size.Width;
            textRect.Height = size.Height;
            // Filling the caption area with the box's BackColor hides the border line behind the
            // text, which starts 6 pixels in from the left.
            using (var backBrush = new SolidBrush(gb.BackColor)) { e.Graphics.FillRectangle(backBrush, textRect); }
            using (var textBrush = new SolidBrush(gb.ForeColor)) { e.Graphics.DrawString(gb.Text, gb.Font, textBrush, textRect); }
        }

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var dgv = sender as DataGridView;
            if (dgv == null) { return; }
            if (e.ColumnIndex != 0) { return; }
            // This makes the checkbox column act like radio buttons: all rows are cleared, then
            // only the current row is ticked. Clicking a ticked box leaves it ticked.
            foreach (DataGridViewRow row in dgv.Rows) { row.Cells[0].Value = false; }
            if (dgv.CurrentRow != null) { dgv.CurrentRow.Cells[0].Value = true; }
        }

        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            if (checkbox == null) return;
            DataGridView dgv = dgvAdapters;
            // When Select All is on, the grid is disabled and greyed, because Save then ignores
            // the rows.
            dgv.Enabled = !checkbox.Checked;
            Color backColor = dgv.Enabled ? SystemColors.Window : SystemColors.ControlDark;
            Color foreColor = dgv.Enabled ? SystemColors.ControlText : SystemColors.ControlDarkDark;
            dgv.DefaultCellStyle.BackColor = dgv.DefaultCellStyle.SelectionBackColor = backColor;
            dgv.DefaultCellStyle.ForeColor = dgv.DefaultCellStyle.SelectionForeColor = foreColor;
            dgv.Refresh();
        }

        private void cbxEnable_CheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as CheckBox;
            if (checkbox == null) return;
            nudPort.Enabled = checkbox.Checked;
            cbxSelectAll.Enabled = checkbox.Checked;
            // When Enable is on, the grid follows Select All; when it is off, the grid is always
            // disabled.
            if (checkbox.Checked) { dgvAdapters.Enabled = !cbxSelectAll.Checked; }
            else { dgvAdapters.Enabled = false; }
            Color backColor = dgvAdapters.Enabled ? SystemColors.Window : SystemColors.ControlDark;
            Color foreColor = dgvAdapters.Enabled ? SystemColors.ControlText : SystemColors.ControlDarkDark;
            dgvAdapters.DefaultCellStyle.BackColor = dgvAdapters.DefaultCellStyle.SelectionBackColor = backColor;
            dgvAdapters.DefaultCellStyle.ForeColor = dgvAdapters.DefaultCellStyle.SelectionForeColor = foreColor;
            dgvAdapters.Refresh();
        }

        public static void SuspendDrawing(Control parent) { SendMessage(parent.Handle, WM_SETREDRAW, false, 0); }

        public static void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            // Refresh repaints the control and its children, because nothing was drawn while
            // redraw was off.
            parent.Refresh();
        }
    }
}
