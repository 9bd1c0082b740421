// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (GET, or POST of the form's
// fields), done in the background, following the standard http_proxy setting.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Starts the request on a background task when constructed (a GET, or a POST of the form's
    /// fields) and exposes body, text and error only once that task has completed; Wait blocks for
    /// up to 30 seconds.
    /// </summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        readonly Task request;
        byte[] body;
        string failure;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            request = Task.Run(() => Fetch(url, form));
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                if (StandIn.Settings.Offline) throw new HttpRequestException("No connection");
                string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
                HttpClientHandler handler = new HttpClientHandler();
                if (!string.IsNullOrEmpty(proxy)) { handler.Proxy = new WebProxy(proxy); handler.UseProxy = true; }
                else handler.UseProxy = false;
                using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(20) })
                {
                    HttpResponseMessage response = form == null
                        ? await client.GetAsync(url)
                        : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                failure = e.InnerException?.Message ?? e.Message;
                body = new byte[0];
            }
        }

        /// <summary>Waits (a while at most) for the answer, as a frame of the loop does for a yielded request.</summary>
        internal bool Wait()
        {
            request.Wait(TimeSpan.FromSeconds(30));
            return request.IsCompleted;
        }

        public bool isDone { get { return request.IsCompleted; } }

        public string error { get { return isDone ? failure : null; } }

        public byte[] bytes { get { return isDone ? body : new byte[0]; } }

        public string text { get { return isDone && body != null ? System.Text.Encoding.UTF8.GetString(body) : ""; } }

        /// <summary>The image downloaded; a blank 8x8 texture when the answer is no image.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(8, 8);
                t.LoadImage(bytes);
                return t;
            }
        }

        public void Dispose() { }
    }
}
