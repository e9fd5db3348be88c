/*
 * Proxy workspace component factory whose CreateControl, icon, text and tooltip come from the CTI
 * type named in className. That type is Five9WorkspaceFactoryAddIn, not a type with this class's
 * name.
 */
using RightNow.AddIns.AddInViews;
using System.AddIn;
using System.Drawing;

namespace Quavanor.RightNow.Freedom.Installer.RightNow.AddIns
{
    [AddIn("Quavanor Proxy Click to Dial Control", Version="1.0.0.0")]
    public class Five9ClickToDialControlAddIn : AssemblyProxy, IWorkspaceComponentFactory2
    {
        private const string className = "Quavanor.RightNow.Freedom.Cti.RightNow.AddIns.Five9WorkspaceFactoryAddIn";
        public Five9ClickToDialControlAddIn() : base(className) { }

        public IWorkspaceComponent2 CreateControl(bool inDesignMode, IRecordContext context)
        {
            // The (object) cast makes the array an object[], since bool and IRecordContext share
            // no other common type. The result is null if the inner call fails.
            return (IWorkspaceComponent2) CallMethod("CreateControl", new []{(object)inDesignMode, context });
        }

        public Image Image16
        {
            get { return (Image)GetProperty("Image16"); }
        }

        public string Text
        {
            get { return (string) GetProperty("Text"); }
        }

        public string Tooltip
        {
            get { return (string) GetProperty("Tooltip"); }
        }

        public bool Initialize(IGlobalContext context)
        {
            return Initialize(context, className);

        }
    }
}
