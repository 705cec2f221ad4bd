/*
 * Wraps one shared HttpClient for asynchronous GET and POST calls. InitializeClient must run
 * before any request, because the request methods use the HttpClient property directly and a null
 * client makes them throw. Each request method awaits the response and throws HttpRequestException
 * through EnsureSuccessStatusCode on a non-2xx status. Otherwise it returns the body as a string,
 * and the using block disposes the response.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace MachineServer
{
    public static class HttpHelper
    {
        /// <summary>
        /// 静态HTTP请求实例
        /// </summary>
        public static HttpClient HttpClient { get; set; }

        /// <summary>
        /// 初始化HttpClient,确保HttpClient单例
        /// </summary>
        public static void InitializeClient()
        {
            // Repeated calls keep the existing client and only reset the Accept header to exactly
            // application/json.
            if (HttpClient == null)
            {
                HttpClient = new HttpClient();
            }
            HttpClient.DefaultRequestHeaders.Accept.Clear();
            HttpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        /// <summary>
        /// Http Get请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <returns>请求结果</returns>
        public static async Task<string> GetAsync(string url)
        {
            using (var response = await HttpClient.GetAsync(url))
            {
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Http Post请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="json">json大对象</param>
        /// <returns>请求结果</returns>
        public static async Task<string> PostAsync(string url, string json)
        {
            // StringContent encodes the text as UTF-8 and defaults to text/plain, so the content
            // type is replaced with application/json, without a charset parameter.
            var jsonContent = new StringContent(json);
            jsonContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

            using (var response = await HttpClient.PostAsync(url, jsonContent))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Http Post请求
        /// </summary>
        /// <param name="url">请求URL</param>
        /// <param name="content">请求content</param>
        /// <returns>请求结果</returns>
        public static async Task<string> PostAsync(string url, HttpContent content)
        {
            // The caller's content type is always overwritten with
            // application/x-www-form-urlencoded; charset=utf-8, whatever the content actually
            // holds.
            content.Headers.ContentType =
                new MediaTypeHeaderValue("application/x-www-form-urlencoded") { CharSet = "utf-8" };

            using (var response = await HttpClient.PostAsync(url, content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }
    }
}
