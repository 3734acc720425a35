using Foundation;

namespace IxnoVo
{
    /// <summary>
    /// The object a custom-UI or card-reader notification carries (NSNotification.Object): the
    /// posted payload under UserInfo.
    /// </summary>
    public class NotificationEventArgs : NSObject
    {
        public ProcessedNotificationEventArgs UserInfo { get; set; }
    }

    /// <summary>The payload of a notification: the scanned device, the scan's devices, or the reader callback.</summary>
    public class ProcessedNotificationEventArgs : NSObject
    {
        public ProcessedNotificationEventArgs(NSObject payload) => Payload = payload;

        public NSObject Payload { get; }
    }
}
