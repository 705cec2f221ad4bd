using System;
using System.Threading.Tasks;
using MachineServer;

namespace HttpSender
{
    /// <summary>
    /// 同步HTTP请求, 供窗口的点击事件调用
    /// </summary>
    public static class Sender
    {
        static Sender()
        {
            HttpHelper.InitializeClient();
        }

        /// <summary>
        /// Http Get请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <returns>请求结果, 失败时为空字符串</returns>
        public static string Get(string url)
        {
            return Send(() => HttpHelper.GetAsync(url));
        }

        /// <summary>
        /// Http Post请求, 以json提交
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="json">json大对象</param>
        /// <returns>请求结果, 失败时为空字符串</returns>
        public static string Post(string url, string json)
        {
            return Send(() => HttpHelper.PostAsync(url, json));
        }

        /// <summary>
        /// 在线程池中等待请求完成, 避免UI线程的同步上下文死锁
        /// </summary>
        private static string Send(Func<Task<string>> request)
        {
            try
            {
                return Task.Run(request).GetAwaiter().GetResult();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
