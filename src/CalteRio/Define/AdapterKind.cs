namespace CalteRio.Define
{
    /// <summary>
    /// アダプター機能種類を定義するstruct
    /// </summary>
    public struct AdapterKind
    {
        /// <summary>GainSpan</summary>
        public const string GainSpan = "0";

        /// <summary>STMicro有線</summary>
        public const string STMicroWired = "1";

        /// <summary>STMicro無線</summary>
        public const string STMicroWireless = "2";

        /// <summary>MarvellWireless</summary>
        public const string MarvellWireless = "3";
    }
}
