/*
 * Chooses the firmware bundled in the application's resources for an adapter and reads size and
 * checksum values out of that binary. GetFirmwareKind maps the adapter type, the adapter kind and,
 * for air conditioners, the pv/cpv pair to a FirmwareKind. GetFirmwareData maps that kind to one
 * or more resource file names and loads each binary. GetFirmwareSize and GetFirmwareChecksum chain
 * both steps and decode a little-endian field near the end of the first binary, only for the
 * STMicro wireless kind. All members are static.
 */
using System.Collections.Generic;
using System.Linq;
using CalteRio.Define;
using MelvaVel.Define;
using MelvaVel.Properties;

namespace CalteRio.Utility
{
    public class LocalFirmware
    {
        /// <summary>
        /// The checksum is two bytes starting 14 bytes before the end of the binary.
        /// </summary>
        private const int CHECKSUM_DATA_LENGTH = 2;
        private const int CHECKSUM_START_POS = 14;

        /// <summary>
        /// The size is four bytes starting 12 bytes before the end, directly after the two checksum
        /// bytes.
        /// </summary>
        private const int FW_SIZE_DATA_LENGTH = 4;
        private const int FW_SIZE_START_POS = 12;


        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private LocalFirmware()
        { }


        /// <summary>
        /// 機種情報からファームウェアの種別を取得する
        /// </summary>
        /// <param name="deviceInfo">機種情報</param>
        /// <returns>ファームウェアの種別</returns>
        public static FirmwareKind GetFirmwareKind(DeviceInfo deviceInfo)
        {
            // Passes pv and cpv along so the air conditioner branch can choose between GainSpan
            // protocol versions.
            return GetFirmwareKind(deviceInfo.type, deviceInfo.adp_kind, deviceInfo.pv, deviceInfo.cpv);
        }

