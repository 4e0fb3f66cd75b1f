using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    /// <summary>
    /// Reads a statement's rows one at a time, at most Top of them when Top is set; the statement's values are
    /// the parameters its StreamContext holds.
    /// </summary>
    public class QueryRows
    {
        public string CommandText = "";
        public int Top;
        public bool EOF = true;
        private StreamContext _Trans;
        private SqliteCommand _Command;
        private SqliteDataReader _Reader;
        private int _Count;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public object this[int index]
        {
            get { return _Reader.GetValue(index); }
        }

        public void Open()
        {
            _Command = _Trans.Command(CommandText, _Trans.Parameters);
            _Reader = _Command.ExecuteReader();
            _Count = 0;
            MoveNext();
        }

        public void MoveNext()
        {
            EOF = (Top > 0 && _Count >= Top) || !_Reader.Read();
            _Count++;
        }

        public void Close()
        {
            _Reader.Close();
            _Command.Dispose();
        }
    }
}
