// Stand-in for the DevComponents control library: shared enums, element styles, tooltips' data,
// colour schemes, renderers and style manager (accepted, they change nothing on screen), message box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public enum eDotNetBarStyle { Office2007, Office2010, Windows7, StyleManagerControlled, Metro }
	public enum eStyle { Office2010Blue, Office2010Silver, Office2010Black, Windows7Blue, Metro, OfficeMobile2014 }
	public enum eCornerType { Inherit, Square, Rounded }
	public enum eBorderType { None, SingleLine, Raised, Sunken, Etched, Bump, RaisedInner, StickyNote, Dashed }
	public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
	public enum eStyleBorderType { None, Solid, Dash, Dot, Double, Etched, Dotted }
	public enum eStyleTextAlignment { Near, Center, Far }
	public enum eStyleBackgroundImage { Stretch, Center, Tile, TopLeft, TopRight, BottomLeft, BottomRight }
	public enum eColorSchemePart { None, BarBackground, BarBackground2, BarDockedBorder, BarText, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelItemBackground, PanelText }
	public enum eButtonStyle { Default, TextOnlyAlways, ImageAndText }
	public enum eButtonColor { Flat, BlueOrb, BlueWithBackground, Office2007WithBackground, OrangeWithBackground, Orange, Blue }
	public enum eImagePosition { Left, Right, Top, Bottom }
	public enum eOrientation { Horizontal, Vertical }
	public enum eHorizontalItemsAlignment { Left, Center, Right, Justify }
	public enum eVerticalItemsAlignment { Top, Middle, Bottom, Justify }
	public enum eItemAlignment { Near, Far }
	public enum ePopupSide { Default, Left, Right, Top, Bottom }
	public enum eHotTrackingStyle { Default, None, Color, Image }
	public enum eBarImageSize { Default, Small, Medium }
	public enum eBarType { Toolbar, MenuBar, StatusBar }
	public enum eDockSide { None, Left, Right, Top, Bottom, Document }
	public enum eGrabHandleStyle { None, Caption, ResizeHandle }
	public enum eLayoutType { Horizontal, Vertical, DockContainer }
	public enum eMenuVisibility { VisibleAlways }
	public enum eCheckBoxStyle { CheckBox, RadioButton }
	public enum eBallonStyle { Balloon, Alert, Office2007Alert }
	public enum eTooltipColor { Default, Blue, Yellow, Green, Red, Silver, Gray, Lemon, Magenta, System }
	public enum eTabLayoutType { FixedWithNavigationBox, MultilineWithNavigationBox, SingleLine }
	public enum eTabStripAlignment { Top, Bottom, Left, Right }
	public enum eTabStripStyle { Flat, Office2007Dock, Office2007Document, SimulatedTheme, Windows7Taskbar, Metro }
	public enum eSuperTabStyle { Office2007, Office2010BackstageBlue }
	public enum eMicroChartType { Line, Plot, Column, Bar }
	public enum eMicroChartTextPosition { Left, Right }
	public enum eWatermarkBehavior { HideNonFocused }
	public enum eProgressBarItemColor { Normal, Error, Paused }

	/// <summary>Keyboard shortcuts an item answers to.</summary>
	public enum eShortcut { None = 0, F1 = Keys.F1, F2 = Keys.F2, F4 = Keys.F4, F5 = Keys.F5, F6 = Keys.F6, Del = Keys.Delete, Ins = Keys.Insert, CtrlA = Keys.Control | Keys.A, CtrlC = Keys.Control | Keys.C, CtrlF = Keys.Control | Keys.F, CtrlI = Keys.Control | Keys.I, CtrlL = Keys.Control | Keys.L, CtrlP = Keys.Control | Keys.P, CtrlS = Keys.Control | Keys.S, CtrlV = Keys.Control | Keys.V, CtrlX = Keys.Control | Keys.X, CtrlY = Keys.Control | Keys.Y, CtrlZ = Keys.Control | Keys.Z, CtrlF4 = Keys.Control | Keys.F4, ShiftF4 = Keys.Shift | Keys.F4 }

	/// <summary>List of shortcuts of an item.</summary>
	public class ShortcutsCollection : CollectionBase
	{
		public void Add(eShortcut shortcut) { List.Add(shortcut); }
		public eShortcut this[int index] { get { return (eShortcut)List[index]; } }
		public bool Contains(eShortcut shortcut) { return List.Contains(shortcut); }
	}

	/// <summary>Look of an element: kept, not drawn.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ElementStyle
	{
		public ElementStyle() { }
		public ElementStyle(Color backColor) { BackColor = backColor; }
		public string Name { get; set; }
		public string Class { get; set; } = "";
		public eCornerType CornerType { get; set; }
		public int CornerDiameter { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public int BackColorGradientAngle { get; set; }
		public eColorSchemePart BackColorSchemePart { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public Image BackgroundImage { get; set; }
		public eStyleBackgroundImage BackgroundImagePosition { get; set; }
		public Color TextColor { get; set; }
		public eColorSchemePart TextColorSchemePart { get; set; }
		public Color TextShadowColor { get; set; }
		public Point TextShadowOffset { get; set; }
		public eStyleTextAlignment TextAlignment { get; set; }
		public eStyleTextAlignment TextLineAlignment { get; set; }
		public bool WordWrap { get; set; }
		public Font Font { get; set; }
		public Color BorderColor { get; set; }
		public eColorSchemePart BorderColorSchemePart { get; set; }
		public eStyleBorderType Border { get; set; }
		public eStyleBorderType BorderBottom { get; set; }
		public eStyleBorderType BorderLeft { get; set; }
		public eStyleBorderType BorderRight { get; set; }
		public eStyleBorderType BorderTop { get; set; }
		public int BorderWidth { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public int BorderTopWidth { get; set; }
		public Color BorderBottomColor { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public int PaddingTop { get; set; }
		public int MarginBottom { get; set; }
		public int MarginLeft { get; set; }
		public int MarginRight { get; set; }
		public int MarginTop { get; set; }
		/// <summary>
		/// Empty in this stub: no property goes back to its default, unlike DotNetBar, where Reset
		/// clears the style's settings.
		/// </summary>
		public void Reset() { }

		public ElementStyle Copy() { return (ElementStyle)MemberwiseClone(); }
	}

	/// <summary>Look of a panel (PanelEx styles): kept, not drawn.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ItemStyle
	{
		public StringAlignment Alignment { get; set; }
		public StringAlignment LineAlignment { get; set; }
		public ColorEx BackColor1 { get; set; } = new ColorEx();
		public ColorEx BackColor2 { get; set; } = new ColorEx();
		public ColorEx BorderColor { get; set; } = new ColorEx();
		public ColorEx ForeColor { get; set; } = new ColorEx();
		public eBorderType Border { get; set; }
		public int BorderWidth { get; set; }
		public eBorderSide BorderSide { get; set; }
		public int CornerDiameter { get; set; }
		public eCornerType CornerType { get; set; }
		public int GradientAngle { get; set; }
		public int MarginBottom { get; set; }
		public int MarginLeft { get; set; }
		public int MarginRight { get; set; }
		public int MarginTop { get; set; }
		public bool UseMnemonic { get; set; }
		public bool WordWrap { get; set; }
		public Image BackgroundImage { get; set; }
		public eStyleBackgroundImage BackgroundImagePosition { get; set; }
		public Font Font { get; set; }
	}

	/// <summary>A colour with a scheme part.</summary>
	public class ColorEx
	{
		public ColorEx() { }
		public ColorEx(Color color) { Color = color; }
		public Color Color { get; set; }
		public int Alpha { get; set; } = 255;
		public eColorSchemePart ColorSchemePart { get; set; }
	}

	/// <summary>Data shown in a tooltip of an item or control.</summary>
	public class SuperTooltipInfo
	{
		public SuperTooltipInfo() { }
		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
		{
			HeaderText = headerText; FooterText = footerText; BodyText = bodyText; BodyImage = bodyImage; FooterImage = footerImage; Color = color;
		}
		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
			: this(headerText, footerText, bodyText, bodyImage, footerImage, color)
		{
			HeaderVisible = headerVisible; FooterVisible = footerVisible; CustomSize = customSize;
		}
		public string HeaderText { get; set; }
		public string FooterText { get; set; }
		public string BodyText { get; set; }
		public Image BodyImage { get; set; }
		public Image FooterImage { get; set; }
		public eTooltipColor Color { get; set; }
		public bool HeaderVisible { get; set; } = true;
		public bool FooterVisible { get; set; } = true;
		public Size CustomSize { get; set; }
	}

	/// <summary>Strips the text markup (tags, &lt;br/&gt;) so that plain controls can show the text.</summary>
	internal static class Markup
	{
		static readonly Regex s_Break = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
		static readonly Regex s_Tag = new Regex(@"</?[A-Za-z][^<>]*>");

		public static string Plain(string text)
		{
			if (string.IsNullOrEmpty(text) || text.IndexOf('<') < 0)
				return text;
			return s_Tag.Replace(s_Break.Replace(text, Environment.NewLine), "").Replace("&nbsp;", " ");
		}
	}

	/// <summary>Message box that accepts the text markup; shows a plain message box.</summary>
	public static class MessageBoxEx
	{
		/// <summary>
		/// Both flags are only stored, and no Show overload reads them.
		/// </summary>
		public static bool EnableGlass { get; set; }
		public static bool AntiAlias { get; set; }

		/// <summary>
		/// The markup is stripped, and the text is shown in a plain Windows Forms MessageBox.
		/// DotNetBar's MessageBoxEx instead draws its own dialog and renders the markup.
		/// </summary>
		public static DialogResult Show(string text) { return MessageBox.Show(Markup.Plain(text)); }
		public static DialogResult Show(string text, string caption) { return MessageBox.Show(Markup.Plain(text), caption); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(Markup.Plain(text), caption, buttons); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(Markup.Plain(text), caption, buttons, icon); }
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(Markup.Plain(text), caption, buttons, icon, defaultButton); }
		public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, Markup.Plain(text)); }
		public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, Markup.Plain(text), caption); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, Markup.Plain(text), caption, buttons); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, Markup.Plain(text), caption, buttons, icon); }
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, Markup.Plain(text), caption, buttons, icon, defaultButton); }
	}

	/// <summary>Application-wide style: kept, not drawn.</summary>
	public class StyleManager : Component
	{
		static eStyle s_Style = eStyle.Office2010Blue;
		static Color s_ColorTint = Color.Empty;

		public StyleManager() { }
		public StyleManager(IContainer container) { container?.Add(this); }

		public static eStyle Style { get { return s_Style; } set { s_Style = value; } }
		public static Color ColorTint { get { return s_ColorTint; } set { s_ColorTint = value; } }
		/// <summary>
		/// Only the two static values are recorded here, and no open form changes its look. In
		/// DotNetBar, changing the style repaints the application's controls in the new style.
		/// </summary>
		public static void ChangeStyle(eStyle style, Color colorTint) { s_Style = style; s_ColorTint = colorTint; }

		public eStyle ManagerStyle { get { return s_Style; } set { s_Style = value; } }
		public Color ManagerColorTint { get { return s_ColorTint; } set { s_ColorTint = value; } }
		/// <summary>
		/// Only stored here; it drives no colour generation, unlike DotNetBar, where these
		/// parameters build the Metro colour table.
		/// </summary>
		public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
	}

	/// <summary>Colour scheme switches: accepted, nothing changes on screen.</summary>
	public static class RibbonPredefinedColorSchemes
	{
		/// <summary>
		/// Every method here has an empty body, so the control, the scheme and the ribbon style
		/// passed in are all ignored. In DotNetBar, these calls switch the colour tables used for
		/// painting.
		/// </summary>
		public static void ApplyOffice2007ColorTable(Control control) { }
		public static void ChangeOffice2007ColorTable(Rendering.eOffice2007ColorScheme scheme) { }
		public static void ChangeOffice2007ColorTable(Control control, Rendering.eOffice2007ColorScheme scheme) { }
		public static void ChangeOffice2010ColorTable(Control control, Rendering.eOffice2010ColorScheme scheme) { }
		public static void ChangeOffice2010ColorTable(Rendering.eOffice2010ColorScheme scheme) { }
		public static void SetRibbonControlStyle(RibbonControl ribbon, eDotNetBarStyle style) { }
	}
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
	/// <summary>Colours of the metro style: kept.</summary>
	public class MetroColorGeneratorParameters
	{
		public MetroColorGeneratorParameters(System.Drawing.Color canvasColor, System.Drawing.Color baseColor)
		{
			CanvasColor = canvasColor; BaseColor = baseColor;
		}
		public System.Drawing.Color CanvasColor { get; set; }
		public System.Drawing.Color BaseColor { get; set; }
	}
}

