// Stand-in for DevExpress.Utils and DevExpress.LookAndFeel (DevExpress WinForms): the enums the
// designer code sets, and a look-and-feel component that keeps its skin name and draws no skin.
using System.ComponentModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default }

    public enum ToolTipIconType { None }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }

        public DefaultLookAndFeel(IContainer container) { container.Add(this); }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}
