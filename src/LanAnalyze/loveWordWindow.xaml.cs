/*
 * Code-behind for a window whose button requests one line of text from a keyed JSON API through
 * DogWindow.HttpGet and shows it in ResultText.
 */
using System;
using System.Windows;
using Newtonsoft.Json.Linq;

namespace LanAnalyze
{
    /// <summary>
    /// loveWordWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoveWordWindow : Window
    {
        public LoveWordWindow()
        {
            InitializeComponent();
        }

        private void LoveSpeckEvent(object sender, RoutedEventArgs e)
        {
            // 天行数据apiKey
            string apiKey = KeyUtil.getTianXinNoteApiKey();
            // 请求参数
            string param = "key=" + apiKey;
            // The key is concatenated without URL encoding.
            string answerUrl = AllaVelConstants.LOVE_SPECK_URL + "?" + param;
            try
            {
                string answerRes = DogWindow.HttpGet(answerUrl);
                JObject answerJson = JObject.Parse(answerRes);
                // A missing "code" or "msg" field makes ToString throw on null, which the catch
                // below reports.
                string answerCode = answerJson["code"].ToString();
                string answerMsg = answerJson["msg"].ToString();
                // Any code other than the text "200" shows the service's msg and stops without
                // touching ResultText.
                if (!answerCode.Equals("200"))
                {
                    MessageBox.Show(answerMsg);
                    return;
                }
                // Only the first newslist entry is used, and an empty list throws and ends up in
                // the catch.
                string answer = answerJson["newslist"][0]["content"].ToString();
                ResultText.Text = answer;
            }
            catch (Exception ex)
            {
                MessageBox.Show("发生异常:" + ex.Message);
                return;
            }
        }
    }
}
