// Stands in for DevExpress (DevExpress.XtraGrid): a GridControl holding a DataGridView that shows its DataSource's rows in the main view's visible columns.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The table is always read-only, and GridOptionsBehavior.Editable and
        /// OptionsColumn.AllowEdit are never read. The DevExpress grid, by contrast, lets cells be
        /// edited unless those options turn it off.
        /// </summary>
        private readonly DataGridView tablo = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, RowHeadersVisible = false,
            AllowUserToAddRows = false, AllowUserToDeleteRows = false
        };
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            Controls.Add(tablo);
            tablo.CellFormatting += Bicimle;
        }

        public BaseView MainView
        {
            get { return mainView; }
            set { mainView = value; if (value != null) value.GridControl = this; Yenile(); }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource { get { return dataSource; } set { dataSource = value; Yenile(); } }

        public void BeginInit() { }

        public void EndInit() { Yenile(); }

        /// <summary>Rebuilds the table's columns from the view's visible columns and binds the data again.</summary>
        internal void Yenile()
        {
            tablo.DataSource = null;
            tablo.Columns.Clear();
            GridView view = mainView as GridView;
            if (view == null)
                return;
            tablo.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (GridColumn c in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                DataGridViewTextBoxColumn k = new DataGridViewTextBoxColumn { DataPropertyName = c.FieldName, HeaderText = c.Caption, Tag = c };
                k.Width = System.Math.Max(c.Width, k.MinimumWidth);
                k.FillWeight = k.Width;
                k.DefaultCellStyle.Format = c.DisplayFormat.FormatType == FormatType.None ? "" : c.DisplayFormat.FormatString;
                // With Default alignment every cell is left-aligned here, while the DevExpress
                // grid right-aligns numeric columns by default.
                k.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)c.AppearanceCell.TextOptions.ToContentAlignment();
                tablo.Columns.Add(k);
            }
            tablo.DataSource = dataSource;
        }

        // A numeric display format also applies to numbers held as text.
        private void Bicimle(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn c = (GridColumn)tablo.Columns[e.ColumnIndex].Tag;
            double d;
            if (c.DisplayFormat.FormatType == FormatType.Numeric && e.Value is string && double.TryParse((string)e.Value, out d))
            {
                e.Value = d.ToString(c.DisplayFormat.FormatString);
                e.FormattingApplied = true;
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public string Name { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;

        public bool ShowGroupedColumns { get; set; }

        /// <summary>
        /// ShowGroupPanel, ShowViewCaption and ViewCaption are only stored, and no group panel or
        /// caption is drawn; DevExpress shows the group panel unless ShowGroupPanel is false.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;

        public bool ShowViewCaption { get; set; }
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public string ViewCaption { get; set; }

        public int DetailHeight { get; set; }

        public int IndicatorWidth { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView view;

        public GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns)
                Add(c);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
        }
    }

    /// <summary>A column of a GridView; a change shows at once in the grid.</summary>
    public class GridColumn
    {
        private string caption = "", fieldName = "";
        private int width = 75, visibleIndex = -1;
        private bool visible;

        public GridView View { get; internal set; }

        public bool IsGridColumn { get { return View != null; } }

        public string Name { get; set; }

        public string Caption { get { return caption; } set { caption = value; Degisti(); } }

        public string FieldName { get { return fieldName; } set { fieldName = value; Degisti(); } }

        public int Width { get { return width; } set { width = value; Degisti(); } }

        public bool Visible { get { return visible; } set { visible = value; Degisti(); } }

        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Degisti(); } }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        private void Degisti()
        {
            if (View != null && View.GridControl != null)
                View.GridControl.Yenile();
        }
    }
}
