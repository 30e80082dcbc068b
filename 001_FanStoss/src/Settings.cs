/*
 * Holds default values for the window, language, design, folder and file paths, the season's
 * starting month and the transfer market size. WindowSizeDefault is static rather than const,
 * because a Size struct cannot be a C# constant.
 */
using System.Drawing;

namespace FanStoss
{
    static class Settings
    {
        public const bool FullscreenDefault = true;
        public static Size WindowSizeDefault = new Size(1024, 768);
        public const string LanguageDefault = "deutsch";
        public const string DesignDefault = "default";

        public const string ConfigurationFolder = "./";
        public const string DataFolder = "./data/";
        /// <summary>
        /// Concatenation gives ./data/./emblems/, which resolves to the same folder as
        /// ./data/emblems/.
        /// </summary>
        public const string EmblemFolder = DataFolder + "./emblems/";
        public const string LanguageFolder = "./languages/";
        public const string ConfigurationFile = "config.xml";
        public const string DataFile = "data.xml";

        public const byte BeginningMonth = 7; //ist 0-Based

        public const ushort TransfermarketSizeDefault = 1000;
    }
}