namespace DevComponents.WinForms.Drawing
{
	/// <summary>A plain fill colour.</summary>
	public class SolidFill
	{
		public SolidFill() { }
		public SolidFill(System.Drawing.Color color) { Color1 = color; }
		public System.Drawing.Color Color1 { get; set; }
	}
}

namespace DevComponents.DotNetBar.Rendering
{
	using System.Drawing;
	using DevComponents.WinForms.Drawing;

	public enum eOffice2010ColorScheme { Blue, Silver, Black }
	public enum eOffice2007ColorScheme { Blue, Silver, Black }

	/// <summary>Global renderer: one Office-style renderer holding a colour table of system colours.</summary>
	public static class GlobalManager
	{
		static BaseRenderer s_Renderer = new Office2007Renderer();
		public static BaseRenderer Renderer { get { return s_Renderer; } set { s_Renderer = value ?? new Office2007Renderer(); } }
	}

	public class BaseRenderer { }

	public class Office2007Renderer : BaseRenderer
	{
		public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
	}

	/// <summary>Colours of the look; read by the code for its own painting. System colours.</summary>
	public class Office2007ColorTable
	{
		public Office2007ColorTable() { }
		/// <summary>
		/// The scheme argument is ignored, so every table holds the same system colours.
		/// DotNetBar's table instead takes its colours from the chosen scheme.
		/// </summary>
		public Office2007ColorTable(eOffice2007ColorScheme scheme) { }
		public Office2007FormColorTable Form { get; } = new Office2007FormColorTable();
		public Office2007MenuColorTable Menu { get; } = new Office2007MenuColorTable();
		public Office2007RibbonBarColorTable RibbonBar { get; } = new Office2007RibbonBarColorTable();
		public Office2007QatColorTable QuickAccessToolbar { get; } = new Office2007QatColorTable();
		public AdvTreeColorTable AdvTree { get; } = new AdvTreeColorTable();
		public ListViewExColorTable ListViewEx { get; } = new ListViewExColorTable();
		public ButtonItemColorTableCollection ButtonItemColors { get; } = new ButtonItemColorTableCollection();
		public RibbonTabItemColorTableCollection RibbonTabItemColors { get; } = new RibbonTabItemColorTableCollection();
	}

