/*
 * Performs sentiment classification of a single text through the Baidu AI service. Analize first
 * gets an access token from findAccessToken, then posts the text as JSON. It reads the first
 * item's sentiment code, which showEmotionRes renders as label text and colour, and its positive
 * probability, which fills a progress bar.
 */
using HttpSender;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WpfApp1;

namespace LanAnalyze
{
    /// <summary>
    /// EmotionAnalize.xaml 的交互逻辑
    /// </summary>
    public partial class EmotionAnalize : Window
    {
        public EmotionAnalize()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 触发情绪分析\r\n发送http请求分析情绪，并返回分析结果
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void Analize(object sender, RoutedEventArgs e)
        {
            // The token is fetched before the text is checked, so clicking with an empty box still
            // makes the token request.
            string accessToken = findAccessToken();
            if (string.IsNullOrEmpty(accessToken))
            {
                Log.ErrorLog("未获取到百度ai授权令牌");
                MessageBox.Show("未获取到百度ai授权令牌，请检验密钥是否符合规范!");
                return;
            }
            // 按照百度AI密钥规范，合成百度ai的json类型请求URL
            string emotionText = EmotionText.Text;
            if (string.IsNullOrEmpty(emotionText))
            {
                MessageBox.Show("输入的文本不能为空!");
                return;
            }
            // JsonConvert.ToString quotes and escapes the text so embedded quotes or newlines keep
            // the body valid JSON.
            string jsonString = "{\"text\":" + JsonConvert.ToString(emotionText) + "}";
            // The token is the last query parameter, and charset=UTF-8 declares the encoding of
            // the posted text.
            string reqUrl = "https://aip.baidubce.com/rpc/2.0/nlp/v1/sentiment_classify?charset=UTF-8&access_token=" + accessToken;
            string res = "";
            try
            {
                // 发送http的post请求,获取请求结果
                res = Sender.Post(reqUrl, jsonString);
                if (string.IsNullOrEmpty(res))
                {
                    MessageBox.Show("分析情绪失败, 请检查您的百度密钥是否正确或者确认是否签约自然语言处理应用!");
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
                string label = jGet["items"][0]["sentiment"].ToString();    // 情绪分类结果
                showEmotionRes(label);
                // 可信度分数, 为0~1的小数, 可信度越高则分数越高
                double confidence = Convert.ToDouble(jGet["items"][0]["confidence"].ToString()) * 100;
                string score = confidence.ToString();
                if (!string.IsNullOrEmpty(score))
                {
                    score = score.Substring(0, Math.Min(5, score.Length));
                }
                // 正面情感的概率
                string p = jGet["items"][0]["positive_prob"].ToString();
                double pD = Convert.ToDouble(p);
                // 负面情感的概率
                string n = jGet["items"][0]["negative_prob"].ToString();
                double nD = Convert.ToDouble(n);

                // 更新进度条
                EmotionProgressBar.Minimum = 0;
                EmotionProgressBar.Maximum = 1;
                // The value is set through the bar's own dispatcher; this handler already runs on
                // the UI thread, so the call completes before Analize returns.
                EmotionProgressBar.Dispatcher.Invoke(() => EmotionProgressBar.Value = pD);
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
            string NEGREV = "0";
            string MID = "1";
            string POSIREV = "2";
            string resStr = "";
            // Code "0" is shown as negative in a blue brush and "2" as positive in an orange one;
            // "1" keeps any earlier colour, and any other code sets empty content.
            if (emotionRes.Equals(NEGREV))
            {
                resStr = "情绪偏负向";
                EmotionResultLabel.Foreground = new SolidColorBrush(Color.FromRgb(30, 159, 255));
            }
            else if (emotionRes.Equals(MID))
            {
                resStr = "情绪偏中性";
            }
            else if (emotionRes.Equals(POSIREV))
            {
                resStr = "情绪偏正向";
                EmotionResultLabel.Foreground = new SolidColorBrush(Color.FromRgb(255, 87, 34));
            }
            EmotionResultLabel.Content = resStr;
        }

        /// <summary>
        /// 获取百度ai接口授权令牌
        /// </summary>
        /// <returns>返回授权令牌</returns>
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
                // A missing access_token yields null, which Analize rejects through its
                // IsNullOrEmpty check; exceptions end in an empty string after a message box.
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
