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
}
