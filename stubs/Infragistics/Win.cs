// Stands in for Infragistics.Win (a commercial control suite no registry serves): the shared appearance
// object, the enums the forms' designers set, and the UI elements the grid reports under the mouse.
// Appearance settings are kept but not drawn.
using System;
using System.Drawing;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum AutoCompleteMode { Default, None, Append }

    public enum GradientAlignment { Default, Element }

    public enum GradientStyle { Default, None, Vertical, Horizontal }

    public enum HeaderStyle { Default, WindowsXPCommand }

    public enum TextTrimming { Default, None, EllipsisCharacter }

    public enum UIElementBorderStyle { Default, None, Solid, Dotted }

    public class FontData
    {
        public DefaultableBoolean Bold { get; set; }
    }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public string TextHAlignAsString { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public FontData FontData { get; } = new FontData();
    }

    /// <summary>
    /// An area of a control: its parent area and the object it shows (its context).
    /// </summary>
    public class UIElement
    {
        public UIElement(UIElement pParent, object pContext)
        {
            Parent = pParent;
            Context = pContext;
        }

        public UIElement Parent { get; }

        internal object Context { get; }

        public UIElement GetAncestor(Type pType)
        {
            for (UIElement oElem = Parent; oElem != null; oElem = oElem.Parent)
            {
                if (pType.IsInstanceOfType(oElem))
                    return oElem;
            }
            return null;
        }

        public object GetContext(Type pType)
        {
            for (UIElement oElem = this; oElem != null; oElem = oElem.Parent)
            {
                if (oElem.Context != null && pType.IsInstanceOfType(oElem.Context))
                    return oElem.Context;
            }
            return null;
        }
    }
}