	/// <summary>Two colours and an angle of a gradient.</summary>
	public class LinearGradientColorTable
	{
		public LinearGradientColorTable() { }
		public LinearGradientColorTable(Color start, Color end) { Start = start; End = end; }
		public Color Start { get; set; }
		public Color End { get; set; }
		public int GradientAngle { get; set; } = 90;

		public static implicit operator Color(LinearGradientColorTable table) { return table == null ? Color.Empty : table.Start; }
	}

	public class Office2007FormColorTable
	{
		public Color BackColor { get; set; } = SystemColors.Control;
		public Office2007FormStateColorTable Active { get; } = new Office2007FormStateColorTable();
		public Office2007FormStateColorTable Inactive { get; } = new Office2007FormStateColorTable();
	}

	public class Office2007FormStateColorTable
	{
		public Color CaptionText { get; set; } = SystemColors.ActiveCaptionText;
	}

	public class Office2007MenuColorTable
	{
		public Color FileColumnOneBackground { get; set; } = SystemColors.Window;
		public Color FileColumnTwoBackground { get; set; } = SystemColors.Control;
		public Color FileContainerBorderLight { get; set; } = SystemColors.ControlLight;
	}

	public class Office2007RibbonBarColorTable
	{
		public Office2007RibbonBarStateColorTable Default { get; } = new Office2007RibbonBarStateColorTable();
		public Office2007RibbonBarStateColorTable MouseOver { get; } = new Office2007RibbonBarStateColorTable();
	}

