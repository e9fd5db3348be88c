/*
 * Looks up two values in the global context's option lists and keeps them in static fields for the
 * life of the process. The solved incident status id is read once through a -1 sentinel, and
 * incident queue names are cached per queue id. Both lookups depend on Five9CtiLibContext.Instance
 * already holding a global context.
 */
using System.Collections.Generic;
using log4net;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
  internal class RightNowCachedResources
  {
    static private readonly ILog log = LogManager.GetLogger(typeof(RightNowCachedResources));

    /// <summary>
    /// A value of -1 means either not yet looked up or no "Solved" entry was found, so a failed
    /// lookup is tried again on the next call.
    /// </summary>
    static int incidentSolvedId = -1;
    static public int GetIncidentSolvedId()
    {
      if (incidentSolvedId == -1)
      {
        int solvedId = -1;
        foreach (global::RightNow.AddIns.AddInViews.IOptlistItem opt in Five9CtiLibContext.Instance.RightNowGlobalContext.GetOptlist(16777257))
        {
          // The label match ignores case under invariant culture, so "SOLVED" and "solved" both
          // match, and the first match wins.
          if (opt.Label.Equals("Solved", System.StringComparison.InvariantCultureIgnoreCase) )
          { 
            solvedId = (int)opt.ID;
            break;
          }
        }

        incidentSolvedId = solvedId;
        log.InfoFormat("incidentSolvedId: {0}", incidentSolvedId);
      }
      return incidentSolvedId;
    }

    /// <summary>
    /// Ids that are not found are cached with an empty name, so a missing queue does not trigger
    /// another option-list scan.
    /// </summary>
    static Dictionary<long, string> incidentQueueNames = new Dictionary<long, string>();
    static public string GetIncidentQueueName(long queueId)
    {
      if (incidentQueueNames.ContainsKey(queueId))
      {
        return incidentQueueNames[queueId];
      }
      else
      {
        string queueName = string.Empty;
        foreach (global::RightNow.AddIns.AddInViews.IOptlistItem opt in Five9CtiLibContext.Instance.RightNowGlobalContext.GetOptlist(43))
        {
          if (opt.ID == queueId)
          {
            queueName = opt.Label;
            break;
          }
        }
        // Add is reached only after ContainsKey returned false, so it cannot hit a duplicate key
        // on this path.
        incidentQueueNames.Add(queueId, queueName);
        log.InfoFormat("queueName: {0}", queueName);
        return queueName;
      }
    }
  }
}
