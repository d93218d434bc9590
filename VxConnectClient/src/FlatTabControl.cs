using System.Drawing;
using System.Windows.Forms;

namespace VxConnect.Client
{
    /// <summary>
    /// A tab control that draws its own flat tabs (DrawMode OwnerDrawFixed) on myBackColor; the
    /// selected tab takes its page's colours.
    /// </summary>
    public class FlatTabControl : TabControl
    {
        public Color myBackColor { get; set; } = Color.FromArgb(34, 34, 34);

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            var page = TabPages[e.Index];
            var selected = e.Index == SelectedIndex;
            using (var back = new SolidBrush(selected ? page.BackColor : myBackColor))
                e.Graphics.FillRectangle(back, e.Bounds);
            TextRenderer.DrawText(e.Graphics, page.Text, Font, e.Bounds,
                selected ? page.ForeColor : Color.FromArgb(131, 131, 131),
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }
}
