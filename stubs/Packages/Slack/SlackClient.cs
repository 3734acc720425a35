// Stand-in for the Slack webhook client (an outside chat service that can't be reached here): a post
// to a hook is delivered to that hook's channel kept in this process, in the order posted.
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace xSlack
{
    /// <summary>A webhook: the channel the messages posted to it go to.</summary>
    public class SlackHook
    {
        internal readonly ConcurrentQueue<string> Channel = new ConcurrentQueue<string>();
    }

    public static class SlackClient
    {
        public static Task PostMessage(SlackHook hook, string text)
        {
            hook.Channel.Enqueue(text);
            return Task.CompletedTask;
        }
    }
}
