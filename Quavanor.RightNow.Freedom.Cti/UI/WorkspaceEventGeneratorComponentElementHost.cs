/*
 * Embeds the WPF workspace event generator view in a WinForms Panel. The constructor passes the
 * design-mode flag and record context straight to the view, then hosts it in an ElementHost.
 */
using System.Drawing;

using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Quavanor.RightNow.Freedom.Cti.UI
{
	//Example: <CompCtc:WorkspaceEventGeneratorComponentElementHost xmlns:CompCtc="clr-namespace:Quavanor.RightNow.Freedom.Cti.UI;assembly=Quavanor.RightNow.Freedom.Cti">
	public class WorkspaceEventGeneratorComponentElementHost : Panel
	{
		public WorkspaceEventGeneratorComponentElementHost (bool inDesignMode, global::RightNow.AddIns.AddInViews.IRecordContext context)
		{
			// Transparent, 30 pixels high, and stretched horizontally; the |= keeps any anchor
			// bits already set.
			BackColor = Color.Transparent;
			Height = 30;
			Anchor |= AnchorStyles.Left | AnchorStyles.Right;

			var control = new WorkspaceEventGeneratorComponentView (inDesignMode, context);
			// Fill docking makes the WPF view take the panel's whole area.
			var hostControl = new ElementHost {
				Child = control,
				Dock = DockStyle.Fill,
			};
			Controls.Add (hostControl);
		}
	}
}
