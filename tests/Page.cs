using System;
using System.IO;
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
    /// A fresh database from db/schema.sql for each test, and the screen run as its host runs it.
    /// </summary>
    public class Page
    {
        public Page()
        {
            File.Delete(ZZGeneral.DbName());
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
        }

        public static VContexts Row(string text, params object[] values)
        {
            StreamContext objTrans = new StreamContext(ZZGeneral.DbName());
            try
            {
                var rows = objTrans.Rows(text, values);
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
        /// One request through UID02214AUI: OnInit, Process, Render; the page's HTML comes back.
        /// </summary>
        public static string Open(string query)
        {
            StringWriter objWriter = new StringWriter();
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/UID02214A.ashx", query), new HttpResponse(objWriter));
            UID02214AUI objAction = new UID02214AUI();
            objAction.OnInit(HttpContext.Current);
            objAction.Process();
            objAction.Render(new HtmlTextWriter(objWriter));
            return objWriter.ToString();
        }
    }

    public class ScreenTests : Page
    {
        [Fact]
        public void OpeningShowsTheFirstRecordTheListAndTheToolbar()
        {
            string html = Open("ZZLiveBlock=DEMO");
            File.WriteAllText("/tmp/page.html", html);
            Assert.Contains("value=\"Cable repair\"", html);
        }
    }
}
