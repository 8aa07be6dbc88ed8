using System;
using System.Windows.Forms;

namespace SelvaVex.Director.Client.FileServices {
    /// <summary>
    /// The remote folder tree: dragging a folder out raises FolderDrop with the temp folder to
    /// fetch into and the folder's path, once the drop target asks for the files.
    /// </summary>
    public class FolderTreeView : TreeView {
        private TransferDataObject _transfer;

        public event Action<string, string> FolderDrop;

        protected override async void OnItemDrag(ItemDragEventArgs e) {
            base.OnItemDrag(e);
            var node = e.Item as TreeNode;
            if(FolderDrop == null || node == null) return;
            try {
                var path = node.FullPath;
                // The whole folder arrives as one zip named from its path, e.g. "a\b" gives "a.b.zip".
                _transfer = TransferDataObject.Instantiate(new[] { string.Join(".", path.Split('\\')) + ".zip" }, tmpFolder => FolderDrop(tmpFolder, path));
                _transfer.Dragging = true;
                DoDragDrop(_transfer, DragDropEffects.Copy);
                await _transfer.Cleanup();
                _transfer = null;
            } catch(Exception exception) {
                ExceptionMessage.Display(exception, "Error during drag/drop");
            }
        }

        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e) {
            base.OnQueryContinueDrag(e);
            if(e.Action == DragAction.Drop && _transfer != null)
                _transfer.Dragging = false;
        }
    }
}
