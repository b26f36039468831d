// Stand-in for the Telerik RadControls for WinForms, which cannot be had here. It holds only the
// types and members that DownWeight calls, built on the WinForms controls themselves: RadGridView
// is a DataGridView that copies its DataSource into rows of its own, so that sorting works the
// same on bound and unbound grids; as in a bound grid, those rows can't be cleared while a
// DataSource is set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    public enum RadMessageIcon
    {
        Info
    }

    public static class RadMessageBox
    {
        /// <summary>
        /// The icon argument is not read, and the Information icon is always shown; since Info is
        /// the only value this enum has, that is the same icon Telerik's RadMessageBox shows for
        /// it.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, MessageBoxIcon.Information);
        }
    }
}

namespace Telerik.WinControls.Data
{
    /// <summary>
    /// The sort of a grid. Clear() drops it and shows the rows in the order they were loaded.
    /// </summary>
    public class SortDescriptorCollection
    {
        private Telerik.WinControls.UI.RadGridView owner;

        internal SortDescriptorCollection(Telerik.WinControls.UI.RadGridView owner)
        {
            this.owner = owner;
        }

        public void Clear()
        {
            owner.SortRows(null, Telerik.WinControls.UI.RadSortOrder.None);
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>
    /// The painted part of one grid cell, as CellFormatting hands it out.
    /// </summary>
    public class GridCellElement
    {
        private Font font;

        internal GridCellElement(Font font)
        {
            this.font = font;
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }
    }
}

namespace Telerik.WinControls.UI
{
    public class RadForm : Form
    {
    }

    public class RadButton : Button
    {
    }

    public class RadTextBox : TextBox
    {
    }

    public class RadLabel : Label
    {
    }

    public class RadComboBox : ComboBox
    {
        public RadComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    public class RadComboBoxItem
    {
        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class RadTabStrip : TabControl
    {
        public TabPageCollection Items
        {
            get { return TabPages; }
        }
    }

    public class TabItem : TabPage
    {
    }

    public enum RadSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill
    }

    public enum ConditionTypes
    {
        Equal
    }

    /// <summary>
    /// Colours the cells of a row whose cell in this column reads value1: that cell with
    /// CellForeColor, and the rest of its row with RowForeColor when applyToRow is set.
    /// </summary>
    public class ConditionalFormattingObject
    {
        private string value1;
        private bool applyToRow;
        private Color rowForeColor;
        private Color cellForeColor;

        /// <summary>
        /// name, type and value2 are not kept in this stub: every object tests only whether the
        /// cell's text equals value1. Telerik honours the condition type and uses value2 for ranges
        /// such as Between.
        /// </summary>
        public ConditionalFormattingObject(string name, ConditionTypes type, string value1, string value2, bool applyToRow)
        {
            this.value1 = value1;
            this.applyToRow = applyToRow;
        }

        public Color RowForeColor
        {
            get { return rowForeColor; }
            set { rowForeColor = value; }
        }

        public Color CellForeColor
        {
            get { return cellForeColor; }
            set { cellForeColor = value; }
        }

        internal bool Matches(object cellValue)
        {
            return Convert.ToString(cellValue) == value1;
        }

        internal bool ApplyToRow
        {
            get { return applyToRow; }
        }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewCellEventArgs : EventArgs
    {
        private int rowIndex;

        public GridViewCellEventArgs(int rowIndex)
        {
            this.rowIndex = rowIndex;
        }

        /// <summary>-1 for the header row.</summary>
        public int RowIndex
        {
            get { return rowIndex; }
        }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class CellFormattingEventArgs : EventArgs
    {
        private GridCellElement cellElement;

        public CellFormattingEventArgs(GridCellElement cellElement)
        {
            this.cellElement = cellElement;
        }

        public GridCellElement CellElement
        {
            get { return cellElement; }
        }
    }

    public class GridViewDataColumn
    {
        private string headerText = "";
        private string fieldName = "";
        private string uniqueName = "";
        private List<ConditionalFormattingObject> formatting = new List<ConditionalFormattingObject>();
        internal RadGridView owner;

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; }
        }

