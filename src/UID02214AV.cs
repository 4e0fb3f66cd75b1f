/*
 * Builds and draws one data-entry window that pairs a single-record form with a paged list panel.
 * OnInit reads the window status and session values and opens one StreamContext that is shared by
 * the converter, permissions, lookup, form, list panel and window. It then places the fixed
 * fields, any custom fields read from ZZCDF, the audit captions and the lookup options on the
 * form. setValue copies control text into the entity, and getValue copies the entity back into the
 * controls and panel values. Render builds the toolbar, writes the view status and stage back,
 * applies any lookup filter to the list and draws the window; it uses the Trans, form and window
 * that OnInit prepares, so OnInit runs first.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using System.Data.SqlClient;

using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    public class UID02214AV
    {
        /// <summary>
        /// Tag passed to ZZTrace so this class's debug and error lines can be told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02214AV";
        /// <summary>
        /// Edition code handed to the list panel as ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Created in OnInit; every fixed, custom, hidden and audit control is added to it before
        /// the window receives it.
        /// </summary>
        private XForm oXForm;
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab builds, so any instance set earlier through
        /// ZZPanels is dropped; getValue and Render write into whichever instance is current.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Per-request window status: OnInit reads keys from it, Render writes the view status and
        /// stage back into it, and the window receives it before drawing.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        /// <summary>
        /// Opened in OnInit from DbName and shared by every helper that needs database access; it
        /// is null until OnInit has run.
        /// </summary>
        private StreamContext Trans;
        private WebBTNS objWebBTNS = new WebBTNS();
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// The audit and security captions below are placed on the form only when the logon user
        /// holds the SECURITY_CODE right, but getValue fills their Text either way.
        /// </summary>
        private WebCaption objPNWKTBM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objPNWKTBM_UZADD_DATE = new WebCaption();
        private WebCaption objPNWKTBM_UZADD_USER = new WebCaption();
        private WebCaption objPNWKTBM_UZCHG_DATE = new WebCaption();
        private WebCaption objPNWKTBM_UZCHG_USER = new WebCaption();
        private WebCaption objPNWKTBM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objPNWKTBM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden field for the directory code, added to the form on every OnInit regardless of
        /// permissions.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Caption that shows the screen code; OnInit adds it outside the permission check.
        /// </summary>
        private WebCaption objPNWKTBM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Holds the components created for custom fields so they stay reachable after OnInit.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        /// <summary>
        /// Handed to the window in Render so that it can report them.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _ATVT_CODE = "";
        private string UID_CODE = "UID02214A";
        private string _DbName = "";
        /// <summary>
        /// Backs the DATA_STATUS_CODE property only; Render reads the entity's own DATA_STATUS_CODE
        /// instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02214AE _UID02214AEntity = new UID02214AE();
        private WebTextBox objVARIABLE_PN_T_NAME01 = new WebTextBox();
        private WebTextBox objPNWKTBM_PN_T_CODE = new WebTextBox();
        private WebBrowser objPNWKTBM_PN_T_CODEBrw = new WebBrowser();
        private WebTextBox objPNWKTBM_PN_NET_CODE = new WebTextBox();
        private WebBrowser objPNWKTBM_PN_NET_CODEBrw = new WebBrowser();
        private WebTextBox objVARIABLE_PN_NET_NAME01 = new WebTextBox();
        private WebTextBox objPNWKTBM_PN_WCZ_CODE = new WebTextBox();
        private WebTextBox objPNWKTBM_PN_WKT_CODE = new WebTextBox();
        private WebMemoBox objPNWKTBM_PN_WKT_CONTEXT = new WebMemoBox();
        private WebMemoBox objPNWKTBM_PN_WKT_RMKS = new WebMemoBox();
        private WebDateBox objPNWKTBM_PN_ENABLED_DATE = new WebDateBox();
        private WebTextBox objPNWKTBM_PN_WKT_STATUS = new WebTextBox();

        /// <summary>
        /// Copies the form into the entity, running each control's text through _Convert, so the
        /// entity holds what the user typed or posted.
        /// </summary>
        public void setValue()
        {
            _UID02214AEntity.PN_T_NAME01 = _Convert.ToString(this.objVARIABLE_PN_T_NAME01.Text);
            _UID02214AEntity.PN_T_CODE = _Convert.ToString(this.objPNWKTBM_PN_T_CODE.Text);
            _UID02214AEntity.PN_NET_CODE = _Convert.ToString(this.objPNWKTBM_PN_NET_CODE.Text);
            _UID02214AEntity.PN_NET_NAME01 = _Convert.ToString(this.objVARIABLE_PN_NET_NAME01.Text);
            _UID02214AEntity.PN_WCZ_CODE = _Convert.ToString(this.objPNWKTBM_PN_WCZ_CODE.Text);
            _UID02214AEntity.PN_WKT_CODE = _Convert.ToString(this.objPNWKTBM_PN_WKT_CODE.Text);
            // An empty IsPostBack entry marks the first load; only then can a non-empty
            // lnk_PNWKTBM_PN_WKT_CODE request value replace the code that was just read from the
            // text box.
            if(_STATUS_DATA["IsPostBack"] == "")
            {
                if(ZZGeneral.XRequest("lnk_PNWKTBM_PN_WKT_CODE") != "")
                {
                    _UID02214AEntity.PN_WKT_CODE = ZZGeneral.XRequest("lnk_PNWKTBM_PN_WKT_CODE");
                }
            }
            _UID02214AEntity.PN_WKT_CONTEXT = _Convert.ToString(this.objPNWKTBM_PN_WKT_CONTEXT.Text);
            _UID02214AEntity.PN_WKT_RMKS = _Convert.ToString(this.objPNWKTBM_PN_WKT_RMKS.Text);
            // The date box text is the one value converted to a DateTime instead of a string.
            _UID02214AEntity.PN_ENABLED_DATE = _Convert.ToDateTime(this.objPNWKTBM_PN_ENABLED_DATE.Text);
            _UID02214AEntity.PN_WKT_STATUS = _Convert.ToString(this.objPNWKTBM_PN_WKT_STATUS.Text);
        }

        /// <summary>
        /// Pushes the entity into the window, the reverse of setValue, so the controls show the
        /// record being edited.
        /// </summary>
        public void getValue()
        {
            // The zone and code are also stored as panel values under panel UID02214A, separate
            // from the text boxes.
            objWebPanels["UID02214A", "XPN_WCZ_CODE"] = _Convert.ToString(_UID02214AEntity.PN_WCZ_CODE);
            objWebPanels["UID02214A", "XPN_WKT_CODE"] = _Convert.ToString(_UID02214AEntity.PN_WKT_CODE);
            this.objVARIABLE_PN_T_NAME01.Text = _Convert.ToString(_UID02214AEntity.PN_T_NAME01);
            this.objPNWKTBM_PN_T_CODE.Text = _Convert.ToString(_UID02214AEntity.PN_T_CODE);
            this.objPNWKTBM_PN_NET_CODE.Text = _Convert.ToString(_UID02214AEntity.PN_NET_CODE);
            this.objVARIABLE_PN_NET_NAME01.Text = _Convert.ToString(_UID02214AEntity.PN_NET_NAME01);
            this.objPNWKTBM_PN_WCZ_CODE.Text = _Convert.ToString(_UID02214AEntity.PN_WCZ_CODE);
            this.objPNWKTBM_PN_WKT_CODE.Text = _Convert.ToString(_UID02214AEntity.PN_WKT_CODE);
            this.objPNWKTBM_PN_WKT_CONTEXT.Text = _Convert.ToString(_UID02214AEntity.PN_WKT_CONTEXT);
            this.objPNWKTBM_PN_WKT_RMKS.Text = _Convert.ToString(_UID02214AEntity.PN_WKT_RMKS);
            this.objPNWKTBM_PN_ENABLED_DATE.Text = _Convert.ToString(_UID02214AEntity.PN_ENABLED_DATE);
            this.objPNWKTBM_PN_WKT_STATUS.Text = _Convert.ToString(_UID02214AEntity.PN_WKT_STATUS);
            // The security and audit captions take the entity strings as they are, without passing
            // them through _Convert.
            this.objPNWKTBM_USECURITY_CODE1.Text = _UID02214AEntity.USECURITY_CODE1;
            this.objPNWKTBM_USECURITY_CODE2.Text = _UID02214AEntity.USECURITY_CODE2;
            this.objPNWKTBM_USECURITY_CODE3.Text = _UID02214AEntity.USECURITY_CODE3;
            this.objPNWKTBM_USECURITY_CODE4.Text = _UID02214AEntity.USECURITY_CODE4;
            this.objPNWKTBM_USECURITY_CODE5.Text = _UID02214AEntity.USECURITY_CODE5;
            this.objPNWKTBM_USECURITY_CODE6.Text = _UID02214AEntity.USECURITY_CODE6;
            // USECURITY_RIGHT is the only one of these read through ToString before display.
            this.objPNWKTBM_USECURITY_RIGHT.Text = _UID02214AEntity.USECURITY_RIGHT.ToString();
            this.objPNWKTBM_UZADD_DATE.Text = _UID02214AEntity.UZADD_DATE;
            this.objPNWKTBM_UZADD_USER.Text = _UID02214AEntity.UZADD_USER;
            this.objPNWKTBM_UZCHG_DATE.Text = _UID02214AEntity.UZCHG_DATE;
            this.objPNWKTBM_UZCHG_USER.Text = _UID02214AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds the whole window for one request; later steps depend on earlier ones, such as
        /// DbName before the StreamContext and LoadCaption before the first Caption lookup.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02214A";
            DbName = ZZGeneral.DbName();
            // The status data is initialised from the request first, since every read and write of
            // its keys below needs it.
            _STATUS_DATA.OnInit(objHttpContext);
            // Records the screen code and list query code so that other components reading the
            // status data can find them.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02214A";
            // Copies the saved event and view values into properties; Render later writes the view
            // status and stage back, which carries them from one request to the next.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            Trans = new StreamContext(DbName);
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            // Session data comes from a single shared instance keyed by ZZLiveBlock; DbName is set
            // on it before the logon values are read.
            XLiveManagement objLive = XLiveManagement.getInstance();
            objLive.DbName = DbName;
            ZZLOGON_ID = objLive[ZZLiveBlock].getValue("LOGON_ID");
            // Falls back to the session language only when the window status carried none.
            if(LOGON_LANG == "" ) LOGON_LANG = objLive[ZZLiveBlock].getValue("LOGON_LANG");
            // The converter receives the session block and Trans because later conversions in
            // setValue and getValue go through it.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            this._DocsPermission.Trans = Trans;
            // dbTab creates the panel set for this screen code, and the window registers that set,
            // so both refer to the same WebPanels object.
            dbTab dbTab1 = new dbTab();
            dbTab1.UID_CODE = this.UID_CODE;
            dbTab1.Trans = Trans;
            dbTab1.Create();
            this.objWebPanels = dbTab1.Panels;
            this.oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            ZZSetting _ZZSetting = new ZZSetting();
            _ZZSetting.Trans = Trans;
            // Captions load here, before the first _Captions.Caption call below.
            _Captions.LoadCaption();
            // Builds the search column option list; it starts in VIEW status.
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // The setting defaults to "YES"; when it is true, an any-column entry is added first
            // and the option list and its stage are marked HIDDEN.
            bool _ZZLOOKUP_ANY_COLUMN = _ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (_ZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // These seven keys match the column list that Render assembles for an any-column
            // search.
            _WebOption.Add("PNWKTBM.PN_T_CODE", _Captions.Caption(UID_CODE, "lbl_PN_T_CODE"));
            _WebOption.Add("PNWKTBM.PN_NET_CODE", _Captions.Caption(UID_CODE, "lbl_PN_NET_CODE"));
            _WebOption.Add("PNWKTBM.PN_WCZ_CODE", _Captions.Caption(UID_CODE, "lbl_PN_WCZ_CODE"));
            _WebOption.Add("PNWKTBM.PN_WKT_CODE", _Captions.Caption(UID_CODE, "lbl_PN_WKT_CODE"));
            _WebOption.Add("PNWKTBM.PN_WKT_CONTEXT", _Captions.Caption(UID_CODE, "lbl_PN_WKT_CONTEXT"));
            _WebOption.Add("PNWKTBM.PN_WKT_RMKS", _Captions.Caption(UID_CODE, "lbl_PN_WKT_RMKS"));
            _WebOption.Add("PNWKTBM.PN_WKT_STATUS", _Captions.Caption(UID_CODE, "lbl_PN_WKT_STATUS"));
            // The lookup draws on query QDD02214A, uses the option list for its column choice and
            // is registered with the window.
            _WebLookup.UGET_CODE = "QDD02214A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
            XOption _Option = new XOption();
            _Option.UID_CODE = UID_CODE;
            _Option.Trans = Trans;
            // Dependencies are processed and attached to the form near the end of OnInit, once all
            // controls exist.
            XDepend _XDepend = new XDepend();
            _XDepend.UID_CODE = UID_CODE;
            _XDepend.Trans = Trans;
            ZZCDF _ZZCDF = new ZZCDF();
            _ZZCDF.UID_CODE = UID_CODE;
            _ZZCDF.Trans = Trans;
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // Each fixed field gets a name, width, visibility status, caption and layout flags;
            // Index rises by 1000 per field, from 102000 to 116000.
            objVARIABLE_PN_T_NAME01.Name = "Txt_VARIABLE_PN_T_NAME01";
            objVARIABLE_PN_T_NAME01.OnBlurEvents = "";
            objVARIABLE_PN_T_NAME01.Length = 40;
            objVARIABLE_PN_T_NAME01.Height = 0;
            objVARIABLE_PN_T_NAME01.Decimal_Point = 0;
            objVARIABLE_PN_T_NAME01.STATUS_CODE = "";
            objVARIABLE_PN_T_NAME01.Compulsory = false;
            objVARIABLE_PN_T_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_PN_T_NAME01");
            objVARIABLE_PN_T_NAME01.COLSPAN = 4;
            objVARIABLE_PN_T_NAME01.ROWSPAN = 1;
            objVARIABLE_PN_T_NAME01.Index = 102000;
            objVARIABLE_PN_T_NAME01.NEW_LINE = false;
            objVARIABLE_PN_T_NAME01.NEW_CELL = true;
            objVARIABLE_PN_T_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_PN_T_NAME01);
            objPNWKTBM_PN_T_CODE.Name = "Txt_PNWKTBM_PN_T_CODE";
            objPNWKTBM_PN_T_CODE.OnBlurEvents = "";
            objPNWKTBM_PN_T_CODE.Length = 36;
            objPNWKTBM_PN_T_CODE.Height = 0;
            objPNWKTBM_PN_T_CODE.Decimal_Point = 0;
            // The code fields start with STATUS_CODE HIDDEN, unlike the free-text fields, which
            // start with an empty status.
            objPNWKTBM_PN_T_CODE.STATUS_CODE = "HIDDEN";
            objPNWKTBM_PN_T_CODE.Compulsory = false;
            objPNWKTBM_PN_T_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_PN_T_CODE");
            objPNWKTBM_PN_T_CODE.COLSPAN = 1;
            objPNWKTBM_PN_T_CODE.ROWSPAN = 1;
            objPNWKTBM_PN_T_CODE.Index = 103000;
            objPNWKTBM_PN_T_CODE.NEW_LINE = true;
            objPNWKTBM_PN_T_CODE.NEW_CELL = true;
            objPNWKTBM_PN_T_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_T_CODE);
            // Attaches a browser that picks values through UGET0181A, with PNTCDTM.PN_T_CODE as
            // its active field.
            objPNWKTBM_PN_T_CODE.Browser = objPNWKTBM_PN_T_CODEBrw;
            objPNWKTBM_PN_T_CODEBrw.UGET_CODE = "UGET0181A";
            objPNWKTBM_PN_T_CODEBrw.Data_Viewer = "";
            objPNWKTBM_PN_T_CODEBrw.ACTIVE_FIELD = "PNTCDTM.PN_T_CODE";
            objPNWKTBM_PN_T_CODE.OnBlurEvents = "RefreshData('UGET0181A','XREF','Txt_PNWKTBM_PN_T_CODE');";
            objPNWKTBM_PN_T_CODE.OnBlurEvents = "RefreshData('UGET0182A','VIEW','Txt_PNWKTBM_PN_T_CODE');";
            objPNWKTBM_PN_T_CODE.UGET_CODE = "UGET0181A";
            objPNWKTBM_PN_NET_CODE.Name = "Txt_PNWKTBM_PN_NET_CODE";
            objPNWKTBM_PN_NET_CODE.OnBlurEvents = "";
            objPNWKTBM_PN_NET_CODE.Length = 36;
            objPNWKTBM_PN_NET_CODE.Height = 0;
            objPNWKTBM_PN_NET_CODE.Decimal_Point = 0;
            objPNWKTBM_PN_NET_CODE.STATUS_CODE = "HIDDEN";
            objPNWKTBM_PN_NET_CODE.Compulsory = false;
            objPNWKTBM_PN_NET_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_PN_NET_CODE");
            objPNWKTBM_PN_NET_CODE.COLSPAN = 4;
            objPNWKTBM_PN_NET_CODE.ROWSPAN = 1;
            objPNWKTBM_PN_NET_CODE.Index = 104000;
            objPNWKTBM_PN_NET_CODE.NEW_LINE = true;
            objPNWKTBM_PN_NET_CODE.NEW_CELL = true;
            objPNWKTBM_PN_NET_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_NET_CODE);
            // Same browser setup as the code field above, here through UGET0179A, with
            // PNNCDTM.PN_NET_CODE as the active field.
            objPNWKTBM_PN_NET_CODE.Browser = objPNWKTBM_PN_NET_CODEBrw;
            objPNWKTBM_PN_NET_CODEBrw.UGET_CODE = "UGET0179A";
            objPNWKTBM_PN_NET_CODEBrw.Data_Viewer = "";
            objPNWKTBM_PN_NET_CODEBrw.ACTIVE_FIELD = "PNNCDTM.PN_NET_CODE";
            objPNWKTBM_PN_NET_CODE.OnBlurEvents = "RefreshData('UGET0179A','XREF','Txt_PNWKTBM_PN_NET_CODE');";
            objPNWKTBM_PN_NET_CODE.OnBlurEvents = "RefreshData('UGET0180A','VIEW','Txt_PNWKTBM_PN_NET_CODE');";
            objPNWKTBM_PN_NET_CODE.UGET_CODE = "UGET0179A";
            objVARIABLE_PN_NET_NAME01.Name = "Txt_VARIABLE_PN_NET_NAME01";
            objVARIABLE_PN_NET_NAME01.OnBlurEvents = "";
            objVARIABLE_PN_NET_NAME01.Length = 40;
            objVARIABLE_PN_NET_NAME01.Height = 0;
            objVARIABLE_PN_NET_NAME01.Decimal_Point = 0;
            objVARIABLE_PN_NET_NAME01.STATUS_CODE = "HIDDEN";
            objVARIABLE_PN_NET_NAME01.Compulsory = false;
            objVARIABLE_PN_NET_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_PN_NET_NAME01");
            objVARIABLE_PN_NET_NAME01.COLSPAN = 4;
            objVARIABLE_PN_NET_NAME01.ROWSPAN = 1;
            objVARIABLE_PN_NET_NAME01.Index = 105000;
            objVARIABLE_PN_NET_NAME01.NEW_LINE = true;
            objVARIABLE_PN_NET_NAME01.NEW_CELL = true;
            objVARIABLE_PN_NET_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_PN_NET_NAME01);
            objPNWKTBM_PN_WCZ_CODE.Name = "Txt_PNWKTBM_PN_WCZ_CODE";
            objPNWKTBM_PN_WCZ_CODE.OnBlurEvents = "";
            objPNWKTBM_PN_WCZ_CODE.Length = 36;
            objPNWKTBM_PN_WCZ_CODE.Height = 0;
            objPNWKTBM_PN_WCZ_CODE.Decimal_Point = 0;
            objPNWKTBM_PN_WCZ_CODE.STATUS_CODE = "HIDDEN";
            objPNWKTBM_PN_WCZ_CODE.Compulsory = false;
            objPNWKTBM_PN_WCZ_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_PN_WCZ_CODE");
            objPNWKTBM_PN_WCZ_CODE.COLSPAN = 4;
            objPNWKTBM_PN_WCZ_CODE.ROWSPAN = 1;
            objPNWKTBM_PN_WCZ_CODE.Index = 106000;
            objPNWKTBM_PN_WCZ_CODE.NEW_LINE = true;
            objPNWKTBM_PN_WCZ_CODE.NEW_CELL = true;
            objPNWKTBM_PN_WCZ_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_WCZ_CODE);
            objPNWKTBM_PN_WKT_CODE.Name = "Txt_PNWKTBM_PN_WKT_CODE";
            objPNWKTBM_PN_WKT_CODE.OnBlurEvents = "";
            objPNWKTBM_PN_WKT_CODE.Length = 36;
            objPNWKTBM_PN_WKT_CODE.Height = 0;
            objPNWKTBM_PN_WKT_CODE.Decimal_Point = 0;
            objPNWKTBM_PN_WKT_CODE.STATUS_CODE = "HIDDEN";
            objPNWKTBM_PN_WKT_CODE.Compulsory = false;
            objPNWKTBM_PN_WKT_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_PN_WKT_CODE");
            objPNWKTBM_PN_WKT_CODE.COLSPAN = 4;
            objPNWKTBM_PN_WKT_CODE.ROWSPAN = 1;
            objPNWKTBM_PN_WKT_CODE.Index = 107000;
            objPNWKTBM_PN_WKT_CODE.NEW_LINE = true;
            objPNWKTBM_PN_WKT_CODE.NEW_CELL = true;
            objPNWKTBM_PN_WKT_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_WKT_CODE);
            objPNWKTBM_PN_WKT_CONTEXT.Name = "Txt_PNWKTBM_PN_WKT_CONTEXT";
            objPNWKTBM_PN_WKT_CONTEXT.OnBlurEvents = "";
            objPNWKTBM_PN_WKT_CONTEXT.Length = 80;
            objPNWKTBM_PN_WKT_CONTEXT.Height = 0;
            objPNWKTBM_PN_WKT_CONTEXT.Decimal_Point = 0;
            objPNWKTBM_PN_WKT_CONTEXT.STATUS_CODE = "";
            objPNWKTBM_PN_WKT_CONTEXT.Compulsory = false;
            objPNWKTBM_PN_WKT_CONTEXT.Caption = _Captions.Caption(UID_CODE,"lbl_PN_WKT_CONTEXT");
            objPNWKTBM_PN_WKT_CONTEXT.COLSPAN = 4;
            objPNWKTBM_PN_WKT_CONTEXT.ROWSPAN = 1;
            objPNWKTBM_PN_WKT_CONTEXT.Index = 108000;
            objPNWKTBM_PN_WKT_CONTEXT.NEW_LINE = true;
            objPNWKTBM_PN_WKT_CONTEXT.NEW_CELL = true;
            objPNWKTBM_PN_WKT_CONTEXT.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_WKT_CONTEXT);
            objPNWKTBM_PN_WKT_RMKS.Name = "Txt_PNWKTBM_PN_WKT_RMKS";
            objPNWKTBM_PN_WKT_RMKS.OnBlurEvents = "";
            objPNWKTBM_PN_WKT_RMKS.Length = 80;
            objPNWKTBM_PN_WKT_RMKS.Height = 0;
            objPNWKTBM_PN_WKT_RMKS.Decimal_Point = 0;
            // Remarks are the only fixed field given the UPDATE status.
            objPNWKTBM_PN_WKT_RMKS.STATUS_CODE = "UPDATE";
            objPNWKTBM_PN_WKT_RMKS.Compulsory = false;
            objPNWKTBM_PN_WKT_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_PN_WKT_RMKS");
            objPNWKTBM_PN_WKT_RMKS.COLSPAN = 4;
            objPNWKTBM_PN_WKT_RMKS.ROWSPAN = 1;
            objPNWKTBM_PN_WKT_RMKS.Index = 114000;
            objPNWKTBM_PN_WKT_RMKS.NEW_LINE = true;
            objPNWKTBM_PN_WKT_RMKS.NEW_CELL = true;
            objPNWKTBM_PN_WKT_RMKS.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_WKT_RMKS);
            objPNWKTBM_PN_ENABLED_DATE.Name = "Txt_PNWKTBM_PN_ENABLED_DATE";
            objPNWKTBM_PN_ENABLED_DATE.OnBlurEvents = "";
            objPNWKTBM_PN_ENABLED_DATE.Length = 0;
            objPNWKTBM_PN_ENABLED_DATE.Height = 0;
            objPNWKTBM_PN_ENABLED_DATE.Decimal_Point = 0;
            objPNWKTBM_PN_ENABLED_DATE.STATUS_CODE = "";
            objPNWKTBM_PN_ENABLED_DATE.Compulsory = false;
            objPNWKTBM_PN_ENABLED_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_PN_ENABLED_DATE");
            objPNWKTBM_PN_ENABLED_DATE.COLSPAN = 1;
            objPNWKTBM_PN_ENABLED_DATE.ROWSPAN = 1;
            objPNWKTBM_PN_ENABLED_DATE.Index = 115000;
            objPNWKTBM_PN_ENABLED_DATE.NEW_LINE = true;
            objPNWKTBM_PN_ENABLED_DATE.NEW_CELL = true;
            objPNWKTBM_PN_ENABLED_DATE.LINE_REVEAL = false;
            // The date column title comes from a caption that is looked up without the screen
            // code.
            this.objPNWKTBM_PN_ENABLED_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objPNWKTBM_PN_ENABLED_DATE);
            objPNWKTBM_PN_WKT_STATUS.Name = "Txt_PNWKTBM_PN_WKT_STATUS";
            objPNWKTBM_PN_WKT_STATUS.OnBlurEvents = "";
            objPNWKTBM_PN_WKT_STATUS.Length = 15;
            objPNWKTBM_PN_WKT_STATUS.Height = 0;
            objPNWKTBM_PN_WKT_STATUS.Decimal_Point = 0;
            objPNWKTBM_PN_WKT_STATUS.STATUS_CODE = "";
            objPNWKTBM_PN_WKT_STATUS.Compulsory = false;
            objPNWKTBM_PN_WKT_STATUS.Caption = _Captions.Caption(UID_CODE,"lbl_PN_WKT_STATUS");
            objPNWKTBM_PN_WKT_STATUS.COLSPAN = 1;
            objPNWKTBM_PN_WKT_STATUS.ROWSPAN = 1;
            objPNWKTBM_PN_WKT_STATUS.Index = 116000;
            objPNWKTBM_PN_WKT_STATUS.NEW_LINE = false;
            objPNWKTBM_PN_WKT_STATUS.NEW_CELL = true;
            objPNWKTBM_PN_WKT_STATUS.LINE_REVEAL = false;
            oXForm.AddObject(objPNWKTBM_PN_WKT_STATUS);
            // Each custom field definition becomes one control whose type follows CDF_TP_CODE: D
            // gives a date box, L a check box, N a float box, and any other code a text box.
            _ZZCDF.Process();
            foreach(VContexts objContext in _ZZCDF.ZZCDFS)
            {
                AComponent objComponent = null;
                if(objContext.getValue("CDF_TP_CODE") == "D")
                {
                    objComponent = new WebDateBox();
                }
                else if(objContext.getValue("CDF_TP_CODE") == "L")
                {
                    objComponent = new WebCheckBox();
                }
                else if(objContext.getValue("CDF_TP_CODE") == "N")
                {
                    objComponent = new WebFloatBox();
                }
                else
                {
                    objComponent = new WebTextBox();
                }
                // Names follow the fixed fields' Txt_ pattern; for example, CDF_CODE "A1" yields
                // "Txt_CDF_A1".
                objComponent.Name = "Txt_CDF_" + objContext.getValue("CDF_CODE");
                objComponent.Length = objContext.getInteger("CDF_LENGTH");
                objComponent.Height = 1;
                objComponent.Decimal_Point = objContext.getInteger("DECIMAL_POINT");
                objComponent.STATUS_CODE = objContext.getValue("STATUS_CODE");
                // A column that the definition marks as nullable gives an optional control;
                // otherwise the control is compulsory.
                objComponent.Compulsory = !objContext.getBoolean("COLUMN_NULLABLE");
                // An empty LABEL_ID falls back to the definition's CDF_NAME01 text as the caption.
                if(objContext.getValue("LABEL_ID") != "")
                {
                    objComponent.Caption = _Captions.Caption(UID_CODE, objContext.getValue("LABEL_ID"));
                }
                else
                {
                    objComponent.Caption = objContext.getValue("CDF_NAME01");
                }
                objComponent.COLSPAN = 1;
                objComponent.ROWSPAN = 1;
                // The ORDINAL value sets the position index, so custom fields can sit between the
                // fixed fields' 1000-step indexes.
                objComponent.Index = objContext.getInteger("ORDINAL");
                objComponent.NEW_LINE = true;
                objComponent.NEW_CELL = true;
                objComponent.LINE_REVEAL = false;
                this._ZZCDFElect.Add(objComponent);
                oXForm.AddObject(objComponent);
            }
            // The security codes, security right, stage and add/change audit captions are added
            // through AuthObject only when the logon user holds this right; NEW_LINE is set on
            // every other caption, so most of them pair up two per line.
            if(_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                objPNWKTBM_USECURITY_CODE1.NEW_LINE = true;
                objPNWKTBM_USECURITY_CODE1.Name = "Txt_PNWKTBM_USECURITY_CODE1";
                objPNWKTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE1);
                objPNWKTBM_USECURITY_CODE2.Name = "Txt_PNWKTBM_USECURITY_CODE2";
                objPNWKTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE2);
                objPNWKTBM_USECURITY_CODE3.NEW_LINE = true;
                objPNWKTBM_USECURITY_CODE3.Name = "Txt_PNWKTBM_USECURITY_CODE3";
                objPNWKTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE3);
                objPNWKTBM_USECURITY_CODE4.Name = "Txt_PNWKTBM_USECURITY_CODE4";
                objPNWKTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE4);
                objPNWKTBM_USECURITY_CODE5.NEW_LINE = true;
                objPNWKTBM_USECURITY_CODE5.Name = "Txt_PNWKTBM_USECURITY_CODE5";
                objPNWKTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE5);
                objPNWKTBM_USECURITY_CODE6.Name = "Txt_PNWKTBM_USECURITY_CODE6";
                objPNWKTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objPNWKTBM_USECURITY_CODE6);
                objPNWKTBM_USECURITY_RIGHT.NEW_LINE = true;
                objPNWKTBM_USECURITY_RIGHT.Name = "Txt_PNWKTBM_USECURITY_RIGHT";
                objPNWKTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objPNWKTBM_USECURITY_RIGHT);
                objPNWKTBM_USTAGE_CODE.NEW_LINE = false;
                objPNWKTBM_USTAGE_CODE.Name = "Txt_PNWKTBM_USTAGE_CODE";
                objPNWKTBM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objPNWKTBM_USTAGE_CODE);
                objPNWKTBM_UZADD_DATE.NEW_LINE = true;
                objPNWKTBM_UZADD_DATE.Name = "Txt_PNWKTBM_UZADD_DATE";
                objPNWKTBM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objPNWKTBM_UZADD_DATE);
                objPNWKTBM_UZADD_USER.Name = "Txt_PNWKTBM_UZADD_USER";
                objPNWKTBM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objPNWKTBM_UZADD_USER);
                objPNWKTBM_UZCHG_DATE.NEW_LINE = true;
                objPNWKTBM_UZCHG_DATE.Name = "Txt_PNWKTBM_UZCHG_DATE";
                objPNWKTBM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objPNWKTBM_UZCHG_DATE);
                objPNWKTBM_UZCHG_USER.Name = "Txt_PNWKTBM_UZCHG_USER";
                objPNWKTBM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objPNWKTBM_UZCHG_USER);
            }
            this.objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            this.objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            this.objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            this.objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            // Index 102002 follows the first text box at 102000.
            this.objDATA_VFS_UXDIR_CODE.Index = 102002;
            this.objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            this.oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            // The screen code caption is added for every user, outside the permission block above.
            objPNWKTBM_XUID_CODE.NEW_LINE = true;
            objPNWKTBM_XUID_CODE.Name = "Txt_PNWKTBM_XUID_CODE";
            objPNWKTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objPNWKTBM_XUID_CODE.Text = "UID02214A";
            oXForm.AuthObject(objPNWKTBM_XUID_CODE);
            // Dependencies are attached once every control has been added to the form; the form
            // then joins the window.
            _XDepend.Process();
            oXForm.AddXDepend(_XDepend.Depends);
            oWindow.AddWebForm(oXForm);
            // The list panel pages through query QID02214A, 15 rows at a time, in VIEW status.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02214A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            // Lookup mode is switched on after the panel's own OnInit call.
            _WebCellsPanel.WxfLook_Up = true;
            if(_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            oWindow.DbName = DbName;
            // The window's OnInit runs last, after its panels, lookup, form and list panel have
            // been added.
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Draws the window once the request has been handled: toolbar first, then the status
        /// round-trip, the list filter and the list query, and finally the window itself.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // Copies the list panel's view status and the current stage into the screen's panel
            // values.
            objWebPanels.setValue("UID02214A","view_status", this._WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02214A", "stage"] = this.ZZVIEW_STAGEU_CODE;
            // The toolbar buttons depend on the entity's data status and on the status text
            // currently in the form.
            dbToolbar _dbToolbar = new dbToolbar();
            _dbToolbar.BTNS_CODE = "PNBTNS;";
            _dbToolbar.UID_CODE = UID_CODE;
            _dbToolbar.Trans = this.Trans;
            _dbToolbar.DATA_STATUS_CODE = _UID02214AEntity.DATA_STATUS_CODE;
            _dbToolbar.ODTP_STATUS_CODE = objPNWKTBM_PN_WKT_STATUS.Text;
            _dbToolbar.Process();
            // The toolbar built here replaces objWebBTNS and is then added to the window.
            this.objWebBTNS = _dbToolbar.XWebBTNS;
            ZZBTNS _ZZBTNS = new ZZBTNS();
            _ZZBTNS.BTNS_CODE = "UID02214A_FUNS;Basic_VFS";
            _ZZBTNS.UID_CODE = UID_CODE;
            _ZZBTNS.BTN_CLASS_CODE = "FUNS";
            _ZZBTNS.Trans = Trans;
            _ZZBTNS.DATA_STATUS_CODE = _UID02214AEntity.DATA_STATUS_CODE;
            _ZZBTNS.Process();
            if(_ZZBTNS.BTNS != null) 
            {
            }
            ZZBTNS _ZZBTNS1 = new ZZBTNS();
            _ZZBTNS1.BTNS_CODE = "ADVANCE;UID02214A";
            _ZZBTNS1.UID_CODE = UID_CODE;
            _ZZBTNS1.BTN_CLASS_CODE = "PRINT";
            _ZZBTNS1.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _ZZBTNS1.Trans = Trans;
            _ZZBTNS1.DATA_STATUS_CODE = _UID02214AEntity.DATA_STATUS_CODE;
            _ZZBTNS1.Process();
            if(_ZZBTNS1.BTNS != null) 
            {
            }
            oWindow.AddToolBar(objWebBTNS);
            // The stage caption shows the current view stage.
            objPNWKTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            // Writing these back into the status data lets the next request's OnInit read them
            // again.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;                       
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The list panel is pointed at the entity's PK_DATA value.
            _WebCellsPanel.Pointer_Value = _UID02214AEntity.PK_DATA;
            if(_WebCellsPanel.USQL_CODE != "")
            {
                // A filter is applied only when both a search column choice and a search text are
                // present.
                if(_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Each column is prefixed with ";", giving
                    // ";PNWKTBM.PN_T_CODE;PNWKTBM.PN_NET_CODE;..." across the seven columns that
                    // OnInit offered.
                    string cLookColumns = "";
                    cLookColumns += ";" + "PNWKTBM.PN_T_CODE";
                    cLookColumns += ";" + "PNWKTBM.PN_NET_CODE";
                    cLookColumns += ";" + "PNWKTBM.PN_WCZ_CODE";
                    cLookColumns += ";" + "PNWKTBM.PN_WKT_CODE";
                    cLookColumns += ";" + "PNWKTBM.PN_WKT_CONTEXT";
                    cLookColumns += ";" + "PNWKTBM.PN_WKT_RMKS";
                    cLookColumns += ";" + "PNWKTBM.PN_WKT_STATUS";
                    // Logs the chosen option text at error level.
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // An option text containing ";" is treated as a ready-made column list; the
                    // exact text ZZLOOKUP_ANY_COLUMN expands to the seven-column list; any other
                    // text names one column, so "PNWKTBM.PN_WKT_CODE" with lookup "A" calls
                    // AddXWhereClause("", "PNWKTBM.PN_WKT_CODE", "A").
                    if(_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
                    }
                    else if(_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",cLookColumns,_WebLookup.Text);
                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
                    }
                }
            }
            // The list is processed after the filter, so any filter above takes effect on this
            // render.
            _WebCellsPanel.Process();
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = UID_CODE;
            // The template name is derived from the screen code, giving "UID02214A.tpl".
            oWindow.Template = UID_CODE + ".tpl";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        /// <summary>
        /// The record shown and edited; a caller can swap it, and setValue, getValue and Render all
        /// use the current instance.
        /// </summary>
        public  UID02214AE Entity
        {
            set
            {
                _UID02214AEntity = value;
            }
            get
            {
                return _UID02214AEntity;
            }
        }

        /// <summary>
        /// Search text for the list, kept in the lookup control; Render filters only when both this
        /// and ZZWebOption are non-empty.
        /// </summary>
        public string ZZLookup
        {
            set
            {
                _WebLookup.Text = value;
            }
            get
            {
                return _WebLookup.Text;
            }
        }

        /// <summary>
        /// Chosen search column or column list; Render uses its text to pick which of the three
        /// filter forms to apply.
        /// </summary>
        public string ZZWebOption
        {
            set
            {
                _WebOption.Text = value;
            }
            get
            {
                return _WebOption.Text;
            }
        }

        /// <summary>
        /// OnInit overwrites this with the panels built by dbTab, so a value set before OnInit does
        /// not survive it.
        /// </summary>
        public WebPanels ZZPanels
        {
            set
            {
                objWebPanels = value;
            }
            get
            {
                return objWebPanels;
            }
        }

        /// <summary>
        /// OnInit sets this from ZZGeneral.DbName() before opening the StreamContext.
        /// </summary>
        public string DbName
        {
            set
            {
                _DbName = value;
            }
            get
            {
                return _DbName;
            }
        }

        /// <summary>
        /// Key into the shared session data; OnInit fills it from the status data and passes it to
        /// the converter and window.
        /// </summary>
        public string ZZLiveBlock
        {
            set
            {
                _ZZLiveBlock = value;
            }
            get
            {
                return _ZZLiveBlock;
            }
        }
        /// <summary>
        /// Set in OnInit from the session block; used for the SECURITY_CODE access check.
        /// </summary>
        public string ZZLOGON_ID
        {
            set
            {
                _ZZLOGON_ID = value;
            }
            get
            {
                return _ZZLOGON_ID;
            }
        }

        public string ZZEventOpts
        {
            set
            {
                _ZZEventOpts = value;
            }
            get
            {
                return _ZZEventOpts;
            }
        }

        /// <summary>
        /// Read from the status data in OnInit and written back in Render, which keeps the view
        /// status across requests.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            set
            {
                _ZZVIEW_STATUS_CODE = value;
            }
            get
            {
                return _ZZVIEW_STATUS_CODE;
            }
        }

        /// <summary>
        /// Same round trip as ZZVIEW_STATUS_CODE; Render also shows it in the stage caption and
        /// passes it to buttons, window and list panel.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            set
            {
                _ZZVIEW_STAGEU_CODE = value;
            }
            get
            {
                return _ZZVIEW_STAGEU_CODE;
            }
        }

        public string ZZEventStatus
        {
            set
            {
                _ZZEventStatus = value;
            }
            get
            {
                return _ZZEventStatus;
            }
        }

        public string ZZEventStage
        {
            set
            {
                _ZZEventStage = value;
            }
            get
            {
                return _ZZEventStage;
            }
        }

        /// <summary>
        /// Filled from the status data in OnInit and handed to the list panel in Render.
        /// </summary>
        public string ZZEventArgs
        {
            set
            {
                _ZZEventArgs = value;
            }
            get
            {
                return _ZZEventArgs;
            }
        }

        /// <summary>
        /// Taken from the status data, or from the session when that is empty, and given to the
        /// window.
        /// </summary>
        public string LOGON_LANG
        {
            set
            {
                _LOGON_LANG = value;
            }
            get
            {
                return _LOGON_LANG;
            }
        }

        public string ATVT_CODE
        {
            set
            {
                _ATVT_CODE = value;
            }
            get
            {
                return _ATVT_CODE;
            }
        }

        /// <summary>
        /// Separate from the entity's DATA_STATUS_CODE, which is the value the toolbars read in
        /// Render.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            set
            {
                _DATA_STATUS_CODE = value;
            }
            get
            {
                return _DATA_STATUS_CODE;
            }
        }
    }
}
