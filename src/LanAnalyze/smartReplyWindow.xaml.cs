/*
 * Sends the typed question to a chat robot service and spreads its text replies across five boxes.
 * The API key comes from the server through KeyUtil when a server token exists, otherwise from the
 * key typed at the pre-login form, and otherwise stays empty.
 */
using System;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;

namespace LanAnalyze
{
    /// <summary>
    /// smartReplyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SmartReplyWindow : Window
    {
        public SmartReplyWindow()
        {
            InitializeComponent();
        }

        private void SmartEvent(object sender, RoutedEventArgs e)
        {
            string question = QuestionText.Text;

            string apiKey = "";
            // A non-empty token takes precedence even if a key was typed at the pre-login form; if
            // the server lookup then returns empty, that empty key is sent rather than the typed
            // one.
            if (!string.IsNullOrEmpty(AllaVelConstants.APP_TOKEN))
            {
                //获取apiKeys
                apiKey = KeyUtil.getTulinApiKey();
            }
            else if(!string.IsNullOrEmpty(PreLoginForm.API_KEY))
            {
                apiKey = PreLoginForm.API_KEY;
            }
            
            // 图灵智能聊天机器人请求地址
            string url = "http://openapi.tuling123.com/openapi/api/v2";
            // 请求参数

            string param = "{\"reqType\":0," +
                                "\"perception\": {\"inputText\": {" +
                                "\"text\": " + JsonConvert.ToString(question) +
                            "}}," +
                            "\"userInfo\": {" +
                            "\"apiKey\": \"" + apiKey + "\"," +
                            "\"userId\": \"666\"" +
                            "}}";
            // JsonConvert.ToString quotes and escapes the question, so quotes or newlines in it
            // keep the body valid JSON; userId is the same fixed value on every request.
            string res = HttpSender.Sender.Post(url, param);
           // An empty reply stops before parsing and leaves the previous answers in the boxes.
           if (string.IsNullOrEmpty(res))
            {
                MessageBox.Show("服务响应数据为空!");
                return;
            }

            try
            {
                JObject jsonObject = JObject.Parse(res);
                JArray results = jsonObject["results"].Value<JArray>();
                ArrayList replyArrayList = new ArrayList();
                // Only results whose resultType is text are kept, in their original order; other
                // result types are skipped.
                for (int i=0;i < results.Count;i++)
                {
                    // 获取文本结果
                    if (results[i]["resultType"].ToString().Equals("text"))
                    {
                        // 文本提示
                        replyArrayList.Add(results[i]["values"]["text"].ToString());
                    }
                }
                // The five slots map to the five boxes, and unfilled slots stay empty so older
                // answers are cleared; for example, two text results fill the first two boxes and
                // blank the other three. The array holds at most five, and a sixth text result
                // throws into the catch.
                string[] replyArray = { "" ,"" ,"" ,"" ,""};
                if (replyArrayList.Count > 0)
                {
                    for (int j =0;j< replyArrayList.Count ;j++)
                    {
                        replyArray[j] = ((string)replyArrayList[j]);
                    }
                }
                ReplyOneText.Text = replyArray[0];
                ReplyTwoText.Text = replyArray[1];
                ReplyThreeText.Text = replyArray[2];
                ReplyFourText.Text = replyArray[3];
                ReplyFiveText.Text = replyArray[4];
            }
            catch (Exception ex)
            {
                // Parse errors, a missing results field or an unexpected shape all end here,
                // logged and shown, with the boxes left unchanged.
                Log.ErrorLog(ex.Message);
                MessageBox.Show("未知异常:" + ex.Message);
            }
        }
    }
}
