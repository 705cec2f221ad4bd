/*
 * Shows jokes five at a time from a joke service and fetches a fresh key from the server for every
 * request. Both buttons share the page field: the first reloads the current page, and the second
 * advances it by one before loading.
 */
using System;
using System.Windows;
using Newtonsoft.Json.Linq;
using HttpSender;

namespace LanAnalyze
{
    /// <summary>
    /// jokeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class JokeWindow : Window
    {
        /// <summary>
        /// Starts at 1 and is only ever increased, by NextEvent; JokeTextEvent reads it without
        /// changing it.
        /// </summary>
        private int page = 1;//从第几页开始

        public JokeWindow()
        {
            InitializeComponent();
        }

        private void JokeTextEvent(object sender, RoutedEventArgs e)
        {
            string jokeKey = KeyUtil.getAfandaJokeApiKey();
            int rows = 5;
            // If KeyUtil returned an empty string, the request is still sent with an empty key
            // value.
            string url = AllaVelConstants.JOKE_URL + "?key=" + jokeKey + "&page=" + page.ToString() + "&rows=" + rows.ToString() + "&sort=asc&time=1418816972";
            try
            {
                string response = Sender.Get(url);
                JObject json = JObject.Parse(response);
                string code = json["error_code"].ToString();
                string msg = json["reason"].ToString();
                // An error_code of 0 means success; any other value shows the service's reason
                // text and leaves the displayed jokes unchanged.
                if (!code.Equals("0"))
                {
                    MessageBox.Show(msg);
                    return;
                }
                string word = "";
                // Expects at least rows entries in result; a shorter list makes the indexer throw,
                // the catch shows the message, and the box keeps its old text.
                for (int i = 0; i < rows; i++)
                {
                    word = word + json["result"][i]["content"].ToString() + "\n\n";
                }
                JokeText.Text = word;
            }
            catch (Exception ex)
            {
                MessageBox.Show("发生异常:" + ex.Message);
            }
        }

        private void NextEvent(object sender, RoutedEventArgs e)
        {
            // The page is advanced before the request, so a failed request does not undo it; for
            // example, two failed clicks from page 1 leave page at 3.
            this.page += 1;
            string jokeKey = KeyUtil.getAfandaJokeApiKey();
            string url = AllaVelConstants.JOKE_URL + "?key=" + jokeKey + "&page=" + page.ToString() + "&rows=5" + "&sort=asc&time=1418816972";
            try
            {
                string response = Sender.Get(url);
                JObject json = JObject.Parse(response);
                string code = json["error_code"].ToString();
                string msg = json["reason"].ToString();
                if (!code.Equals("0"))
                {
                    MessageBox.Show(msg);
                    return;
                }
                string word = "";
                for (int i = 0; i < 5; i++)
                {
                    word = word + json["result"][i]["content"].ToString() + "\n\n";
                }
                JokeText.Text = word;
            }
            catch (Exception ex)
            {
                MessageBox.Show("发生异常:" + ex.Message);
            }
        }
    }
}
