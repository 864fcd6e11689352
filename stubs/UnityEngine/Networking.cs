// Stand-in for UnityEngine.Networking and WWW: requests read file:// URLs and plain paths; there is no network.
using System;
using System.IO;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        internal Texture2D m_Texture;

        public static Texture2D GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerTexture)www.downloadHandler).m_Texture;
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public string url { get; }

        public string error { get; private set; }

        public bool isDone { get; private set; }

        public DownloadHandler downloadHandler { get; set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandler() };
        }

        /// <summary>
        /// Unity finishes the request on a later frame; here the URL is read at once, so the
        /// request and its operation come back already done.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            error = Fetch(url, out string text);
            if (downloadHandler is DownloadHandlerTexture tex && error == null)
            {
                // Unity decodes the received image into the texture; here the texture only gets
                // the file's name.
                tex.m_Texture = new Texture2D { name = Path.GetFileNameWithoutExtension(url) };
            }
            if (downloadHandler != null)
            {
                downloadHandler.text = text;
            }
            isDone = true;
            return new UnityWebRequestAsyncOperation { webRequest = this, isDone = true, progress = 1f };
        }

        public void Dispose()
        {
            downloadHandler = null;
        }

        internal static string Fetch(string url, out string text)
        {
            text = null;
            string path = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.UnescapeDataString(url.Substring("file://".Length));
            }
            else if (url.Contains("://"))
            {
                return "Cannot connect to destination host: " + url;
            }
            if (!File.Exists(path))
            {
                return "Cannot open file: " + path;
            }
            text = File.ReadAllText(path);
            return null;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture() };
        }
    }
}

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public WWW(string url)
        {
            error = UnityWebRequest.Fetch(url, out string body);
            text = body ?? "";
            if (error == null)
            {
                texture = new Texture2D { name = Path.GetFileNameWithoutExtension(url) };
            }
        }

        public string error { get; }

        public string text { get; }

        public Texture2D texture { get; }

        public override bool keepWaiting
        {
            // Unity keeps waiting until the download ends; here the constructor has already read
            // the URL.
            get { return false; }
        }

        public void Dispose()
        {
        }
    }
}
