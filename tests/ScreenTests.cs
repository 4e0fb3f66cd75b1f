/*
 * Tests drive the work-type screen by passing a query string to Open and checking the html it
 * returns with Field, and the database with Row. ZZEventArgs names the event, IsPostBack=1 marks a
 * posted form, and Txt_ fields carry the posted record. Sql changes settings, rights, triggers or
 * custom fields before a request, so each case shows how that state changes the page. The expected
 * results assume work types W01 to W03 listed in ascending code order.
 */
using System;
using Xunit;

namespace UID02214A.Tests
{
    /// <summary>
    /// Each job of the screen, as a request through the action, checked on the page and in the database.
    /// </summary>
    public class ScreenTests : Page
    {
        /// <summary>
        /// Form name of the key field; most tests post the current record through it or read the
        /// shown record back from it.
        /// </summary>
        private const string CODE = "Txt_PNWKTBM_PN_WKT_CODE";

        [Fact]
        public void OpeningShowsTheFirstRecordOrTheLinkedOneWithTheToolbarLookupAndList()
        {
            // An empty query string is a first, non-posted open, so the screen shows its first
            // record, W01.
            string html = Open("");
            Assert.Contains("<title>Work types</title>", html);
            Assert.Equal("W01", Field(html, CODE));
            Assert.Equal("Repair", Field(html, "Txt_VARIABLE_PN_T_NAME01"));
            Assert.Contains("value=\"NEXT\">Next</button>", html);
            Assert.Contains("name=\"Txt_Quick_Lookup\"", html);
            // Each list row is a submit button whose formaction carries the PICKUP event and the
            // row key in ZZEventOpts, with the ampersand escaped in the html.
            Assert.Contains("<tr class=\"ZZPointer\"><td><button type=\"submit\" formaction=\"?ZZEventArgs=PICKUP&amp;ZZEventOpts=UE5fV0tUX0NPREU9VzAx\">W01</button>", html);
            Assert.Contains(">W03</button>", html);

            // On a first open the lnk_ field picks the record; in the next line, a posted request
            // (IsPostBack=1) keeps the posted W01 and ignores the link.
            Assert.Equal("W02", Field(Open("lnk_PNWKTBM_PN_WKT_CODE=W02"), CODE));
            Assert.Equal("W01", Field(Open("IsPostBack=1&lnk_PNWKTBM_PN_WKT_CODE=W02&" + CODE + "=W01"), CODE));
        }

        [Fact]
        public void BrowsingMovesThroughTheRecordsInTheSettingsOrder()
        {
            Assert.Equal("W02", Field(Open("ZZEventArgs=NEXT&" + CODE + "=W01"), CODE));
            Assert.Equal("W01", Field(Open("ZZEventArgs=PREV&" + CODE + "=W02"), CODE));
            Assert.Equal("W03", Field(Open("ZZEventArgs=LAST"), CODE));
            // CANCEL with W03 posted shows W01, so it reloads from the start rather than keeping
            // the posted record.
            Assert.Equal("W01", Field(Open("ZZEventArgs=CANCEL&" + CODE + "=W03"), CODE));
            // At either end the page shows a message instead of moving.
            Assert.Contains("no next record", Open("ZZEventArgs=NEXT&" + CODE + "=W03"));
            Assert.Contains("no previous record", Open("ZZEventArgs=PREV&" + CODE + "=W01"));

            // A ZZOrderByAsc setting of NO for ADMIN reverses the order: FIRST gives W03, and NEXT
            // from W02 gives W01.
            Sql("INSERT INTO ZZSETTING VALUES ('ADMIN', 'ZZOrderByAsc', 'NO')");
            Assert.Equal("W03", Field(Open("ZZEventArgs=FIRST"), CODE));
            Assert.Equal("W01", Field(Open("ZZEventArgs=NEXT&" + CODE + "=W02"), CODE));
        }

        [Fact]
        public void LookupShowsTheRecordFoundAndFiltersTheList()
        {
            // ZZLOOKUP_ANY_COLUMN matches the text in any column; only W02 matches "inspect", so
            // W01 leaves the list and the chosen column is kept in the panels field.
            string html = Open("ZZEventArgs=LOOKUP&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=inspect");
            Assert.Equal("W02", Field(html, CODE));
            Assert.DoesNotContain(">W01</button>", html);
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Field(html, "ZZPanels|UID02214A|column"));

            // A named column limits the match to PN_NET_CODE, so N2 finds W03 and drops W02 from
            // the list.
            html = Open("ZZEventArgs=LOOKUP&Txt_Quick_Field=PNWKTBM.PN_NET_CODE&Txt_Quick_Lookup=N2");
            Assert.Equal("W03", Field(html, CODE));
            Assert.DoesNotContain(">W02</button>", html);

