/*
 * Writes informational log messages through one shared log4net logger, configured from XML that is
 * watched and reloaded on change. Info puts a category header on its own line before the message.
 */
using System;
using log4net;
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

namespace MW_Log
{
    public class LoggerHelper
    {
        #region 屬性、變數、建構子
      
        private static readonly ILog LogInfo = LogManager.GetLogger("LogInfo");

        #endregion

        #region 日誌訊息寫入
        /// <summary>
        /// 訊息日誌
        /// </summary>
        /// <param name="type">類別</param>
        /// <param name="msg">訊息</param>
        /// <param name="ex">例外</param>
        public static void Info(string type, string msg, Exception ex = null)
        {
            msg = "【类别：" + type + "】\r\n" + "【内容】：" + msg;
            // Passing the exception lets log4net render its details alongside the message.
            if (ex != null)
            {
                LogInfo.Info(msg, ex);
            }
            else
            {
                LogInfo.Info(msg);
            }
        }
        #endregion
    }
}
