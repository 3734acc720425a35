/*
 * A Frame subclass that exposes shadow, corner, click-colour, command and click-callback settings
 * as write-only properties whose setters ignore the value. The constructor and the three click
 * handlers have empty bodies. CKScrollBar and CKSelector derive from it, so anything they set
 * through these members is dropped the same way.
 */
namespace BelviLix
{
    public class CKFrame : Frame
    {
        public bool EnablePlatformBackgroundDrawing
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Thickness ShadowOffset
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public float ShadowOpacity
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color ShadowColor
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public float ShadowRadius
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public Color BackgroundColorClick
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        /// <summary>
        /// The property has the same name as its type, Command; C# resolves each use of that name
        /// by context.
        /// </summary>
        public Command Command
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public CornerModeType CornerMode
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        /// <summary>
        /// OnClickBegin, OnClickEnd and OnClickCanceled are properties of delegate type, not
        /// events. Callers assign them with =, and because there is no getter, += on them does not
        /// compile.
        /// </summary>
        public EventHandler OnClickBegin
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public EventHandler OnClickEnd
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public EventHandler OnClickCanceled
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public bool IsClicked
        {
#pragma warning disable S1144, AV1311
            set { }
#pragma warning restore S1144, AV1311
        }

        public CKFrame()
        {
        }

        private void ClickBegin_Handler(object sender, EventArgs e)
        {
        }

        private void ClickCanceled_Handler(object sender, EventArgs e)
        {
        }

        private void ClickEnd_Handler(object sender, EventArgs a)
        {
        }
    }
}
