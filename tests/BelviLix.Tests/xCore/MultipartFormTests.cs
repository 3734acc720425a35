using System.Net.Http;
using System.Threading.Tasks;
using BelviLix.Tests.Core;
using xCore;
using Xunit;

namespace BelviLix.Tests.xCoreTests
{
    /// <summary>MultipartForm posts an object as the form field "data" and hands back the server's reply.</summary>
    public class MultipartFormTests
    {
        [Fact]
        public async Task APostedFormGivesTheServersReply()
        {
            var url = ServerStandIn.Url + "mail";

            var reply = await MultipartForm.MultipartFormPost(url, new { note = "hello" });

            using var client = new HttpClient();
            Assert.Equal(await client.GetStringAsync(url), reply);
        }
    }
}
