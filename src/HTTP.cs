/*
 * Talks to the invoicing web service and related endpoints over HTTP. APIRequest is the shared
 * JSON call: it serializes a string dictionary, adds an auth header, posts to index.php with an
 * action name and turns a JSON reply into a string dictionary. The two email senders render the
 * document to a PDF and then build on APIRequest. Separate methods post multipart uploads and a
 * NAV report request to their own URLs. Every call blocks on .Result, and failures come back as a
 * null or false return, often after a message box; the PDF methods share the file "cache.pdf" in
 * the current working directory.
 */
using AutoUpdaterDotNET;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using Szamlazo.PrintEngine;

namespace Szamlazo
{
    public static class HTTP
    {

        /// <summary>
        /// Renders pDoc to cache.pdf, reads it back, base64-encodes it into pdf_file and sends
        /// everything through the sendmail action with the account's auth code. Entries of extra
        /// are added after the built-in fields; a key that matches one of them, such as "subject",
        /// makes Add throw, and this method does not catch that. The reply must contain success,
        /// and also error when success is "0".
        /// </summary>
        public static bool SendEmailWithDocumentAsPDF(pDocument pDoc, DocumentType type, string pDocNum, string recipient, string subject, string message, Dictionary<string, string> extra)
        {
            pDocumentPDFMaker pPDFMaker = new pDocumentPDFMaker(pDoc);
            pPDFMaker.savePDF("cache.pdf");
            Stream stream = new FileStream("cache.pdf", FileMode.Open, FileAccess.Read);

            Byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                bytes = ms.ToArray();
                stream.Close();
            }

            // Send email
            Dictionary<string, string> parameters = new Dictionary<string, string>  {
                                                                                        {"recipient", recipient},
                                                                                        {"sendername", "invoicing.example / "+Settings.Business.Name},
                                                                                        {"subject", subject+" ("+pDocNum+")"},
                                                                                        {"message", message},
                                                                                        {"document_type", type.ToString().ToLower()},
                                                                                        {"document_number", pDocNum},
                                                                                        {"pdf_file", Convert.ToBase64String(bytes)}
                                                                                    };

            foreach (KeyValuePair<string, string> kv in extra)
            {
                parameters.Add(kv.Key, kv.Value);
            }


            // The bytes are already in memory, so the file is removed before the request. A failed
            // delete is ignored.
            try { File.Delete("cache.pdf"); } catch (Exception) { }
            Dictionary<string, string> datar = null;
            datar = APIRequest("sendmail", parameters, true);

