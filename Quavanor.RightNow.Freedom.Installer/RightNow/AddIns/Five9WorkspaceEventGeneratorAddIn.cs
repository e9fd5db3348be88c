/*
 * Proxy workspace component factory for the event generator. It forwards CreateControl, icon, text
 * and tooltip to the CTI factory type named in className, with the same shape as the click-to-dial
 * proxy.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;
using System.Drawing;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.AddIns
{
    [AddIn("Quavanor Workspace event generator", Version="1.0.0.0")]
    public class Five9WorkspaceEventGeneratorAddIn : AssemblyProxy, IWorkspaceComponentFactory2
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.AddIns.Five9WorkspaceEventGeneratorFactoryAddIn";
        public Five9WorkspaceEventGeneratorAddIn() : base(className) { }

        public IWorkspaceComponent2 CreateControl(bool inDesignMode, IRecordContext context)
        {
            // Returns null when the instance is missing or the call fails, so the host gets no
            // component.
            return (IWorkspaceComponent2)CallMethod("CreateControl", new[] { (object)inDesignMode, context });
        }

        public Image Image16
        {
            get { return (Image)GetProperty("Image16"); }
        }

        public string Text
        {
            get { return (string)GetProperty("Text"); }
        }

        public string Tooltip
        {
            get { return (string)GetProperty("Tooltip"); }
        }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);

        }
    }
}
