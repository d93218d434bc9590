/*
 * Draws a title strip with optional close, maximize and minimize buttons and lets a borderless
 * parent form be dragged by it. Configure sets the title, which buttons show and whether dragging
 * is on; before it runs, all three buttons are visible and dragging is off. The label and the
 * control itself share the same three mouse handlers, and those handlers share _dragging and
 * _dragStart: MouseDown starts a drag, each MouseMove shifts the parent form, and MouseUp ends the
 * drag. The buttons act on ParentForm and do nothing when there is none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VxConnect.Client
{
    /// <summary>
    /// Title bar for the borderless forms: the title, close/maximize/minimize buttons, and
    /// dragging the parent form by the bar.
    /// </summary>
    public class TitleBarControl : UserControl
    {
        /// <summary>
        /// A button that never takes the focus, so no focus rectangle is drawn on it.
        /// </summary>
        public class NoFocusButton : Button
        {
            public NoFocusButton()
            {
                // Without Selectable, neither a click nor Tab can give the button focus.
                SetStyle(ControlStyles.Selectable, false);
            }

            protected override bool ShowFocusCues => false;
        }

        #region Designer members

        private IContainer components;
        private Label lblTitle;
        private NoFocusButton btnClose;
        private NoFocusButton btnMaximize;
        private NoFocusButton btnMinimize;

        #endregion

        private bool _draggable;
        /// <summary>
        /// Holds the pointer's screen position from the last MouseDown or MouseMove. Screen
        /// coordinates are used because moving the form would skew control-relative positions.
        /// </summary>
        private Point _dragStart;
        private bool _dragging;

        public TitleBarControl()
        {
            InitializeComponent();
        }

        public void Configure(string title, bool showClose, bool showMaximize, bool showMinimize, bool draggable)
        {
            lblTitle.Text = title;
            btnClose.Visible = showClose;
            btnMaximize.Visible = showMaximize;
            btnMinimize.Visible = showMinimize;
            _draggable = draggable;
        }

        private void Bar_MouseDown(object sender, MouseEventArgs e)
        {
            // A drag starts only on the left button, and only if Configure turned dragging on.
            if (!_draggable || e.Button != MouseButtons.Left)
                return;
            _dragging = true;
            _dragStart = Control.MousePosition;
        }

        private void Bar_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging || ParentForm == null)
                return;
            // The form follows the pointer by the distance moved since the last move.
            Point position = Control.MousePosition;
            // For example, a form at (100,100) with the pointer moving from (500,300) to (510,295)
            // goes to (110,95).
            ParentForm.Location = new Point(ParentForm.Left + position.X - _dragStart.X, ParentForm.Top + position.Y - _dragStart.Y);
            _dragStart = position;
        }

        private void Bar_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button ends the drag.
            _dragging = false;
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            ParentForm?.Close();
        }

        private void ButtonMaximize_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.WindowState = ParentForm.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void ButtonMinimize_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.WindowState = FormWindowState.Minimized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.btnClose = new NoFocusButton();
            this.btnMaximize = new NoFocusButton();
            this.btnMinimize = new NoFocusButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(6, 0, 0, 0);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
            this.lblTitle.MouseMove += new MouseEventHandler(this.Bar_MouseMove);
            this.lblTitle.MouseUp += new MouseEventHandler(this.Bar_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(25, 25);
            this.btnClose.Text = "X";
            this.btnClose.Click += new EventHandler(this.ButtonClose_Click);
            // 
            // btnMaximize
            // 
            this.btnMaximize.Dock = DockStyle.Right;
            this.btnMaximize.FlatAppearance.BorderSize = 0;
            this.btnMaximize.FlatStyle = FlatStyle.Flat;
            this.btnMaximize.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnMaximize.Name = "btnMaximize";
            this.btnMaximize.Size = new Size(25, 25);
            this.btnMaximize.Text = "[]";
            this.btnMaximize.Click += new EventHandler(this.ButtonMaximize_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.Dock = DockStyle.Right;
            this.btnMinimize.FlatAppearance.BorderSize = 0;
            this.btnMinimize.FlatStyle = FlatStyle.Flat;
            this.btnMinimize.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.Size = new Size(25, 25);
            this.btnMinimize.Text = "_";
            this.btnMinimize.Click += new EventHandler(this.ButtonMinimize_Click);
            // 
            // TitleBarControl
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnMaximize);
            this.Controls.Add(this.btnClose);
            this.Name = "TitleBarControl";
            this.Size = new Size(300, 25);
            this.MouseDown += new MouseEventHandler(this.Bar_MouseDown);
            this.MouseMove += new MouseEventHandler(this.Bar_MouseMove);
            this.MouseUp += new MouseEventHandler(this.Bar_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