        /// <summary>The property of each DataSource item that fills this column.</summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        public string UniqueName
        {
            get { return uniqueName; }
            set { uniqueName = value; }
        }

        /// <summary>Setting it sorts the grid's rows by this column.</summary>
        public RadSortOrder SortOrder
        {
            set { owner.SortRows(this, value); }
        }

        public List<ConditionalFormattingObject> ConditionalFormattingObjectList
        {
            get { return formatting; }
        }

        internal virtual DataGridViewColumn CreateColumn()
        {
            return new DataGridViewTextBoxColumn();
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        internal override DataGridViewColumn CreateColumn()
        {
            DataGridViewImageColumn column = new DataGridViewImageColumn();
            column.ImageLayout = DataGridViewImageCellLayout.Zoom;
            return column;
        }
    }

    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private RadGridView owner;

        internal GridViewColumnCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        public GridViewDataColumn this[string uniqueName]
        {
            get
            {
                foreach (GridViewDataColumn column in this)
                {
                    if (column.UniqueName == uniqueName)
                        return column;
                }
                return null;
            }
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            base.InsertItem(index, item);
            item.owner = owner;
            DataGridViewColumn column = item.CreateColumn();
            column.Name = item.UniqueName;
            column.HeaderText = item.HeaderText;
            owner.Grid.Columns.Insert(index, column);
        }
    }

    public class GridViewTemplate
    {
        private DataGridView grid;
        private GridViewColumnCollection columns;
        private SortDescriptorCollection sortExpressions;

        internal GridViewTemplate(RadGridView owner)
        {
            grid = owner.Grid;
            columns = new GridViewColumnCollection(owner);
            sortExpressions = new SortDescriptorCollection(owner);
        }

        public GridViewColumnCollection Columns
        {
            get { return columns; }
        }

        public SortDescriptorCollection SortExpressions
        {
            get { return sortExpressions; }
        }

        public bool ShowRowHeaderColumn
        {
            get { return grid.RowHeadersVisible; }
            set { grid.RowHeadersVisible = value; }
        }

        public bool AllowAddNewRow
        {
            get { return grid.AllowUserToAddRows; }
            set { grid.AllowUserToAddRows = value; }
        }

        public bool AllowRowResize
        {
            get { return grid.AllowUserToResizeRows; }
            set { grid.AllowUserToResizeRows = value; }
        }

        /// <summary>The grid has no context menus of its own, so these two have nothing to turn off.</summary>
        public bool AllowCellContextMenu
        {
            set { }
        }

        public bool AllowColumnHeaderContextMenu
        {
            set { }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return grid.AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill ? GridViewAutoSizeColumnsMode.Fill : GridViewAutoSizeColumnsMode.None; }
            set { grid.AutoSizeColumnsMode = value == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None; }
        }
    }

    /// <summary>
    /// The rows of a grid in the order the user sees them. While a DataSource is set, they belong
    /// to it and Clear() throws.
    /// </summary>
    public class GridViewRowCollection
    {
        private DataGridViewRowCollection rows;
        internal bool Bound;

        internal GridViewRowCollection(DataGridViewRowCollection rows)
        {
            this.rows = rows;
        }

        public DataGridViewRow this[int index]
        {
            get { return rows[index]; }
        }

        public void Clear()
        {
            if (Bound)
                throw new InvalidOperationException("The rows of a bound grid cannot be cleared; set DataSource to null first.");
            rows.Clear();
        }
    }

    public class RadGridView : Control
    {
        private DataGridView grid = new DataGridView();
        private GridViewRowCollection rows;
        private GridViewTemplate template;
        private int loaded;

        public RadGridView()
        {
            grid.Dock = DockStyle.Fill;
            grid.RowsAdded += new DataGridViewRowsAddedEventHandler(grid_RowsAdded);
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            grid.CellFormatting += new DataGridViewCellFormattingEventHandler(grid_CellFormatting);
            Controls.Add(grid);
            template = new GridViewTemplate(this);
            rows = new GridViewRowCollection(grid.Rows);
        }

        public event GridViewCellEventHandler CellDoubleClick;
        public event CellFormattingEventHandler CellFormatting;

