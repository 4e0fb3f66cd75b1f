using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebBTNS
    {
        public List<VContexts> Buttons = new List<VContexts>();
    }

    /// <summary>
    /// The buttons of the ';'-separated sets (ZZBTNS) of one class (all, when BTN_CLASS_CODE is empty) that the
    /// record's data status shows and, where a button names one, its work-type status.
    /// </summary>
    public class ZZBTNS
    {
        public string BTNS_CODE = "";
        public string UID_CODE = "";
        public string BTN_CLASS_CODE = "";
        public string DATA_STATUS_CODE = "";
        public string ODTP_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public StreamContext Trans;
        public WebBTNS BTNS;

        public void Process()
        {
            BTNS = new WebBTNS();
            foreach (string code in BTNS_CODE.Split(';'))
            {
                BTNS.Buttons.AddRange(Trans.Rows("SELECT BTN_CODE, LABEL_ID FROM ZZBTNS WHERE BTNS_CODE = @p0 AND @p1 IN ('', BTN_CLASS_CODE)"
                    + " AND DATA_STATUS_CODE IN ('', @p2) AND ODTP_STATUS_CODE IN ('', @p3) ORDER BY ORDINAL", code, BTN_CLASS_CODE, DATA_STATUS_CODE, ODTP_STATUS_CODE));
            }
        }
    }

    public class dbToolbar : ZZBTNS
    {
        public WebBTNS XWebBTNS
        {
            get { return BTNS; }
        }
    }
}
