namespace Common
{
    /// <summary>
    /// Log Level for the MessageHelper
    /// </summary>
    public enum Level
    {
        INFO = 0,
        TRACE = 1,
        DEBUG = 2,
        ERROR = 3,
        /// <summary>
        /// NONE has the highest value and is the default for MessageHelper.level.
        /// </summary>
        NONE = 4
    }

    public class MessageHelper
    {
        /// <summary>
        /// Log Level
        /// </summary>
        public static Level level = Level.NONE;
        
        public static void ShowMessage(string message)
        {
            
        }
    }
}