            // With no column chosen, the text is matched against the key, the text is kept in the
            // panels lookup field, and the column field stays empty.
            html = Open("ZZEventArgs=LOOKUP&Txt_Quick_Field=&Txt_Quick_Lookup=W02");
            Assert.Equal("W02", Field(html, CODE));
            Assert.Equal("W02", Field(html, "ZZPanels|UID02214A|lookup"));
            Assert.Equal("", Field(html, "ZZPanels|UID02214A|column"));
        }

        [Fact]
        public void ActiveTabRestoresTheLookupAndTheRecordFromThePanels()
        {
            // ACTIVETAB shows the record saved in the panels (W03) rather than the posted W01, and
            // puts the saved lookup back into the quick lookup box, so the list stays filtered.
            string html = Open("ZZEventArgs=ACTIVETAB&ZZPanels|UID02214A|lookup=N2&ZZPanels|UID02214A|column=PNWKTBM.PN_NET_CODE"
                + "&ZZPanels|UID02214A|XPN_WKT_CODE=W03&" + CODE + "=W01");
            Assert.Equal("W03", Field(html, CODE));
            Assert.Equal("N2", Field(html, "Txt_Quick_Lookup"));
            Assert.DoesNotContain(">W01</button>", html);
        }

        [Fact]
        public void PickingARowShowsItsRecord()
        {
            // The key is the Base64 of a column=value text, URL-escaped, as a list row sends it.
            string key = Uri.EscapeDataString(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("PN_WKT_CODE=W03")));
            string html = Open("ZZEventArgs=PICKUP&ZZEventOpts=" + key + "&" + CODE + "=W01");
            Assert.Equal("W03", Field(html, CODE));
            Assert.Contains("<tr class=\"ZZPointer\"><td><button type=\"submit\" formaction=\"?ZZEventArgs=PICKUP&amp;ZZEventOpts=UE5fV0tUX0NPREU9VzAz\">W03", html);
        }

        [Fact]
        public void DefaultsFillConfiguredValuesAndTheCodesNames()
        {
            // DEFAULT fills the configured type code T1 and looks up the names of the type and
            // network codes; the posted status HELD is kept.
            string html = Open("ZZEventArgs=DEFAULT&IsPostBack=1&Txt_PNWKTBM_PN_WKT_STATUS=HELD");
            Assert.Equal("T1", Field(html, "Txt_PNWKTBM_PN_T_CODE"));
            Assert.Equal("Repair", Field(html, "Txt_VARIABLE_PN_T_NAME01"));
            Assert.Equal("North network", Field(html, "Txt_VARIABLE_PN_NET_NAME01"));
            Assert.Equal("HELD", Field(html, "Txt_PNWKTBM_PN_WKT_STATUS"));
        }

        [Fact]
        public void AddingStoresTheWorkTypeWithItsAuditAndSecurityStamps()
        {
            // Grants ADMIN security code S1 with right 70 on PNWKTBM; the new row is expected to
            // carry both stamps.
            Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'PNWKTBM', 'S1', 70)");
            string html = Open("ZZEventArgs=ADDNEW&IsPostBack=1&" + CODE + "=W09&Txt_PNWKTBM_PN_T_CODE=T2&Txt_PNWKTBM_PN_NET_CODE=N1"
                + "&Txt_PNWKTBM_PN_WKT_CONTEXT=Pole+check&Txt_PNWKTBM_PN_ENABLED_DATE=2026-12-01");
            Assert.Equal("Inspection", Field(html, "Txt_VARIABLE_PN_T_NAME01"));
            var row = Row("SELECT * FROM PNWKTBM WHERE PN_WKT_CODE = 'W09'");
            Assert.Equal("Pole check", row["PN_WKT_CONTEXT"]);
            // The posted date is stored with a zero time part.
            Assert.Equal("2026-12-01 00:00:00", row["PN_ENABLED_DATE"]);
            Assert.Equal("ADMIN", row["ZADD_USER"]);
            Assert.Equal("S1", row["ZSECURITY_CODE1"]);
            Assert.Equal("70", row["ZSECURITY_RIGHT"]);

            // An unknown type code is rejected with its label and value, and no row is written.
            Assert.Contains("Type code: not found T9", Open("ZZEventArgs=ADDNEW&" + CODE + "=W10&Txt_PNWKTBM_PN_T_CODE=T9&Txt_PNWKTBM_PN_NET_CODE=N1"));
            Assert.Null(Row("SELECT * FROM PNWKTBM WHERE PN_WKT_CODE = 'W10'"));
        }

        [Fact]
        public void UpdatingStoresTheChangesAndWhoMadeThem()
        {
            string html = Open("ZZEventArgs=UPDATE&IsPostBack=1&" + CODE + "=W02&Txt_PNWKTBM_PN_T_CODE=T3&Txt_PNWKTBM_PN_NET_CODE=N2&Txt_PNWKTBM_PN_WKT_RMKS=moved");
            Assert.Equal("Installation", Field(html, "Txt_VARIABLE_PN_T_NAME01"));
            var row = Row("SELECT * FROM PNWKTBM WHERE PN_WKT_CODE = 'W02'");
            Assert.Equal("moved", row["PN_WKT_RMKS"]);
            Assert.Equal("T3", row["PN_T_CODE"]);
            Assert.Equal("ADMIN", row["ZCHG_USER"]);

            // The trigger aborts every update to PNWKTBM, so the screen must answer with its
            // failure message rather than throw.
            Sql("CREATE TRIGGER LOCKED BEFORE UPDATE ON PNWKTBM BEGIN SELECT RAISE(ABORT, 'locked'); END");
            Assert.Contains("the request failed", Open("ZZEventArgs=UPDATE&IsPostBack=1&" + CODE + "=W02&Txt_PNWKTBM_PN_T_CODE=T3&Txt_PNWKTBM_PN_NET_CODE=N2"));
        }

        [Fact]
        public void DeletingRemovesTheWorkTypeAndShowsTheNext()
        {
            // After a delete the page moves on to the next record, W03.
            string html = Open("ZZEventArgs=DELETE&IsPostBack=1&" + CODE + "=W02");
            Assert.Null(Row("SELECT * FROM PNWKTBM WHERE PN_WKT_CODE = 'W02'"));
            Assert.Equal("W03", Field(html, CODE));
        }

        [Fact]
        public void AUserDefinedActionGivesTheEntityBackAsItIs()
        {
            // PRINT is not a built-in event: the posted status comes back on the page, but the
            // stored status stays ACTIVE.
            string html = Open("ZZEventArgs=PRINT&IsPostBack=1&" + CODE + "=W02&Txt_PNWKTBM_PN_WKT_STATUS=TYPED");
            Assert.Equal("TYPED", Field(html, "Txt_PNWKTBM_PN_WKT_STATUS"));
            Assert.Equal("ACTIVE", Row("SELECT PN_WKT_STATUS FROM PNWKTBM WHERE PN_WKT_CODE = 'W02'")["PN_WKT_STATUS"]);
        }

        [Fact]
        public void AnUnknownLiveBlockHasNoRight()
        {
            // An unknown ZZLiveBlock gets the no-right message, an empty key field and none of the
            // security field labels.
            string html = Open("ZZLiveBlock=NOBODY");
            Assert.Contains("no right to open this screen", html);
            Assert.Equal("", Field(html, CODE));
            Assert.DoesNotContain("Security code 1", html);
        }

        [Fact]
        public void CustomFieldsAppearOnTheFormByType()
        {
            // Custom fields for this screen; the type codes D, L, N and C become date, checkbox,
            // number and text inputs, in ORDINAL order.
            Sql("INSERT INTO ZZCDF (UID_CODE, CDF_CODE, CDF_TP_CODE, CDF_NAME01, ORDINAL) VALUES ('UID02214A', 'DUE', 'D', 'Due', 1),"
                + " ('UID02214A', 'OK', 'L', 'Checked', 2), ('UID02214A', 'HRS', 'N', 'Hours', 3), ('UID02214A', 'NOTE', 'C', 'Note', 4)");
            string html = Open("");
            Assert.Contains("<input type=\"date\" id=\"Txt_CDF_DUE\"", html);
            Assert.Contains("<input type=\"checkbox\" id=\"Txt_CDF_OK\"", html);
            Assert.Contains("<input type=\"number\" id=\"Txt_CDF_HRS\"", html);
            Assert.Contains("<input type=\"text\" id=\"Txt_CDF_NOTE\"", html);
        }

        [Fact]
        public void TheListPagesByFifteenRows()
        {
            // With W01 to W03 sorted first, fifteen rows end at X21 (3 + 12), so X22 starts page
            // 2, which Wxf_PAGE=2 requests and which ends with X29.
            AddWorkTypesX10ToX29();
            string html = Open("");
            Assert.Contains(">X21</button>", html);
            Assert.DoesNotContain(">X22</button>", html);
            Assert.Contains("name=\"Wxf_PAGE\" value=\"2\"", html);
            html = Open("Wxf_PAGE=2");
            Assert.Contains(">X29</button>", html);
            Assert.DoesNotContain(">X21</button>", html);
        }
    }
}
