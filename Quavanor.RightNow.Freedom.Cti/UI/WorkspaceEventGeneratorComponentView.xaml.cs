/*
 * A WPF user control exported through MEF. Outside design mode, its constructor gets a CTI library
 * object under the key "WorkspaceEventGeneratorComponent" and hands it the workspace record
 * context through Created.
 */
namespace Quavanor.RightNow.Freedom.Cti.UI
{
	//Example: <CompCtc:WorkspaceEventGeneratorComponentView xmlns:CompCtc="clr-namespace:Quavanor.RightNow.Freedom.Cti.UI;assembly=Quavanor.RightNow.Freedom.Cti">
	[System.ComponentModel.Composition.Export]
	public partial class WorkspaceEventGeneratorComponentView : System.Windows.Controls.UserControl
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger (typeof (WorkspaceEventGeneratorComponentView));

		public WorkspaceEventGeneratorComponentView (bool inDesignMode, global::RightNow.AddIns.AddInViews.IRecordContext recordContext)
		{
			InitializeComponent ();

			// In design mode only the XAML is built and the CTI proxy is not contacted.
			if (false == inDesignMode) {
				var context = Five9ApplicationContext.Instance.CtiLibProxy.GetCtiLibContPropertySync ("WorkspaceEventGeneratorComponent");
				// If the lookup returns null, Created is skipped and the record context is not
				// passed on.
				if (null != context) {
					context.Created (recordContext);
				}
			}
		}
	}
}
