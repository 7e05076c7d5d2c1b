/*
 * Sends the saved phone number and unprotected password as a JSON POST to a remote endpoint and
 * stores the reply's validity value in application settings. checker calls load_info, which turns
 * the reply into a flat list of tokens. checker reads a status from the first token and a number
 * from the seventh. Any failure along the way leaves validity at 0, and the settings are always
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace CALRALOR.Controlers.Login
{
    class Loading
    {
        public List<string> load_info(string user, string Cod)
        {
            List<string> result = new List<string>();
            string url = "https://licensing.example/api/index.php";
            // Set before the request is created so the HTTPS connection may negotiate TLS 1.1 or
            // 1.2.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Timeout = 4000;
            request.ContentType = "application/json";
            request.Method = "POST";

            // Any exception, including the 4000 ms timeout, is swallowed, so callers get an empty
            // list.
            try
            {
                using (var streamWriter = new System.IO.StreamWriter(request.GetRequestStream()))
                {
                    string json = "{\"user_phone\":\"" + user + "\"," +
                                    "\"user_password\":\"" + Cod + "\"," +
                                    "\"req_type\":\"get_date\"}";
                    streamWriter.Write(json);
                }
                using (var response = request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                using (var reader = new System.IO.StreamReader(responseStream))
                {
                    // Splitting on quotes, colons, commas and braces flattens the reply into
                    // alternating keys and values. For example, {"ok":"TRUE"} becomes ok, TRUE,
                    // and starting at index 1 drops the first key, so result is [TRUE].
                    string[] s = reader.ReadToEnd().Split(new[] { '"', ':', ',', '}', '{' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 1; i < s.Length; i++)
                    {
                        result.Add(s[i]);
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        public void checker()
        {
            List<string> buffer = load_info(CALRALOR.Properties.Settings.Default.PhoneNumber, Login_controler.UnprotectPassword(CALRALOR.Properties.Settings.Default.Password));
            if (buffer.Count > 0)
            {
                if (buffer[0].ToUpper() == "TRUE")
                {
                    try
                    {
                        // A reply with fewer than seven tokens or a non-integer token throws here
                        // and falls back to 0.
                        CALRALOR.Properties.Settings.Default.validity = int.Parse(buffer[6]);
                    }
                    catch
                    {
                        CALRALOR.Properties.Settings.Default.validity = 0;
                    }
                    CALRALOR.Properties.Settings.Default.Save();
                    return;
                }
            }
            // An empty list or a status other than TRUE also gives 0, and it is saved.
            CALRALOR.Properties.Settings.Default.validity = 0;
            CALRALOR.Properties.Settings.Default.Save();
            return;
        }
    }
}
