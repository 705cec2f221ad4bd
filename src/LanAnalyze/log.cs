namespace LanAnalyze
{
    class Log
    {
        public static void ErrorLog(params object[] message)
        {
        }

        public static void InfoLog(params object[] message)
        {
        }
    }
}
