using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VxConnect.Client
{
    /// <summary>
    /// Animates the animated images (the spinner) shown in a grid's TextAndImageCells: each such
    /// image is started once and the grid repaints on every new frame.
    /// </summary>
    public class DataGridViewImageAnimator
    {
        private readonly DataGridView _grid;
        private readonly List<Image> _animated = new List<Image>();

        public DataGridViewImageAnimator(DataGridView grid)
        {
            _grid = grid;
            _grid.CellPainting += Grid_CellPainting;
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(_grid[e.ColumnIndex, e.RowIndex] is TextAndImageCell cell))
                return;

            var image = cell.Image;
            if (image == null || !ImageAnimator.CanAnimate(image))
                return;

            if (!_animated.Contains(image))
            {
                _animated.Add(image);
                ImageAnimator.Animate(image, OnFrameChanged);
            }

            ImageAnimator.UpdateFrames(image);
        }

        private void OnFrameChanged(object sender, EventArgs e)
        {
            if (_grid.IsHandleCreated && !_grid.IsDisposed)
                _grid.BeginInvoke(new MethodInvoker(_grid.Invalidate));
        }
    }
}
