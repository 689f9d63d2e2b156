// Stand-in for Unity's legacy UnityEngine.WWW: a real HTTP GET (HttpClient) started in the constructor on a
// background task; `yield return www` waits until it has finished. Hosts that are not on this machine can be
// sent to a local address with env GAME_HOST_MAP="hostname=127.0.0.1:port,other=127.0.0.1:port2" (path and
// query are kept). On failure `text` is "".
//
// Determinism: simulated frames take no wall-clock time, so the first check of keepWaiting (on the frame
// after the request) waits for the reply, bounded by the request timeout. The coroutine therefore always
// resumes on the frame after `new WWW(url)`, however fast the frames are run.

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
        private static readonly HttpClient Client = new HttpClient { Timeout = Timeout };
        // Mapped hosts are on this machine: no proxy.
        private static readonly HttpClient LocalClient =
            new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout };

        private readonly Task<string> m_task;

        public WWW(string url)
        {
            m_task = Task.Run(() => Get(url));
        }

        /// <summary>True once the reply (or the failure) has arrived.</summary>
        public bool isDone
        {
            get { return m_task.IsCompleted; }
        }

        /// <summary>The body of the reply as UTF-8 text; "" until done or on failure.</summary>
        public string text
        {
            get { return isDone ? m_task.Result : ""; }
        }

        public override bool keepWaiting
        {
            get
            {
                if (!m_task.IsCompleted)
                {
                    // A little longer than the client's own timeout, which ends the task with "".
                    m_task.Wait(Timeout + TimeSpan.FromSeconds(1));
                }
                return !m_task.IsCompleted;
            }
        }

        private static async Task<string> Get(string url)
        {
            try
            {
                var uri = new Uri(url);
                var request = new HttpRequestMessage(HttpMethod.Get, MapHost(uri, out bool mapped));
                HttpClient client = mapped ? LocalClient : Client;
                using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return "";
                    }
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    return System.Text.Encoding.UTF8.GetString(body);
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>Applies GAME_HOST_MAP: returns the URI to send to (same scheme, path and query).</summary>
        private static Uri MapHost(Uri uri, out bool mapped)
        {
            mapped = false;
            Dictionary<string, string> map = ReadHostMap();
            if (map.TryGetValue(uri.Host, out string target))
            {
                mapped = true;
                var builder = new UriBuilder(uri);
                string[] hostPort = target.Split(':');
                builder.Host = hostPort[0];
                builder.Port = hostPort.Length > 1 ? int.Parse(hostPort[1]) : (uri.Scheme == "https" ? 443 : 80);
                return builder.Uri;
            }
            return uri;
        }

        private static Dictionary<string, string> ReadHostMap()
        {
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string setting = Environment.GetEnvironmentVariable("GAME_HOST_MAP");
            if (string.IsNullOrWhiteSpace(setting))
            {
                return map;
            }
            foreach (string entry in setting.Split(','))
            {
                int eq = entry.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string host = entry.Substring(0, eq).Trim();
                string target = entry.Substring(eq + 1).Trim();
                if (host.Length > 0 && target.Length > 0)
                {
                    map[host] = target;
                }
            }
            return map;
        }
    }
}

namespace UnityEngine.Networking
{
    // The game imports this namespace (src/DataManager.DevilSaveEffectTypeAndBoxReads.cs) but uses
    // nothing from it; a namespace exists only through a type, so this empty marker keeps the `using` valid.
    internal static class NetworkingNamespace
    {
    }
}
