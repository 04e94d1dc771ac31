// Stand-in for the DevComponents control library (namespace DevComponents.DotNetBar): the style
// objects the program's forms create, the style manager and the declared-only ButtonItem.
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Square
    }

    /// <summary>Look of the program's forms; FormCreateProfile sets it by number.</summary>
    public enum eStyle
    {
        Default = 0,
        Metro = 5
    }

    /// <summary>
    /// Colours and shape of a tree node or an input cell. An empty colour leaves the control's own
    /// colour in place.
    /// </summary>
    public class ElementStyle
    {
        public string Name { get; set; }

        public string Class { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color TextColor { get; set; } = Color.Empty;

        public eCornerType CornerType { get; set; } = eCornerType.Square;
    }

    /// <summary>Holds the application style chosen in the designer.</summary>
    public class StyleManager : Component
    {
        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container?.Add(this);
        }

        public eStyle ManagerStyle { get; set; }

        public Metro.ColorTables.MetroColorGeneratorParameters MetroColorParameters { get; set; }
    }

    /// <summary>A menu or bar button; formMain only declares one.</summary>
    public class ButtonItem : Component
    {
        public string Name { get; set; }

        public string Text { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    /// <summary>The two colours a style's colour table is generated from.</summary>
    public struct MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public Color CanvasColor { get; }

        public Color BaseColor { get; }
    }
}
