using System;
using RightNow.AddIns.AddInViews;
using Quavanor.RightNow.Freedom.CtiLib.TabHandlers;

namespace Quavanor.RightNow.Freedom.CtiLib.UI
{
    /// <summary>
    /// Reports each workspace that gets the event generator component to the page once its data
    /// is loaded.
    /// </summary>
    public class WorkspaceEventGeneratorComponent
    {
        public void Created(IRecordContext recordContext)
        {
            EventHandler dataLoadedHandler = null;
            dataLoadedHandler = (sender, e) =>
            {
                recordContext.DataLoaded -= dataLoadedHandler;
                TabChangeEventHandler.WorkspaceSelected(recordContext);
            };
            recordContext.DataLoaded += dataLoadedHandler;
        }
    }
}