	public class Office2007RibbonBarStateColorTable
	{
		public LinearGradientColorTable TitleBackground { get; set; } = new LinearGradientColorTable(SystemColors.ControlDark, SystemColors.ControlDark);
	}

	public class Office2007QatColorTable
	{
		public Office2007QatStateColorTable Active { get; } = new Office2007QatStateColorTable();
	}

	public class Office2007QatStateColorTable
	{
		public LinearGradientColorTable BottomBackground { get; set; } = new LinearGradientColorTable(SystemColors.Control, SystemColors.Control);
	}

	public class AdvTreeColorTable
	{
		public AdvTreeSelectionColorTable Selection { get; } = new AdvTreeSelectionColorTable();
	}

	public class AdvTreeSelectionColorTable
	{
		public SelectionColorTable FullRowSelect { get; } = new SelectionColorTable();
		public SelectionColorTable HighlightCells { get; } = new SelectionColorTable();
	}

	public class SelectionColorTable
	{
		public SolidFill Fill { get; set; } = new SolidFill(SystemColors.Highlight);
	}

	public class ListViewExColorTable
	{
		public LinearGradientColorTable ColumnBackground { get; set; } = new LinearGradientColorTable(SystemColors.Control, SystemColors.ControlDark);
	}

	public class ButtonItemColorTableCollection
	{
		readonly Dictionary<string, Office2007ButtonItemColorTable> m_Tables = new Dictionary<string, Office2007ButtonItemColorTable>();
		public Office2007ButtonItemColorTable this[string name]
		{
			get
			{
				Office2007ButtonItemColorTable table;
				if (!m_Tables.TryGetValue(name, out table))
					m_Tables[name] = table = new Office2007ButtonItemColorTable();
				return table;
			}
		}
	}

