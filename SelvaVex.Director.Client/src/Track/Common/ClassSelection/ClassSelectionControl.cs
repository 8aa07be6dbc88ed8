/*
 * Adapts the generic selection control to MigExportEntityBase items: LoadList passes the list to
 * the base SelectionControl, and Selected reads the base's current selection back as a typed list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelvaVex.Director;

namespace SelvaVex.Director.Client.Track.Common.ClassSelection
{
    public partial class ClassSelectionControl : CustomControls.SelectionControl
    {
        public ClassSelectionControl()
        {
            this.InitializeComponent();
        }

        public void LoadList(List<MigExportEntityBase> list)
        {
            LoadList<MigExportEntityBase>(list);
        }

        public List<MigExportEntityBase> Selected
        {
            get
            {
                // A new list is built on each read, so a caller can add to or remove from it
                // without changing the control's selection.
                var selected = new List<MigExportEntityBase>();
                foreach (var item in GetSelected<MigExportEntityBase>())
                    selected.Add(item);

                return selected;
            }
        }
    }
}
