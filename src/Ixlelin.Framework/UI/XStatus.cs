using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page's status values: read from the request (form, then query string) when first asked for, or set;
    /// Window writes them back as hidden fields so the next request carries them.
    /// </summary>
    public class XStatus
    {
        public VContexts Values = new VContexts();
        private HttpContext _HttpContext;

        public void OnInit(HttpContext objHttpContext)
        {
            _HttpContext = objHttpContext;
        }

        public string this[string name]
        {
            get
            {
                if (!Values.Values.ContainsKey(name))
                {
                    Values[name] = _HttpContext == null ? "" : ZZGeneral.XRequest(_HttpContext, name);
                }
                return Values[name];
            }
            set
            {
                Values[name] = value;
            }
        }
    }

    /// <summary>
    /// Values kept per panel (tab) across requests, as text or as VContexts; Tabs are the screen's tabs.
    /// </summary>
    public class WebPanels
    {
        public VContexts Values = new VContexts();
        public List<VContexts> Tabs = new List<VContexts>();

        public string this[string uid, string key]
        {
            get { return Values[uid + "|" + key]; }
            set { Values[uid + "|" + key] = value; }
        }

        public void setValue(string uid, string key, VContexts value)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> pair in value.Values)
            {
                pairs.Add(HttpUtility.UrlEncode(pair.Key) + "=" + HttpUtility.UrlEncode(pair.Value));
            }
            this[uid, key] = string.Join("&", pairs);
        }

        public VContexts getVContexts(string uid, string key)
        {
            VContexts value = new VContexts();
            System.Collections.Specialized.NameValueCollection pairs = HttpUtility.ParseQueryString(this[uid, key]);
            foreach (string name in pairs.AllKeys)
            {
                value[name] = pairs[name];
            }
            return value;
        }
    }

    /// <summary>
    /// The tabs of a screen (ZZTAB), each a panel.
    /// </summary>
    public class dbTab
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public WebPanels Panels = new WebPanels();

        public void Create()
        {
            Panels.Tabs = Trans.Rows("SELECT TAB_CODE FROM ZZTAB WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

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
