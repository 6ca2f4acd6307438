namespace CalteRio.Define
{
    /// <summary>
    /// 機種情報を定義するstruct
    /// </summary>
    public struct AdapterType
    {
        /// <summary>エアコン</summary>
        public const string AIRCON = "aircon";

        /// <summary>エコキュート</summary>
        public const string ECO_CUTE = "Water Heater";

        /// <summary>床暖房</summary>
        public const string FLOOR_HEATER = "Floor Heater";

        /// <summary>クリーナー</summary>
        public const string CLEANER = "cleaner";

        /// <summary>循環アダプタ</summary>
        public const string CIRCULATOR = "circulator";

        /// <summary>給湯器</summary>
        public const string DOMESTIC_HOT_WATER = "DHW";

        /// <summary>共通アダプタ</summary>
        public const string COMMON_ADAPTER = "common_adp";
    }
}
