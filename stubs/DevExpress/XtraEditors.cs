// Stands in for DevExpress (DevExpress.XtraEditors): thin subclasses of the WinForms controls with the members the programs use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A plain Form with no skin applied, unlike DevExpress's XtraForm, which draws itself from the
    /// current skin.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>A Label whose Appearance sets its colors and alignment; Vertical grows its height to the wrapped text.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance.Changed = () =>
            {
                if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor;
                if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
                if (Appearance.TextOptions.HAlignment != HorzAlignment.Default || Appearance.TextOptions.VAlignment != VertAlignment.Default)
                    TextAlign = Appearance.TextOptions.ToContentAlignment();
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public AppearanceObject AppearancePrint { get; } = new AppearanceObject();

        public StringAlignment ImageAlignment { get; set; }

        /// <summary>
        /// Only Vertical changes the size here; Default and Horizontal keep the size the label is
        /// given, while a DevExpress LabelControl in those modes sizes itself to its text.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get { return autoSizeMode; } set { autoSizeMode = value; Boyla(); } }

        private void Boyla()
        {
            if (autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0 && (Dock == DockStyle.None || Dock == DockStyle.Top || Dock == DockStyle.Bottom))
                Height = Math.Max(TextRenderer.MeasureText(Text, Font, new Size(Width, 0), TextFormatFlags.WordBreak).Height, Font.Height) + Padding.Vertical;
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Boyla(); }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Boyla(); }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); Boyla(); }
    }

    /// <summary>A ComboBox; Properties.Items are its items, EditValue the selected item or else the text.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return SelectedIndex >= 0 ? SelectedItem : Text; }
            set
            {
                int i = value == null ? -1 : Items.IndexOf(value);
                SelectedIndex = i;
                if (i < 0) Text = Convert.ToString(value);
            }
        }
    }

    public class PictureEdit : PictureBox, ISupportInitialize
    {
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>BeginUpdate/EndUpdate only pair up here: they never stop the box from painting.</summary>
    public class RepositoryItemComboBox : ISupportInitialize
    {
        public RepositoryItemComboBox(ComboBox owner)
        {
            Items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get; }

        public void BeginUpdate() { }

        public void EndUpdate() { }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class RepositoryItemPictureEdit : ISupportInitialize
    {
        public bool AllowFocused { get; set; }

        public ImageAlignment ErrorImageAlignment { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ImageAlignment { Default }

    /// <summary>The owner ComboBox's items.</summary>
    public class ComboBoxItemCollection
    {
        private readonly ComboBox owner;

        public ComboBoxItemCollection(ComboBox owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.Items.Count; } }

        public object this[int index] { get { return owner.Items[index]; } }

        public int Add(object item) { return owner.Items.Add(item); }

        public void AddRange(object[] items) { owner.Items.AddRange(items); }

        public void Clear() { owner.Items.Clear(); }
    }
}
