/*
 * Fetches one short text from a remote service and shows it in ResultText. DogNoteEvent builds a
 * GET URL with the API key, fetches it with the HttpGet helper below and parses the JSON. When
 * code is not "200" it shows msg; otherwise it shows the content of the first newslist entry. The
 * class also holds static helpers for percent-encoding a string as UTF-8 bytes and for posting a
 * dictionary as a JSON body.
 */
using HttpSender;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;

namespace LanAnalyze
{
    /// <summary>
    /// DogWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DogWindow : Window
    {
        public DogWindow()
        {
            InitializeComponent();
        }

        private void DogNoteEvent(object sender, RoutedEventArgs e)
        {
            string tianXinKey = KeyUtil.getTianXinNoteApiKey();
            tianXinKey = "key=" + tianXinKey;
            string urlStr = AllaVelConstants.DOG_URL + "?" + tianXinKey;
            try
            {
                // 发送请求获取回复
                string dogRes = HttpGet(urlStr);
                // 结果是JSON格式的
                JObject jGet = JObject.Parse(dogRes);
                string code = jGet["code"].ToString();
                string msg = jGet["msg"].ToString();
                if (!code.Equals("200"))
                {
                    MessageBox.Show(msg);
                    return;
                }
                // Only the first newslist entry is shown. An empty list makes the index throw,
                // which is caught below.
                string content = jGet["newslist"][0]["content"].ToString();
                ResultText.Text = content;
            }
            catch (Exception h)
            {
                MessageBox.Show("发生异常:" + h.Message);
            }

        }
        /// <summary>
        /// 批量字符转UTF8
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string UrlEncode(string str)
        {
            StringBuilder sb = new StringBuilder();
            // Every UTF-8 byte is escaped, ASCII letters included, as % plus Convert.ToString
            // base-16 lowercase hex. For example, 中 is bytes E4 B8 AD and becomes %e4%b8%ad.
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(str);
            for (int i = 0; i < byStr.Length; i++)
            {
                sb.Append(@"%" + Convert.ToString(byStr[i], 16));
            }
            return (sb.ToString());
        }

        /// <summary>
        /// HTTP GET方式请求数据.
        /// </summary>
        /// <param name="url">URL.</param>
        /// <returns></returns>
        public static string HttpGet(string url)
        {
            string result = string.Empty;

            // Any exception inside is swallowed, including error statuses that GetResponse raises
            // as WebException, so the method returns string.Empty instead of throwing.
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "GET";
                using (Stream stream = req.GetResponse().GetResponseStream())
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {

            }
            return result;
        }
        /// <summary>
        /// HTTP POST方式以JSON请求数据.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string Post(string url, Dictionary<string, string> dic)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json";

            #region 添加Post 参数
            //构建Json字符串
            string json = JsonConvert.SerializeObject(dic);
            byte[] data = Encoding.UTF8.GetBytes(json);
            // ContentLength must be the UTF-8 byte count, not the character count: {"a":"中"} is 9
            // characters but 11 bytes.
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            #endregion
            // Nothing is caught here, so a non-success status makes GetResponse throw a
            // WebException out to the caller.
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            Stream stream = resp.GetResponseStream();
            //获取响应内容
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            return result;

        }
    }
}
