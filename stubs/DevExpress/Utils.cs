// Stands in for DevExpress (DevExpress.Utils): appearance and display-format settings, kept and handed to the owner control.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, NoWrap, Wrap }

    /// <summary>
    /// Only two of DevExpress's format types exist here.
    /// </summary>
    public enum FormatType { None, Numeric }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";

        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private HorzAlignment h;
        private VertAlignment v;
        internal Action Changed;

        public HorzAlignment HAlignment { get { return h; } set { h = value; Changed?.Invoke(); } }

        public VertAlignment VAlignment { get { return v; } set { v = value; Changed?.Invoke(); } }

        public WordWrap WordWrap { get; set; }

        /// <summary>The WinForms alignment for these options (Default counts as Near, and Center vertically).</summary>
        public ContentAlignment ToContentAlignment()
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>Colors and text options; the owner applies them through Changed.</summary>
    public class AppearanceObject
    {
        private Color backColor, foreColor;
        internal Action Changed;

        public AppearanceObject()
        {
            TextOptions.Changed = () => Changed?.Invoke();
        }

        /// <summary>
        /// Setting a color leaves Options.UseBackColor and UseForeColor unchanged here, whereas in
        /// DevExpress assigning a color also turns on the matching Use flag.
        /// </summary>
        public Color BackColor { get { return backColor; } set { backColor = value; Changed?.Invoke(); } }

        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed?.Invoke(); } }

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public TextOptions TextOptions { get; } = new TextOptions();
    }
}
