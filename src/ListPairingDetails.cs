using System;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// Stores relevent information about a pairing, is used by multiple classes and structures, placed in its own file for readability in VS2010+
    /// </summary>
    public struct ListPairingDetails
    {
        public string ConnectionServerName;
        public string ConnectionListObjectID;
        public string ConnectionListAlias;
        public string ConnectionListDisplayName;
        public string ADListDn;
        public string AdListDisplayName;
        public string DomainController;
        public DateTime LastSyncTime;
        public MembershipSyncMode SyncMode;
        public MembershipType MemberType;

        public override string ToString()
        {
            // Identifies the pairing by list alias and group distinguished name only, so two
            // pairings with the same pair read alike.
            return String.Format("Connection list {0} to Active Directory group {1}", ConnectionListAlias,
                ADListDn);
        }
    }
}
