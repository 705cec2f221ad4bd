/*
 * Code-behind for a window whose button handler fetches text through a synchronous GET and puts
 * the raw response body into QuestionText unchanged.
 */
using System;
using System.Windows;
using HttpSender;

namespace LanAnalyze
{
    /// <summary>
    /// kiddingWindow.xaml 的交互逻辑
    /// </summary>
    public partial class KiddingWindow : Window
    {
        public KiddingWindow()
        {
            InitializeComponent();
        }

        private void OnlineKidEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // The call returns before the handler continues, so the window is unresponsive
                // while it waits, and any failure becomes a message box.
                string result = Sender.Get(AllaVelConstants.KIDDING_URL);
                QuestionText.Text = result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("出现未知错误：" + ex.Message);
            }
        }
    }
}
