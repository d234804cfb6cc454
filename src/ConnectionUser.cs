using System;

namespace Calranex.Unity.Connection.ADListSyncher
{
    /// <summary>
    /// Identifies a voice-system object by ObjectId; Alias is descriptive only and is not used for
    /// equality.
    /// </summary>
    public class ConnectionUser : IEquatable<ConnectionUser>
    {
        /// <summary>
        /// Remote Alias (i.e. Group Alias in AD)
        /// </summary>
        public string Alias { get; set; }

        /// <summary>
        /// This is used to join to the dir_groupobjectid on vw_group
        /// </summary>
        public string ObjectId { get; private set; }

        public ConnectionUser(string pObjectId)
        {
            ObjectId = pObjectId;
            Alias = "";
        }

        public ConnectionUser(string pObjectId, string pAlias)
        {
            ObjectId = pObjectId;
            Alias = pAlias;
        }

        /// <summary>
        /// Overrides the default ToString,
        /// so the Display Name can appear in box
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Alias:{0} ObjectID:{1}", Alias, ObjectId);
        }

        public bool Equals(ConnectionUser other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            // Matching uses a case-sensitive, ordinal comparison of ObjectId; a null ObjectId on
            // both sides also counts as equal.
            return ObjectId == other.ObjectId;
        }

        /// <summary>
        /// Hashes what Equals compares, so equal users meet in hash sets, Distinct and Union.
        /// </summary>
        public override int GetHashCode()
        {
            return ObjectId == null ? 0 : ObjectId.GetHashCode();
        }
    }
}
