using Foundation;

namespace IxnoVo
{
    /// <summary>The object of a notification the SDK posts to the host app: its payload in UserInfo.</summary>
    public class NotificationEventArgs : NSObject
    {
        public ProcessedNotificationEventArgs UserInfo { get; set; }
    }

    /// <summary>A notification's payload: the response or callback event delivered.</summary>
    public class ProcessedNotificationEventArgs : NSObject
    {
        public ProcessedNotificationEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
