/*
 * Small helpers used across the framework. LogisticException carries a field name and a reason
 * code that callers can read separately. Request values and the database path come from
 * HttpContext and appSettings. Conversions use the invariant culture, with DateTime.MinValue
 * standing for no date, and Spliter turns pair text into a VContexts lookup.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class LogisticException : Exception
    {
        public string Name;
        public string Logistic;
        public string Refx;

        /// <summary>
        /// The message joins the three parts with spaces, e.g. ("PN_WKT_CODE", "DataMiss", "")
        /// gives "PN_WKT_CODE DataMiss " with a trailing space.
        /// </summary>
        public LogisticException(string name, string logistic, string refx) : base(name + " " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }
    }

    public static class ZZGeneral
    {
        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string XRequest(string name)
        {
            // Outside a request HttpContext.Current is null, and every name reads as "".
            return HttpContext.Current == null ? "" : XRequest(HttpContext.Current, name);
        }

        /// <summary>
        /// A value of the request: the posted form's, else the query string's, else "".
        /// </summary>
        public static string XRequest(HttpContext objHttpContext, string name)
        {
            // A name present in both the form and the query string returns the posted value; a
            // name absent from both gives "", never null.
            return objHttpContext.Request.Form[name] ?? objHttpContext.Request.QueryString[name] ?? "";
        }

        private static string _DbName;

        /// <summary>
        /// The database file named by the appSettings key DbName, found from the application's folder; read once.
        /// </summary>
        public static string DbName()
        {
            // Cached in a static field for the life of the process, so a changed DbName setting is
            // not picked up later; a missing key makes Path.Combine throw on null.
            return _DbName ?? (_DbName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"]));
        }
    }

    public static class ZZTrace
    {
        /// <summary>
        /// Debug lines are written only when this flag is set, while Error always writes.
        /// </summary>
        public static bool IXLELIN_DEBUG_LOG;

        public static void Debug(string file, string text)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine(file + ": " + text);
            }
        }

        public static void Error(string file, string text)
        {
            Console.Error.WriteLine(file + ": " + text);
        }

        public static void Error(string file, Exception objException)
        {
            Error(file, objException.ToString());
        }
    }

    public class XConvert
    {
        public string ZZLiveBlock = "";
        public StreamContext Trans;

        public string ToString(object value)
        {
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // The no-date marker renders as empty; any other date prints as date only,
                // dropping the time.
                return date == DateTime.MinValue ? "" : date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public DateTime ToDateTime(string text)
        {
            DateTime date;
            // Unparseable or empty text yields MinValue rather than throwing, the same marker that
            // ToString and ToDateTimeString turn back into "".
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : DateTime.MinValue;
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Splits "name=value" pairs joined by Separator (each pair Base64 when DecodeBase64) and reads them by name.
    /// </summary>
    public class Spliter
    {
        public char Separator = '|';
        public char Separatorb = '=';
        public bool DecodeBase64;
        private string _Text;
        private VContexts _Values = new VContexts();

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public string this[string name]
        {
            get { return _Values[name]; }
        }

        public void Split()
        {
            foreach (string part in _Text.Split(Separator))
            {
                // With DecodeBase64, each part is Base64 as a whole, its '=' included; a part that
                // is not valid Base64 throws FormatException.
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
                int at = pair.IndexOf(Separatorb);
                // Parts with no '=' or an empty name are skipped, and only the first '=' splits.
                // E.g. "a=1|b|=x|c=d=e" stores a as "1" and c as "d=e". The indexer reads only
                // what Split stored, so Split must run first.
                if (at > 0)
                {
                    _Values[pair.Substring(0, at)] = pair.Substring(at + 1);
                }
            }
        }
    }
}
