/*
 * Entry window where a guest supplies their own keys before reaching the main window, with a link
 * to the VIP login. The three text boxes can be saved to config.txt in the current directory, one
 * value per line in the order app key, app secret, api key. They are reloaded from that file when
 * the window opens. Entering the software copies the boxes into static fields that other windows
 * read, then opens IndexFrame with no username, which leaves it in guest mode.
 */
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using System.Collections;

namespace LanAnalyze
{
    public partial class PreLoginForm : Window
    {
        /// <summary>
        /// Static so that windows opened later can read the keys typed here; they stay empty until
        /// EnterSoft succeeds.
        /// </summary>
        public static string APP_KEY = "";
        public static string APP_SECRET = "";
        /// <summary>
        /// Read by SmartReplyWindow as its fallback key when no server token is set.
        /// </summary>
        public static string API_KEY = "";

        public PreLoginForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes into the text boxes that call
            // creates.
            InitUserData();
        }

        /// <summary>
        /// 是否保存用户输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Saving happens only on the checked transition; unchecking leaves any earlier
            // config.txt in place, and edits made after checking are not saved unless the box is
            // checked again.
            if (checkBox.IsChecked == true)
            {
                // 保存
                SaveUserInfo();
            }
        }

        /// <summary>
        /// 点击进入软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EnterSoft(object sender,RoutedEventArgs e)
        {
            string appKey = AppKey.Text;
            string appSecret = AppSecret.Text;
            string apiKey = ApiKey.Text;
            // All three values are required; if any is empty the window stays open and no static
            // field changes.
            if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret) || string.IsNullOrEmpty(apiKey))
            {
                MessageBox.Show("请输入百度Ai自然语言处理AppKey，AppSecret和图灵ApiKey!");
                return;
            }
            APP_KEY = appKey;
            APP_SECRET = appSecret;
            API_KEY = apiKey;

            // An empty username and password make IndexFrame skip the VIP check and show the guest
            // title.
            IndexFrame indexFrame = new IndexFrame("", "");
            indexFrame.Show();
            this.Close();
            return;
        }


        /// <summary>
        /// 保存用户输入
        /// </summary>
        private void SaveUserInfo()
        {
            string appKey = this.AppKey.Text;
            string appSecret = this.AppSecret.Text;
            string apiKey = this.ApiKey.Text;

            string currentDirectory = Directory.GetCurrentDirectory();
            string[] keys = { appKey ,appSecret ,apiKey };

            // Constructing a StreamWriter from a path overwrites the file, so each save replaces
            // all three lines; the line order must match what InitUserData and getUserData read
            // back.
            using (StreamWriter sw = new StreamWriter(currentDirectory + @"/config.txt"))
            {
                foreach (string s in keys)
                {
                    //将数组中的内容每行写入文件中
                    sw.WriteLine(s);
                }
            }
        }

        /// <summary>
        /// 初始化用户输入
        /// </summary>
        private void InitUserData()
        {
            string currentDirectory = Directory.GetCurrentDirectory();
            string path = currentDirectory + @"/config.txt";
            if (File.Exists(path))
            {
                string str = "";
                int lineIndex = 1;
                // Keys are line numbers starting at 1, so the sorted order is file order and
                // GetByIndex(0) is the first line.
                SortedList sortedList = new SortedList();
                using (StreamReader sr = new StreamReader(path))
                {
                    while ((str = sr.ReadLine()) != null)
                    {
                        sortedList.Add(lineIndex, str);
                        lineIndex++;
                    }
                }
                // A file with fewer than three lines is ignored; lines after the third are read
                // but not used.
                if (sortedList.Count >= 3)
                {
                    AppKey.Text = (string)sortedList.GetByIndex(0);
                    AppSecret.Text = (string)sortedList.GetByIndex(1);
                    ApiKey.Text = (string)sortedList.GetByIndex(2);
                }
            }
        }

        /// <summary>
        /// Returns every line of config.txt in file order, or an empty list when the file is
        /// absent; unlike InitUserData it does not require three lines.
        /// </summary>
        public static ArrayList getUserData()
        {
            ArrayList configArray = new ArrayList();

            string currentDirectory = Directory.GetCurrentDirectory();
            string path = currentDirectory + @"/config.txt";
            if (File.Exists(path))
            {
                string str = "";
                using (StreamReader sr = new StreamReader(path))
                {
                    while ((str = sr.ReadLine()) != null)
                    {
                        configArray.Add(str);
                    }
                }
            }
            return configArray;
        }

        /// <summary>
        /// 鼠标停止界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FreeMouseEnter(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FreeMouseDown(object sender, MouseButtonEventArgs e)
        {
            // 跳转登录页面
            VipLoginFrom loginFrom = new VipLoginFrom();
            // The login window is shown before this one closes, so a window stays open between the
            // two.
            loginFrom.Show();
            // 关闭此窗口
            this.Close();
        }

        /// <summary>
        /// 鼠标离开界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FreeMouseOut(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// 使用指南
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UseGuideDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("游客登录：将自己申请的密码填上即可使用游客权限。VIP登录：点击免密钥登录，注册并购买卡密，即可使用所有VIP特权! 详细可加qq群询问：123456789");
        }
    }
}
