/*
 * A window whose WaitWant handler closes it, while AgreeGetCard shows a fixed instruction message
 * and leaves the window open.
 */
using System.Windows;

namespace LanAnalyze
{
    /// <summary>
    /// GetCardPass.xaml 的交互逻辑
    /// </summary>
    public partial class GetCardPass : Window
    {
        public GetCardPass()
        {
            InitializeComponent();
        }

        private void WaitWant(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void AgreeGetCard(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("关注微信公众号“星光工具箱”,回复“卡密”添加客服小姐姐微信!");
        }
    }
}