        /// <summary>
        /// アダプタ種別からファームウェアの種別を取得する
        /// </summary>
        /// <param name="adapterType">アダプタ種別</param>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <param name="pv"></param>
        /// <param name="cpv"></param>
        /// <returns>ファームウェアの種別</returns>
        public static FirmwareKind GetFirmwareKind(string adapterType, string adapterKind, string pv = null, string cpv = null)
        {
            // Type strings are matched exactly and case-sensitively. Any other type, including
            // null, gives Unknown.
            switch (adapterType)
            {
                case "aircon":
                    return GetFirmwareKindForRA(adapterKind, pv, cpv);

                case "Water Heater":
                    return GetFirmwareKindForWaterHeater(adapterKind);

                case "Floor Heater":
                    return GetFirmwareKindForFloorHeater(adapterKind);

                case "cleaner":
                    return GetFirmwareKindForCleaner(adapterKind);

                case "circulator":
                    return GetFirmwareKindForCirculator(adapterKind);

                case "DHW":
                    return GetFirmwareKindForDomesticHotWater(adapterKind);

                case "common_adp":
                    return GetFirmwareKindForCommonAdapter(adapterKind);

                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別を取得する(エアコンの場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForRA(string adapterKind, string pv, string cpv)
        {
            // GainspanProtocolVersion1 is the fallback. It is kept when adapterKind is null or
            // empty, when the kind is none of the four listed, when pv or cpv is null, or when the
            // pair matches neither rule below.
            var firmwareKind = FirmwareKind.GainspanProtocolVersion1;

            if (!string.IsNullOrEmpty(adapterKind))
            {
                switch (adapterKind)
                {
                    case AdapterKind.GainSpan:
                        if ((pv != null) && (cpv != null))
                        {
                            // pv/cpv pairs VERSION_0/VERSION_0, VERSION_1/VERSION_1 and
                            // VERSION_1/VERSION_0 select protocol version 1. VERSION_2/VERSION_0
                            // and VERSION_2/VERSION_2 select version 2. For example, pv VERSION_2
                            // with cpv VERSION_1 matches neither and stays at version 1.
                            if ((pv.Equals(AdapterProtocolVersion.VERSION_0) && cpv.Equals(AdapterProtocolVersion.VERSION_0)) || (pv.Equals(AdapterProtocolVersion.VERSION_1) && cpv.Equals(AdapterProtocolVersion.VERSION_1)) || (pv.Equals(AdapterProtocolVersion.VERSION_1) && cpv.Equals(AdapterProtocolVersion.VERSION_0)))
                            {
                                firmwareKind = FirmwareKind.GainspanProtocolVersion1;
                            }
                            else if ((pv.Equals(AdapterProtocolVersion.VERSION_2) && cpv.Equals(AdapterProtocolVersion.VERSION_0)) || (pv.Equals(AdapterProtocolVersion.VERSION_2) && cpv.Equals(AdapterProtocolVersion.VERSION_2)))
                            {
                                firmwareKind = FirmwareKind.GainspanProtocolVersion2;
                            }
                        }
                        break;
                    case AdapterKind.STMicroWired:
                        firmwareKind = FirmwareKind.STMicroAirconWired;
                        break;
                    case AdapterKind.STMicroWireless:
                        firmwareKind = FirmwareKind.STMicroAirconWireless;
                        break;
                    case AdapterKind.MarvellWireless:
                        firmwareKind = FirmwareKind.MarvellAirconWireless;
                        break;
                }
            }
            return firmwareKind;
        }

        /// <summary>
        /// ファームウェアの種別を取得する(給湯機器の場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForWaterHeater(string adapterKind)
        {
            // Water heaters accept both STMicro kinds. GainSpan, Marvell or any other kind gives
            // Unknown.
            switch (adapterKind)
            {
                case AdapterKind.STMicroWireless:
                    return FirmwareKind.STMicroWaterHeaterWireless;
                case AdapterKind.STMicroWired:
                    return FirmwareKind.STMicroWaterHeaterWired;
                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別を取得する(床暖の場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForFloorHeater(string adapterKind)
        {
            // Same shape as the water heater mapping. GetFirmwareData later loads the same STM_EQ
            // files for both device types.
            switch (adapterKind)
            {
                case AdapterKind.STMicroWireless:
                    return FirmwareKind.STMicroFloorHeaterWireless;
                case AdapterKind.STMicroWired:
                    return FirmwareKind.STMicroFloorHeaterWired;
                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別を取得する(空気清浄機の場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForCleaner(string adapterKind)
        {
            // Cleaners, circulators, hot-water units and the common adapter each accept only the
            // Marvell wireless kind.
            switch (adapterKind)
            {
                case AdapterKind.MarvellWireless:
                    return FirmwareKind.MarvellCleanerWireless;
                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別を取得する(循環扇の場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForCirculator(string adapterKind)
        {
            switch (adapterKind)
            {
                case AdapterKind.MarvellWireless:
                    return FirmwareKind.MarvellCirculatorWireless;
                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別を取得する(給湯暖房機の場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForDomesticHotWater(string adapterKind)
        {
            switch (adapterKind)
            {
                case AdapterKind.MarvellWireless:
                    return FirmwareKind.MarvellDomesticHotWaterWireless;
                default:
                    return FirmwareKind.Unknown;
            }
        }
        
        /// <summary>
        /// ファームウェアの種別を取得する(共通アダプタの場合)
        /// </summary>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <returns>ファームウェアの種別</returns>
        private static FirmwareKind GetFirmwareKindForCommonAdapter(string adapterKind)
        {
            switch (adapterKind)
            {
                // The common adapter gets its own kind, but GetFirmwareData loads the same
                // MRVL_RA_WLAN_APP file for it as for the Marvell air conditioner.
                case AdapterKind.MarvellWireless:
                    return FirmwareKind.MarvellCommonAdapter;
                default:
                    return FirmwareKind.Unknown;
            }
        }

        /// <summary>
        /// ファームウェアの種別と通り抜けファームウェアの情報を取得する
        /// </summary>
        /// <param name="firmwareKind">ファームウェアの種別</param>
        /// <returns>ファームウェア名とファームウェアのバイナリデータ</returns>
        public static List<LocalFirmwareInfo> GetFirmwareData(FirmwareKind firmwareKind)
        {
            // Collects resource-string file names in order. Each GainSpan kind yields three names
            // (two application images plus WFW_REL), and every other listed kind yields one.
            var fwNames = new List<string>();

            switch (firmwareKind)
            {
                case FirmwareKind.GainspanProtocolVersion1:
                    fwNames.Add(Resources.GS_PV1_APP1);
                    fwNames.Add(Resources.GS_PV1_APP2);
                    fwNames.Add(Resources.WFW_REL);
                    break;
                case FirmwareKind.GainspanProtocolVersion2:
                    fwNames.Add(Resources.GS_PV2_APP1);
                    fwNames.Add(Resources.GS_PV2_APP2);
                    fwNames.Add(Resources.WFW_REL);
                    break;
                case FirmwareKind.STMicroAirconWired:
                    fwNames.Add(Resources.STM_LAN);
                    break;
                case FirmwareKind.STMicroAirconWireless:
                    fwNames.Add(Resources.STM_WLAN);
                    break;
                case FirmwareKind.STMicroWaterHeaterWired:
                    fwNames.Add(Resources.STM_EQ_LAN);
                    break;
                case FirmwareKind.STMicroWaterHeaterWireless:
                    fwNames.Add(Resources.STM_EQ_WLAN);
                    break;
                case FirmwareKind.STMicroFloorHeaterWired:
                    fwNames.Add(Resources.STM_EQ_LAN);
                    break;
                case FirmwareKind.STMicroFloorHeaterWireless:
                    fwNames.Add(Resources.STM_EQ_WLAN);
                    break;
                case FirmwareKind.MarvellAirconWireless:
                    fwNames.Add(Resources.MRVL_RA_WLAN_APP);
                    break;
                case FirmwareKind.MarvellCleanerWireless:
                    fwNames.Add(Resources.MRVL_CJ_WLAN_APP);
                    break;
                case FirmwareKind.MarvellCirculatorWireless:
                    fwNames.Add(Resources.MRVL_CC_WLAN_APP);
                    break;
                case FirmwareKind.MarvellDomesticHotWaterWireless:
                    fwNames.Add(Resources.MRVL_DHW_WLAN_APP);
                    break;
                case FirmwareKind.MarvellCommonAdapter:
                    fwNames.Add(Resources.MRVL_RA_WLAN_APP);
                    break;
            }

            if (fwNames.Count != 0)
            {
                // Each name becomes a resource key by dropping ".bin" and replacing hyphens with
                // underscores, so a name "ab-cd.bin" looks up "ab_cd". The object found is cast to
                // a byte array.
                return fwNames.Select(fwName => new LocalFirmwareInfo
                {
                    FileName = fwName,
                    BinaryData =
                        (byte[])
                            Resources.ResourceManager.GetObject(fwName.Replace(".bin", "").Replace("-", "_"))
                }).ToList();
            }

            // Unknown and any unlisted kind return null rather than an empty list, so callers must
            // check for null.
            return null;
        }

        public static int GetFirmwareSize(string adapterType, string adapterKind)
        {
            // Any kind other than STMicro wireless returns -1 without loading a binary.
            if (adapterKind != AdapterKind.STMicroWireless)
            {
                return -1;
            }

            // GetFirmwareKind is called without pv and cpv. That only matters for GainSpan, which
            // never gets past the check above.
            var firmwareDatas = GetFirmwareData(GetFirmwareKind(adapterType, adapterKind));

            var fwSize = -1;
            if (firmwareDatas != null && firmwareDatas.Count != 0)
            {
                var fwBinaryData = firmwareDatas[0].BinaryData;
                // Takes the four bytes, reverses them and folds them most significant first, which
                // reads them as little-endian. Bytes 10 27 00 00 become 00 00 27 10, that is
                // 0x2710 = 10000.
                fwSize = fwBinaryData.Skip(fwBinaryData.Length - FW_SIZE_START_POS).Take(FW_SIZE_DATA_LENGTH).Reverse().Aggregate(0, (b1, b2) => (b1 << 8) + b2);
            }

            return fwSize;
        }

        public static string GetFirmwareChecksum(string adapterType, string adapterKind)
        {
            // Same gate as GetFirmwareSize. The null returned here means IsFwUpdate has no local
            // checksum to compare.
            if (adapterKind != AdapterKind.STMicroWireless)
            {
                return null;
            }

            var firmwareDatas = GetFirmwareData(GetFirmwareKind(adapterType, adapterKind));
            string result = null;

            if (firmwareDatas != null && firmwareDatas.Count != 0)
            {
                var fwBinaryData = firmwareDatas[0].BinaryData;
                // Two bytes are read little-endian and returned as a decimal string. Bytes 34 12
                // give 0x1234, returned as "4660", the form compared against the adapter's
                // reported checksum.
                result = fwBinaryData.Skip(fwBinaryData.Length - CHECKSUM_START_POS).Take(CHECKSUM_DATA_LENGTH).Reverse().Aggregate(0, (b1, b2) => (b1 << 8) + b2).ToString();
            }

            return result;
        }

        /// <summary>
        /// Pairs a firmware file name with its binary as loaded from resources.
        /// </summary>
        public class LocalFirmwareInfo
        {
            public string FileName;
            public byte[] BinaryData;
        }
    }
}
