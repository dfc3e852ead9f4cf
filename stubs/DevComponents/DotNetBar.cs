// STAND-IN for DevComponents DotNetBar, which no package registry serves. Written from what
// AllaNix's designer code sets and calls: an explorer bar of groups and items, a panel that shows
// its text, a splitter. Colour and style members only hold their values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart
    {
        None, BarBackground, BarBackground2, BarCaptionText, BarDockedBorder, BarDockedBorder2, ButtonHotBackground,
        ButtonHotBackground2, ButtonHotBorder, ButtonHotText, ButtonPressedBackground, ButtonPressedBackground2,
        ButtonPressedBorder, ButtonPressedText, ItemHotBackground, ItemHotBackground2, ItemHotBorder, ItemHotText,
        ItemPressedBackground, ItemPressedBackground2, ItemPressedBorder, ItemPressedText, ItemSelectedBackground,
        ItemSelectedBackground2, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelItemBackground, PanelText
    }
    public enum eHotTrackingStyle { Default, Image }
    public enum eDotNetBarStyle { Office2000, Office2003, Office2007 }
    public enum eStyleBorderType { None, Solid }
    public enum eBackgroundImagePosition { Stretch, Center, Tile, TopLeft }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eBorderType { None, SingleLine }
    public enum eCornerType { Square, Rounded }
    public enum eExplorerBarStockStyle { Office2007 }

    /// <summary>Style values of a bar, group or title; they are kept, not drawn.</summary>
    public class ElementStyle
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor2 { get; set; }
        public Color BorderColorLight { get; set; }
        public Color BorderColorLight2 { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeTopRight { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
    }

    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>The look of a PanelEx; only Alignment and Border are used when it paints.</summary>
    public class ItemStyle
    {
        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }

    /// <summary>A panel that shows its Text; the program uses it as buttons and captions.</summary>
    public class PanelEx : Panel
    {
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();

        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>
        /// In this stub only a raised 3D border and the text are painted. The background colours,
        /// scheme parts and gradient angle in Style are kept but never drawn, unlike DotNetBar's
        /// PanelEx, which paints its background from them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var rect = ClientRectangle;
            if (Style.Border == eBorderType.SingleLine)
                ControlPaint.DrawBorder3D(e.Graphics, rect, Border3DStyle.Raised);
            using (var format = new StringFormat { Alignment = Style.Alignment, LineAlignment = StringAlignment.Center })
            using (var brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                e.Graphics.DrawString(Text, Font, brush, rect, format);
        }
    }

    public class ExpandableSplitter : Splitter
    {
        public Color BackColor2 { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public Color ExpandFillColor { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public Color ExpandLineColor { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public Color GripDarkColor { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public Color GripLightColor { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public Color HotExpandFillColor { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public Color HotExpandLineColor { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public Color HotGripDarkColor { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
    }

    /// <summary>Groups or items, kept in order; adding them tells the owner to lay out again.</summary>
    public class SubItemsCollection : List<BaseItem>
    {
        readonly BaseItem _Owner;

        internal SubItemsCollection(BaseItem owner)
        {
            _Owner = owner;
        }

        public new void AddRange(IEnumerable<BaseItem> items)
        {
            foreach (var item in items)
            {
                item.Parent = _Owner;
                Add(item);
            }
            _Owner.OnChanged();
        }
    }

    /// <summary>An entry of the bar: a group, a link, a label or a drop-down. Each item owns one control.</summary>
    public class BaseItem : Component
    {
        bool _Visible = true;
        bool _Enabled = true;
        string _Text = "";

        public BaseItem()
        {
            SubItems = new SubItemsCollection(this);
        }

        public event EventHandler Click;
        internal event EventHandler Changed;
        public BaseItem Parent { get; internal set; }
        public SubItemsCollection SubItems { get; }
        public string Name { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public bool ThemeAware { get; set; }

        public string Text
        {
            get { return _Text; }
            set { _Text = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; OnChanged(); }
        }

        internal virtual Control Control { get { return null; } }

        protected internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal void OnChanged()
        {
            var item = this;
            while (item.Parent != null)
                item = item.Parent;
            var control = Control;
            if (control != null)
            {
                if (!(control is ComboBox))
                    control.Text = Text;
                control.Enabled = Enabled;
            }
            item.Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonItem : BaseItem
    {
        readonly LinkLabel _Link = new LinkLabel { AutoSize = false, Height = 20 };

        public ButtonItem()
        {
            _Link.LinkClicked += (s, e) => RaiseClick();
        }

        internal override Control Control { get { return _Link; } }
        public eButtonStyle ButtonStyle { get; set; }
        public Cursor Cursor { get; set; }
        public bool HotFontUnderline { get; set; }
        public Color HotForeColor { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
    }

    public class LabelItem : BaseItem
    {
        readonly Label _Label = new Label { AutoSize = false, Height = 18, TextAlign = ContentAlignment.BottomLeft };

        internal override Control Control { get { return _Label; } }
        public eBorderType BorderType { get; set; }
        public bool DividerStyle { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public Color SingleLineColor { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public StringAlignment TextLineAlignment { get; set; }
    }

    /// <summary>A drop-down; it raises Click when the user picks an item.</summary>
    public class ComboBoxItem : BaseItem
    {
        readonly ComboBox _Combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public ComboBoxItem()
        {
            _Combo.SelectionChangeCommitted += (s, e) => RaiseClick();
        }

        internal override Control Control { get { return _Combo; } }
        public ComboBox.ObjectCollection Items { get { return _Combo.Items; } }
        public int ComboWidth { get; set; }
        public bool FontCombo { get; set; }
        public int ItemHeight { get; set; }

        public int SelectedIndex
        {
            get { return _Combo.SelectedIndex; }
            set { _Combo.SelectedIndex = value; }
        }

        /// <summary>A value that is not among the items leaves the selection as it is.</summary>
        public object SelectedItem
        {
            get { return _Combo.SelectedItem; }
            set
            {
                var index = value == null ? -1 : _Combo.Items.IndexOf(value);
                if (value == null || index != -1)
                    _Combo.SelectedIndex = index;
            }
        }
    }

    public class ExplorerBarGroupItem : BaseItem
    {
        bool _Expanded;

        public ElementStyle BackStyle { get; } = new ElementStyle();
        public ElementStyle TitleStyle { get; } = new ElementStyle();
        public ElementStyle TitleHotStyle { get; } = new ElementStyle();
        public Color ExpandBackColor { get; set; }
        public Color ExpandBorderColor { get; set; }
        public Color ExpandForeColor { get; set; }
        public Color ExpandHotBackColor { get; set; }
        public Color ExpandHotBorderColor { get; set; }
        public eExplorerBarStockStyle StockStyle { get; set; }
        public bool XPSpecialGroup { get; set; }

        public bool Expanded
        {
            get { return _Expanded; }
            set { _Expanded = value; OnChanged(); }
        }
    }

    /// <summary>
    /// Shows its visible groups one under another: a title that toggles Expanded, then the
    /// group's visible items.
    /// </summary>
    public class ExplorerBar : Panel, ISupportInitialize
    {
        readonly BaseItem _Root = new BaseItem();
        readonly Dictionary<BaseItem, Button> _Titles = new Dictionary<BaseItem, Button>();
        bool _Initializing;

        public ExplorerBar()
        {
            AutoScroll = true;
            _Root.Changed += (s, e) => LayoutItems();
        }

        public SubItemsCollection Groups { get { return _Root.SubItems; } }
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public ImageList GroupImages { get; set; }
        public ImageList Images { get; set; }
        public int GroupSpacing { get; set; }
        public bool ThemeAware { get; set; }

        public void BeginInit()
        {
            _Initializing = true;
        }

        public void EndInit()
        {
            _Initializing = false;
            LayoutItems();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutItems();
        }

        Button Title(BaseItem group)
        {
            Button title;
            if (!_Titles.TryGetValue(group, out title))
            {
                title = new Button { FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, Height = 24 };
                title.Font = new Font(Font, FontStyle.Bold);
                title.Click += (s, e) => { var g = (ExplorerBarGroupItem)group; g.Expanded = !g.Expanded; };
                _Titles[group] = title;
            }
            title.Text = group.Text;
            return title;
        }

        /// <summary>
        /// This stub lays groups out as flat buttons and items as plain controls, and never uses
        /// GroupImages, Images or the group and title styles, unlike DotNetBar's ExplorerBar, which
        /// draws themed group headers with their images.
        /// </summary>
        void LayoutItems()
        {
            if (_Initializing)
                return;
            SuspendLayout();
            Controls.Clear();
            var y = 6 + AutoScrollPosition.Y;
            var width = ClientSize.Width - 12;
            foreach (var group in Groups)
            {
                if (!group.Visible)
                    continue;
                var title = Title(group);
                title.SetBounds(6, y, width, title.Height);
                Controls.Add(title);
                y += title.Height + 2;
                if (((ExplorerBarGroupItem)group).Expanded)
                {
                    foreach (var item in group.SubItems)
                    {
                        var control = item.Control;
                        if (!item.Visible || control == null)
                            continue;
                        if (!(control is ComboBox))
                            control.Text = item.Text;
                        control.Enabled = item.Enabled;
                        control.SetBounds(14, y, width - 10, control.Height);
                        Controls.Add(control);
                        y += control.Height + 2;
                    }
                }
                y += Math.Max(GroupSpacing, 4);
            }
            ResumeLayout();
        }
    }
}

namespace DevComponents.Editors
{
    /// <summary>An entry of a ComboBoxItem; it shows its Text.</summary>
    public class ComboItem
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
