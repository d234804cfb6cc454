namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// How a pairing changes its Connection list. Stored as a number in ListAssignments and shown as
    /// the combo index on Page2_EditExistingListAssociations, so the order is fixed.
    /// </summary>
    public enum MembershipSyncMode
    {
        ReportOnly,
        AddMembersOnly,
        AddAndRemoveMembers
    }
}
