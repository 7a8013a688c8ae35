// Stand-in for DevComponents.DotNetBar (no package registry serves it): small working controls written from the module's calls.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// These enums hold only the members the module uses, while the library's enums have more, so
    /// numeric values need not match the library's.
    /// </summary>
    public enum eWizardButtonState { Default, True, False }
    public enum eButtonColor { Office2007WithBackground }
    public enum eDotNetBarStyle { Office2007 }
    public enum eColorSchemePart { None, BarBackground, BarDockedBorder, PanelText }
    public enum eCornerType { Square }
    public enum eStyleTextAlignment { Near, Center }
    public enum eStyleBorderType { Etched }
    public enum eTabStripAlignment { Top }
    public enum eCheckBoxStyle { CheckBox, RadioButton }

    /// <summary>The one style object behind Style, BackgroundStyle, HeaderStyle, FooterStyle and Border; only stored.</summary>
    public class VisualStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderTopColor { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }
}
