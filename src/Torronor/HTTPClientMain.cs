using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Torronor
{
    public class HTTPResponseCallback
    {
        public string json;
    }

    public class HTTPClientMain : MonoBehaviour
    {
        static HTTPClientMain ins;

        /// <summary>
        /// Finds the first HTTPClientMain in the scene and caches it, returning null if there is
        /// none. A destroyed cached instance compares equal to null, so the lookup runs again.
        /// </summary>
        public static HTTPClientMain Instance
        {
            get
            {
                if (ins == null)
                {
                    ins = FindObjectOfType<HTTPClientMain>();
                }
                return ins;
            }
        }

        /// <summary>
        /// Base prefix joined by plain concatenation, so any separator must already be in url or in
        /// the path: url "api/" and path "list" give "api/list".
        /// </summary>
        public string url;
        public bool debugLevel;

        public void POST(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataPost(urlPost, data, callback));
        }

        public void POSTFullUrl(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataPost(urlPost, data, callback, true));
        }

        public void GET(string urlPost, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataGet(urlPost, callback));
        }

        public void GET(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataGet(urlPost, data, callback));
        }

        public void GETFullUrl(string urlPost, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataGet(urlPost, callback, true));
        }

        public void GETFullUrl(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback)
        {
            StartCoroutine(GetDataGet(urlPost, data, callback, true));
        }

        /// <summary>
        /// A null data dictionary still sends a request, with an empty form; passing a WWWForm
        /// makes WWW send a POST.
        /// </summary>
        IEnumerator GetDataPost(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback, bool IsFullUrl = false)
        {
            WWWForm form = new WWWForm();
            if (data != null)
            {
                foreach (var item in data)
                {
                    form.AddField(item.Key, item.Value);
                }
            }
            WWW download = new WWW(IsFullUrl ? urlPost : url + urlPost, form);
            yield return download;
            if (callback != null)
            {
                HTTPResponseCallback res = new HTTPResponseCallback();
                // Failure is reported as an empty string, never null, so callers check for empty
                // text rather than for an error.
                res.json = download.error == null ? download.text : string.Empty;
                if (debugLevel)
                {
                    Debug.LogWarning("[" + urlPost + EncryptManager.decode("K1UUVA==") + res.json);
                }
                callback(res);
            }
            // The request is released on every path, even when no callback was given.
            download.Dispose();
        }

        IEnumerator GetDataGet(string urlPost, System.Action<HTTPResponseCallback> callback, bool IsFullUrl = false)
        {
            WWW download = new WWW(IsFullUrl ? urlPost : url + urlPost);
            yield return download;
            if (callback != null)
            {
                HTTPResponseCallback res = new HTTPResponseCallback();
                res.json = download.error == null ? download.text : string.Empty;
                if (debugLevel)
                {
                    Debug.LogWarning("[" + urlPost + EncryptManager.decode("K1UUVA==") + res.json);
                }
                callback(res);
            }
            download.Dispose();
        }

        IEnumerator GetDataGet(string urlPost, Dictionary<string, string> data, System.Action<HTTPResponseCallback> callback, bool IsFullUrl = false)
        {
            // The query is added before the prefix is chosen. For example, {"a":"1"} on path
            // "list" with url "api/" becomes "api/list?a=1", and the logged path includes the
            // query.
            urlPost += HTTPData.GenerateURL(data);
            WWW download = new WWW(IsFullUrl ? urlPost : url + urlPost);
            yield return download;
            if (callback != null)
            {
                HTTPResponseCallback res = new HTTPResponseCallback();
                res.json = download.error == null ? download.text : string.Empty;
                if (debugLevel)
                {
                    Debug.LogWarning("[" + urlPost + EncryptManager.decode("K1UUVA==") + res.json);
                }
                callback(res);
            }
            download.Dispose();

        }
    }
}
