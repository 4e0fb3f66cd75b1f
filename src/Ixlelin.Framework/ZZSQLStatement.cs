using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Loads a query definition by its code (ZZUSQL: its columns by ORDINAL) into oZZQLite.
    /// </summary>
    public class ZZSQLStatement
    {
        public StreamContext Trans;
        public string UID_CODE = "";
        public string ZZLiveBlock = "";
        public int Restrict;
        public ZZQLite oZZQLite;

        public void Process(string code)
        {
            oZZQLite = new ZZQLite(Trans, Restrict);
            foreach (VContexts row in Trans.Rows("SELECT TABLE_NAME, COLUMN_NAME FROM ZZUSQL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", code))
            {
                AttributeMapping objMapping = new AttributeMapping();
                objMapping.TableName = row["TABLE_NAME"];
                objMapping.ColumnName = row["COLUMN_NAME"];
                objMapping.Name = row["COLUMN_NAME"];
                oZZQLite.AttributeMappings.Add(objMapping);
            }
        }
    }

    /// <summary>
    /// Builds a query's statement: its columns, the where clauses (each clause matches text that one of its
    /// ';'-separated columns contains; the clauses are ANDed), ordered by the first column, at most Restrict rows.
    /// The values wait in the StreamContext's parameters for the QueryRows that runs the statement.
    /// </summary>
    public class ZZQLite
    {
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public string SQLStatement = "";
        private StreamContext _Trans;
        private int _Restrict;
        private List<Condition> _Clauses = new List<Condition>();

        public ZZQLite(StreamContext objTrans, int restrict)
        {
            _Trans = objTrans;
            _Restrict = restrict;
        }

        public void AddXWhereClause(string kind, string columns, string text)
        {
            Condition objClause = new Condition(_Trans.Parameters);
            foreach (string column in columns.Split(';'))
            {
                objClause.NewCondition().Expression(column, text);
            }
            _Clauses.Add(objClause);
        }

        public void Make()
        {
            List<string> tables = new List<string>();
            List<string> columns = new List<string>();
            foreach (AttributeMapping objMapping in AttributeMappings)
            {
                if (!tables.Contains(Condition.Quote(objMapping.TableName)))
                {
                    tables.Add(Condition.Quote(objMapping.TableName));
                }
                columns.Add(Condition.Quote(objMapping.TableName + "." + objMapping.ColumnName) + " AS " + Condition.Quote(objMapping.Name));
            }
            string where = Condition.Join(_Clauses, " AND ");
            SQLStatement = "SELECT " + string.Join(", ", columns) + " FROM " + string.Join(", ", tables)
                + (where == "" ? "" : " WHERE " + where) + " ORDER BY 1" + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }
    }

    /// <summary>
    /// A column's definition, read from its table: PK_COLUMN_BIT tells whether it is part of the key.
    /// </summary>
    public class ZZCOLUMN
    {
        public StreamContext Trans;
        public bool PK_COLUMN_BIT;

        public void getDefault(string table, string column)
        {
            PK_COLUMN_BIT = Trans.Rows("SELECT 1 FROM pragma_table_info(@p0) WHERE name = @p1 AND pk > 0", table, column).Count > 0;
        }
    }

    public class ZZHDKeyLib
    {
        public StreamContext Trans;
    }

    /// <summary>
    /// The custom fields defined for a screen (ZZCDF), by ORDINAL.
    /// </summary>
    public class ZZCDF
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    /// <summary>
    /// The field dependencies defined for a screen (ZZDEPEND).
    /// </summary>
    public class XDepend
    {
        public string UID_CODE = "";
        public StreamContext Trans;
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
            Depends = Trans.Rows("SELECT * FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE);
        }
    }

    public class XOption
    {
        public string UID_CODE = "";
        public StreamContext Trans;
    }
}
