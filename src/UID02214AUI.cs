/*
 * Handles one screen's actions by passing an entity between the view object UID02214AV and the
 * model object UID02214AM. OnInit initializes the view and copies DbName, event arguments, status
 * code and logon id from it. Process then opens a writeable StreamContext on that DbName, hands it
 * to the model, initializes the model and calls base.Process inside one try block. Each handler
 * gives the view's entity to the model and copies the result, with the event status and stage,
 * back to the view when it carries no exceptions (for retrieve, when it is "Verified"). The
 * exceptions always go to the view.
 */
using System;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Business Logic (Action Stream)
    /// </summary>
    public class UID02214AUI : Ixlelin.Framework.Business.BaseAction
    {

        #region Member Variables
        private const String ZFILE_NAME = "UID02214AC";
        private const String IXLELIN_EDITION = "MIN";
        /// <summary>
        /// One instance serves both OnRetrieve and OnUserDef, so Data keys such as LOOKUP_DATA
        /// written by one call stay set for later calls on this object.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();

        /// <summary>
        /// Model object; before calling base.Process, Process gives it the shared Trans and the
        /// view's ZZLiveBlock and calls its Initialize.
        /// </summary>
        private UID02214AM _UID02214AM = new UID02214AM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();

        private UID02214AV _UID02214AV = new UID02214AV();

        #endregion

        #region Logistic_Logic

        public UID02214AUI()
        {
        }

        /// <summary>
        /// Prepares _XEventArgs and the entity according to cDefined_Code, then asks the model's
        /// Retrieves for the record. LOOKUP takes its column from ZZWebOption: empty means
        /// PN_WKT_CODE, "ZZLOOKUP_ANY_COLUMN" means a fixed list of seven PNWKTBM columns, and any
        /// other value is used as the column name. Any other code, such as the "NEXT" sent by
        /// OnDelete, sets only UDEF_CODE and leaves the entity as it is.
        /// </summary>
        public override void OnRetrieve(String cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code; 

            UID02214AE objEntity = _UID02214AV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02214AV.ZZWebOption != "")
                {
                    if (_UID02214AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02214AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02214AV.ZZWebOption;
                        // The lookup text and column are also kept in the panel store under
                        // UID02214A, where the ACTIVETAB branch reads them back.
                        _UID02214AV.ZZPanels["UID02214A", "lookup"] = _UID02214AV.ZZLookup;
                        _UID02214AV.ZZPanels["UID02214A", "column"] = _UID02214AV.ZZWebOption;
                    }
                    else
                    {
                        // Select Any Field for Lookup Data
                        String cLookColumns;
                        // The list starts with a separator: after all seven appends it reads
                        // ";PNWKTBM.PN_T_CODE;PNWKTBM.PN_NET_CODE;..." and ends with
                        // ";PNWKTBM.PN_WKT_STATUS".
                        cLookColumns = "";
                        cLookColumns += ";PNWKTBM.PN_T_CODE";
                        cLookColumns += ";PNWKTBM.PN_NET_CODE";
                        cLookColumns += ";PNWKTBM.PN_WCZ_CODE";
                        cLookColumns += ";PNWKTBM.PN_WKT_CODE";
                        cLookColumns += ";PNWKTBM.PN_WKT_CONTEXT";
                        cLookColumns += ";PNWKTBM.PN_WKT_RMKS";
                        cLookColumns += ";PNWKTBM.PN_WKT_STATUS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02214AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookColumns;
                        _UID02214AV.ZZPanels["UID02214A", "lookup"] = _UID02214AV.ZZLookup;
                        // The marker is stored, not the built list, so after ACTIVETAB restores
                        // ZZWebOption a later LOOKUP takes this branch again and rebuilds the
                        // list.
                        _UID02214AV.ZZPanels["UID02214A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02214AV.ZZLookup;
                    // With no column chosen the lookup searches PN_WKT_CODE; the panel's
                    // "column" slot keeps the chosen option, as above.
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "PN_WKT_CODE";
                    _UID02214AV.ZZPanels["UID02214A", "lookup"] = _UID02214AV.ZZLookup;
                    _UID02214AV.ZZPanels["UID02214A", "column"] = _UID02214AV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into name=value pairs on '|' and '=' with Base64 decoding.
                // Only PN_WKT_CODE is copied into the entity, as the key Retrieves gets.
                Spliter oSpliter = new Spliter(_UID02214AV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();
                objEntity.PN_WKT_CODE = oSpliter["PN_WKT_CODE"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column, stage, view status and saved PN_WKT_CODE for
                // this panel, so the Retrieves call below runs with that saved code.
                _UID02214AV.ZZLookup = _UID02214AV.ZZPanels["UID02214A", "lookup"];
                _UID02214AV.ZZWebOption = _UID02214AV.ZZPanels["UID02214A", "column"];
                _UID02214AV.ZZEventStage = _UID02214AV.ZZPanels["UID02214A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02214AV.ZZPanels.getVContexts("UID02214A", "view_status");
                objEntity.PN_WKT_CODE = _UID02214AV.ZZPanels["UID02214A", "XPN_WKT_CODE"];
            }

            ZZTrace.Debug(ZFILE_NAME,  "...123456...DATA_STATUS_CODE1 ");
            UID02214AE objReturn = _UID02214AM.Retrieves(_XEventArgs, objEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objReturn.DATA_STATUS_CODE);
            foreach(LogisticException objException in objReturn.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx );
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objReturn.Exceptions.Count ); 
            ZZTrace.Debug(ZFILE_NAME, objReturn.PN_WKT_CODE);

            // In both branches the view's entity, status and stage change only on "Verified";
            // otherwise the view keeps its previous entity but still receives the exceptions
            // below.
            if (cDefined_Code == "LOOKUP")
            {
                if (objReturn.DATA_STATUS_CODE == "Verified")
                {
                    _UID02214AV.Entity = objReturn;
                    _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                    _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
                }
            }
            else
            {
                if (objReturn.DATA_STATUS_CODE == "Verified" )
                {
                    _UID02214AV.Entity = objReturn;
                    _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                    _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
                }
            }

            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        public override void OnDefault()
        {
            // Asks the model for default values. Commit and view update happen only when no
            // exceptions come back; otherwise nothing is committed, and the finally block in
            // Process closes Trans.
            UID02214AE objReturn = _UID02214AM.Default(_UID02214AV.Entity);
            if (objReturn.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02214AV.Entity = objReturn;
                _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
            }
            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        public override void OnUpdate()
        {
            // Follows the same commit-only-when-Exceptions-is-empty pattern as OnDefault, after
            // tracing the status code and each exception.
            UID02214AE objReturn = _UID02214AM.Update(_UID02214AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objReturn.DATA_STATUS_CODE);
            foreach (LogisticException objException in objReturn.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME,  "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx );
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objReturn.Exceptions.Count );
            if (objReturn.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02214AV.Entity = objReturn;
                _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
            }
            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        public override void OnAddNew()
        {
            // Adds the view's entity through the model, with the same tracing, commit and
            // view-update steps as OnUpdate.
            UID02214AE objReturn = _UID02214AM.AddNew(_UID02214AV.Entity);
            ZZTrace.Debug(ZFILE_NAME,  "...123456...DATA_STATUS_CODE2 " + objReturn.DATA_STATUS_CODE);
            foreach(LogisticException objException in objReturn.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME,  "...123456...Exceptions " + objException.Name + " - " + objException.Logistic + " - " + objException.Refx );
            }

            ZZTrace.Debug(ZFILE_NAME,  "...123456...Count " + objReturn.Exceptions.Count);
            if (objReturn.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02214AV.Entity = objReturn;
                _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
            }
            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        public override void OnDelete()
        {
            // After a committed delete, OnRetrieve("NEXT") runs with the deleted entity still in
            // the view. "NEXT" matches no branch there, so the view's entity is replaced only if
            // Retrieves returns "Verified", while status and stage are set again either way. The
            // last line then sets the view's exceptions to the delete's list, replacing those
            // OnRetrieve stored.
            UID02214AE objReturn = _UID02214AM.Delete(_UID02214AV.Entity);
            if (objReturn.Exceptions.Count == 0)
            {
                Trans.Commit();
                OnRetrieve("NEXT");
                _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
            }
            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        /// <summary>
        /// Passes the action code, defined code, the view's current status code and the sender name
        /// "UID02214A" to the model's UserDefine. On success it updates the view like the other
        /// handlers but calls no Trans.Commit.
        /// </summary>
        public override void OnUserDef(String cAction_Code, String cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code; 
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02214AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02214A";
            UID02214AE objReturn = _UID02214AM.UserDefine(_XEventArgs, _UID02214AV.Entity);
            if (objReturn.Exceptions.Count == 0)
            {
                _UID02214AV.Entity = objReturn;
                _UID02214AV.ZZVIEW_STATUS_CODE = _UID02214AV.ZZEventStatus;
                _UID02214AV.ZZVIEW_STAGEU_CODE = _UID02214AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME,cAction_Code + "," + cDefined_Code);

            }
            _UID02214AV.Exceptions = objReturn.Exceptions;
        }

        #endregion

        #region Member Functions

        public override void Process()
        {
            try
            {
                // Trans is opened on the DbName copied in OnInit, made writeable and shared with
                // the model before Initialize and base.Process, so the model works on this one
                // context.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID02214AM.Trans = Trans;

                _UID02214AM.ZZLiveBlock = _UID02214AV.ZZLiveBlock;
                _UID02214AM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process" );
            }
            catch (LogisticException oe)
            {
                // A logistic exception reaches the view as it is; any other is traced, rolled back and
                // shown as SystemError.
                _UID02214AV.Exceptions.Add(oe);
                ZZTrace.Error(ZFILE_NAME,  oe);
                // RollBack is wrapped so that a failure there is only traced and the original
                // exception stays in the view.
                try
                {
                    Trans.RollBack();
                }
                catch (Exception oes)
                {
                    ZZTrace.Error(ZFILE_NAME,  oes);
                }
            }
            catch (Exception e)
            {
                _UID02214AV.Exceptions.Add(new LogisticException("UID02214A", "SystemError", ""));
                ZZTrace.Error(ZFILE_NAME,  e);
                // Here a failing RollBack is ignored without tracing, unlike in the logistic
                // branch.
                try
                {
                    Trans.RollBack();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                // Close runs on every path out of the try, whether it succeeded or went through
                // either catch.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME,  "Finally" );
            }
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view is initialized first because DbName, ZZEventArgs, ZZVIEW_STATUS_CODE and
            // ZZLOGON_ID are read from it right after; setValue runs last, after these copies.
            _UID02214AV.OnInit(objHttpContext);
            DbName = _UID02214AV.DbName;
            ZZEventArgs = _UID02214AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02214AV.ZZVIEW_STATUS_CODE;
            _UID02214AM.ZZLOGON_ID = _UID02214AV.ZZLOGON_ID;
            _UID02214AV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // getValue is called on the view before it renders, the counterpart of the setValue
            // call that ends OnInit.
            _UID02214AV.getValue();
            _UID02214AV.Render(objTextWriter);
        }
        #endregion
    }
}
