namespace CalteRio.Define
{
    /// <summary>
    /// APIのプロトコルバージョン
    /// </summary>
    public class AdapterProtocolVersion
    {
        /// <summary>プロトコルバージョン0</summary>
        public const string VERSION_0 = "0";

        /// <summary>プロトコルバージョン1</summary>
        public const string VERSION_1 = "1";

        /// <summary>プロトコルバージョン2</summary>
        public const string VERSION_2 = "2";
    }
}
