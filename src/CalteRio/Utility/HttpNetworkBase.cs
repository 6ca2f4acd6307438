/*
 * Base class for adapter HTTP requests. Each RequestGet or RequestSet starts a background thread
 * that fetches info.urlBase. It delivers the response body through NetworkResultEvent, or an empty
 * string marked NoResponse on failure. Before calling subscribers, WaitForWindow holds the worker
 * until any subscribing form is visible or disposed, so a reply that arrives before the form is
 * shown still reaches it. Subscribers are called on the worker thread.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CalteRio.Utility
{
    /// <summary>
    /// アダプターへのHTTP通信の基底クラス
    /// </summary>
    public class HttpNetworkBase
    {
        /// <summary>応答待ち時間(ミリ秒)</summary>
        private const int RESPONSE_TIMEOUT = 10 * 1000;

        /// <summary>画面表示待ちの上限(ミリ秒)</summary>
        private const int WINDOW_WAIT_TIMEOUT = 30 * 1000;

        /// <summary>
        /// 要求の種別
        /// </summary>
        public enum RequestClassification
        {
            /// <summary>取得要求</summary>
            GetReq,
            /// <summary>設定要求</summary>
            SetReq,
            /// <summary>応答なし(通信エラー)</summary>
            NoResponse,
        }

        /// <summary>
        /// 通信結果
        /// </summary>
        public class ResponseEventArgs : EventArgs
        {
            public ResponseEventArgs(RequestClassification classification, string result)
            {
                Classification = classification;
                Result = result;
            }

            public RequestClassification Classification { get; }

            public string Result { get; }
        }

        /// <summary>
        /// 通信結果の通知
        /// </summary>
        public event EventHandler<ResponseEventArgs> NetworkResultEvent;

        public virtual void RequestGet(HttpNetworkInfoBase info)
        {
            // Get and Set differ only in the classification passed back to subscribers; both go
            // through the same request.
            RequestHtml(info.urlBase, RequestClassification.GetReq);
        }

        public virtual void RequestSet(HttpNetworkInfoBase info)
        {
            RequestHtml(info.urlBase, RequestClassification.SetReq);
        }

        /// <summary>
        /// バックグラウンドでGET要求し、応答本文をNetworkResultEventで通知する
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="classification">要求の種別</param>
        protected void RequestHtml(string url, RequestClassification classification)
        {
            // Each request gets its own thread, and the method returns before any network traffic.
            // Subscribers must therefore be attached before the call.
            Thread thread = new Thread(() =>
            {
                string result = "";
                try
                {
                    // No Method is set, so both classifications are sent as GET, with a 10-second
                    // timeout.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                    req.Timeout = RESPONSE_TIMEOUT;
                    using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    {
                        result = reader.ReadToEnd();
                    }
                    Console.WriteLine(url);
                    Console.WriteLine(result);
                }
                catch (Exception e)
                {
                    Console.WriteLine(url + " : " + e.Message);
                    // Overwriting the captured parameter lets subscribers tell a failed request
                    // from one with an empty body; result stays "".
                    classification = RequestClassification.NoResponse;
                }

                // Copying the event to a local variable means a subscriber detaching between the
                // null check and the call cannot cause a null invocation.
                EventHandler<ResponseEventArgs> handler = NetworkResultEvent;
                if (handler != null)
                {
                    WaitForWindow(handler);
                    handler(this, new ResponseEventArgs(classification, result));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 通知先が画面の場合、その画面が表示される(または破棄される)まで待つ。
        /// 画面はShowDialog()の前に要求を出すため、早い応答も画面表示後に届ける。
        /// </summary>
        /// <param name="handler">通知先</param>
        internal static void WaitForWindow(Delegate handler)
        {
            foreach (Delegate d in handler.GetInvocationList())
            {
                Control control = d.Target as Control;
                // Polls every 50 ms until the control has a handle and is visible, has been
                // disposed, or 30 seconds have passed. Delegates whose target is not a Control
                // skip the loop. Subscribers are checked one after another, so two hidden forms
                // can make the worst case 60 seconds.
                for (int waited = 0; control != null && !control.IsDisposed && !(control.IsHandleCreated && control.Visible) && waited < WINDOW_WAIT_TIMEOUT; waited += 50)
                {
                    Thread.Sleep(50);
                }
            }
        }
    }
}
