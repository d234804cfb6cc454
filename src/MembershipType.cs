namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// Which Connection objects a pairing matches. Stored as a number in ListAssignments and shown
    /// as the combo index on Page2_EditExistingListAssociations, so the order is fixed.
    /// </summary>
    public enum MembershipType
    {
        UsersOnly,
        ContactsOnly,
        UsersAndContactsMembers
    }
}
