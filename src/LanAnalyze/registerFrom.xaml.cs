/*
 * Registration window that validates the form locally, posts it with a card password to the
 * server's register path, and on success opens the main window as that user. The checks run in
 * order (email format, both passwords present, passwords equal, card password present), and the
 * first failure stops with a message.
 */
using System;
using System.Windows;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Windows.Input;

namespace LanAnalyze
{
    /// <summary>
    /// registerFrom.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterFrom : Window
    {
        public RegisterFrom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 注册请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Register(object sender,RoutedEventArgs e)
        {
            string email = EmailText.Text;
            string password = PassText.Text;
            string againPassword = AgainPassText.Text;
            string cardPass = CardPass.Text;
            // 邮箱格式验证
            if (!CheckEmail(email))
            {
                System.Windows.MessageBox.Show("邮箱格式不正确，请正确填写邮箱!");
                return;
            }
            
            // Checked before the comparison, so two empty boxes ask for a password instead of
            // passing as equal.
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(againPassword))
            {
                MessageBox.Show("请输入密码!");
                return;
            }

            if (!password.Equals(againPassword))
            {
                MessageBox.Show("两次密码输入不一致, 请重新输入!");
                return;
            }

            if (string.IsNullOrEmpty(cardPass))
            {
                MessageBox.Show("卡密不能为空!");
                return;
            }

            string url = AllaVelConstants.SERVER_URL + "/register";
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("username", email);
                param.Add("password",password);
                param.Add("cardPass", cardPass);
                // The post sits inside the try, so request or parse failures are logged and shown
                // as a generic message.
                string response = DogWindow.Post(url, param);
                JObject json = JObject.Parse(response);
                string code = json["code"].ToString();
                string msg = json["message"].ToString();
                if (code.Equals("200"))
                {
                    Log.InfoLog("注册成功!");
                    MessageBox.Show("尊敬的会员恭喜您注册账号成功,点击确定登录!");
                    // The new IndexFrame repeats the VIP login with the same email and password in
                    // its constructor, so VIP status comes from that second call, not from this
                    // registration reply.
                    IndexFrame indexFrame = new IndexFrame(email, password);
                    indexFrame.Show();
                    this.Close();
                }
                else
                {
                    Log.ErrorLog(msg);
                    MessageBox.Show(msg);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorLog(ex.Message);
                MessageBox.Show("注册账号出现异常!");
            }
        }

        /// <summary>
        /// 检测邮箱格式
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        private bool CheckEmail(string email)
        {
            // Allows surrounding spaces; in the local part, letters, digits, underscore and hyphen
            // followed by optional dot-separated word parts; then one or more word-and-dot domain
            // labels and a final part of 2 to 5 word characters. A one-character final part or a
            // plus sign in the local part fails.
            Regex r = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
            return r.IsMatch(email);
        }

        /// <summary>
        /// 获取卡密
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetCardPassDown(object sender,MouseButtonEventArgs e)
        {
            // Opens the card password window alongside this one; the registration form stays open.
            GetCardPass getCardPass = new GetCardPass();
            getCardPass.Show();
            return;
        }
    }

}
