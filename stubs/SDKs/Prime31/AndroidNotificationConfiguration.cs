// Part of the Prime31 Etcetera stand-in: the settings of one Android local notification.
namespace Prime31
{
    public class AndroidNotificationConfiguration
    {
        public long secondsFromNow;
        public string title;
        public string subtitle;
        public string tickerText;
        public bool sound;
        public bool vibrate;
        public string smallIcon;
        public int color;
        public string groupKey;
        public int requestCode;

        public AndroidNotificationConfiguration(long secondsFromNow, string title, string subtitle, string tickerText)
        {
            this.secondsFromNow = secondsFromNow;
            this.title = title;
            this.subtitle = subtitle;
            this.tickerText = tickerText;
        }
    }
}
