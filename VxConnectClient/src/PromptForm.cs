/*
 * Builds a modal prompt from constructor arguments: the title goes to the custom title bar and the
 * form's Text, the message to a fixed-size label, and the button texts and Cancel's visibility are
 * set over the designer layout. The caller reads the outcome from ShowDialog, which comes from the
 * buttons' DialogResult values OK and Cancel; Enter presses OK through AcceptButton.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VxConnect.Client
{
    /// <summary>
    /// Borderless message box: OK alone, or OK and Cancel when twoButtons is set. An error prompt
    /// shows its message in red.
    /// </summary>
    public class PromptForm : Form
    {
        #region Designer members

        private IContainer components;
        private TitleBarControl titleBar;
        private Label lblMessage;
        private Button btnOk;
        private Button btnCancel;

        #endregion

        #region Constructors/destructors

        /// <summary>
        /// With twoButtons false, cancelText still sets the hidden button's text but is never seen.
        /// </summary>
        public PromptForm(string title, string message, bool twoButtons, string cancelText = "Cancel", string okText = "OK", bool isError = false)
        {
            InitializeComponent();

            titleBar.Configure(title, true, false, false, true);
            Text = title;
            lblMessage.Text = message;
            if (isError)
                lblMessage.ForeColor = Color.FromArgb(170, 30, 30);

            btnOk.Text = okText;
            btnCancel.Text = cancelText;
            // With one button, OK takes the place of Cancel at the right edge.
            btnCancel.Visible = twoButtons;
            if (!twoButtons)
                btnOk.Location = btnCancel.Location;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The form has no system border, so a 2 px dark frame is drawn 1 px inside its edges.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = new Rectangle(1, 1, Bounds.Width - 2, Bounds.Height - 2);
            Pen framePen = new Pen(Color.FromArgb(70, 70, 70), 2);
            e.Graphics.DrawRectangle(framePen, rect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.titleBar = new TitleBarControl();
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.BackColor = Color.Transparent;
            this.titleBar.Dock = DockStyle.Top;
            this.titleBar.Location = new Point(0, 0);
            this.titleBar.Name = "titleBar";
            this.titleBar.Size = new Size(360, 25);
            this.titleBar.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblMessage.Location = new Point(12, 34);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(336, 62);
            this.lblMessage.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(204, 204, 204);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOk.Location = new Point(212, 104);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(66, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(204, 204, 204);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(93, 93, 93);
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Location = new Point(284, 104);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(66, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // PromptForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(221, 221, 221);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 136);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.titleBar);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "PromptForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
