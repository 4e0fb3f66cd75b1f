/*
 * Holds the shared data shapes. EntityObject records whether a record came from or went to the
 * database, AttributeMapping describes one result column, VContexts maps names to text and answers
 * "" for names it lacks, and Wxf collects query rows. Wxf is filled in a fixed order:
 * XDeclareStart, XDeclare per column and XDeclareFinal, then for each row AddNew, the value
 * setters, PK_DATA and Update.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class EntityObject
    {
        /// <summary>
        /// StreamContext sets this after loading or inserting. When it is true, SaveChanges updates
        /// by key instead of inserting.
        /// </summary>
        public bool Verified;
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AttributeMapping : Attribute
    {
        public string TableName = "";
        public string ColumnName = "";
        public string Name = "";
    }

    public class VContexts
    {
        public Dictionary<string, string> Values = new Dictionary<string, string>();

        public string this[string name]
        {
            get
            {
                string value;
                return Values.TryGetValue(name, out value) ? value : "";
            }
            set
            {
                // Null is stored as "", so reading a name that was set never returns null.
                Values[name] = value ?? "";
            }
        }

        public int Count
        {
            get { return Values.Count; }
        }

        public string getValue(string name)
        {
            return this[name];
        }

        public int getInteger(string name)
        {
            int value;
            // TryParse leaves 0 when it fails, so "", "abc" or an out-of-range number all give 0.
            int.TryParse(this[name], out value);
            return value;
        }

        public bool getBoolean(string name)
        {
            return IsTrue(this[name]);
        }

        public static bool IsTrue(string value)
        {
            // The match ignores case: "yes", "y", "True" and "1" are true, while "" and anything
            // else are false.
            return Array.IndexOf(new[] { "YES", "Y", "TRUE", "1" }, value.ToUpperInvariant()) >= 0;
        }
    }

    /// <summary>
    /// Rows of a query: the declared columns and, per row, the values by column name with the row's key in PK_DATA.
    /// </summary>
    public class Wxf
    {
        public List<AttributeMapping> Columns = new List<AttributeMapping>();
        public List<VContexts> Rows = new List<VContexts>();
        private List<AttributeMapping> _Declared = new List<AttributeMapping>();
        private VContexts _Row = new VContexts();

        public void XDeclareStart()
        {
            // A new list is made so that later declarations do not change a Columns list published
            // earlier.
            _Declared = new List<AttributeMapping>();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping objMapping)
        {
            _Declared.Add(objMapping);
        }

        public void XDeclareFinal()
        {
            Columns = _Declared;
        }

        public void AddNew()
        {
            _Row = new VContexts();
        }

        public object this[string name]
        {
            set { _Row[name] = Convert.ToString(value); }
        }

        public string PK_DATA
        {
            set { _Row["PK_DATA"] = value; }
        }

        public void Update()
        {
            Rows.Add(_Row);
        }
    }
}
