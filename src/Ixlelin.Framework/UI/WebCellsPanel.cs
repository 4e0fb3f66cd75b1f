/*
 * Pages through the rows of a stored query and renders them as an HTML table. OnInit reads the
 * requested page. Process builds the statement through ZZSQLStatement and ZZQLite, declares its
 * columns into Wxf, learns which columns are keys and copies only the current page's rows into
 * Wxf. Render draws those rows with pick and paging buttons, and it depends on Process having run
 * first, because _More and the stored page are set there.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The record list: the rows of its query (USQL_CODE) under the where clauses added, PageSize rows a page,
    /// the page asked for in the request (Name + "_PAGE"). Each row picks its record (PICKUP with the row's Base64
    /// key); the row whose key is Pointer_Value is marked.
    /// </summary>
    public class WebCellsPanel : AComponent
    {
        public string ZZMUKI_EDITION = "";
        public string UID_CODE = "";
        public string USQL_CODE = "";
        public string DbName = "";
        public string VIEW_STATUS_CODE = "";
        public string VIEW_STAGEU_CODE = "";
        public string ZZEventArgs = "";
        public string Pointer_Value = "";
        public bool IsRender;
        public bool WxfLook_Up;
        public int PageSize = 15;
        public StreamContext Trans;
        public VContexts VIEW_STATUS = new VContexts();
        public Wxf Wxf = new Wxf();
        private List<string[]> _Clauses = new List<string[]>();
        /// <summary>
        /// Set by Process. It is true only when a row past the current page was read, and that
        /// shows the next-page button.
        /// </summary>
        private bool _More;

        public void OnInit(HttpContext objHttpContext)
        {
            VIEW_STATUS["PAGE"] = ZZGeneral.XRequest(objHttpContext, Name + "_PAGE");
        }

        public void AddXWhereClause(string kind, string columns, string text)
        {
            _Clauses.Add(new[] { kind, columns, text });
        }

        public void Process()
        {
            // A missing, non-numeric or non-positive page becomes 1.
            int page = Math.Max(VIEW_STATUS.getInteger("PAGE"), 1);
            ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
            oZZSQLStatement.Trans = Trans;
            oZZSQLStatement.UID_CODE = UID_CODE;
            // One past the page's last row: page 2 with PageSize 15 gives 31, so a 31st row
            // reveals a further page.
            oZZSQLStatement.Restrict = page * PageSize + 1;
            oZZSQLStatement.Process(USQL_CODE);
            ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;
            foreach (string[] clause in _Clauses)
            {
                oZZQLite.AddXWhereClause(clause[0], clause[1], clause[2]);
            }
            oZZQLite.Make();
            Wxf.XDeclareStart();
            oZZQLite.AttributeMappings.ForEach(Wxf.XDeclare);
            Wxf.XDeclareFinal();
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            // One flag per declared column, in the same order, taken from the key bit ZZCOLUMN
            // reports for that table and column.
            List<bool> keys = Wxf.Columns.ConvertAll(at =>
            {
                objZZCOLUMN.getDefault(at.TableName, at.ColumnName);
                return objZZCOLUMN.PK_COLUMN_BIT;
            });
            QueryRows qrs = new QueryRows(Trans);
            qrs.CommandText = oZZQLite.SQLStatement;
            qrs.Open();
            for (int row = 0; !qrs.EOF; row++)
            {
                // Rows arrive in order, so this ends true only if the query returns more than page
                // × PageSize rows. Example: page 2 with PageSize 15 keeps rows 15 to 29 and sets
                // _More at row 30.
                _More = row >= page * PageSize;
                if (row >= (page - 1) * PageSize && !_More)
                {
                    List<string> pk = new List<string>();
                    Wxf.AddNew();
                    for (int count = 0; count < Wxf.Columns.Count; count++)
                    {
                        AttributeMapping at = Wxf.Columns[count];
                        // Values are taken by position, so the statement's count-th column fills
                        // the count-th declared mapping.
                        Wxf[at.Name] = qrs[count];
                        if (keys[count])
                        {
                            pk.Add(ZZGeneral.Base64Encoder(at.ColumnName + "=" + qrs[count]));
                        }
                    }
                    // Example: key columns A = 1 and B = x give Base64("A=1") + "|" +
                    // Base64("B=x"). The same string is compared with Pointer_Value and posted
                    // with PICKUP.
                    Wxf.PK_DATA = string.Join("|", pk);
                    Wxf.Update();
                }
                qrs.MoveNext();
            }
            qrs.Close();
            // Writes back the page actually used, so a requested page of 0 is stored as 1.
            VIEW_STATUS["PAGE"] = page.ToString();
        }

        public void Render(HtmlTextWriter objTextWriter, ZZCaptions objCaptions)
        {
            if (!IsRender)
            {
                return;
            }
            objTextWriter.Write("<table class=\"Wxf\"><tr>");
            Wxf.Columns.ForEach(at => objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + at.Name)) + "</th>"));
            objTextWriter.Write("</tr>");
            foreach (VContexts row in Wxf.Rows)
            {
                objTextWriter.Write("<tr" + (row["PK_DATA"] == Pointer_Value ? " class=\"ZZPointer\"" : "") + ">");
                for (int count = 0; count < Wxf.Columns.Count; count++)
                {
                    string text = HttpUtility.HtmlEncode(row[Wxf.Columns[count].Name]);
                    // Only the first column holds the PICKUP button. Its key is URL-escaped inside
                    // the formaction, and the whole formaction is then attribute-encoded.
                    objTextWriter.Write("<td>" + (count > 0 ? text : "<button type=\"submit\" formaction=\""
                        + HttpUtility.HtmlAttributeEncode("?ZZEventArgs=PICKUP&ZZEventOpts=" + Uri.EscapeDataString(row["PK_DATA"])) + "\">" + text + "</button>") + "</td>");
                }
                objTextWriter.Write("</tr>");
            }
            int page = VIEW_STATUS.getInteger("PAGE");
            // The back button appears only after page 1, and the forward button only when _More is
            // set.
            objTextWriter.Write("</table>" + (page > 1 ? PageButton(page - 1, "&lt;") : "") + (_More ? PageButton(page + 1, "&gt;") : ""));
        }

        private string PageButton(int page, string text)
        {
            return "<button type=\"submit\" name=\"" + Name + "_PAGE\" value=\"" + page + "\">" + text + "</button>";
        }
    }
}