            // A null here means APIRequest has already shown its own message, so only false is
            // returned.
            if (datar == null)
            {
                return false;
            }
            else if (datar["success"] == "0")
            {
                MessageBox.Show(datar["error"], "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as SendEmailWithDocumentAsPDF, except that document_type gets a "_reminder"
        /// suffix, so DocumentType.Invoice is sent as "invoice_reminder".
        /// </summary>
        public static bool SendEmailWithDocumentAsPDF2(pDocument pDoc, DocumentType type, string pDocNum, string recipient, string subject, string message, Dictionary<string, string> extra)
        {
            pDocumentPDFMaker pPDFMaker = new pDocumentPDFMaker(pDoc);
            pPDFMaker.savePDF("cache.pdf");
            Stream stream = new FileStream("cache.pdf", FileMode.Open, FileAccess.Read);

            Byte[] bytes;
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                bytes = ms.ToArray();
                stream.Close();
            }

            // Send email
            Dictionary<string, string> parameters = new Dictionary<string, string>  {
                                                                                        {"recipient", recipient},
                                                                                        {"sendername", "invoicing.example / "+Settings.Business.Name},
                                                                                        {"subject", subject+" ("+pDocNum+")"},
                                                                                        {"message", message},
                                                                                        {"document_type", type.ToString().ToLower()+"_reminder"},
                                                                                        {"document_number", pDocNum},
                                                                                        {"pdf_file", Convert.ToBase64String(bytes)}
                                                                                    };

            foreach (KeyValuePair<string, string> kv in extra)
            {
                parameters.Add(kv.Key, kv.Value);
            }


            try { File.Delete("cache.pdf"); } catch (Exception) { }
            Dictionary < string, string> datar = null;
            datar = APIRequest("sendmail", parameters, true);

            if (datar == null) {
                return false;
            }
            else if (datar["success"] == "0") {
                MessageBox.Show(datar["error"], "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always uploads as DocumentType.Invoice, whatever pDoc holds. cache.pdf is deleted only
        /// when the server answers "success"; otherwise it stays on disk.
        /// </summary>
        public static bool UploadDocumentAsPDF(pDocument pDoc, string pDocNum)
        {
            pDocumentPDFMaker pPDFMaker = new pDocumentPDFMaker(pDoc);
            pPDFMaker.savePDF("cache.pdf");

            return UploadAndDeleteDocument(Settings.Special.DocumentUploadURL, DocumentType.Invoice, pDocNum, "cache.pdf");
        }

        /// <summary>
        /// Succeeds only when the response body is exactly the text "success", which also triggers
        /// the file delete. A body of "error", any other body, or a null stream from Upload all end
        /// in false. A null stream comes from a non-success status and makes the StreamReader
        /// constructor throw. Exceptions are swallowed here without a message.
        /// </summary>
        private static bool UploadAndDeleteDocument(string uploadUrl, DocumentType documentType, string documentNumber, string file)
        {
            try
            {
                StreamReader r = new StreamReader(Upload(uploadUrl, documentType, documentNumber, new FileStream(file, FileMode.Open, FileAccess.Read)));
                string ret = r.ReadToEnd();
                switch (ret)
                {
                    case "success":
                        File.Delete(file);
                        break;
                    case "error":
                    default:
                        throw new Exception();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Posts a multipart form with the document type as its enum integer (a member with value 2
        /// sends "2"), the document number, the business tax number, and the file under the
        /// pdf_file field and file name. Returns null on a non-success status code; otherwise
        /// returns the response body stream.
        /// </summary>
        private static Stream Upload(string uploadUrl, DocumentType documentType, string documentNumber, Stream fileStream) {
          using (var client = new HttpClient()) {
            using (var form = new MultipartFormDataContent()) {
              form.Add(new StringContent(((int)documentType).ToString()), "document_type");
              form.Add(new StringContent(documentNumber), "document_number");
              form.Add(new StringContent(Settings.Business.Taxnum), "taxnum");
              form.Add(new StreamContent(fileStream), "pdf_file", "pdf_file");

              var response = client.PostAsync(uploadUrl, form).Result;

              if (!response.IsSuccessStatusCode)
              {
                return null;
              }
              else
              {
                return response.Content.ReadAsStreamAsync().Result;
              }
            }
          }
        }

        /// <summary>
        /// Returns false without a message of its own when SendNAVReport gave null, since that
        /// method has already shown the HTTP status. Otherwise the reply must be a JSON object of
        /// strings with success "1". Any other value, including "0", throws with the reply's error
        /// field, and that or any parse failure is shown in a message box.
        /// </summary>
        public static bool InvokeNAVReport(string invoicenum) {
            Stream stream;
            try {
                stream = SendNAVReport(invoicenum);
                if (stream == null)
                    return false;

                Dictionary<string, string> data = (Dictionary<string, string>)JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), typeof(Dictionary<string, string>));
                switch (data["success"]) {
                    case "1":
                        break;
                    case "0":
                    default:
                        throw new Exception(data["error"]);
                }
            }
            catch (Exception ex) {
                MessageBox.Show("Hiba történt: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Picks the database name by storage type. MySQL uses the configured name in advanced mode
        /// and "szamlazodb" otherwise. A remote database, and any other type via the default
        /// branch, uses "c1_szamlazodb_" plus the id decoded from the RDB connection string, so id
        /// 42 yields "c1_szamlazodb_42".
        /// </summary>
        private static Stream SendNAVReport(string invoicenum) {

            string databaseName = "";
            switch (Settings.dbtype) {
                case Settings.DBT_MYSQL:
                    if (Settings.mysqlAdvanced)
                        databaseName = Settings.mysqlDatabase;
                    else
                        databaseName = "szamlazodb";
                    break;
                case Settings.DBT_REMOTEDB:
                default:
                    int id;
                    string apikey;
                    int companyId;
                    Serial.validateRDBCode(Settings.RDBConnectionString, out id, out apikey, out companyId);
                    databaseName = "c1_szamlazodb_" + id;
                    break;
            }

            JObject jObject = new JObject();
            jObject["taxnumber"] = Settings.Business.Taxnum;
            jObject["client"] = "YOUR_CLIENT_ID";
            jObject["invoicenumber"] = invoicenum;
            jObject["licence"] = Settings.Serial.ToString();
            jObject["db"] = databaseName;
            
            // The body goes out as StringContent with no media type given, so it is labelled
            // text/plain UTF-8 although it holds JSON.
            string json = JsonConvert.SerializeObject(jObject);

            using (var client = new HttpClient()) {
                var response = client.PostAsync((Settings.APIBaseURL ?? "http://invoicing.example") + "/nosza/api/creative.php", new StringContent(json)).Result;

              if (!response.IsSuccessStatusCode)
              {
                MessageBox.Show("Hiba történt: " + response.StatusCode.ToString(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
              }
              else
              {
                return response.Content.ReadAsStreamAsync().Result;
              }
            }
        }

        /// <summary>
        /// Sends every parameter as a plain form field and parses a JSON object reply into a string
        /// dictionary. A non-success status returns null without a message. Network errors,
        /// timeouts and unparsable replies are shown in a message box before null is returned.
        /// </summary>
        public static Dictionary<string, string> PostRequest(string url, Dictionary<string, string> parameters)
        {
            try
            {
                Stream stream;
                using (var client = new HttpClient())
                {
                    using (var form = new MultipartFormDataContent())
                    {
                        foreach (var p in parameters)
                        {
                            form.Add(new StringContent(p.Value), p.Key);
                        }

                        var response = client.PostAsync(url, form).Result;

                        if (!response.IsSuccessStatusCode)
                        {
                            return null;
                        }

                        string requestResponseMediaType = response.Content.Headers.ContentType.ToString();
                        stream = response.Content.ReadAsStreamAsync().Result;
                    }
                }

                if (stream == null)
                {
                    MessageBox.Show("Hiba történt: ismeretlen szerverhiba", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                return (Dictionary<string, string>)JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), typeof(Dictionary<string, string>));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hiba történt: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// When parameters2 is given, it replaces parameters entirely as the body, which allows one
        /// nested level of string maps. auth chooses between the account code from
        /// Settings.getAPIAuthCode and the general API code.
        /// </summary>
        public static Dictionary<string, string> APIRequest(string action, Dictionary<string, string> parameters, bool auth = false, Dictionary<string, Dictionary<string, string>> parameters2 = null)
        {
            try
            {
                string parameterstring = "";
                if (parameters2 != null)
                {
                    parameterstring = JsonConvert.SerializeObject(parameters2);
                }
                else
                {
                    parameterstring = JsonConvert.SerializeObject(parameters);
                }

                using (var client = new HttpClient())
                {
                    using (var content = new StringContent(parameterstring, Encoding.UTF8, "application/json"))
                    {
                        if (auth)
                            content.Headers.Add("auth", Settings.getAPIAuthCode());
                        else
                            content.Headers.Add("auth", Constants.APIGeneralCode);

                        HttpResponseMessage response = client.PostAsync((Settings.APIBaseURL ?? "https://invoicing.example") + "/api/index.php?action=" + action, content).Result;
                        Stream stream = response.Content.ReadAsStreamAsync().Result;

                        if (stream == null)
                        {
                            MessageBox.Show("Hiba történt: ismeretlen szerverhiba", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }

                        // The body is read before the status check so that the text of a 500 reply
                        // can be included in the message.
                        string data = new StreamReader(stream).ReadToEnd();

                        if (!response.IsSuccessStatusCode)
                        {
                            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                            {
                                throw new Exception("ismeretlen hiba (500)\n\n"+data);

                            }
                            else if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                            {
                                throw new Exception("sikertelen azonosítás");
                            }
                            else
                            {
                                throw new Exception("ismeretlen szerver hiba");
                            }
                        }

                        // Compares the whole header text, so "application/json; charset=utf-8"
                        // also counts as a non-JSON reply.
                        if (response.Content.Headers.ContentType.ToString() != "application/json")
                        {
                            throw new Exception("nem json válasz\n\n" + data);
                        }
                        // A reply value that is a nested object or array cannot become a string.
                        // Deserialization then throws, and the message box path runs.
                        return (Dictionary<string, string>)JsonConvert.DeserializeObject(data, typeof(Dictionary<string, string>));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hiba történt: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Sends the same request as APIRequest but returns the raw body stream, with the
        /// response's media type in contentType. contentType stays "" whenever null is returned.
        /// </summary>
        public static Stream APIRequestFile(string action, Dictionary<string, string> parameters, out string contentType, bool auth = false)
        {
            contentType = "";
            try
            {
                using (var client = new HttpClient())
                {
                    using (var content = new StringContent(JsonConvert.SerializeObject(parameters), Encoding.UTF8, "application/json"))
                    {
                        if (auth)
                            content.Headers.Add("auth", Settings.getAPIAuthCode());
                        else
                            content.Headers.Add("auth", Constants.APIGeneralCode);

                        HttpResponseMessage response = client.PostAsync((Settings.APIBaseURL ?? "https://invoicing.example") + "/api/index.php?action=" + action, content).Result;
                        Stream stream = response.Content.ReadAsStreamAsync().Result;

                        if (stream == null)
                        {
                            MessageBox.Show("Hiba történt: ismeretlen szerverhiba", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }

                        if (!response.IsSuccessStatusCode)
                        {
                            if (response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                            {
                                // For a 500 reply, the whole body becomes the message that is
                                // shown.
                                throw new Exception(new StreamReader(stream).ReadToEnd());
                            }
                            else if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                            {
                                throw new Exception("sikertelen azonosítás");
                            }
                            else
                            {
                                throw new Exception("ismeretlen szerver hiba");
                            }
                        }
                        contentType = response.Content.Headers.ContentType.ToString();
                        return stream;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hiba történt: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
    }
}
