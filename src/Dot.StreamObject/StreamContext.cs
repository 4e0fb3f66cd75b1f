using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    /// <summary>
    /// One SQLite connection; when Writeable, its work runs in a transaction that Commit or RollBack ends and the
    /// next command starts anew. Entities map to the table named by their class (less "Entity"), field by column.
    /// </summary>
    public class StreamContext
    {
        public bool Writeable;
        /// <summary>
        /// QueryRows binds these to its statements. The methods of this class pass their own
        /// dictionaries instead.
        /// </summary>
        public Dictionary<string, object> Parameters = new Dictionary<string, object>();
        private string _DbName;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public StreamContext(string dbName)
        {
            _DbName = dbName;
        }

        public void Commit()
        {
            if (_Transaction != null)
            {
                _Transaction.Commit();
                // Clearing the field lets the next Command begin a fresh transaction.
                _Transaction = null;
            }
        }

        public void RollBack()
        {
            if (_Transaction != null)
            {
                _Transaction.Rollback();
                _Transaction = null;
            }
        }

        public void Close()
        {
            // Uncommitted work is rolled back before the connection closes.
            RollBack();
            if (_Connection != null)
            {
                _Connection.Close();
                _Connection = null;
            }
        }

        internal SqliteCommand Command(string text, Dictionary<string, object> parameters)
        {
            if (_Connection == null)
            {
                _Connection = new SqliteConnection("Data Source=" + _DbName);
                _Connection.Open();
            }
            if (Writeable && _Transaction == null)
            {
                _Transaction = _Connection.BeginTransaction();
            }
            SqliteCommand command = _Connection.CreateCommand();
            // This is null when Writeable is off, so the command then runs outside any
            // transaction.
            command.Transaction = _Transaction;
            command.CommandText = text;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each value passes through ToColumn, so null and DateTime.MinValue are bound as
                // NULL.
                command.Parameters.AddWithValue(parameter.Key, ToColumn(parameter.Value));
            }
            return command;
        }

        /// <summary>
        /// Runs a query whose values are given as @p0, @p1, ... and reads its rows as text.
        /// </summary>
        public List<VContexts> Rows(string text, params object[] values)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            for (int i = 0; i < values.Length; i++)
            {
                parameters["@p" + i] = values[i];
            }
            List<VContexts> rows = new List<VContexts>();
            using (SqliteCommand command = Command(text, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    VContexts row = new VContexts();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Values are keyed by the reader's column name, so when two columns share
                        // a name the later one wins. NULL becomes "".
                        row[reader.GetName(i)] = Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        public void RetrieveEntity(EntityObject objEntity)
        {
            CriteriaRetrieve objCriteria = new CriteriaRetrieve(objEntity.GetType());
            // The key columns are matched against this entity's field values. Every matching row
            // is written into this same object; with no match, its fields and Verified stay as
            // they were.
            KeyCondition(objCriteria.NewCondition(), objEntity);
            Retrieve(objCriteria, objEntity);
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            // This changes Top on the caller's criteria object.
            objCriteria.Top = 1;
            List<EntityObject> entitys = RetrieveEntitys(objCriteria);
            return entitys.Count > 0 ? entitys[0] : null;
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            return Retrieve(objCriteria, null);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            // The cast throws if the criteria's EntityType is not a T.
            return RetrieveEntitys(objCriteria).ConvertAll(e => (T)e);
        }

        /// <summary>
        /// Updates an entity that was retrieved (Verified) by its key; inserts any other.
        /// </summary>
        public void SaveChanges(EntityObject objEntity)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            List<string> names = new List<string>();
            List<string> values = new List<string>();
            foreach (FieldInfo field in Fields(objEntity.GetType(), false))
            {
                names.Add(Condition.Quote(field.Name));
                // Names start at @v1 because the count is read after Add: three columns give @v1,
                // @v2 and @v3.
                values.Add("@v" + names.Count);
                parameters["@v" + names.Count] = field.GetValue(objEntity);
            }
            string table = Condition.Quote(TableName(objEntity.GetType()));
            if (objEntity.Verified)
            {
                // The key condition adds its values to the same dictionary, so its names follow
                // the @v entries: with three @v values, the first key value is @c3. Key columns
                // also appear in SET, holding their current values.
                Condition objKey = KeyCondition(new Condition(parameters), objEntity);
                Execute("UPDATE " + table + " SET " + string.Join(", ", names.Select((name, i) => name + " = " + values[i]))
                    + " WHERE " + objKey.SQLStatement(), parameters);
            }
            else
            {
                Execute("INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")", parameters);
                // From now on, saving this object updates the row instead of inserting it.
                objEntity.Verified = true;
            }
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            Condition objKey = KeyCondition(new Condition(parameters), objEntity);
            Execute("DELETE FROM " + Condition.Quote(TableName(objEntity.GetType())) + " WHERE " + objKey.SQLStatement(), parameters);
        }

        public static string TableName(Type entityType)
        {
            // Every occurrence of "Entity" is removed, so PNWKTBMEntity maps to table PNWKTBM.
            return entityType.Name.Replace("Entity", "");
        }

        private void Execute(string text, Dictionary<string, object> parameters)
        {
            using (SqliteCommand command = Command(text, parameters))
            {
                command.ExecuteNonQuery();
            }
        }

        private Condition KeyCondition(Condition objCondition, EntityObject objEntity)
        {
            foreach (FieldInfo field in Fields(objEntity.GetType(), true))
            {
                objCondition.Equals(field.Name, field.GetValue(objEntity));
            }
            return objCondition;
        }

        /// <summary>
        /// The entity's fields that are columns of its table (or only its key columns), read from the table itself.
        /// </summary>
        private List<FieldInfo> Fields(Type entityType, bool keys)
        {
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (VContexts column in Rows("SELECT name, pk FROM pragma_table_info(@p0)", TableName(entityType)))
            {
                FieldInfo field = entityType.GetField(column["name"]);
                if (field != null && (!keys || column.getInteger("pk") > 0))
                {
                    fields.Add(field);
                }
            }
            return fields;
        }

        private List<EntityObject> Retrieve(CriteriaRetrieve objCriteria, EntityObject objEntity)
        {
            List<EntityObject> entitys = new List<EntityObject>();
            using (SqliteCommand command = Command(objCriteria.SQLStatement(), objCriteria.Parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // With no target entity, a new instance of the criteria's type is made for
                    // each row, which needs a public parameterless constructor.
                    EntityObject objRow = objEntity ?? (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        FieldInfo field = objCriteria.EntityType.GetField(reader.GetName(i));
                        if (field != null)
                        {
                            field.SetValue(objRow, ToField(field.FieldType, reader.GetValue(i)));
                        }
                    }
                    objRow.Verified = true;
                    entitys.Add(objRow);
                }
            }
            return entitys;
        }

        private static object ToField(Type fieldType, object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (fieldType == typeof(DateTime))
            {
                // NULL reads as "" through Convert.ToString, so it becomes DateTime.MinValue here
                // and 0 for int. Any other field type receives the text unchanged.
                return text == "" ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture);
            }
            if (fieldType == typeof(int))
            {
                return text == "" ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
            }
            return text;
        }

        private static object ToColumn(object value)
        {
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // MinValue is stored as NULL, matching ToField. Other dates are written as
                // invariant text in the yyyy-MM-dd HH:mm:ss pattern.
                return date == DateTime.MinValue ? (object)DBNull.Value : date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return value ?? DBNull.Value;
        }
    }
}
