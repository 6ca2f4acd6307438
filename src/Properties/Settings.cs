/*
 * Stores the per-user display language in .NET application settings, reached through one shared
 * synchronized instance.
 */
using System.Configuration;

namespace MelvaVel.Properties
{
    /// <summary>
    /// アプリケーション設定 (ユーザー毎に保存される)
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes of settings from several
        /// threads are serialized.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        /// <summary>
        /// 表示言語 (0:日本語, 1:英語, -1:未選択)
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("-1")]
        public int SelectLanguage
        {
            // The cast assumes an int is stored; the default of -1 supplies one when nothing has
            // been saved.
            get { return (int)this["SelectLanguage"]; }
            set { this["SelectLanguage"] = value; }
        }
    }
}
