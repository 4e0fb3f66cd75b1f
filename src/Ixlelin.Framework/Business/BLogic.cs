/*
 * Base types for a screen's business code. BLogic and XEventArgs carry context and event values.
 * BaseAction passes the posted event code to overridable handlers, and each handler does nothing
 * until a subclass overrides it.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;
        public string ZZLOGON_ID = "";
    }

    public class XEventArgs
    {
        public int Top;
        public VContexts Data = new VContexts();
        public string UDEF_CODE = "";
        public string Events = "";
        public string STATUS_CODE = "";
        public string Sender = "";
    }

    /// <summary>
    /// A screen's action: the host calls OnInit, Process and Render; Process hands the request's event on to its handler.
    /// </summary>
    public class BaseAction
    {
        public StreamContext Trans;
        public string DbName = "";
        public string ZZEventArgs = "";
        public string ZZVIEW_STATUS_CODE = "";

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void Process()
        {
            // Matching is exact and case-sensitive. For example, "NEXT" or an empty code goes to
            // OnRetrieve with that code, and "UPDATE" goes to OnUpdate. Any other code, such as
            // "PRINT" or "next", goes to OnUserDef with the code passed as both arguments.
            switch (ZZEventArgs)
            {
                case "FIRST":
                case "PREV":
                case "NEXT":
                case "LAST":
                case "LOOKUP":
                case "PICKUP":
                case "ACTIVETAB":
                case "CANCEL":
                case "":
                    OnRetrieve(ZZEventArgs);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                default:
                    OnUserDef(ZZEventArgs, ZZEventArgs);
                    break;
            }
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }

        /// <summary>
        /// Receives the event code that led here, which may be empty.
        /// </summary>
        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }
    }
}
