/*
 * Wraps UnityWebRequest GET and POST calls in coroutines that report back through the delegate
 * types declared at the end of the class. Each method returns an IEnumerator, so nothing is sent
 * until a caller drives it, for example with a MonoBehaviour's StartCoroutine. All four methods
 * treat only status 200 as success and pass any other outcome to the same callback as a formatted
 * error message. Each request is disposed by its using block after the callback has run, so
 * callbacks must copy anything they keep from the handler.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace WebGL_JD
{
    public class HttpTool
    {
        /// <summary>
        /// 工具类无单例 一定不要挂载任何脚本 如果要帮你挂载你这个工具就没能通用性了 还是需要在外部进行创建
        /// </summary>
        public HttpTool() { }

        /// <summary>
        /// Sends a GET with a bearer token and hands the callback either the body text or an error
        /// string through the same parameter, so the caller must tell them apart by content.
        /// </summary>
        public IEnumerator GetWebData(string url, string token, CallBack_Result callBack)
        {
            using (UnityWebRequest unityWeb = UnityWebRequest.Get(url))
            {
                unityWeb.SetRequestHeader("Authorization", "Bearer " + token);
                yield return unityWeb.SendWebRequest();
                // Only an exact 200 counts as success; a 201 or 204 falls to the error branch, as
                // does a network failure, where the response code is typically 0.
                if (unityWeb.responseCode == 200)
                {
                    if (callBack != null)
                        callBack(unityWeb.downloadHandler.text);
                }
                else
                {
                    string str = string.Format("请求失败 错误码{0} 内部信息{1}", unityWeb.responseCode, unityWeb.error);
                    if (callBack != null)
                        callBack(str);
                }
            }
        }

        /// <summary>
        /// Downloads text without an auth header and reports progress once per frame; the progress
        /// callback is not guaranteed a final 1.0, since the loop exits as soon as isDone is set.
        /// </summary>
        public IEnumerator GetWebFile_Str(string url, CallBack_Result callBack, CallBack_Progress callBack_Progress)
        {
            using (UnityWebRequest unityWeb = UnityWebRequest.Get(url))
            {
                unityWeb.downloadHandler = new DownloadHandlerBuffer();
                // Not yielded here, so the loop below can poll progress while the request runs.
                unityWeb.SendWebRequest();
                while (!unityWeb.isDone)
                {
                    if (callBack_Progress != null)
                        callBack_Progress(unityWeb.downloadProgress);

                    yield return new WaitForEndOfFrame();
                }
                if (unityWeb.responseCode == 200)
                {
                    if (callBack != null)
                        callBack(unityWeb.downloadHandler.text);
                }
                else
                {
                    string str = string.Format("请求失败 错误码{0} 内部信息{1}", unityWeb.responseCode, unityWeb.error);
                    if (callBack != null)
                        callBack(str);
                }
            }
        }

        /// <summary>
        /// On success the callback receives the raw bytes and a fixed success message; on failure
        /// it receives null bytes and the error text, so callers should check the byte array for
        /// null.
        /// </summary>
        public IEnumerator GetWebFile_Bytes(string url, CallBack_Bytes callBack)
        {
            using (UnityWebRequest unityWeb = UnityWebRequest.Get(url))
            {
                unityWeb.downloadHandler = new DownloadHandlerBuffer();
                yield return unityWeb.SendWebRequest();

                if (unityWeb.responseCode == 200)
                {
                    if (callBack != null)
                        callBack(unityWeb.downloadHandler.data, "请求成功");
                }
                else
                {
                    string str = string.Format("请求失败 错误码{0} 内部信息{1}", unityWeb.responseCode, unityWeb.error);
                    if (callBack != null)
                        callBack(null, str);
                }
            }
        }

        public IEnumerator PostWebData(string url, string token, string postData, CallBack_Result callBack)
        {
            // postData must be non-null, because Encoding.GetBytes throws on null before any
            // request is built.
            byte[] bytes = Encoding.UTF8.GetBytes(postData); //转换为UTF-8字节数组
            using (UnityWebRequest unityWeb = new UnityWebRequest(url, "POST") { uploadHandler = new UploadHandlerRaw(bytes), downloadHandler = new DownloadHandlerBuffer() })
            {
                // The body is declared as JSON, so postData should already be serialized JSON
                // text.
                unityWeb.SetRequestHeader("Content-Type", "application/json");
                unityWeb.SetRequestHeader("Authorization", "Bearer " + token);
                yield return unityWeb.SendWebRequest();
                if (unityWeb.responseCode == 200)
                {
                    if (callBack != null)
                        callBack(unityWeb.downloadHandler.text);
                }
                else
                {
                    string str = string.Format("请求失败 错误码{0} 内部信息{1}", unityWeb.responseCode, unityWeb.error);
                    if (callBack != null)
                        callBack(str);
                }
            }
        }

        public delegate void CallBack_Result(string result);
        public delegate void CallBack_Bytes(byte[] bytes, string result);
        /// <summary>
        /// T is constrained to a type deriving from DataBase&lt;T&gt;.
        /// </summary>
        public delegate void CallBack_Data<T>(T data) where T : DataBase<T>;
        public delegate void CallBack_Progress(float progress);
    }
}
