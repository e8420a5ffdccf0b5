namespace SELDAVIK.QuantumX_Assistant
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ctlBaseTreeView_Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ctlBaseTreeView_Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SELDAVIK.QuantumX_Assistant.GUI.UserControls.ctlBaseTreeView.Resources", typeof(ctlBaseTreeView_Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string _is_not_a_Control {
            get {
                return ResourceManager.GetString("_is_not_a_Control", resourceCulture);
            }
        }

        internal static string _is_not_a_TreeView {
            get {
                return ResourceManager.GetString("_is_not_a_TreeView", resourceCulture);
            }
        }
    }
}
