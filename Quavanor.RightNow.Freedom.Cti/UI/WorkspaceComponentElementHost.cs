/*
 * Panel that hosts a WorkspaceComponentView in a filling ElementHost, passing the design-mode flag
 * and the record context straight to the view, which does all the work.
 */
using System.Windows.Forms;
using System.Drawing;
using RightNow.AddIns.AddInViews;
using System.Windows.Forms.Integration;
using System.ComponentModel.Composition;

namespace Quavanor.RightNow.Freedom.Cti.UI
{
    public class WorkspaceComponentElementHost : System.Windows.Forms.Panel
    {
        public WorkspaceComponentElementHost(bool inDesignMode, IRecordContext context) : base()
        {
            this.BackColor = Color.Transparent;
            this.Height = 50;
            // Adding left and right anchors stretches the 50-pixel-high panel with its parent's
            // width.
            this.Anchor |= AnchorStyles.Left | AnchorStyles.Right;

            var wpf = new WorkspaceComponentView(inDesignMode, context);
            var elementHost = new ElementHost();
            elementHost.Child = wpf;
            elementHost.Dock = DockStyle.Fill;

            this.Controls.Add( elementHost );
        }
    }
}
