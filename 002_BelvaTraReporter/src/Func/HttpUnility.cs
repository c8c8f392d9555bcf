using System.Net.Http;

namespace BelvaTra.Reporter.Func
{
    public static class HttpUnility
    {
        private static readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// Posts the bytes as the request body and returns once the server has answered.
        /// </summary>
        public static void PacketHttpSend(byte[] data, string url)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(data) })
            using (var response = _client.Send(request))
            {
                response.EnsureSuccessStatusCode();
            }
        }
    }
}
