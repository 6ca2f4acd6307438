/*
 * Sends the bundled firmware files of one kind to an adapter by HTTP POST on a background thread,
 * and reports progress and the final outcome through UpdateEvent. Update starts the worker.
 * UpdateThread loads the files, streams each one in fixed-size blocks, reads the adapter's ret
 * value, and stops at the first file that does not answer OK. Every event, including the final
 * End, is raised on the worker thread after HttpNetworkBase.WaitForWindow lets a form subscriber
 * finish appearing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using CalteRio.Define;
using MelvaVel.Define;
using MelvaVel.Utility;

namespace CalteRio.Utility
{
    /// <summary>
    /// 同梱ファームウェアをアダプターへ送信して更新する
    /// </summary>
    public class HttpFirmwareUpdate
    {
        /// <summary>アダプターの書き込み完了待ち時間(ミリ秒)</summary>
        private const int UPDATE_TIMEOUT = 60 * 1000;

        /// <summary>一度に送信するサイズ</summary>
        private const int SEND_BLOCK_SIZE = 1024;

        /// <summary>アダプターから応答がない場合の結果</summary>
        public const string RESULT_TIME_OUT = "TIME OUT";

        public enum UpdateStatus
        {
            /// <summary>送信中</summary>
            Progress,
            /// <summary>終了</summary>
            End,
        }

        public class UpdateEventArgs : EventArgs
        {
            public UpdateEventArgs(UpdateStatus status, int progress, string result)
            {
                Status = status;
                Progress = progress;
                Result = result;
            }

            public UpdateStatus Status { get; }

            /// <summary>進捗(0～100)</summary>
            public int Progress { get; }

            /// <summary>アダプターの応答(ret)</summary>
            public string Result { get; }
        }

        public event EventHandler<UpdateEventArgs> UpdateEvent;

        private FirmwareKind mKind;
        private DeviceInfo mDeviceInfo;

        /// <param name="kind">ファームウェアの種別</param>
        /// <param name="deviceInfo">アダプター情報</param>
        /// <param name="confFolder">設定フォルダ(このバージョンでは使用しない)</param>
        public HttpFirmwareUpdate(FirmwareKind kind, DeviceInfo deviceInfo, string confFolder)
        {
            mKind = kind;
            mDeviceInfo = deviceInfo;
        }

        /// <summary>
        /// バックグラウンドで更新を開始する
        /// </summary>
        public void Update()
        {
            // Update returns at once. IsBackground keeps this thread from holding the process open
            // if the application exits mid-update.
            Thread thread = new Thread(UpdateThread);
            thread.IsBackground = true;
            thread.Start();
        }

        private void UpdateThread()
        {
            // A null list becomes empty. In that case no request is sent, and End is raised with
            // RESULT_TIME_OUT.
            List<LocalFirmware.LocalFirmwareInfo> firmwares = LocalFirmware.GetFirmwareData(mKind) ?? new List<LocalFirmware.LocalFirmwareInfo>();
            // The byte total across all files drives a single overall percentage rather than one
            // per file.
            int total = firmwares.Sum(fw => fw.BinaryData.Length);
            int sent = 0;
            // Starting from the failure value means an empty list or an exception never reports
            // success.
            string result = RESULT_TIME_OUT;

            foreach (LocalFirmware.LocalFirmwareInfo firmware in firmwares)
            {
                string url = "http://" + mDeviceInfo.ipAddress + "/common/firm_update?file=" + Uri.EscapeDataString(firmware.FileName);
                // ロックパスワードはログに残さない
                string lpwParam = "";
                // The password is added only when the adapter's lpw_flag is "1" and Util.lpw has a
                // value.
                if (mDeviceInfo.lpw_flag == "1" && !string.IsNullOrEmpty(Util.lpw))
                {
                    lpwParam = "&lpw=" + Uri.EscapeDataString(Util.lpw);
                }
                // url is logged before lpwParam is attached, so the password stays out of the log
                // while the request still carries it.
                LogUtil.WriteLine(GetType().FullName, "send " + url);

                try
                {
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url + lpwParam);
                    req.Method = "POST";
                    req.ContentType = "application/octet-stream";
                    req.ContentLength = firmware.BinaryData.Length;
                    // Both limits use the same 60-second budget, which covers the adapter writing
                    // the firmware before it answers.
                    req.Timeout = UPDATE_TIMEOUT;
                    req.ReadWriteTimeout = UPDATE_TIMEOUT;
                    using (Stream stream = req.GetRequestStream())
                    {
                        for (int pos = 0; pos < firmware.BinaryData.Length; pos += SEND_BLOCK_SIZE)
                        {
                            // The last block is shorter: a 2500-byte file goes out as 1024, 1024,
                            // then 452 bytes.
                            int length = Math.Min(SEND_BLOCK_SIZE, firmware.BinaryData.Length - pos);
                            stream.Write(firmware.BinaryData, pos, length);
                            sent += length;
                            // Progress counts across all files. With files of 1500 and 500 bytes
                            // (total 2000), the first block gives 1024*100/2000 = 51, the end of
                            // the first file gives 75, and the end of the second gives 100.
                            Raise(UpdateStatus.Progress, sent * 100 / total, null);
                        }
                    }
                    using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                    using (StreamReader reader = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    {
                        // Only the ret field of the response body is kept, and any value other
                        // than "OK" ends the loop.
                        result = Util.GetValue(reader.ReadToEnd(), "ret");
                    }
                }
                catch (Exception e)
                {
                    LogUtil.WriteLine(GetType().FullName, url + " : " + e.Message);
                    // Every failure, whether connection, timeout or other, is reported as
                    // RESULT_TIME_OUT; the exception message goes only to the log.
                    result = RESULT_TIME_OUT;
                }

                if (result != "OK")
                {
                    break;
                }
            }

            LogUtil.WriteLine(GetType().FullName, "result " + result);
            // This is raised once per Update call: after success, after the first failure, or for
            // an empty list.
            Raise(UpdateStatus.End, 100, result);
        }

        private void Raise(UpdateStatus status, int progress, string result)
        {
            EventHandler<UpdateEventArgs> handler = UpdateEvent;
            if (handler != null)
            {
                // Handlers run on this worker thread, so a form subscriber must marshal to its own
                // UI thread.
                HttpNetworkBase.WaitForWindow(handler);
                handler(this, new UpdateEventArgs(status, progress, result));
            }
        }
    }
}