	public class RibbonTabItemColorTableCollection
	{
		readonly Dictionary<string, Office2007RibbonTabItemColorTable> m_Tables = new Dictionary<string, Office2007RibbonTabItemColorTable>();
		public Office2007RibbonTabItemColorTable this[string name]
		{
			get
			{
				Office2007RibbonTabItemColorTable table;
				if (!m_Tables.TryGetValue(name, out table))
					m_Tables[name] = table = new Office2007RibbonTabItemColorTable();
				return table;
			}
		}
	}

	public class Office2007RibbonTabItemColorTable
	{
		public Office2007RibbonTabItemStateColorTable Default { get; } = new Office2007RibbonTabItemStateColorTable(SystemColors.Control);
		public Office2007RibbonTabItemStateColorTable Selected { get; } = new Office2007RibbonTabItemStateColorTable(SystemColors.ControlLightLight);
		public Office2007RibbonTabItemStateColorTable MouseOver { get; } = new Office2007RibbonTabItemStateColorTable(SystemColors.ControlLight);
	}

	public class Office2007RibbonTabItemStateColorTable
	{
		public Office2007RibbonTabItemStateColorTable(Color back) { Background = new LinearGradientColorTable(back, back); }
		public LinearGradientColorTable Background { get; set; }
		public Color Text { get; set; } = SystemColors.ControlText;
	}

	public class Office2007ButtonItemColorTable
	{
		public Office2007ButtonItemStateColorTable Default { get; } = new Office2007ButtonItemStateColorTable(SystemColors.Control);
		public Office2007ButtonItemStateColorTable MouseOver { get; } = new Office2007ButtonItemStateColorTable(SystemColors.ControlLight);
		public Office2007ButtonItemStateColorTable Pressed { get; } = new Office2007ButtonItemStateColorTable(SystemColors.ControlDark);
		public Office2007ButtonItemStateColorTable Checked { get; } = new Office2007ButtonItemStateColorTable(SystemColors.ControlLight);
		public Office2007ButtonItemStateColorTable Disabled { get; } = new Office2007ButtonItemStateColorTable(SystemColors.Control);
	}

	public class Office2007ButtonItemStateColorTable
	{
		public Office2007ButtonItemStateColorTable(Color back)
		{
			TopBackground = new LinearGradientColorTable(back, back);
			BottomBackground = new LinearGradientColorTable(back, back);
			OuterBorder = new LinearGradientColorTable(SystemColors.ControlDark, SystemColors.ControlDark);
			Text = SystemColors.ControlText;
		}
		public LinearGradientColorTable TopBackground { get; set; }
		public LinearGradientColorTable BottomBackground { get; set; }
		public LinearGradientColorTable OuterBorder { get; set; }
		public Color Text { get; set; }
	}
}
