/*
 * Plain holder of six public string properties for token and session values, with no validation.
 */
using System;

namespace WpfApp1
{
    class AuthVo
    {
        public String refresh_token { get; set; }
        /// <summary>
        /// Stored as text, so callers must parse it before using it as a number.
        /// </summary>
        public String expires_in { get; set; }
        public String scope { get; set; }
        public String session_key { get; set; }
        public String access_token { get; set; }
        public String session_secret { get; set; }
    }
}
