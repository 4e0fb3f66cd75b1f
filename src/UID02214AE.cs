/*
 * Holds one record as a plain data entity: each property reads and writes its own private field,
 * except PK_DATA, which is computed. Most of the first group of properties carry AttributeMapping,
 * which pairs each with a column of table PNWKTBM or VARIABLE. The status, event, security and
 * audit properties after them carry no mapping. Every string field starts as "" rather than null,
 * DATA_STATUS_CODE starts as "Unproven" and USECURITY_RIGHT as 50. The public Exceptions list
 * holds LogisticException results, and UID02214AUI treats an empty list as success.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Entity (Action Stream)
    /// </summary>
    public class UID02214AE : EntityObject
    {
        #region Members_Variables
        /// <summary>
        /// PN_T_NAME01 and PN_NET_NAME01 map to table VARIABLE, not PNWKTBM, and are not in the
        /// any-column lookup list that UID02214AUI.OnRetrieve builds.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "PN_T_NAME01")] 
        public String PN_T_NAME01
        {
            get { return _PN_T_NAME01; }
            set { _PN_T_NAME01 = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_T_CODE")] 
        public String PN_T_CODE
        {
            get { return _PN_T_CODE; }
            set { _PN_T_CODE = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_NET_CODE")] 
        public String PN_NET_CODE
        {
            get { return _PN_NET_CODE; }
            set { _PN_NET_CODE = value; }
        }

        [AttributeMapping(TableName = "VARIABLE", ColumnName = "PN_NET_NAME01")] 
        public String PN_NET_NAME01
        {
            get { return _PN_NET_NAME01; }
            set { _PN_NET_NAME01 = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_WCZ_CODE")] 
        public String PN_WCZ_CODE
        {
            get { return _PN_WCZ_CODE; }
            set { _PN_WCZ_CODE = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_WKT_CODE")] 
        public String PN_WKT_CODE
        {
            get { return _PN_WKT_CODE; }
            set { _PN_WKT_CODE = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_WKT_CONTEXT")] 
        public String PN_WKT_CONTEXT
        {
            get { return _PN_WKT_CONTEXT; }
            set { _PN_WKT_CONTEXT = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_WKT_RMKS")] 
        public String PN_WKT_RMKS
        {
            get { return _PN_WKT_RMKS; }
            set { _PN_WKT_RMKS = value; }
        }

        /// <summary>
        /// The only DateTime property; its field has no initializer, so a new entity holds
        /// DateTime.MinValue here.
        /// </summary>
        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_ENABLED_DATE")] 
        public DateTime PN_ENABLED_DATE
        {
            get { return _PN_ENABLED_DATE; }
            set { _PN_ENABLED_DATE = value; }
        }

        [AttributeMapping(TableName = "PNWKTBM", ColumnName = "PN_WKT_STATUS")] 
        public String PN_WKT_STATUS
        {
            get { return _PN_WKT_STATUS; }
            set { _PN_WKT_STATUS = value; }
        }

        /// <summary>
        /// Unmapped; it starts as "Unproven", and UID02214AUI.OnRetrieve copies a retrieved entity
        /// into the view only when this reads "Verified".
        /// </summary>
        public String DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        public String DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        public String ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        public String P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        /// <summary>
        /// The backing field is created with the entity, so this is non-null until a caller assigns
        /// null.
        /// </summary>
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        /// <summary>
        /// Read-only and rebuilt on every read from the current PN_WKT_CODE: the text
        /// "PN_WKT_CODE=" plus the code, Base64-encoded by ZZGeneral.Base64Encoder. For a code X9
        /// it encodes "PN_WKT_CODE=X9". The PICKUP branch of UID02214AUI.OnRetrieve decodes Base64
        /// and splits on '=' to read PN_WKT_CODE back, so the two share this key=value form.
        /// </summary>
        public String PK_DATA
        {
            get { return ZZGeneral.Base64Encoder("PN_WKT_CODE=" + PN_WKT_CODE); }
        }

        public String USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        public String USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        public String USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        public String USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        public String USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public String USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        /// <summary>
        /// The only integer among the security values; it starts at 50 when the entity is created.
        /// </summary>
        public Int32 USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }

        /// <summary>
        /// Audit add and change dates are held as strings, not DateTime, so nothing here parses or
        /// checks them.
        /// </summary>
        public String UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }

        public String UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }

        public String UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }

        public String UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }

        #endregion

        #region Member Variables

		private String _PN_T_NAME01 = "";
		private String _PN_T_CODE = "";
		private String _PN_NET_CODE = "";
		private String _PN_NET_NAME01 = "";
		private String _PN_WCZ_CODE = "";
		private String _PN_WKT_CODE = "";
		private String _PN_WKT_CONTEXT = "";
		private String _PN_WKT_RMKS = "";
        private DateTime _PN_ENABLED_DATE;
		private String _PN_WKT_STATUS = "";
        /// <summary>
        /// A public field rather than a property, with a new list per entity. Handlers in
        /// UID02214AUI trace each item, test Count == 0 before committing, and hand the list to the
        /// view.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

		private String _DATA_ATVT_CODE = "";
		private String _DATA_STATUS_CODE = "Unproven";
		private String _ATVT_CODE = "";
		private String _P_DATA = "";
		private Wxf _Wxf = new Wxf();
        private String _USECURITY_CODE1 = "";
        private String _USECURITY_CODE2 = "";
        private String _USECURITY_CODE3 = "";
        private String _USECURITY_CODE4 = "";
        private String _USECURITY_CODE5 = "";
        private String _USECURITY_CODE6 = "";
        private Int32 _USECURITY_RIGHT = 50;
        private String _UZADD_DATE = "";
        private String _UZADD_USER = "";
        private String _UZCHG_DATE = "";
        private String _UZCHG_USER = "";
        #endregion
    }
}
