namespace CalteRio.Define
{
    /// <summary>
    /// アダプタのモードを管理するクラス
    /// </summary>
    public class AdapterMode
    {
        /// <summary>adp_modeの値がap</summary>
        public const string AP_MODE = "ap";

        /// <summary>adp_modeの値がrun</summary>
        public const string RUN_MODE = "run";

        /// <summary>adp_modeの値がap_run</summary>
        public const string AP_RUN_MODE = "ap_run";
    }
}
