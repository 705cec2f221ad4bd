/*
 * Scores the sentiment of the text in analizeText and fetches a chatbot reply for the same text.
 * Creating the window also opens a LanAnalyze.PreLoginForm. Each click first gets a Baidu access
 * token from the app key and secret boxes. It then posts the text to Baidu's sentiment_classify
 * endpoint and shows the first item's positive and negative probabilities. Last, it posts the text
 * with the API key to the Tuling v2 endpoint and shows the first text-type result. Any exception
 * along the way lands in one catch that shows its message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using HttpSender;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WpfApp1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {

        public MainWindow()
        {
            InitializeComponent();
            // Shown non-modally, so both windows stay open side by side.
            new LanAnalyze.PreLoginForm().Show();
        }
        /*
            发送分析文本现在情感指数
            response：
            {
                "text": "苹果是一家伟大的公司",
                "items": [
                {
                  "sentiment": 2,
                  "confidence": 0.4912068545818329,
                  "positive_prob": 0.8815576434135437,
                  "negative_prob": 0.11844231188297272
                }
              ],
              "log_id": 8461170258538659
            }

        **/
        private void analyseText(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new token is requested on every click; none is cached.
                string accessToken = findAccessToken();
                var analysisStr = analizeText.Text;
                // JsonConvert.ToString quotes and escapes the text, so he said "hi" becomes "he
                // said \"hi\"" and the body stays valid JSON.
                var json = "{\"text\":" + JsonConvert.ToString(analysisStr) + "}";
                var postResult = Sender.Post("https://aip.baidubce.com/rpc/2.0/nlp/v1/sentiment_classify?charset=UTF-8&access_token=" + accessToken, json);
                /**
                * Response：
                * {
                    "text": "苹果是一家伟大的公司",
                    "items": [
                    {
                      "sentiment": 2,
                      "confidence": 0.4912068545818329,
                      "positive_prob": 0.8815576434135437,
                      "negative_prob": 0.11844231188297272
                    }
                  ],
                  "log_id": 8461170258538659
                }
                **/
                var status = JObject.Parse(postResult);
                // Only the first item is read; a missing or empty items array throws here and ends
                // in the catch.
                var positive = status["items"][0]["positive_prob"];
                var neg = status["items"][0]["negative_prob"];
                var scoreText = "积极得分：" + positive + ", 消极得分：" + neg + ", 满分为1";
                score.Content = scoreText;
                var reply = "";
                string apiKey = apiKeyText.Text;
                // The API key is escaped the same way as the text before being placed in userInfo.
                var replyText = "{\"reqType\":0,\"perception\": {\"inputText\": {\"text\": " + JsonConvert.ToString(analysisStr) + "}},\"userInfo\": {\"apiKey\": " + JsonConvert.ToString(apiKey) + ",\"userId\": \"666\"}}";
                var replyJson = Sender.Post("http://openapi.tuling123.com/openapi/api/v2", replyText);
                JObject replyJO = JObject.Parse(replyJson);
                JArray results = replyJO["results"].Value<JArray>();
                // Takes the first result whose resultType is text; if there is none, reply stays
                // empty and the reply box is cleared.
                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i]["resultType"].ToString().Equals("text"))
                    {
                        reply = results[i]["values"]["text"].ToString();
                        break;
                    }
                }
                repText.Text = reply;
            }
            catch (Exception ex)
            {
                // 服务返回错误信息或空数据
                MessageBox.Show("发生异常:" + ex.Message);
            }
        }

        /**
            *Response:
            * 身份认证接口，获取access_token
            *{
                    "refresh_token": "<refresh_token>",
                    "expires_in": 2592000,
                    "scope": "public brain_all_scope brain_realtime_asr brain_realtime_asr_online brain_all_speech brain_asr_async",
                    "session_key": "<session_key>",
                    "access_token": "<access_token>",
                    "session_secret": "<session_secret>"
              }
            **/
        private string findAccessToken()
        {
            var host = "https://aip.baidubce.com/oauth/2.0/token";
            var appKey = appkey.Text;
            var appSecret = appsecret.Text;
            var result = Sender.Get(host + "?grant_type=client_credentials&client_id=" + appKey + "&client_secret=" + appSecret);
            // Response JSON without access_token leaves it null, so the sentiment URL gets an
            // empty token; non-JSON text throws here and reaches the caller's catch.
            var authVo = JsonConvert.DeserializeObject<AuthVo>(result);
            var accessToken = authVo.access_token;
            return accessToken;
        }
    }
}
