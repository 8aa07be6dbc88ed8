using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.FileServices {
    /// <summary>
    /// The file grid: raises DragStart when the mouse, pressed on a row, moves beyond the drag
    /// size; DEL offers each selected row to UserDeletingRow before removing it.
    /// </summary>
    public class DgvRemoteFile : DataGridView {
        private Rectangle _dragBox = Rectangle.Empty;

        public event Action DragStart;

        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            var size = SystemInformation.DragSize;
            _dragBox = e.Button == MouseButtons.Left && 0 <= HitTest(e.X, e.Y).RowIndex
                ? new Rectangle(new Point(e.X - size.Width / 2, e.Y - size.Height / 2), size)
                : Rectangle.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            if(e.Button == MouseButtons.Left && _dragBox != Rectangle.Empty && !_dragBox.Contains(e.Location)) {
                _dragBox = Rectangle.Empty;
                DragStart?.Invoke();
            }
        }

        /// <summary>Mono reports no key state while dragging: the pressed left button stands in for it.</summary>
        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e) {
            var args = e.KeyState == 0 && MouseButtons == MouseButtons.Left ? new QueryContinueDragEventArgs(1, e.EscapePressed, e.Action) : e;
            base.OnQueryContinueDrag(args);
            e.Action = args.Action;
        }

        /// <summary>Mono's grid removes the rows on DEL without raising UserDeletingRow, which marks the files.</summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
            if(e.KeyCode != Keys.Delete || !AllowUserToDeleteRows)
                return base.ProcessDataGridViewKey(e);
            foreach(var row in SelectedRows.Cast<DataGridViewRow>().ToList()) {
                var args = new DataGridViewRowCancelEventArgs(row);
                OnUserDeletingRow(args);
                if(!args.Cancel)
                    BindingContext[DataSource, DataMember].RemoveAt(row.Index);
            }
            return true;
        }
    }
}
