/*
 * Builds parameterized SELECT text for one entity type. Conditions made by
 * CriteriaRetrieve.NewCondition are ANDed at the top level. Each Condition ANDs its own terms and
 * ORs its nested alternatives. Every value goes into one Parameters dictionary that the criteria
 * shares with all conditions made from it, so a statement must be run with the Parameters of the
 * same criteria that built it.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        public int Top;
        public Type EntityType;
        /// <summary>
        /// Shared with every Condition made from this criteria, whose value names come from its
        /// count, so each added value gets the next free name.
        /// </summary>
        public Dictionary<string, object> Parameters = new Dictionary<string, object>();
        private List<Condition> _Conditions = new List<Condition>();
        private List<string> _OrderBy = new List<string>();

        public CriteriaRetrieve(Type objEntityType)
        {
            EntityType = objEntityType;
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition(Parameters);
            _Conditions.Add(objCondition);
            return objCondition;
        }

        public void OrderBy(string column, bool ascending)
        {
            // Example: OrderBy("a.b", false) adds "a"."b" DESC. Entries keep the order of the
            // calls.
            _OrderBy.Add(Condition.Quote(column) + (ascending ? " ASC" : " DESC"));
        }

        public string SQLStatement()
        {
            // Join drops empty conditions, so with none the WHERE clause is left out. Example: two
            // conditions with one term each give WHERE (("A" = @c0) AND ("B" = @c1)). A Top of 0
            // or less adds no LIMIT.
            string where = Condition.Join(_Conditions, " AND ");
            return "SELECT * FROM " + Condition.Quote(StreamContext.TableName(EntityType))
                + (where == "" ? "" : " WHERE " + where)
                + (_OrderBy.Count == 0 ? "" : " ORDER BY " + string.Join(", ", _OrderBy))
                + (Top > 0 ? " LIMIT " + Top : "");
        }
    }

    /// <summary>
    /// Its own terms are ANDed; the conditions made by its NewCondition are alternatives (OR) to each other,
    /// ANDed with the rest. Values travel as parameters.
    /// </summary>
    public class Condition
    {
        private Dictionary<string, object> _Parameters;
        private List<string> _Terms = new List<string>();
        private List<Condition> _Alternatives = new List<Condition>();

        public Condition(Dictionary<string, object> parameters)
        {
            _Parameters = parameters;
        }

        public void Equals(string column, object value)
        {
            Add(column, " = ", value);
        }

        public void GreaterThan(string column, object value)
        {
            Add(column, " > ", value);
        }

        public void LessThan(string column, object value)
        {
            Add(column, " < ", value);
        }

        public void Expression(string column, string text)
        {
            // An empty column adds no term and stores no parameter.
            if (column != "")
            {
                Add(column, " LIKE ", "%" + text + "%");
            }
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition(_Parameters);
            _Alternatives.Add(objCondition);
            return objCondition;
        }

        public string SQLStatement()
        {
            List<string> terms = new List<string>(_Terms);
            // All alternatives become a single OR-joined term, ANDed with this condition's own
            // terms. A condition with neither yields "", and its parent skips it.
            string alternatives = Join(_Alternatives, " OR ");
            if (alternatives != "")
            {
                terms.Add(alternatives);
            }
            return terms.Count == 0 ? "" : "(" + string.Join(" AND ", terms) + ")";
        }

        public static string Join(List<Condition> conditions, string separator)
        {
            List<string> terms = conditions.ConvertAll(c => c.SQLStatement()).FindAll(s => s != "");
            return terms.Count == 0 ? "" : "(" + string.Join(separator, terms) + ")";
        }

        public static string Quote(string column)
        {
            // Embedded quotes are doubled and each dot starts a new quoted part, so t.col becomes
            // "t"."col".
            return "\"" + column.Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
        }

        private void Add(string column, string operation, object value)
        {
            // Example: with @c0 and @c1 already stored, the next value is named @c2. This holds
            // while entries are only ever added to the shared dictionary.
            string name = "@c" + _Parameters.Count;
            _Parameters[name] = value;
            _Terms.Add(Quote(column) + operation + name);
        }
    }
}
