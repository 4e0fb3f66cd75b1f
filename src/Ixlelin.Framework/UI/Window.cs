/*
 * Gathers a page's parts and, on each request, moves values between the posted form and those
 * parts. OnInit must run before Render. It fills each field's Text from the request and restores
 * panel values that the previous Render wrote as hidden ZZPanels| fields. Render reads the
 * template file on every call, builds the tabs, toolbar, lookup, exceptions, form, list and status
 * as HTML strings, and puts each string in place of its placeholder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The page: OnInit puts the posted values into the form's fields, the lookup, its option and the panels;
    /// Render fills the template ({TITLE}, {TABS}, {TOOLBAR}, {LOOKUP}, {EXCEPTIONS}, {FORM}, {LIST}, {STATUS})
    /// from the application's folder, writing the status and panel values back as hidden fields.
    /// </summary>
    public class Window
    {
        public string UID_CODE = "";
        public string DbName = "";
        public string Template = "";
        public string ZZLiveBlock = "";
        public string LOGON_LANG = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public StreamContext Trans;
        public XStatus WindowsStatus = new XStatus();
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form = new XForm();
        private WebCellsPanel _WxfPanel;
        private WebBTNS _ToolBar = new WebBTNS();

        /// <summary>
        /// Replaces the current panels. Like the other Add methods, it keeps only the last object
        /// passed.
        /// </summary>
        public void AddPanels(WebPanels objWebPanels)
        {
            _Panels = objWebPanels;
        }

        public void AddLookUp(WebLookup objWebLookup)
        {
            _Lookup = objWebLookup;
        }

        public void AddWebForm(XForm objXForm)
        {
            _Form = objXForm;
        }

        public void AddWxfPanel(WebCellsPanel objWebCellsPanel)
        {
            _WxfPanel = objWebCellsPanel;
        }

        public void AddToolBar(WebBTNS objWebBTNS)
        {
            _ToolBar = objWebBTNS;
        }

        public void OnInit(HttpContext objHttpContext)
        {
            List<AComponent> components = new List<AComponent>(_Form.Objects);
            if (_Lookup != null)
            {
                components.Add(_Lookup);
                // The option is read from the request by its own Name, alongside the lookup text.
                components.Add(_Lookup.XWebOption);
            }
            foreach (AComponent objComponent in components)
            {
                objComponent.Text = ZZGeneral.XRequest(objHttpContext, objComponent.Name);
            }
            foreach (string name in objHttpContext.Request.Form.AllKeys.Concat(objHttpContext.Request.QueryString.AllKeys))
            {
                // AllKeys can hold null for nameless entries, hence the check. The nine-character
                // prefix is stripped, so ZZPanels|TAB is stored as TAB.
                if (name != null && name.StartsWith("ZZPanels|"))
                {
                    _Panels.Values[name.Substring(9)] = ZZGeneral.XRequest(objHttpContext, name);
                }
            }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = DbName;
            objCaptions.LoadCaption();
            string tabs = "", toolbar = "", exceptions = "", status = "";
            foreach (VContexts tab in _Panels.Tabs)
            {
                // Every tab posts the same ACTIVETAB code; only the captions differ.
                tabs += Button("ACTIVETAB", objCaptions.Caption(UID_CODE, "lbl_" + tab["TAB_CODE"]));
            }
            foreach (VContexts button in _ToolBar.Buttons)
            {
                toolbar += Button(button["BTN_CODE"], objCaptions.Caption(UID_CODE, button["LABEL_ID"]));
            }
            foreach (LogisticException objException in Exceptions)
            {
                exceptions += "<li>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + objException.Name) + ": "
                    + objCaptions.Caption(UID_CODE, objException.Logistic) + " " + objException.Refx) + "</li>";
            }
            // Added on every render and written out with the other status values.
            WindowsStatus["IsPostBack"] = "1";
            foreach (KeyValuePair<string, string> value in WindowsStatus.Values.Values)
            {
                // Event values are left out, so a posted event is not sent again with the next
                // submit.
                if (!value.Key.StartsWith("ZZEvent"))
                {
                    status += Hidden(value.Key, value.Value);
                }
            }
            foreach (KeyValuePair<string, string> value in _Panels.Values.Values)
            {
                // Pairs with OnInit, which reads these ZZPanels| names back into the panel values
                // on the next request.
                status += Hidden("ZZPanels|" + value.Key, value.Value);
            }
            string page = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Template));
            // Each placeholder is replaced wherever it occurs. A placeholder the template lacks is
            // simply not written.
            objTextWriter.Write(page.Replace("{TITLE}", HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + UID_CODE)))
                .Replace("{TABS}", tabs)
                .Replace("{TOOLBAR}", toolbar)
                .Replace("{LOOKUP}", _Lookup == null ? "" : Html(w => _Lookup.XWebOption.Render(w)) + Html(_Lookup.Render)
                    + Button("LOOKUP", objCaptions.Caption(UID_CODE, "lbl_LOOKUP")))
                .Replace("{EXCEPTIONS}", exceptions)
                .Replace("{FORM}", Html(_Form.Render))
                .Replace("{LIST}", _WxfPanel == null ? "" : Html(w => _WxfPanel.Render(w, objCaptions)))
                .Replace("{STATUS}", status));
        }

        private static string Button(string code, string caption)
        {
            // A click posts code under the name ZZEventArgs. Both the code and the caption are
            // encoded.
            return "<button type=\"submit\" name=\"ZZEventArgs\" value=\"" + HttpUtility.HtmlAttributeEncode(code) + "\">" + HttpUtility.HtmlEncode(caption) + "</button>";
        }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + HttpUtility.HtmlAttributeEncode(name) + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\">";
        }

        /// <summary>
        /// Renders a part into a string so it can be put into the template.
        /// </summary>
        private static string Html(Action<HtmlTextWriter> render)
        {
            StringWriter objWriter = new StringWriter();
            render(new HtmlTextWriter(objWriter));
            return objWriter.ToString();
        }
    }
}
