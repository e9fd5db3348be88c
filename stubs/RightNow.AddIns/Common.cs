// Stand-in for the console's add-in API (namespace RightNow.AddIns.Common): the enums that the
// add-ins use, with only the values that they name.
namespace RightNow.AddIns.Common
{
    public enum WorkspaceRecordType
    {
        None = 0,
        Contact = 1,
        Incident = 2,
        Answer = 3,
        Opportunity = 4,
        Organization = 5
    }

    public enum ChatActivityState
    {
        LoggedIn = 1,
        Availiable = 2
    }
}
