/*
 * Exercises the model UID02214AM against the fresh database Page builds for each test. The tests
 * cover search filters and row limits, code checks, add, update and delete refusals, screen rights
 * and data permissions. Each job runs through Page.Model under a logon id, and the tests compare
 * either the entity's fields or its exceptions flattened by Error.
 */
using System.Linq;
using Xunit;

namespace UID02214A.Tests
{
    /// <summary>
    /// The model's public search and the rules and error paths that the jobs rest on.
    /// </summary>
    public class ModelTests : Page
    {
        private static string Error(Ixlelin.UserPanel.UID02214AE objEntity)
        {
            // Gives "Name:Logistic" pairs joined by commas, so no error compares as "" and two
            // errors as e.g. "A:x,B:y".
            return string.Join(",", objEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
        }

        [Fact]
        public void SearchGivesTheQueryRowsUnderItsFiltersWithTheirKeys()
        {
            var objEventArgs = Event("");
            objEventArgs.Top = 10;
            // Each Tn/Vn pair filters one column by a text; only W02 is expected to pass both
            // filters.
            objEventArgs.Data["T1"] = "PNWKTBM.PN_NET_CODE";
            objEventArgs.Data["V1"] = "N1";
            objEventArgs.Data["T2"] = "PNWKTBM.PN_WKT_CONTEXT";
            objEventArgs.Data["V2"] = "insp";
            var rows = Model("ADMIN", m => m.Search(objEventArgs, Entity(""))).Wxf.Rows;
            Assert.Single(rows);
            Assert.Equal("W02", rows[0]["PN_WKT_CODE"]);
            Assert.Equal(Entity("W02").PK_DATA, rows[0]["PK_DATA"]);

            AddWorkTypesX10ToX29();
            objEventArgs = Event("");
            objEventArgs.Top = 12;
            // Top = 12 with twenty extra rows present yields 13 rows, one more than Top, and the
            // assertion pins that count.
            Assert.Equal(13, Model("ADMIN", m => m.Search(objEventArgs, Entity(""))).Wxf.Rows.Count);
        }

        [Fact]
        public void VerifyFindsUnknownTypeAndNetCodes()
        {
            // An unknown type reports on PN_T_CODE; with an empty type, the unknown N7 alone gives
            // the net-code error.
            Assert.Equal("PN_T_CODE:DataNotFd", Error(Model("ADMIN", m => m.Verify(Entity("W09", "T3", "N1")))));
            Assert.Equal("PN_NET_CODE:DataNotFd", Error(Model("ADMIN", m => m.Verify(Entity("W09", "", "N7")))));
            // Spaces around the code raise no error, and the T3/N2 pair passes.
            Assert.Equal("", Error(Model("ADMIN", m => m.Verify(Entity(" W09 ", "T3", "N2")))));
        }

        [Fact]
        public void AddUpdateAndDeleteRefuseExistingOrMissingCodes()
        {
            Assert.Equal("PN_WKT_CODE:DataExist", Error(Model("ADMIN", m => m.AddNew(Entity("W01")))));
            Assert.Equal("PN_WKT_CODE:DataMiss", Error(Model("ADMIN", m => m.Update(Entity("")))));
            Assert.Equal("PN_WKT_CODE:DataMiss", Error(Model("ADMIN", m => m.Delete(Entity("")))));
            // A non-empty code with no matching row gives DataNotFd rather than DataMiss.
            Assert.Equal("PN_WKT_CODE:DataNotFd", Error(Model("ADMIN", m => m.Update(Entity("W09")))));
            Assert.Equal("PN_WKT_CODE:DataNotFd", Error(Model("ADMIN", m => m.Delete(Entity("W09")))));
        }

        [Fact]
        public void AnEmptyTableIsBlank()
        {
            Sql("DELETE FROM PNWKTBM");
            Assert.Equal("PN_WKT_CODE:DataBlank", Error(Model("ADMIN", m => m.Retrieves(Event("FIRST"), Entity("")))));
            // LOOKUP on the empty table is judged by its status, Unproven, rather than by an
            // exception.
            Assert.Equal("Unproven", Model("ADMIN", m => m.Retrieves(Event("LOOKUP"), Entity(""))).DATA_STATUS_CODE);
        }

        [Fact]
        public void EachJobNeedsItsScreenRight()
        {
            // CLERK gets only ACCESS, so FIRST still returns W01 while AddNew, Update and Delete
            // each fail with a right error named after the screen; GUEST has no right row for the
            // screen.
            Sql("INSERT INTO ZZDOCSAUTH VALUES ('UID02214A', 'CLERK', 'ACCESS')");
            Assert.Equal("UID02214A:NotAddnewRight", Error(Model("CLERK", m => m.AddNew(Entity("W09")))));
            Assert.Equal("UID02214A:NotUpdateRight", Error(Model("CLERK", m => m.Update(Entity("W01")))));
            Assert.Equal("UID02214A:NotDeleteRight", Error(Model("CLERK", m => m.Delete(Entity("W01")))));
            Assert.Equal("UID02214A:NotAccessRight", Error(Model("GUEST", m => m.Search(Event(""), Entity("")))));
            Assert.Equal("W01", Model("CLERK", m => m.Retrieves(Event("FIRST"), Entity(""))).PN_WKT_CODE);
        }

        [Fact]
        public void DataPermissionRestrictsWhatAUserSeesChangesAndDeletes()
        {
            // ADMIN's row limits PNWKTBM to records carrying S1 in ZSECURITY_CODE1 and limits
            // changes to a ZSECURITY_RIGHT up to 50. W02 (90) is readable, but update and delete
            // treat it as not found, while W03 (10) can be changed and deleted.
            Sql("INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'PNWKTBM', 'S1', 50)");
            Sql("UPDATE PNWKTBM SET ZSECURITY_CODE1 = 'S1', ZSECURITY_RIGHT = 90 WHERE PN_WKT_CODE = 'W02'");
            Sql("UPDATE PNWKTBM SET ZSECURITY_CODE1 = 'S1', ZSECURITY_RIGHT = 10 WHERE PN_WKT_CODE = 'W03'");

            Assert.Equal("W02", Model("ADMIN", m => m.Retrieves(Event("FIRST"), Entity(""))).PN_WKT_CODE);
            Assert.Equal("PN_WKT_CODE:DataNotFd", Error(Model("ADMIN", m => m.Update(Entity("W02", "T2", "N1")))));
            Assert.Equal("PN_WKT_CODE:DataNotFd", Error(Model("ADMIN", m => m.Delete(Entity("W02")))));
            Assert.Equal("", Error(Model("ADMIN", m => m.Update(Entity("W03", "T3", "N2")))));
            Assert.Equal("", Error(Model("ADMIN", m => m.Delete(Entity("W03")))));
            // The direct reads confirm the refused delete left W02 in place and the allowed one
            // removed W03.
            Assert.NotNull(Row("SELECT 1 FROM PNWKTBM WHERE PN_WKT_CODE = 'W02'"));
            Assert.Null(Row("SELECT 1 FROM PNWKTBM WHERE PN_WKT_CODE = 'W03'"));
        }
    }
}
