/*
 * Holds three settable strings for login data, with no defaults or validation applied.
 */
namespace LanAnalyze
{
    class LoginVo
    {
        public string username
        {
            get;
            set;
        }
        public string password
        {
            get;
            set;
        }
        public string cardPass
        {
            get;
            set;
        }
    }
}
