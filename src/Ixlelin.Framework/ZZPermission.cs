using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Screen rights: a ZZDOCSAUTH row per screen, user and right code (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE).
    /// </summary>
    public class ZZDocsPermission
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public bool AccessRight(string uid, string user, string right)
        {
            return Trans.Rows("SELECT 1 FROM ZZDOCSAUTH WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, user ?? "", right).Count > 0;
        }
    }

    /// <summary>
    /// Data permission per user and table (ZZDATAAUTH): a user's records are those whose security codes match the
    /// user's non-empty codes; he changes or deletes only those stamped with a right up to his own. A user
    /// without a row for the table is not restricted there. ACCESS_AUTH gives the codes and right to stamp.
    /// </summary>
    public class ZZDataPermission
    {
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
        public string TABLE_NAME = "";
        public StreamContext Trans;
        public VContexts ACCESS_AUTH = new VContexts();

        public void DataAccessRight()
        {
            List<VContexts> rows = Auth();
            ACCESS_AUTH = rows.Count > 0 ? rows[0] : new VContexts();
        }

        public void AccessCondition(Condition objCondition)
        {
            Restrict(objCondition, false);
        }

        public void UpdateCondition(Condition objCondition)
        {
            Restrict(objCondition, true);
        }

        public void DeleteCondition(Condition objCondition)
        {
            Restrict(objCondition, true);
        }

        private List<VContexts> Auth()
        {
            return Trans.Rows("SELECT * FROM ZZDATAAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID ?? "", TABLE_NAME);
        }

        private void Restrict(Condition objCondition, bool change)
        {
            foreach (VContexts auth in Auth())
            {
                for (int i = 1; i <= 6; i++)
                {
                    if (auth["SECURITY_CODE" + i] != "")
                    {
                        objCondition.Equals("ZSECURITY_CODE" + i, auth["SECURITY_CODE" + i]);
                    }
                }
                if (change)
                {
                    objCondition.LessThan("ZSECURITY_RIGHT", auth.getInteger("SECURITY_RIGHT") + 1);
                }
            }
        }
    }
}
