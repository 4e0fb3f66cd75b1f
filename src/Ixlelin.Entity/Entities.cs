/*
 * Entity classes whose field names are the column names of tables named after the class less
 * "Entity", so StreamContext can read and write them by reflection. String fields start as "", so
 * a new entity never binds NULL for them. Unset DateTime fields stay at MinValue, which
 * StreamContext stores as NULL.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// A work type (PNWKTBM).
    /// </summary>
    public class PNWKTBMEntity : EntityObject
    {
        public string PN_T_CODE = "";
        public string PN_NET_CODE = "";
        public string PN_WCZ_CODE = "";
        public string PN_WKT_CODE = "";
        public string PN_WKT_CONTEXT = "";
        public string PN_WKT_RMKS = "";
        public DateTime PN_ENABLED_DATE;
        public string PN_WKT_STATUS = "";
        public DateTime ZADD_DATE;
        public string ZADD_USER = "";
        public DateTime ZCHG_DATE;
        public string ZCHG_USER = "";
        public string ZSECURITY_CODE1 = "";
        public string ZSECURITY_CODE2 = "";
        public string ZSECURITY_CODE3 = "";
        public string ZSECURITY_CODE4 = "";
        public string ZSECURITY_CODE5 = "";
        public string ZSECURITY_CODE6 = "";
        public int ZSECURITY_RIGHT;
    }

    /// <summary>
    /// A type code of a net code (PNTCDTM).
    /// </summary>
    public class PNTCDTMEntity : EntityObject
    {
        public string PN_NET_CODE = "";
        public string PN_T_CODE = "";
        public string PN_T_NAME01 = "";
    }

    /// <summary>
    /// A net code (PNNCDTM).
    /// </summary>
    public class PNNCDTMEntity : EntityObject
    {
        public string PN_NET_CODE = "";
        public string PN_NET_NAME01 = "";
    }
}
