/*
 * Fetches a random short sentence from the WORD_URL service and shows it with its source. Every
 * ticked category box adds its own c parameter, and at least one box must be ticked. The JSON
 * reply's hitokoto and from fields are joined into the text box.
 */
using HttpSender;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;

namespace LanAnalyze
{
    /// <summary>
    /// FriendTextWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FriendTextWindow : Window
    {
        public FriendTextWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 发送http请求随机生成一言
        /// </summary>
        /// <param name="sender">触发者</param>
        /// <param name="e">回调参数</param>
        private void RandomTextEvent(object sender, RoutedEventArgs e)
        {
            string param = "";
            // 获取类型
            bool action = (bool)ActionCheckBox.IsChecked;
            if(action) param += "&c=a";
            bool paint = (bool)PaintCheckBox.IsChecked;
            if (paint) param += "&c=b";
            bool game = (bool)GameCheckBox.IsChecked;
            if (game) param += "&c=c";
            bool word = (bool) WordCheckBox.IsChecked;
            if (word) param += "&c=d";
            bool mine = (bool)MineCheckBox.IsChecked;
            if (mine) param += "&c=e";
            bool internet = (bool)InternetCheckBox.IsChecked;
            if (internet) param += "&c=f";
            bool other = (bool)OtherCheckBox.IsChecked;
            if (other) param += "&c=g";
            bool film = (bool)FilmCheckBox.IsChecked;
            if (film) param += "&c=h";
            bool verse = (bool)VerseCheckBox.IsChecked;
            if (verse) param += "&c=i";
            bool wangyi = (bool)WangyiBox.IsChecked;
            if (wangyi) param += "&c=j";
            bool philos = (bool)PhilosophyCheckBox.IsChecked;
            if (philos) param += "&c=k";
            bool tremble = (bool)TrembleCheckBox.IsChecked;
            if(tremble) param += "&c=l";
            // 根据是否选择了类型，组装请求URL
            if(string.IsNullOrEmpty(param))
            {
                MessageBox.Show("请至少勾选一个类型!");
                return;
            }
            // Drops the leading '&'; ticking the first and eighth boxes gives "&c=a&c=h", then
            // "c=a&c=h" and the URL WORD_URL?c=a&c=h.
            param = param.Substring(1);
            string url = AllaVelConstants.WORD_URL + "?" + param;
            try
            {
                // 结果是JSON格式的
                string json = Sender.Get(url);
                JObject jGet = JObject.Parse(json);
                // A missing hitokoto or from field throws, and the catch below shows the message.
                string hitokoto = jGet["hitokoto"].ToString();
                string from = jGet["from"].ToString();
                // The source goes on a new line after three tabs and a dash.
                QuestionText.Text = hitokoto + "\n\t\t\t ——" + from;
            }
            catch (Exception h)
            {
                MessageBox.Show("发生异常!" + h.Message);
            }

        }
    }
}
