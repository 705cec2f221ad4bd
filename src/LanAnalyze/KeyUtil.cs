/*
 * Fetches named API keys and secrets from the application's own server for the other windows to
 * use. Each public method builds a query on SERVER_URL for one fixed key name, appends
 * AllaVelConstants.APP_TOKEN, sends it through DogWindow.HttpGet, and reads a JSON reply with
 * code, message and result fields. The result text is returned only when code is 200. An empty
 * reply, a non-200 code, unparsable text or a missing field all end in an empty string, so callers
 * must treat "" as no key. Nothing is cached, so every call makes a fresh request.
 */
using System;
using Newtonsoft.Json.Linq;

namespace LanAnalyze
{
    /// <summary>
    /// Holds only static lookups; all nine methods share one shape and differ only in the key name
    /// they ask for.
    /// </summary>
    class KeyUtil
    {
        /// <summary>
        /// Returns the value stored on the server under BAIDU_APP_KEY, or an empty string; the
        /// steps here are the ones every method below repeats.
        /// </summary>
        public static string getBaiduAppKey()
        {
            // The key name and token are joined into the query string as they are, so an empty
            // APP_TOKEN still sends the request, just with an empty token value.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=BAIDU_APP_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            // The request sits outside the try block, so anything DogWindow.HttpGet throws reaches
            // the caller instead of becoming an empty string.
            string response = DogWindow.HttpGet(url);
            // A null or empty reply skips parsing and falls through to the empty-string return.
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    // Indexing a field the reply lacks yields null, and calling ToString on it
                    // throws; the catch below turns that, and any parse failure, into the empty
                    // result, even when code is 200 but result is absent.
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    // JValue.ToString gives "200" whether the server sent the code as a number or
                    // as a string, so both forms pass; any other code, such as 500, returns empty
                    // even though result was already read.
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }

            // Reached on an empty reply, a non-200 code or a caught exception; callers cannot tell
            // these cases apart.
            return "";
        }

        /// <summary>
        /// Same lookup as above, for the key name BAIDU_APP_SECRET.
        /// </summary>
        public static string getBaiduAppSecret()
        {
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=BAIDU_APP_SECRET" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }

            return "";
        }

        /// <summary>
        /// 获取图灵智能聊天机器人的ApiKey
        /// </summary>
        /// <returns></returns>
        public static string getTulinApiKey()
        {
            // Looks up TULIN_API_KEY; SmartReplyWindow calls this when a server token is present,
            // instead of using the key typed at the pre-login form.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=TULIN_API_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }

            return "";
        }

        /// <summary>
        /// 天行数据的apikey
        /// </summary>
        /// <returns></returns>
        public static string getTianXinApiKey()
        {
            // Looks up TIANXIN_API_KEY with the same request, parsing and empty-string fallback.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=TIANXIN_API_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }

            return "";
        }

        /// <summary>
        /// 获取阿凡达api笑话key
        /// </summary>
        /// <returns></returns>
        public static string getAfandaJokeApiKey()
        {
            // Looks up AFANDA_JOKE_KEY; JokeWindow calls this on every button press, so each page
            // of jokes costs one request here plus one to the joke service.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=AFANDA_JOKE_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }
            return "";
        }

        /// <summary>
        /// 获取阿凡达api星座运势key
        /// </summary>
        /// <returns></returns>
        public static string getAfandaStarApiKey()
        {
            // Looks up AFANDA_STAR_KEY in the same way.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=AFANDA_STAR_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }
            return "";
        }

        /// <summary>
        /// 获取阿凡达api星座配对key
        /// </summary>
        /// <returns></returns>
        public static string getAfandaStarPairApiKey()
        {
            // Looks up AFANDA_STAR_PAIR_KEY in the same way.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=AFANDA_STAR_PAIR_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }
            return "";
        }

        /// <summary>
        /// 获取天行情话key
        /// </summary>
        /// <returns></returns>
        public static string getTianXinNoteApiKey()
        {
            // Looks up TIANXIN_NOTE_KEY in the same way.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=TIANXIN_NOTE_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }
            return "";
        }

        /// <summary>
        /// 获取天行随机取名key
        /// </summary>
        /// <returns></returns>
        public static string getTianXinNameApiKey()
        {
            // Looks up TIANXIN_NAME_KEY; as in the others, a non-200 code or a malformed reply
            // yields an empty string rather than an exception.
            string url = AllaVelConstants.SERVER_URL + "/key/queryByName" + "?keyName=TIANXIN_NAME_KEY" + "&token=" + AllaVelConstants.APP_TOKEN;
            string response = DogWindow.HttpGet(url);
            if (!string.IsNullOrEmpty(response))
            {
                try
                {
                    JObject json = JObject.Parse(response);
                    string code = json["code"].ToString();
                    string msg = json["message"].ToString();
                    string keyVal = json["result"].ToString();
                    if (code.Equals("200"))
                    {
                        return keyVal;
                    }
                }
                catch (Exception)
                {
                    // 返回数据不是预期的JSON, 视为未获取到密钥
                }
            }
            return "";
        }
    }
}
