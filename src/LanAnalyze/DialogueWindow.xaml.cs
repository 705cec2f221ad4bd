/*
 * Runs a dialogue emotion analysis through the Baidu AI service and shows a suggested reply. The
 * four scene handlers store the chosen scene in TYPE. SmartTalkEvent requires both text and a
 * scene, gets a fresh access token from findAccessToken, and posts the scene and text as JSON.
 * From the response it reads the first item's label and first reply, and showEmotionRes turns the
 * label into on-screen text and colour.
 */
using HttpSender;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.Windows.Media;
using WpfApp1;

namespace LanAnalyze
{
    /// <summary>
    /// DialogueWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DialogueWindow : Window
    {
        /// <summary>
        /// 请求百度ai的场景类型
        /// </summary>
        private static string TYPE = "";

        public DialogueWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 触发情感分析，并返回回复建议RES
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">回调参数</param>
        private void SmartTalkEvent(object sender, RoutedEventArgs e)
        {
            string question = QuestionText.Text;
            if (string.IsNullOrEmpty(question))
            {
                MessageBox.Show("请输入您要分析的对话!");
                return;
            }
            if (string.IsNullOrEmpty(TYPE))
            {
                MessageBox.Show("请至少选择一个场景!");
                return;
            }
            // 按照百度AI密钥规范，合成百度ai的json类型请求URL
            string jsonString = "{ \"scene\":\"" + TYPE + "\",\"text\":" + JsonConvert.ToString(question) + " }";
            // A new token is requested on every click; an empty result means findAccessToken has
            // already shown its own message, so this returns without another prompt.
            string accessToken = findAccessToken();
            if (string.IsNullOrEmpty(accessToken))
            {
                return;
            }
            // The token is appended directly to the end of EMOTION_URL, so that constant must end
            // just before the token value.
            string reqUrl = AllaVelConstants.EMOTION_URL + accessToken;
            string res = "";
            try
            {
                // 发送http的post请求,获取请求结果
                res = Sender.Post(reqUrl, jsonString);
                if (string.IsNullOrEmpty(res))
                {
                    MessageBox.Show("分析失败, 请检查您的百度密钥是否正确或者确认是否签约自然语言处理应用!");
                    return;
                }
            }
            catch (Exception h)
            {
                Log.ErrorLog(h.Message);
                MessageBox.Show("发生错误：" + h.Message);
            }
            // 解析json数据, 数据转换
            try
            {
                // 结果是JSON格式的
                JObject jGet = JObject.Parse(res);
                // 情感分类
                string label = jGet["items"][0]["label"].ToString();// 情绪分类结果
                showEmotionRes(label);
                // A neutral label returns before any reply is read.
                if (label.Equals("neutral"))
                {
                    RepText.Text = "暂无参考";
                    return;
                }
                // Only the first suggested reply of the first item is shown.
                string replies = jGet["items"][0]["replies"][0].ToString();//回复建议
                if (string.IsNullOrEmpty(replies))
                {
                    RepText.Text = "中性情绪，暂无参考";
                }
                else
                {
                    RepText.Text = replies;
                }
            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.Message);
                MessageBox.Show(ex.Message + "数据转换异常, 请联系管理员处理!");
            }
        }

        /// <summary>
        /// 修改情绪解析结果的前端label展示
        /// </summary>
        /// <param name="emotionRes">情绪解析结果</param>
        private void showEmotionRes(string emotionRes)
        {
            if (string.IsNullOrEmpty(emotionRes))
            {
                Log.ErrorLog("情绪结果信息为null！");
                return;
            }
            string NEGREV = "pessimistic";
            string MID = "neutral";
            string POSIREV = "optimistic";
            string resStr = "";
            // Labels map to text, with a blue brush for pessimistic and an orange one for
            // optimistic; neutral keeps whatever foreground an earlier call set, and an
            // unrecognised label sets empty content.
            if (emotionRes.Equals(NEGREV))
            {
                resStr = "负向情绪";
                EmotionResultLabel.Foreground = new SolidColorBrush(Color.FromRgb(30, 159, 255));
            }
            else if (emotionRes.Equals(MID))
            {
                resStr = "中性情绪";
            }
            else if (emotionRes.Equals(POSIREV))
            {
                resStr = "正向情绪";
                EmotionResultLabel.Foreground = new SolidColorBrush(Color.FromRgb(255, 87, 34));
            }
            EmotionResultLabel.Content = resStr;
        }

        /// <summary>
        /// 【default】
        /// 设置场景类型为default-默认场景
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void DefaultEvent(object sender, RoutedEventArgs e)
        {
            // Each scene handler stores the literal that is sent unchanged as the "scene" field of
            // the request body.
            TYPE = "default";
        }

        /// <summary>
        /// 【talk】
        /// 设置场景类型为talk-对话场景
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void TalkEvent(object sender, RoutedEventArgs e)
        {
            TYPE = "talk";
        }

        /// <summary>
        /// 【task】
        /// 设置场景类型为task-任务导向场景
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void WorkEvent(object sender, RoutedEventArgs e)
        {
            TYPE = "task";
        }

        /// <summary>
        /// 【customer_service】
        /// 设置场景类型为customer_service-客服场景
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void ServerEvent(object sender, RoutedEventArgs e)
        {
            TYPE = "customer_service";
        }

        /// <summary>
        /// 获取百度ai密钥令牌
        /// </summary>
        /// <returns>返回密钥令牌</returns>
        private string findAccessToken()
        {
            string appKey = "";
            string appSecret = "";
            string authUrl = "https://aip.baidubce.com/oauth/2.0/token";
            // 获取服务端百度ai应用密钥
            if (!string.IsNullOrEmpty(AllaVelConstants.APP_TOKEN))
            {
                appKey = KeyUtil.getBaiduAppKey();
                appSecret = KeyUtil.getBaiduAppSecret();
            }
            else if (!string.IsNullOrEmpty(PreLoginForm.APP_KEY) && !string.IsNullOrEmpty(PreLoginForm.APP_SECRET))
            {
                appKey = PreLoginForm.APP_KEY;
                appSecret = PreLoginForm.APP_SECRET;
            }
            try
            {
                // 发送请求
                string resStr = Sender.Get(authUrl + "?grant_type=client_credentials&client_id=" + appKey + "&client_secret=" + appSecret);
                // 解析json大对象
                AuthVo authVo = JsonConvert.DeserializeObject<AuthVo>(resStr);
                // If the response has no access_token the result is null, which the caller's
                // IsNullOrEmpty check treats like a failure; request or deserialisation exceptions
                // are caught below and end in an empty string.
                return authVo.access_token;
            }
            catch (Exception h)
            {
                // 服务端异常
                MessageBox.Show(h.Message + "获取百度AI密钥失败, 请重启软件重新设置!");
            }
            return "";
        }
    }
}
