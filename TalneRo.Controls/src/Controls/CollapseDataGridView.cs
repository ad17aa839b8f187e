namespace TalneRo.Controls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A grid whose rows come in groups, one group per inner list of the bound data. Groups are
    /// shaded alternately; the expand/collapse image in the first row's header hides or shows the
    /// group's other rows. Rows are flat: row = first row of the group + index in the group.
    /// </summary>
    public class CollapseDataGridView : DataGridView
    {
        private class Group
        {
            public int RowCount;
            public bool Collapsed;
        }

        private readonly List<Group> groups = new List<Group>();

        public Color GroupEvenColor { get; set; } = Color.White;
        public Color GroupOddColor { get; set; } = Color.White;
        public int ImageWidth { get; set; } = 15;
        public int ImageHeight { get; set; } = 15;
        public Image ImgCollapse { get; set; }
        public Image ImgExpand { get; set; }

        [Browsable(false)]
        public int GroupCount
        {
            get { return groups.Count; }
        }

        /// <summary>
        /// Appends one group per inner list, one row per item. Each column with a DataPropertyName
        /// shows the item's property of that name.
        /// </summary>
        public void BindDataSource<TList, TItem>(TList dataSource) where TList : IEnumerable<List<TItem>>
        {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(TItem));
            foreach (List<TItem> list in dataSource)
            {
                Color color = groups.Count % 2 == 0 ? GroupEvenColor : GroupOddColor;
                foreach (TItem item in list)
                {
                    DataGridViewRow row = Rows[Rows.Add()];
                    row.DefaultCellStyle.BackColor = color;
                    foreach (DataGridViewColumn column in Columns)
                    {
                        PropertyDescriptor property = string.IsNullOrEmpty(column.DataPropertyName) ? null : properties.Find(column.DataPropertyName, false);
                        if (property != null)
                            row.Cells[column.Index].Value = property.GetValue(item);
                    }
                }
                groups.Add(new Group { RowCount = list.Count });
            }
        }

        /// <summary>
        /// Removes the group starting at firstRowIndex with its rows; nothing happens when no group
        /// starts there.
        /// </summary>
        public void RemoveGroup(int firstRowIndex)
        {
            int g = GroupAt(firstRowIndex);
            if (g < 0)
                return;
            for (int i = 0; i < groups[g].RowCount; i++)
                Rows.RemoveAt(firstRowIndex);
            groups.RemoveAt(g);
        }

        /// <summary>
        /// Index of the group whose first row is rowIndex, or -1.
        /// </summary>
        private int GroupAt(int rowIndex)
        {
            int first = 0;
            for (int g = 0; g < groups.Count; g++)
            {
                if (first == rowIndex)
                    return g;
                first += groups[g].RowCount;
            }
            return -1;
        }

        /// <summary>
        /// A click on the row header of a group's first row collapses or expands the group. Hit
        /// testing the plain mouse click works on Mono too, which raises no RowHeaderMouseClick.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            int g = hit.Type == DataGridViewHitTestType.RowHeader ? GroupAt(hit.RowIndex) : -1;
            if (g < 0)
                return;
            Group group = groups[g];
            group.Collapsed = !group.Collapsed;
            for (int i = 1; i < group.RowCount; i++)
                Rows[hit.RowIndex + i].Visible = !group.Collapsed;
            InvalidateRow(hit.RowIndex);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            int g = GroupAt(e.RowIndex);
            if (g < 0 || groups[g].RowCount < 2)
                return;
            Image image = groups[g].Collapsed ? ImgExpand : ImgCollapse;
            if (image != null && RowHeadersVisible)
                e.Graphics.DrawImage(image, e.RowBounds.Left + (RowHeadersWidth - ImageWidth) / 2,
                    e.RowBounds.Top + (e.RowBounds.Height - ImageHeight) / 2, ImageWidth, ImageHeight);
        }
    }
}
