/*
 * Enumerates firmware variants by chip vendor, wired or wireless connection, appliance type or
 * protocol version. Each value carries a Description attribute with a Japanese display label,
 * readable through System.ComponentModel reflection. Unknown at -1 marks an unidentified firmware,
 * while the named kinds run without gaps from 0 to 12, so an integer value can be range-checked
 * against those bounds.
 */
using System.ComponentModel;

namespace MelvaVel.Define
{
    /// <summary>
    /// ファームウェアの種類を表す
    /// </summary>
    public enum FirmwareKind
    {
        /// <summary>
        /// Set to -1, outside the 0 to 12 range of real kinds, so the default enum value 0 is
        /// GainspanProtocolVersion1 rather than Unknown.
        /// </summary>
        [Description("Unknown")]
        Unknown = -1,

        /// <summary>GainSpan製プロトコルバージョン0</summary>
        [Description("Gainspan製プロトコルバージョン0")]
        GainspanProtocolVersion1 = 0,

        /// <summary>GainSpan製プロトコルバージョン1</summary>
        [Description("Gainspan製プロトコルバージョン1")]
        GainspanProtocolVersion2 = 1,

        /// <summary>STマイクロ有線FW, エアコン</summary>
        [Description("STマイコン有線 エアコン用")]
        STMicroAirconWired = 2,

        /// <summary>STマイクロ無線FW, エアコン</summary>
        [Description("STマイコン無線 エアコン用")]
        STMicroAirconWireless = 3,

        /// <summary>STマイクロ有線FW, エコキュート</summary>
        [Description("STマイコン有線 エコキュート用")]
        STMicroWaterHeaterWired = 4,

        /// <summary>STマイクロ無線FW, エコキュート</summary>
        [Description("STマイコン無線 エコキュート用")]
        STMicroWaterHeaterWireless = 5,

        /// <summary>STマイクロ有線FW、床暖房</summary>
        [Description("STマイコン有線 床暖房用")]
        STMicroFloorHeaterWired = 6,

        /// <summary>STマイクロ無線FW、床暖房</summary>
        [Description("STマイコン無線 床暖房用")]
        STMicroFloorHeaterWireless = 7,

        /// <summary>Marvell無線FW, エアコン</summary>
        [Description("Marvell無線 エアコン用")]
        MarvellAirconWireless = 8,

        /// <summary>Marvell無線FW, Cleaner</summary>
        [Description("Marvell無線 Cleaner用")]
        MarvellCleanerWireless = 9,

        /// <summary>Marvell無線FW, 循環アダプタ</summary>
        [Description("Marvell無線 循環アダプタ用")]
        MarvellCirculatorWireless = 10,

        /// <summary>Marvell無線FW, 給湯器</summary>
        [Description("Marvell無線 給湯器用")]
        MarvellDomesticHotWaterWireless = 11,

        /// <summary>Marvell無線FW, 共通アダプタ</summary>
        [Description("Marvell無線 共通アダプタ用")]
        MarvellCommonAdapter = 12,
    }
}
