/*
 * Gathers request endpoint strings as public static fields that are not readonly, so any code can
 * reassign them at runtime. The windows shown read KIDDING_URL, BOOM_URL, RANDOM_NAME_URL and
 * LOVE_SPECK_URL.
 */
namespace LanAnalyze
{
    class AllaVelConstants
    {
        public static string SERVER_URL = "http://api-server.example";

        /// <summary>
        /// The query already ends in access_token=, so a token has to be appended directly, with no
        /// extra separator.
        /// </summary>
        public static string EMOTION_URL = "https://aip.baidubce.com/rpc/2.0/nlp/v1/emotion?charset=UTF-8&access_token=";

        public static string KIDDING_URL = "https://nmsl.shadiao.app/api.php?level=min&lang=zh_cn";

        public static string BOOM_URL = "https://chp.shadiao.app/api.php";

        public static string WORD_URL = "https://v1.hitokoto.cn";

        public static string JOKE_URL = "http://api.avatardata.cn/Joke/QueryJokeByTime";

        public static string CONSTELLATION_URL = "http://api.avatardata.cn/Constellation/Query";

        public static string CONSTELLATION_PAIR_URL = "http://api.avatardata.cn/XingZuoPeiDui/Lookup";

        public static string DOG_URL = "http://api.tianapi.com/txapi/tiangou/index";

        /// <summary>
        /// Callers add "?key=..." themselves, so this and LOVE_SPECK_URL must stay free of any
        /// query string.
        /// </summary>
        public static string RANDOM_NAME_URL = "http://api.tianapi.com/txapi/cname/index";

        public static string LOVE_SPECK_URL = "http://api.tianapi.com/txapi/saylove/index";

        public static string APP_TOKEN = "";
    }
}
