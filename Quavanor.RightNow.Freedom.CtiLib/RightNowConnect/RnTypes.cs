/*
 * Decodes a combined long id whose magnitude carries an object kind, and builds NamedID wrappers
 * around raw ids. Ids of at least EDITOR_BASE_ID decode to an editor type, smaller ids of at least
 * WORKSPACE_BASE_ID decode to a workspace record type, and all other ids give null. EditorNames
 * supplies a label for every editor type except None.
 */
using System.Collections.Generic;
using RightNow.AddIns.Common;
using log4net;

namespace Quavanor.RightNow.Freedom.CtiLib.RightNowConnect
{
  class RnTypes {
    static private readonly ILog log = LogManager.GetLogger(typeof(RnTypes));

    public const long WORKSPACE_BASE_ID = 10000000000L;
    public const long EDITOR_BASE_ID    = 1000000000000L;

    public enum EditorTypes
    {
      None = 0,
      MailingEditor = 1,
      SurveyEditor = 2,
      CampaignFlowEditor = 3,
      DocumentEditor = 4
    };

    public static readonly Dictionary<EditorTypes, string> EditorNames = new Dictionary<EditorTypes, string>
    {
      { EditorTypes.CampaignFlowEditor, "Campaign" },
      { EditorTypes.DocumentEditor,     "Document" },
      { EditorTypes.MailingEditor,      "Mailing" },
      { EditorTypes.SurveyEditor,       "Survey" }
    };

    /// <summary>
    /// Integer division keeps only the leading part: 3000000000005 / 10^12 = 3 gives
    /// CampaignFlowEditor, and 20000000001 / 10^10 = 2 gives WorkspaceRecordType value 2. Ids below
    /// 10^10, including negative ones, give null, and callers must check the type of the boxed
    /// result.
    /// </summary>
    public static object GetObjectType( long id)
    {
      if (id / EDITOR_BASE_ID > 0)
      {
        return (EditorTypes)(id / EDITOR_BASE_ID);
      }
      else if (id / WORKSPACE_BASE_ID > 0)
      {
        return (WorkspaceRecordType)(id / WORKSPACE_BASE_ID);
      }
      else
      {
        log.Error("Wrong object type: " + id);
        
        return null;
      }
    }

    public static NamedID CreateNamedID(long id)
    {
      NamedID n = new NamedID();
      n.ID = new ID();
      // Setting idSpecified marks the id as present.
      n.ID.idSpecified = true;
      n.ID.id = id;

      return n;
    }


  }
}
