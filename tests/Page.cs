/*
 * Rebuilds the database from schema.sql before each test and offers helpers: raw SQL through Row
 * and Sql, a full request through the UI action, reading an input's value from HTML, and direct
 * model calls with entities and events built from codes. Tests run one at a time because they
 * share one database file and HttpContext.Current.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02214A.Tests
{
    /// <summary>
    /// A fresh database from db/schema.sql for each test; the screen run as its host runs it, and the model as
    /// the action joins it.
    /// </summary>
    public class Page
    {
        public Page()
        {
            // xUnit creates a new instance for each test, so every test starts from the schema;
            // File.Delete does nothing when the file is missing.
            File.Delete(ZZGeneral.DbName());
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        public static VContexts Row(string text, params object[] values)
        {
            StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
            try
            {
                var rows = objTrans.Rows(text, values);
                // Returns the first row or null; Sql discards it, so statements that return no
                // rows go through the same path.
                return rows.Count > 0 ? rows[0] : null;
            }
            finally
            {
                objTrans.Close();
            }
        }

        public static void Sql(string text, params object[] values)
        {
            Row(text, values);
        }

        /// <summary>
        /// One request of the live block DEMO (unless the query names another) through UID02214AUI: OnInit,
        /// Process, Render; the page's HTML comes back.
        /// </summary>
        public static string Open(string query)
        {
            StringWriter objWriter = new StringWriter();
            // The response writes into the same StringWriter the page renders into, so both end up
            // in the returned text.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/UID02214A.ashx",
                (query.Contains("ZZLiveBlock=") ? "" : "ZZLiveBlock=DEMO&") + query), new HttpResponse(objWriter));
            UID02214AUI objAction = new UID02214AUI();
            objAction.OnInit(HttpContext.Current);
            objAction.Process();
            objAction.Render(new HtmlTextWriter(objWriter));
            return objWriter.ToString();
        }

        /// <summary>
        /// The value an input of the page carries.
        /// </summary>
        public static string Field(string html, string name)
        {
            // Expects name directly followed by value in double quotes; when nothing matches, the
            // empty group gives "".
            return HttpUtility.HtmlDecode(Regex.Match(html, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        public static void AddWorkTypesX10ToX29()
        {
            // Adds X10 through X29, twenty rows with only the code set.
            for (int i = 10; i < 30; i++)
            {
                Sql("INSERT INTO PNWKTBM (PN_WKT_CODE) VALUES (@p0)", "X" + i);
            }
        }

        public static UID02214AE Model(string user, Func<UID02214AM, UID02214AE> job)
        {
            StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
            // Writes are enabled before the model initializes. Commit runs in finally, so changes
            // made before an exception are kept too.
            objTrans.Writeable = true;
            UID02214AM objModel = new UID02214AM();
            objModel.Trans = objTrans;
            objModel.ZZLOGON_ID = user;
            objModel.Initialize();
            try
            {
                return job(objModel);
            }
            finally
            {
                objTrans.Commit();
                objTrans.Close();
            }
        }

        /// <summary>
        /// Type and net stay empty unless given.
        /// </summary>
        public static UID02214AE Entity(string code, string type = "", string net = "")
        {
            UID02214AE objEntity = new UID02214AE();
            objEntity.PN_WKT_CODE = code;
            objEntity.PN_T_CODE = type;
            objEntity.PN_NET_CODE = net;
            return objEntity;
        }

        public static Ixlelin.Framework.Business.XEventArgs Event(string code)
        {
            Ixlelin.Framework.Business.XEventArgs objEventArgs = new Ixlelin.Framework.Business.XEventArgs();
            objEventArgs.UDEF_CODE = code;
            return objEventArgs;
        }
    }
}
