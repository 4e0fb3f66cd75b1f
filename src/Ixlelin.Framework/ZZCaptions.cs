using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Captions by screen and label id (ZZCAPTION); a screen's own caption wins over the general one (UID_CODE ''),
    /// and a label without either shows its id.
    /// </summary>
    public class ZZCaptions
    {
        public string DbName = "";
        private VContexts _Captions = new VContexts();

        public void LoadCaption()
        {
            StreamContext objTrans = new StreamContext(DbName);
            foreach (VContexts row in objTrans.Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                _Captions[row["UID_CODE"] + "|" + row["LABEL_ID"]] = row["CAPTION"];
            }
            objTrans.Close();
        }

        public string Caption(string uid, string label)
        {
            string caption = _Captions[uid + "|" + label];
            return caption != "" ? caption : Caption(label);
        }

        public string Caption(string label)
        {
            string caption = _Captions["|" + label];
            return caption != "" ? caption : label;
        }
    }

    /// <summary>
    /// Settings by name (ZZSETTING); the user's own row wins over the general one (LOGON_ID ''), and a missing
    /// setting takes the default given.
    /// </summary>
    public class ZZSetting
    {
        public string ZZLOGON_ID = "";
        public StreamContext Trans;

        public bool getBoolean(string name, string value)
        {
            foreach (VContexts row in Trans.Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @p0 AND LOGON_ID IN ('', @p1) ORDER BY LOGON_ID DESC LIMIT 1", name, ZZLOGON_ID ?? ""))
            {
                value = row["SETTING_VALUE"];
            }
            return VContexts.IsTrue(value);
        }
    }

    /// <summary>
    /// Default values per screen and field (ZZDEFAULT); a value already given stays.
    /// </summary>
    public class ZZDefault
    {
        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public string ZZLOGON_ID = "";
        public StreamContext Trans;

        public string getDefault(string field, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            foreach (VContexts row in Trans.Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND FIELD_NAME = @p1", UID_CODE, field))
            {
                value = row["DEFAULT_VALUE"];
            }
            return value;
        }

        public DateTime getDefault(string field, DateTime value)
        {
            return value != DateTime.MinValue ? value : new XConvert().ToDateTime(getDefault(field, ""));
        }
    }

    /// <summary>
    /// The signed-on sessions (ZZLIVEBLOCK): LOGON_ID and LOGON_LANG by live block; an unknown block gives empty values.
    /// </summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        public string DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string liveBlock]
        {
            get
            {
                StreamContext objTrans = new StreamContext(DbName);
                List<VContexts> rows = objTrans.Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE ZZLiveBlock = @p0", liveBlock);
                objTrans.Close();
                return rows.Count > 0 ? rows[0] : new VContexts();
            }
        }
    }
}
