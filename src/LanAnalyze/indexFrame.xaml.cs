/*
 * Main menu window that settles the user's VIP status once, when it is built, and then opens
 * feature windows on demand. A non-empty username is checked through VipLoginFrom.Login. Success
 * sets the static isVip flag and puts the name in the title; anything else leaves the guest title.
 * Four handlers (emotion, smart reply, dialogue, kidding) open their windows for anyone, while the
 * other eight read isVip and show a refusal message instead when it is false.
 */
using System.Windows;
using System.Collections.Generic;

namespace LanAnalyze
{
    /// <summary>
    /// indexFrame.xaml 的交互逻辑
    /// </summary>
    public partial class IndexFrame : Window
    {
        /// <summary>
        /// Credentials kept from construction; here they serve only the login check and the title.
        /// </summary>
        private string uname;
        private string pass;
        /// <summary>
        /// VIP用户标识
        /// </summary>
        public static bool isVip = false;

        public IndexFrame(string username, string password)
        {
            InitializeComponent();
            this.uname = username;
            this.pass = password;
            // Guests skip the server check entirely, and isVip keeps whatever value it already
            // had.
            if (string.IsNullOrEmpty(username))
            {
                Title = "海王v1.2(游客)";
                return;
            }

            // Packed as a username/password map for VipLoginFrom.Login, whose result decides VIP
            // status.
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("username", uname);
            param.Add("password", pass);
            if (CheckUser(param))
            {
                // The flag is static, so it applies to every window opened afterwards, and this
                // class only ever sets it to true.
                isVip = true;
                Title = "海王v1.2(VIP用户:" + uname + ")";
            }
            else
            {
                Title = "海王v1.2(游客)";
            }
        }

        /// <summary>
        /// 检测是否是vip用户
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private bool CheckUser(Dictionary<string, string> dic)
        {
            // Any exception from the login call is not caught here and would escape the
            // constructor.
            return VipLoginFrom.Login(dic);
        }

        /// <summary>
        /// 打开表情分析窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Emotion(object sender,RoutedEventArgs e)
        {
            // Opens without a VIP check; each click creates a new, separate window.
            EmotionAnalize emotionAnalize = new EmotionAnalize();
            emotionAnalize.Show();
            return;
        }

        /// <summary>
        /// 打开智能回复窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SmartReplyEvent(object sender,RoutedEventArgs e)
        {
            SmartReplyWindow smartReplyWindow = new SmartReplyWindow();
            smartReplyWindow.Show();
        }

        /// <summary>
        /// 打开对话窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DialogueEvent(object sender, RoutedEventArgs e)
        {
            DialogueWindow dialogueWindow = new DialogueWindow();
            dialogueWindow.Show();
        }

        /// <summary>
        /// 打开骂人语录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KiddingEvent(object sender, RoutedEventArgs e)
        {
            KiddingWindow kiddingWindow = new KiddingWindow();
            kiddingWindow.Show();
        }

        /// <summary>
        /// 打开舔人语录窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LickPerson(object sender, RoutedEventArgs e)
        {
            // The flag is read at click time, so a VIP login made when any IndexFrame was built
            // also unlocks this one.
            if (IndexFrame.isVip)
            {
                LickPersonWindow lickPerson = new LickPersonWindow();
                lickPerson.Show();
                return;
            }
            // Non-VIP users get this message and no window; the same check-then-refuse shape
            // repeats in every gated handler below.
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开给对象发消息窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FriendTextEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                FriendTextWindow friendTextWindow = new FriendTextWindow();
                friendTextWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开随机笑话窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JokeEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                JokeWindow jokeWindow = new JokeWindow();
                jokeWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开星座运势窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConstellationEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                ConstellationWindow constellationWindow = new ConstellationWindow();
                constellationWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开星座配对窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PairEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                ConstellationPairWindow constellationPairWindow = new ConstellationPairWindow();
                constellationPairWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开舔狗日记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DogEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                // DogWindow is shown here as a feature window; the same class also supplies the
                // HttpGet and Post helpers used for server requests elsewhere.
                DogWindow dogWindow = new DogWindow();
                dogWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开随机名字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RandomNameEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                RandomNameWindow randomNameWindow = new RandomNameWindow();
                randomNameWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }

        /// <summary>
        /// 打开情话
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoveTextEvent(object sender, RoutedEventArgs e)
        {
            if (IndexFrame.isVip)
            {
                LoveWordWindow loveWordWindow = new LoveWordWindow();
                loveWordWindow.Show();
                return;
            }
            System.Windows.MessageBox.Show("抱歉, 您不是VIP无法使用该权限!");
        }
    }

}
