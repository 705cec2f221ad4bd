/*
 * Login window that fills its email, password and serial-number boxes from account.txt in the
 * working directory, and writes them back there when the save box is checked. Login checks the
 * serial first, then posts the credentials to the server's /login endpoint. On success it stores
 * any returned token in AllaVelConstants.APP_TOKEN, opens IndexFrame with the entered email and
 * password, and closes itself. The other handlers switch to the register or pre-login windows or
 * show fixed messages. A static pair of DES helpers turns text into Base64 and back using the same
 * key and IV.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json.Linq;

namespace LanAnalyze
{
    public partial class VipLoginFrom : Window
    {
        /// <summary>
        /// Its UTF-8 bytes become the DES key, which must be exactly 8 bytes or creating the
        /// encryptor or decryptor throws.
        /// </summary>
        private static readonly string key = "CHANGEME";
        private static readonly byte[] iv = new byte[8] { 0, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// Set only in InitUserData from the second line of account.txt.
        /// </summary>
        string pass;
        public VipLoginFrom()
        {
            this.InitializeComponent();
            InitUserData();
        }
        void InitUserData()
        {
            // Resolved against the current working directory, so the file found depends on where
            // the process was started.
            string root = Directory.GetCurrentDirectory() + "/account.txt";
            if (File.Exists(root))
            {
                string temp = "";
                int i = 1;
                // Keys are 1-based line numbers, so the sorted order matches file order and
                // GetByIndex(0) is the first line.
                SortedList dic = new SortedList();
                using (StreamReader sr = new StreamReader(root))
                    while ((temp = sr.ReadLine()) != null)
                    {
                        dic.Add(i, temp);
                        i++;
                    }
                // With fewer than three lines the boxes stay empty; lines past the third are
                // ignored.
                if (dic.Count >= 3)
                {
                    object email = dic.GetByIndex(0);
                    // This local shadows the field, which is why the next line assigns through
                    // this.
                    object pass = dic.GetByIndex(1);
                    object num = dic.GetByIndex(2);
                    this.pass = (string)pass;
                    Email.Text = (string)email;
                    Pass.Text = (string)pass;
                    SoftNum.Text = (string)num;
                }
            }

        }
        #region 用户信息记录機制

        /// <summary>
        /// Unchecking the box does not remove an account.txt that was written earlier.
        /// </summary>
        private void SaveKeys(object sender, RoutedEventArgs e)
        {
            if (this.SaveKeyBox.IsChecked == true)
            {
                SaveUserInfo();
            }
        }
        //存放用戶登錄賬戶密碼和軟件序列號到指定Path
        void SaveUserInfo()
        {
            string username = Email.Text;
            string password = Pass.Text;
            string num = SoftNum.Text;

            string root = Directory.GetCurrentDirectory();
            string[] user = { username, password, num };
            // This StreamWriter constructor overwrites the file, writing one value per line in the
            // order InitUserData reads them back.
            using (StreamWriter sw = new StreamWriter(root + "/account.txt"))
            {
                foreach (string item in user)
                { sw.WriteLine(item); }

            }

        }
      
        /// <summary>
        /// 加密数据
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string EncryptString(string source)
        {
            // Null or empty input is returned unchanged rather than encrypted.
            if (source == string.Empty || source == null)

                return source;
            Encoding utf8 = new UTF8Encoding();
            // TransformFinalBlock pads to the 8-byte DES block, so a 5-byte input gives 8 cipher
            // bytes, which is 12 Base64 characters.
            ICryptoTransform encryptTransform = new DESCryptoServiceProvider().CreateEncryptor(utf8.GetBytes(key), iv);
            byte[] input = utf8.GetBytes(source);
            return Convert.ToBase64String(encryptTransform.TransformFinalBlock(input, 0, input.Length));
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string DecryptString(string source)
        {
            Encoding utf8 = new UTF8Encoding();
            ICryptoTransform decryptTransform = new DESCryptoServiceProvider().CreateDecryptor(utf8.GetBytes(key), iv);
            // Null input throws ArgumentNullException and malformed Base64 throws FormatException;
            // neither is caught here.
            byte[] input = Convert.FromBase64String(source);
            byte[] output = decryptTransform.TransformFinalBlock(input, 0, input.Length);
            return utf8.GetString(output);
        }
        #endregion
        private void FoundPassDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("找回功能暂未开放，请联系客服MM解决!");

        }

        private void RegisterDown(object sender, MouseButtonEventArgs e)
        {
            new RegisterFrom().Show();
            this.Close();
        }

        private void GetBlackNumDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("请关注微信公众号 “软件速递”，回复“暗号”获取! 公众号将用于第一时间更新软件最新信息!");
        }

        private void LoginEvent(object sender, RoutedEventArgs e)
        {
            string email = Email.Text;
            string password = Pass.Text;
            // The serial must match this literal exactly (ordinal, case-sensitive); otherwise no
            // request is sent.
            if (!SoftNum.Text.Equals("1111"))
            {
                MessageBox.Show("请输入正确的软件暗号!可关注软件速递公众号回复暗号获取");
                return;
            }
            // Login shows its own message on failure, so nothing more is needed when it returns
            // false.
            if (Login(new Dictionary<string, string>() { { "username", email }, { "password", password } }))
            { 
                new IndexFrame(email, password).Show();
                Close();
            }
        }
        #region Http验证机制
        public static bool Login(Dictionary<string, string> dic)
        {
            string url = AllaVelConstants.SERVER_URL + "/login";

            try
            {
                string response = DogWindow.Post(url, dic);
                JObject json = JObject.Parse(response);
                // A missing field makes the indexer return null, and ToString then throws; the
                // catch below reports that as an unknown error.
                string code = json["code"].ToString();
                string message = json["message"].ToString();
                string result = json["result"].ToString();
                // The token is stored whenever result is non-empty, even if code is not 200.
                if (!string.IsNullOrEmpty(result))
                {
                    AllaVelConstants.APP_TOKEN = result;
                }
                // Compared as text; a numeric 200 in the JSON also prints as "200".
                if (code.Equals("200"))
                {
                    return true;
                }
                else
                {
                    MessageBox.Show(message);
                    return false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + (" 发生未知错误,请联系管理员解决!"));
                return false;
            }
        }
        #endregion

        private void LastStepEvent(object sender, MouseButtonEventArgs e)
        {
            new PreLoginForm().Show();
            this.Close();
        }
    }
}
