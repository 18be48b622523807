// Stand-in for UnityEngine.Networking (UnityWebRequest, download handlers) and WWW: real requests through HttpClient on a background task; local files are read at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        public bool isDone { get; internal set; }
        internal virtual void Received(byte[] bytes) { data = bytes; }
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerAssetBundle : DownloadHandler
    {
        /// <summary>
        /// Unlike Unity, which checks a non-zero crc against the downloaded bundle and fails the
        /// request on a mismatch, this stub ignores both url and crc.
        /// </summary>
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public AssetBundle assetBundle { get; private set; }
        internal override void Received(byte[] bytes) { base.Received(bytes); assetBundle = AssetBundle.LoadFromMemory(bytes); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        UnityWebRequestAsyncOperation op;

        public string url { get; set; }
        public string method { get; set; } = "GET";
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public Result result { get; private set; }
        public bool isDone => result != Result.InProgress;
        public bool isError => result == Result.ConnectionError;
        bool IsLocal => url != null && (url.StartsWith("file:") || url.StartsWith("/"));

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc)
            => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerAssetBundle(uri, crc), bundleVersion = version };
        internal uint? bundleVersion;

        public AsyncOperation Send() => SendWebRequest();
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (op != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request cannot be retried");
            op = new UnityWebRequestAsyncOperation { webRequest = this };
            // A local file is read and the operation completed before SendWebRequest returns,
            // since Fetch has no await on that branch; in Unity the request finishes on a later
            // frame.
            if (IsLocal) _ = Fetch(); else Task.Run(Fetch);
            return op;
        }

        async Task Fetch()
        {
            byte[] body = null; long code = 0; string err = null; var res = Result.Success;
            try
            {
                if (string.IsNullOrEmpty(url)) throw new InvalidOperationException("Cannot resolve destination host");
                if (IsLocal)
                {
                    string path = "/" + (url.StartsWith("file:") ? url.Substring(5) : url).TrimStart('/');
                    if (!File.Exists(path)) throw new IOException("Cannot connect to destination host");
                    body = File.ReadAllBytes(path);
                    code = 200;
                }
                else
                {
                    var uri = new Uri(url);
                    if (uri.Scheme != "http" && uri.Scheme != "https") throw new NotSupportedException("Cannot connect to destination host");
                    using var msg = new HttpRequestMessage(new HttpMethod(method), uri);
                    using var cts = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
                    using var resp = await client.SendAsync(msg, cts.Token);
                    code = (long)resp.StatusCode;
                    body = await resp.Content.ReadAsByteArrayAsync(cts.Token);
                    if (code >= 400) { err = $"HTTP/1.1 {code} {resp.ReasonPhrase}"; res = Result.ProtocolError; }
                }
            }
            catch (OperationCanceledException) { err = "Request timeout"; res = Result.ConnectionError; }
            catch (Exception e) { err = e is HttpRequestException ? "Cannot connect to destination host" : e.Message; res = Result.ConnectionError; }
            responseCode = code; error = err;
            if (downloadHandler != null)
            {
                if (res == Result.Success) downloadHandler.Received(body); else downloadHandler.data = body;
                downloadHandler.isDone = true;
            }
            if (res == Result.Success && bundleVersion.HasValue) Caching.StandInMarkCached(url, bundleVersion.Value);
            result = res;
            op.Complete();
        }

        /// <summary>
        /// Unlike Unity, whose Dispose aborts the request and by default disposes its download
        /// handler, this stub's Dispose does nothing.
        /// </summary>
        public void Dispose() { }
    }
}

namespace UnityEngine
{
    // Stand-in for UnityEngine's WWW: a GET through UnityWebRequest; a coroutine waits on it until it is done.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly UnityWebRequest request;
        public WWW(string url) { request = UnityWebRequest.Get(url); request.SendWebRequest(); }
        public bool isDone => request.isDone;
        public override bool keepWaiting => !isDone;
        public string error => isDone ? request.error : null;
        public byte[] bytes => isDone ? request.downloadHandler.data ?? new byte[0] : new byte[0];
        public string text => isDone ? request.downloadHandler.text ?? "" : "";
        public void Dispose() { }
    }
}
