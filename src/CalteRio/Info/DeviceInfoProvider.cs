/*
 * Keeps one process-wide list of DeviceInfo entries, ordered by adapter-type rank and then by
 * numeric IP address, and notifies subscribers after each addition. AddList finds the position
 * under a lock on the instance and then does one of three things: it replaces an entry with the
 * same rank and IP value, inserts before the first larger one, or appends. It then raises
 * UpdatedDeviceList outside the lock with the position used. GetList hands out a copy taken under
 * the same lock, and ClearList empties the list without raising the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using CalteRio.Define;

namespace CalteRio.Info
{
    /// <summary>
    /// DeviceInfo一覧を取得するクラス
    /// </summary>
    public class DeviceInfoProvider
    {
        // デバイスリストの更新通知
        public event EventHandler<UpdateListEventArgs> UpdatedDeviceList;

        #region Singleton

        /// <summary>
        /// Created once at type initialization; the private constructor leaves Instance as the only
        /// way to reach it.
        /// </summary>
        private static readonly DeviceInfoProvider instance = new DeviceInfoProvider();

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private DeviceInfoProvider()
        {
        }

        /// <summary>
        /// シングルトンのインスタンスを返す
        /// </summary>
        public static DeviceInfoProvider Instance => instance;

        #endregion

        //=================================================================

        // デバイスリスト
        private List<DeviceInfo> deviceList = new List<DeviceInfo>();

        //-----------------------------------------------------------------

        /// <summary>
        /// DeviceInfoリストのコピーを返す
        /// </summary>
        /// <returns></returns>
        public List<DeviceInfo> GetList()
        {
            // Copying under the lock gives callers a snapshot that later AddList or ClearList
            // calls do not change; the DeviceInfo objects themselves are shared, not copied.
            lock (this)
            {
                return new List<DeviceInfo>(deviceList);
            }
        }

        /// <summary>
        /// DeviceInfoリストの項目を追加
        /// </summary>
        public void AddList(DeviceInfo newInfo)
        {
            // index doubles as the reported position. When the loop ends without a break, it
            // equals the old Count, which is where the appended entry lands.
            var index = 0;
            var isAddedNew = true;            // 新規追加かのフラグ
            var isInserted = false;             // Insertかのフラグ.新規項目として登録/追加されたかを確認するため
            lock (this)
            {
                // 機種などでソート
                for (index = 0; index < deviceList.Count; index++)
                {
                    // Example: for a list holding an aircon and then a cleaner, a Water Heater
                    // entry has rank 1, is lower than the aircon's rank 2, and goes in at index 0.
                    var orgInfo = deviceList[index];

                    // Rankが等しいか
                    if (GetRank(orgInfo) == GetRank(newInfo))
                    {
                        // IPアドレスが同じか
                        if (ConvertIpAddr(orgInfo.ipAddress) == ConvertIpAddr(newInfo.ipAddress))
                        {
                            // 上書き
                            isAddedNew = false;
                            // An entry with the same rank and the same numeric IP is replaced in
                            // place and reported with isAddedNew false. An entry with the same IP
                            // but a different rank never matches here, so both stay in the list.
                            deviceList[index] = newInfo;
                            isInserted = true;
                            break;
                        }
                        
                        // IPアドレスの大小関係をもとに登録
                        else if (ConvertIpAddr(orgInfo.ipAddress) > ConvertIpAddr(newInfo.ipAddress))
                        {
                            // Within one rank, entries run in ascending IP value, so the new entry
                            // goes before the first larger address.
                            deviceList.Insert(index, newInfo);
                            isInserted = true;
                            break;
                        }
                        // 逆転の場合はスルー
                        else
                        {
                            // A smaller address in the same rank means the new entry belongs
                            // further on, so the scan continues.
                            continue;
                        }
                    }
                    else if (GetRank(orgInfo) > GetRank(newInfo))
                    {
                        // 登録してブレイク
                        deviceList.Insert(index, newInfo);
                        // Reaching a higher rank means every entry of the new entry's rank has
                        // already been passed, so it goes in here, at the end of its own rank
                        // group.
                        isInserted = true;
                        break;
                    }
                }

                // 新規登録の場合
                if (!isInserted)
                {
                    // Reached when the list is empty or every entry ranks lower or has the same
                    // rank with a smaller IP.
                    deviceList.Add(newInfo);
                }
            }

            // Raised after the lock is released, so handlers run without holding it. Another
            // thread's AddList may already have shifted the reported index by the time a handler
            // uses it.
            OnUpdatedDeviceList(isAddedNew, index, newInfo);
        }

        /// <summary>
        /// デバイスのリストをクリア
        /// </summary>
        public void ClearList()
        {
            // 値初期化
            lock (this)
            {
                deviceList.Clear();
            }
        }

        /// <summary>
        /// Deviceの機種情報からソートインデックスを返す
        /// </summary>
        /// <param name="deviceInfo"></param>
        /// <returns></returns>
        private int GetRank(DeviceInfo deviceInfo)
        {
            // Both water-heater types share rank 1, and any unlisted or empty type gets 7, so
            // unknown devices sort after all known ones. The string comparison is exact and
            // case-sensitive.
            switch (deviceInfo.type)
            {
                // ソート順
                case AdapterType.ECO_CUTE:          // エコキュート
                case AdapterType.DOMESTIC_HOT_WATER: // 給湯器
                    return 1;
                case AdapterType.AIRCON:            // エアコン
                    return 2;
                case AdapterType.FLOOR_HEATER:      // 床暖房エアコン
                    return 3;
                case AdapterType.CLEANER:           // クリーナー
                    return 4;
                case AdapterType.CIRCULATOR:        // 循環アダプタ
                    return 5;
                case AdapterType.COMMON_ADAPTER:    // 共通アダプタ
                    return 6;
                default:    // Unknown
                    return 7;
            }
        }

        /// <summary>
        /// IP情報をLong型に変換して返す。
        /// 変換不可の場合は0を返す
        /// </summary>
        /// <param name="ipAddr"></param>
        /// <returns></returns>
        private long ConvertIpAddr(string ipAddr)
        {
            // Starts at 0, which is also the result of any failed parse. Within one rank, all
            // unparsable addresses therefore compare equal and sort before every valid one, and a
            // second one replaces the first.
            long convertAddr = 0;

            try
            {
                // GetAddressBytes gives the most significant byte first, and reversing puts it
                // least significant first. On a little-endian machine, the padded 8 bytes then
                // read as a·16777216 + b·65536 + c·256 + d for address a.b.c.d, which is never
                // negative.
                var parseAddr = IPAddress.Parse(ipAddr).GetAddressBytes().Reverse().ToArray();
                // An IPv6 address yields 16 bytes, which do not fit this 8-byte buffer, so
                // Array.Copy throws and the method returns 0.
                var padByteAddr = new byte[8];  // Int64のbyte配列に変換するためのbyte配列

                // 配列を変換
                Array.Copy( parseAddr , padByteAddr , parseAddr.Length );

                // Int64に変換
                convertAddr = BitConverter.ToInt64( padByteAddr , 0 );
            }
            catch (Exception e)
            {
                // Failures on null, malformed or IPv6 input are written to the console and
                // swallowed.
                Console.WriteLine( e.ToString() );
            }
            return convertAddr;
        }

        protected void OnUpdatedDeviceList(bool isAddedNew, int index, DeviceInfo deviceInfo)
        {
            // With no subscribers nothing is raised; each call builds its own args object.
            UpdatedDeviceList?.Invoke(this, new UpdateListEventArgs(isAddedNew, index, deviceInfo));
        }

        /// <summary>
        /// リストの更新を通知する際に渡されるEventArgs
        /// </summary>
        public class UpdateListEventArgs : EventArgs
        {
            /// <summary>
            /// Index is the list position at the time of the change: either the replaced slot or
            /// where the new entry went.
            /// </summary>
            public UpdateListEventArgs(bool isAddedNew, int index, DeviceInfo deviceInfo)
            {
                IsAddedNew = isAddedNew;
                Index = index;
                DeviceInfo = deviceInfo;
            }

            public bool IsAddedNew { get; }

            public int Index { get; }

            public DeviceInfo DeviceInfo { get; }
        }
    }
}
