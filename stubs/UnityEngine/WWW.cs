// Stand-in for the Unity engine: WWW, a real HTTP GET on a background task.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        volatile bool m_done;
        string m_error;
        string m_text = "";

        /// <summary>Starts the request at once. WWW_REDIRECT ("from=to", set by the host) rewrites a URL prefix.</summary>
        public WWW(string url)
        {
            string target = Redirect(url);
            Task.Run(() => Fetch(target));
        }

        public bool isDone { get { return m_done; } }
        /// <summary>Null on a 2xx answer (and while running); else e.g. "404 Not Found" or the exception message.</summary>
        public string error { get { return m_done ? m_error : null; } }
        /// <summary>The body; "" on error or while running.</summary>
        public string text { get { return m_done ? m_text : ""; } }

        static string Redirect(string url)
        {
            string setting = Environment.GetEnvironmentVariable("WWW_REDIRECT");
            int eq = setting.IndexOf('=');
            string from = setting.Substring(0, eq);
            return url.StartsWith(from, StringComparison.Ordinal) ? setting.Substring(eq + 1) + url.Substring(from.Length) : url;
        }

        async Task Fetch(string target)
        {
            try
            {
                using (HttpResponseMessage resp = await s_client.GetAsync(target))
                {
                    string body = await resp.Content.ReadAsStringAsync();
                    if (resp.IsSuccessStatusCode)
                    {
                        m_text = body;
                        m_error = null;
                    }
                    else
                    {
                        m_text = "";
                        m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_text = "";
                m_error = e.Message;
            }
            finally
            {
                m_done = true;
            }
        }
    }
}
