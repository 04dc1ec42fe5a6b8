/*
 * Passes each message to MW_Log.LoggerHelper.Info, labelled "ApplicationLog", with a null third
 * argument.
 */
namespace SystemFramework
{
    public class ApplicationLog
    {
        public ApplicationLog(string name)
        {
        }

        public static void WriteLog(string msg)
        {
            MW_Log.LoggerHelper.Info("ApplicationLog", msg, null);
        }
    }
}
