// Stand-in for the vendor's web services that the program calls through HTTP.cs, for use on this
// machine only (127.0.0.1). It is not the vendor's service: it is written from the program's calls.
//   POST /api/index.php?action=sendmail   writes each message (JSON) and its PDF to <out>/mail/
//   POST /api/index.php?action=fetchrlb   answers KSZLAKET.DBF (application/dbf) built from the
//                                         finalised invoices of the database in the date range
//   POST /nosza/api/creative.php          the NAV relay: records the report in <out>/nav/, marks
//                                         the invoice as received in its database and answers
//   POST /upload                          the document upload URL: stores the PDF in <out>/upload/
// Every other action of /api/index.php (the licence actions getprice, extend, sendrdbcode and any
// unknown one) is refused with 403: no licence is sold, renewed or handed out here.
// Point the program at it with SZAMLAZO_API_URL=http://127.0.0.1:<port>.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly string connectionString;
        readonly string database;
        readonly string outDir;
        Thread thread;
        int counter;

        /// <param name="connectionString">MySQL connection of the database it serves (with Database=).</param>
        public Server(int port, string connectionString, string outDir)
        {
            this.connectionString = connectionString;
            this.database = new MySqlConnectionStringBuilder(connectionString).Database;
            this.outDir = outDir;
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public int Port { get; private set; }

        public void Start()
        {
            Directory.CreateDirectory(outDir);
            listener.Start();
            thread = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    try { Handle(context); }
                    catch (Exception ex) { Answer(context, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); }
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            byte[] body;
            using (var ms = new MemoryStream()) { request.InputStream.CopyTo(ms); body = ms.ToArray(); }
            string path = request.Url.AbsolutePath;

            if (path == "/api/index.php")
            {
                string action = request.QueryString["action"] ?? "";
                if (string.IsNullOrEmpty(request.Headers["auth"]) || (action != "sendmail" && action != "fetchrlb"))
                {
                    Answer(context, 403, "text/plain", Encoding.UTF8.GetBytes("refused"));
                    return;
                }
                var parameters = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(body)) ?? new Dictionary<string, string>();
                if (action == "sendmail") SendMail(context, parameters);
                else FetchRLB(context, parameters);
            }
            else if (path == "/nosza/api/creative.php")
                NavReport(context, JObject.Parse(Encoding.UTF8.GetString(body)));
            else if (path == "/upload")
                Upload(context, request.ContentType, body);
            else
                Answer(context, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }

        static void Answer(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.OutputStream.Close();
        }

        static void Json(HttpListenerContext context, object value)
        {
            Answer(context, 200, "application/json", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        }

        static void Fail(HttpListenerContext context, string error)
        {
            Json(context, new Dictionary<string, string> { { "success", "0" }, { "error", error } });
        }

        static string Safe(string name)
        {
            return Regex.Replace(name ?? "", "[^A-Za-z0-9_.-]", "-");
        }

        void SendMail(HttpListenerContext context, Dictionary<string, string> p)
        {
            string recipient, pdf;
            if (!p.TryGetValue("recipient", out recipient) || !Regex.IsMatch(recipient, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
            {
                Fail(context, "Hibás címzett: " + recipient);
                return;
            }
            byte[] pdfBytes;
            try { pdfBytes = Convert.FromBase64String(p.TryGetValue("pdf_file", out pdf) ? pdf : ""); }
            catch (FormatException) { pdfBytes = new byte[0]; }
            if (pdfBytes.Length < 5 || Encoding.ASCII.GetString(pdfBytes, 0, 5) != "%PDF-")
            {
                Fail(context, "A csatolt fájl nem PDF.");
                return;
            }
            string dir = Path.Combine(outDir, "mail");
            Directory.CreateDirectory(dir);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + Interlocked.Increment(ref counter) + "-" + Safe(p.ContainsKey("document_number") ? p["document_number"] : "");
            var message = p.Where(kv => kv.Key != "pdf_file").ToDictionary(kv => kv.Key, kv => kv.Value);
            message["attachment"] = name + ".pdf";
            File.WriteAllBytes(Path.Combine(dir, name + ".pdf"), pdfBytes);
            File.WriteAllText(Path.Combine(dir, name + ".json"), JsonConvert.SerializeObject(message, Formatting.Indented), Encoding.UTF8);
            Json(context, new Dictionary<string, string> { { "success", "1" } });
        }

        /// <summary>
        /// The accounting file of the finalised invoices whose date (invoicedate, completedate or
        /// paydate, as asked) falls in the range. penzforg "True" (cash-basis accounting) keeps
        /// the paid invoices only.
        /// </summary>
        void FetchRLB(HttpListenerContext context, Dictionary<string, string> p)
        {
            string dateType = p.ContainsKey("dateType") ? p["dateType"] : "";
            if (dateType != "invoicedate" && dateType != "completedate" && dateType != "paydate")
            {
                Answer(context, 500, "text/plain", Encoding.UTF8.GetBytes("Ismeretlen dátum típus."));
                return;
            }
            DateTime start, end;
            if (!DateTime.TryParseExact(p.ContainsKey("start") ? p["start"] : "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start)
                || !DateTime.TryParseExact(p.ContainsKey("end") ? p["end"] : "", "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out end))
            {
                Answer(context, 500, "text/plain", Encoding.UTF8.GetBytes("Hibás időszak."));
                return;
            }
            bool penzforg = (p.ContainsKey("penzforg") ? p["penzforg"] : "") == "True";

            var rows = new List<object[]>();
            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                // dateType is one of the three column names checked above.
                var cmd = new MySqlCommand("SELECT invoicenum, invoicedate, completedate, paydate, partnername, partnertaxnum, price, taxvalue, totalprice, currency, paymethod, storno, stornoed FROM invoices " +
                    "WHERE locked = 1 AND DATE(" + dateType + ") BETWEEN @start AND @end" + (penzforg ? " AND paid = 1" : "") + " ORDER BY invoicenum", connection);
                cmd.Parameters.AddWithValue("@start", start);
                cmd.Parameters.AddWithValue("@end", end);
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
            }

            var fields = new[]
            {
                new DbfField("SZAMLASZAM", 'C', 20, 0), new DbfField("KELT", 'D', 8, 0), new DbfField("TELJESITES", 'D', 8, 0),
                new DbfField("FIZHATARID", 'D', 8, 0), new DbfField("PARTNER", 'C', 60, 0), new DbfField("ADOSZAM", 'C', 13, 0),
                new DbfField("NETTO", 'N', 15, 2), new DbfField("AFA", 'N', 15, 2), new DbfField("BRUTTO", 'N', 15, 2),
                new DbfField("DEVIZA", 'C', 3, 0), new DbfField("FIZMOD", 'N', 2, 0), new DbfField("SZTORNO", 'C', 20, 0),
            };
            byte[] dbf = Dbf.Write(fields, rows.Select(r => new object[] { r[0], r[1], r[2], r[3], r[4], r[5], r[6], r[7], r[8], r[9], r[10], r[11] }).ToList());
            Answer(context, 200, "application/dbf", dbf);
        }

        void NavReport(HttpListenerContext context, JObject report)
        {
            string invoicenum = (string)report["invoicenumber"] ?? "";
            string db = (string)report["db"] ?? "";
            if (db != database)
            {
                Fail(context, "Ismeretlen adatbázis: " + db);
                return;
            }
            string dir = Path.Combine(outDir, "nav");
            Directory.CreateDirectory(dir);
            string transactionId = "LOCAL" + DateTime.Now.ToString("yyyyMMddHHmmss") + Interlocked.Increment(ref counter);
            report["transaction_id"] = transactionId;
            report["received"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            File.WriteAllText(Path.Combine(dir, Safe(invoicenum) + ".json"), report.ToString(), Encoding.UTF8);

            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                var cmd = new MySqlCommand("UPDATE invoices SET nosza_done = 1, nosza_status = 'RECEIVED', nosza_received_date = NOW(), nosza_transaction_id = @tid " +
                    "WHERE invoicenum = @invoicenum AND locked = 1", connection);
                cmd.Parameters.AddWithValue("@tid", transactionId);
                cmd.Parameters.AddWithValue("@invoicenum", invoicenum);
                if (cmd.ExecuteNonQuery() == 0)
                {
                    Fail(context, "Nincs ilyen lezárt számla: " + invoicenum);
                    return;
                }
            }
            Json(context, new Dictionary<string, string> { { "success", "1" }, { "transaction_id", transactionId } });
        }

        void Upload(HttpListenerContext context, string contentType, byte[] body)
        {
            var parts = Multipart.Parse(contentType, body);
            byte[] pdf;
            if (!parts.TryGetValue("pdf_file", out pdf) || !parts.ContainsKey("document_number"))
            {
                Answer(context, 200, "text/plain", Encoding.UTF8.GetBytes("error"));
                return;
            }
            string dir = Path.Combine(outDir, "upload");
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, Safe(Encoding.UTF8.GetString(parts["document_number"])) + ".pdf"), pdf);
            Answer(context, 200, "text/plain", Encoding.UTF8.GetBytes("success"));
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("VendorServer <port> <mysql connection string with Database=> <output folder>");
                return;
            }
            var server = new Server(int.Parse(args[0]), args[1], args[2]);
            server.Start();
            Console.WriteLine("Listening on http://127.0.0.1:" + server.Port + "/, writing to " + args[2]);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class DbfField
    {
        public string Name; public char Type; public int Length; public int Decimals;
        public DbfField(string name, char type, int length, int decimals) { Name = name; Type = type; Length = length; Decimals = decimals; }
    }

    /// <summary>A dBase III file: header, field descriptors, fixed-width records, end mark.</summary>
    public static class Dbf
    {
        public static byte[] Write(DbfField[] fields, List<object[]> rows)
        {
            Encoding enc;
            try { enc = Encoding.GetEncoding(852); } catch (Exception) { enc = Encoding.ASCII; }
            int recordLength = 1 + fields.Sum(f => f.Length);
            int headerLength = 32 + 32 * fields.Length + 1;
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            DateTime now = DateTime.Now;
            w.Write((byte)0x03); w.Write((byte)(now.Year - 1900)); w.Write((byte)now.Month); w.Write((byte)now.Day);
            w.Write(rows.Count); w.Write((short)headerLength); w.Write((short)recordLength); w.Write(new byte[20]);
            foreach (var f in fields)
            {
                var name = new byte[11];
                Encoding.ASCII.GetBytes(f.Name, 0, Math.Min(10, f.Name.Length), name, 0);
                w.Write(name); w.Write((byte)f.Type); w.Write(new byte[4]); w.Write((byte)f.Length); w.Write((byte)f.Decimals); w.Write(new byte[14]);
            }
            w.Write((byte)0x0D);
            foreach (var row in rows)
            {
                w.Write((byte)' ');
                for (int i = 0; i < fields.Length; i++)
                {
                    var f = fields[i];
                    object v = row[i];
                    string s;
                    if (v == null || v == DBNull.Value) s = "";
                    else if (f.Type == 'D') s = Convert.ToDateTime(v).ToString("yyyyMMdd");
                    else if (f.Type == 'N') s = Convert.ToDouble(v).ToString("F" + f.Decimals, CultureInfo.InvariantCulture);
                    else s = v.ToString();
                    s = f.Type == 'N' ? s.PadLeft(f.Length) : s.PadRight(f.Length);
                    byte[] b = enc.GetBytes(s);
                    var cell = new byte[f.Length];
                    for (int k = 0; k < f.Length; k++) cell[k] = k < b.Length ? b[k] : (byte)' ';
                    w.Write(cell);
                }
            }
            w.Write((byte)0x1A);
            w.Flush();
            return ms.ToArray();
        }
    }

    /// <summary>multipart/form-data: the parts by name, as bytes.</summary>
    public static class Multipart
    {
        public static Dictionary<string, byte[]> Parse(string contentType, byte[] body)
        {
            var parts = new Dictionary<string, byte[]>();
            var m = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!m.Success) return parts;
            byte[] boundary = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
            int pos = IndexOf(body, boundary, 0);
            while (pos >= 0)
            {
                int start = pos + boundary.Length + 2; // CRLF after the boundary
                int next = IndexOf(body, boundary, start);
                if (next < 0 || start >= body.Length) break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd < 0 || headerEnd > next) break;
                string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                var name = Regex.Match(headers, "name=\"?([^\";\r\n]+)\"?");
                int dataStart = headerEnd + 4, dataEnd = next - 2; // CRLF before the boundary
                if (name.Success && dataEnd >= dataStart)
                {
                    var data = new byte[dataEnd - dataStart];
                    Array.Copy(body, dataStart, data, 0, data.Length);
                    parts[name.Groups[1].Value] = data;
                }
                pos = next;
            }
            return parts;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int k = 0;
                while (k < needle.Length && hay[i + k] == needle[k]) k++;
                if (k == needle.Length) return i;
            }
            return -1;
        }
    }
}
