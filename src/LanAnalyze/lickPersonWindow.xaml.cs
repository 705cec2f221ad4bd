/*
 * Code-behind for a window whose button handler performs one synchronous GET and shows the
 * unparsed response text in QuestionText.
 */
using System;
using System.Windows;
using HttpSender;

namespace LanAnalyze
{
    /// <summary>
    /// lickPersonWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LickPersonWindow : Window
    {
        public LickPersonWindow()
        {
            InitializeComponent();
        }

        private void BoomEvent(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handler blocks the UI thread until Get returns, and any exception, whether
                // network or otherwise, is caught and shown to the user.
                string result = Sender.Get(AllaVelConstants.BOOM_URL);
                QuestionText.Text = result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("出现未知错误：" + ex.Message);
            }
        }
    }
}
