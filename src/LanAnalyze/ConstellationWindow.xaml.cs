/*
 * Queries a horoscope service for one zodiac sign over a period chosen by six radio buttons, and
 * shows the result. QueryEvent validates the sign name, maps the first checked button to a period
 * keyword, builds the GET URL with the API key, sends it through HttpSender.Sender.Get and parses
 * the JSON reply. An error_code other than "0" shows the reply's reason. Otherwise eleven fields
 * of result1 are written one per line into ResultText. Any exception during the request or parsing
 * is caught and its message shown.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Windows;

namespace LanAnalyze
{
    /// <summary>
    /// ConstellationWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConstellationWindow : Window
    {
        public ConstellationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击 “开始分析”按钮，查询星座日期分析结果
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">回调参数</param>
        private void QueryEvent(object sender, RoutedEventArgs e)
        {
            string apiKey = KeyUtil.getAfandaStarApiKey();
            string constellation = CronText.Text;
            if (string.IsNullOrEmpty(constellation))
            {
                MessageBox.Show("请输入星座名称, 如：金牛座");
                return;
            }
            // 根据星座类型修改请求url
            bool today = (bool)Today.IsChecked;
            bool tomorrow = (bool)Tommorow.IsChecked;
            bool week = (bool)Week.IsChecked;
            bool nextWeek = (bool)NextWeek.IsChecked;
            bool month = (bool)Mouth.IsChecked;
            bool year = (bool)Year.IsChecked;
            string type = "";
            // 确定星座类型
            if (today) type = "today";
            else if(tomorrow) type = "tomorrow";
            else if(week) type = "week";
            else if(nextWeek) type = "nextweek";
            else if(month) type = "month";
            else if(year) type = "year";

            // Example: sign 金牛座 with Week checked gives
            // CONSTELLATION_URL?key=K&consName=金牛座&type=week, with the name appended as typed.
            string url = AllaVelConstants.CONSTELLATION_URL + "?key="+apiKey+"&consName="+constellation+"&type="+type;
            try
            {
                // 发送请求获取星座运势信息
                string dateRes = HttpSender.Sender.Get(url);
                // 结果是JSON格式的
                JObject jGet = JObject.Parse(dateRes);
                // error_code is compared as text, so a numeric 0 in the JSON also matches after
                // ToString. A missing error_code or reason makes the indexer return null, and
                // ToString then throws, which lands in the catch below.
                string errorCode = jGet["error_code"].ToString();
                string errorMsg = jGet["reason"].ToString();
                if (!errorCode.Equals("0"))
                {
                    MessageBox.Show(errorMsg);
                    return;
                }
                string resStr = "";
                // 星座
                string name = jGet["result1"]["name"].ToString();
                // 日期
                string datetime = jGet["result1"]["datetime"].ToString();
                // 综合运势
                string all = jGet["result1"]["all"].ToString();
                // 幸运颜色
                string color = jGet["result1"]["color"].ToString();
                // 健康运势
                string health = jGet["result1"]["health"].ToString();
                // 爱心运势
                string love = jGet["result1"]["love"].ToString();
                // 财富运势
                string money = jGet["result1"]["money"].ToString();
                // 幸运数字
                string number = jGet["result1"]["number"].ToString();
                // 友好星座
                string QFriend = jGet["result1"]["QFriend"].ToString();
                // 星座解读
                string summary = jGet["result1"]["summary"].ToString();
                // 工作运势
                string work = jGet["result1"]["work"].ToString();

                // Lines are written in a fixed display order that differs from the read order. The
                // lucky number comes right after the colour, and the friendly sign and summary
                // come last.
                resStr = resStr + "星座:" + name + "\n";
                resStr = resStr + "日期:" + datetime + "\n";
                resStr = resStr + "综合运势:" + all + "\n";
                resStr = resStr + "幸运颜色:" + color + "\n";
                resStr = resStr + "幸运数字:" + number + "\n";
                resStr = resStr + "健康运势:" + health + "\n";
                resStr = resStr + "恋爱运势:" + love + "\n";
                resStr = resStr + "财富运势:" + money + "\n";
                resStr = resStr + "工作运势:" + work + "\n";
                resStr = resStr + "友好星座:" + QFriend + "\n";
                resStr = resStr + "星座解读:" + summary + "\n";
                ResultText.Text = resStr;
            }
            catch(Exception h)
            {
                MessageBox.Show("发生异常:" + h.Message);
            }

        }
    }
}
