namespace LogRecord
{
    public class LogRecord
    {
        public enum Type_Log
        {
            Alarm,
        }

        /// <summary>
        /// Writes the entry to the log file under its type, e.g. a failed queued stored procedure
        /// as Alarm.
        /// </summary>
        public static void Insert_Log(Type_Log type, string content)
        {
            MW_Log.LoggerHelper.Info(type.ToString(), content, null);
        }
    }
}