        internal DataGridView Grid
        {
            get { return grid; }
        }

        public GridViewTemplate MasterGridViewTemplate
        {
            get { return template; }
        }

        public GridViewColumnCollection Columns
        {
            get { return template.Columns; }
        }

        /// <summary>The rows in the order the user sees them.</summary>
        public GridViewRowCollection Rows
        {
            get { return rows; }
        }

        /// <summary>The number of rows, not counting the add row.</summary>
        public int RowCount
        {
            get { return grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0); }
            set { grid.RowCount = value + (grid.AllowUserToAddRows ? 1 : 0); }
        }

        /// <summary>
        /// A list fills the rows, each cell from the property of the item that its column's
        /// FieldName names; null empties the grid.
        /// </summary>
        public object DataSource
        {
            set
            {
                grid.Rows.Clear();
                rows.Bound = value != null;
                IEnumerable items = value as IEnumerable;
                if (items == null)
                    return;
                // In this stub the items are copied into rows once, so later changes to the list
                // never show up. A Telerik grid bound to an IBindingList follows those changes.
                foreach (object item in items)
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                    object[] values = new object[Columns.Count];
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        PropertyDescriptor property = properties[Columns[i].FieldName];
                        if (property != null)
                            values[i] = property.GetValue(item);
                    }
                    grid.Rows.Add(values);
                }
            }
        }

        /// <summary>There is no group panel here to show.</summary>
        public bool ShowGroupPanel
        {
            set { }
        }

        public bool ReadOnly
        {
            get { return grid.ReadOnly; }
            set { grid.ReadOnly = value; }
        }

        public RadGridView GridElement
        {
            get { return this; }
        }

        public void BeginUpdate()
        {
            grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            grid.ResumeLayout();
            grid.Invalidate();
        }

        /// <summary>
        /// Sorts the rows by the column's values, numbers as numbers; rows with equal values and
        /// RadSortOrder.None keep the order they were loaded in.
        /// </summary>
        internal void SortRows(GridViewDataColumn column, RadSortOrder order)
        {
            grid.Sort(new RowComparer(order == RadSortOrder.None ? -1 : Columns.IndexOf(column), order == RadSortOrder.Descending));
        }

        private void grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                grid.Rows[i].Tag = loaded++;
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (CellDoubleClick != null)
                CellDoubleClick(this, new GridViewCellEventArgs(e.RowIndex));
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            for (int i = 0; i < Columns.Count; i++)
            {
                foreach (ConditionalFormattingObject obj in Columns[i].ConditionalFormattingObjectList)
                {
                    if (obj.Matches(grid.Rows[e.RowIndex].Cells[i].Value))
                    {
                        if (e.ColumnIndex == i)
                            e.CellStyle.ForeColor = obj.CellForeColor;
                        else if (obj.ApplyToRow)
                            e.CellStyle.ForeColor = obj.RowForeColor;
                    }
                }
            }
            if (CellFormatting != null)
            {
                CellFormattingEventArgs args = new CellFormattingEventArgs(new GridCellElement(e.CellStyle.Font));
                CellFormatting(this, args);
                e.CellStyle.Font = args.CellElement.Font;
            }
        }

        private class RowComparer : IComparer
        {
            private int column;
            private bool descending;

            public RowComparer(int column, bool descending)
            {
                this.column = column;
                this.descending = descending;
            }

            public int Compare(object x, object y)
            {
                DataGridViewRow a = (DataGridViewRow)x;
                DataGridViewRow b = (DataGridViewRow)y;
                int result = 0;
                if (column >= 0)
                {
                    object va = a.Cells[column].Value;
                    object vb = b.Cells[column].Value;
                    if (va is IComparable && vb != null && va.GetType() == vb.GetType())
                        result = ((IComparable)va).CompareTo(vb);
                    else
                        result = string.Compare(Convert.ToString(va), Convert.ToString(vb), StringComparison.Ordinal);
                    if (descending)
                        result = -result;
                }
                return result != 0 ? result : ((int)a.Tag).CompareTo((int)b.Tag);
            }
        }
    }
}
