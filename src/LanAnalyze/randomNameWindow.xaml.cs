/*
 * Code-behind for a window that requests a generated name from a keyed JSON API through
 * DogWindow.HttpGet, checks the response code and shows the first result in ResultText.
 */
using System;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace LanAnalyze
{
    /// <summary>
    /// randomNameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RandomNameWindow : Window
    {
        public RandomNameWindow()
        {
            InitializeComponent();
        }

        private void RandomNameEnt(object sender, RoutedEventArgs e)
        {
            // 天行数据apiKey
            string apiKey = KeyUtil.getTianXinNameApiKey();
            // 请求参数
            string param = "key=" + apiKey;
            // The key is appended unencoded after "?", so the base address must have no query of
            // its own.
            string answerUrl = AllaVelConstants.RANDOM_NAME_URL + "?" + param;
            try
            {
                string answerRes = DogWindow.HttpGet(answerUrl);
                JObject answerJson = JObject.Parse(answerRes);
                string answerCode = answerJson["code"].ToString();
                string answerMsg = answerJson["msg"].ToString();
                // The code is compared as text, so a numeric 200 in the JSON also passes, and any
                // other value shows msg and returns.
                if (!answerCode.Equals("200"))
                {
                    MessageBox.Show(answerMsg);
                    return;
                }

                // 0-未知，1-男，2-女
                string name = answerJson["newslist"][0]["naming"].ToString();
                string sex = answerJson["newslist"][0]["sex"].ToString();

                // Only the first newslist entry's naming is shown, prefixed with the label.
                ResultText.Text = "名字：" + name;
            }
            catch (Exception ex)
            {
                // Request failures, malformed JSON, missing fields and an empty newslist all
                // arrive here as one message box.
                MessageBox.Show("发生异常:" + ex.Message);
                return;
            }
        }
    }
}
