/*
 * Reads two zodiac sign names from the window's text boxes, builds a GET query from the API key
 * and both names, and sends it through HttpSender.Sender.Get. The JSON reply is checked for
 * error_code "0". On success, the two sign names and two text passages from the result object are
 * shown in ResultText. Otherwise the reply's reason, or the exception message, is shown in a
 * message box.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows;

namespace LanAnalyze
{
    /// <summary>
    /// ConstellationPairWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConstellationPairWindow : Window
    {

        public ConstellationPairWindow()
        {
            InitializeComponent();
        }

        private void QueryPairEvent(object sender, RoutedEventArgs e)
        {
            string apiKey = KeyUtil.getAfandaStarPairApiKey();
            string constellation = CronText.Text;
            string constellationHe = HeCronText.Text;
            // Both names are required, and an empty box stops here before any request is made.
            if (string.IsNullOrEmpty(constellation) ||
                string.IsNullOrEmpty(constellationHe))
            {
                MessageBox.Show("请输入你和它的星座");
                return;
            }
            string url = AllaVelConstants.CONSTELLATION_PAIR_URL + "?key="+apiKey+"&xingzuo1="+constellation+"&xingzuo2="+constellationHe;
            try
            {
                // 发送请求获取星座配对信息
                string pairRes = HttpSender.Sender.Get(url);
                // 结果是JSON格式的
                JObject jGet = JObject.Parse(pairRes);
                string errorCode = jGet["error_code"].ToString();
                string errorMsg = jGet["reason"].ToString();
                // Any code other than "0" shows reason and leaves the previous ResultText content
                // unchanged.
                if (!errorCode.Equals("0"))
                {
                    MessageBox.Show(errorMsg);
                    return;
                }
                string resStr = "";
                string xingzuo1 = jGet["result"]["xingzuo1"].ToString();
                string xingzuo2 = jGet["result"]["xingzuo2"].ToString();
                string content1 = jGet["result"]["content1"].ToString();
                string content2 = jGet["result"]["content2"].ToString();
                resStr = resStr + "主星座:" + xingzuo1 + "\n";
                resStr = resStr + "副星座:" + xingzuo2 + "\n";
                resStr = resStr + content1 + "\n" + content2 + "\n";
                ResultText.Text = resStr;
            }
            catch (Exception h)
            {
                MessageBox.Show("发生异常:" + h.Message);
            }
        }

    }
}
