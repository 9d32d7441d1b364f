/*
 * Forwards log messages, optionally formatted with string.Format, to handlers subscribed to
 * LogEvent.
 */
namespace WallpaperMagica
{
    public class Logger
    {
        public delegate void LogEventHandler(string message);

        public event LogEventHandler LogEvent;

        public void Log(string message)
        {
            // A handler must be subscribed first, because LogEvent is invoked without a null
            // check.
            LogEvent(message);
        }
        public void Log(string message, params object[] args)
        {
            LogEvent(string.Format(message, args));
        }
    }
}
