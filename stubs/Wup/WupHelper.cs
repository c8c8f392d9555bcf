// Stand-in for the outside WUP library: builds the TARS request packet (version 3) that carries
// one request struct to a servant's function.
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Threading;

namespace Wup
{
    public static class WupHelper
    {
        /// <summary>
        /// The key under which the request struct stands in the packet's buffer map.
        /// </summary>
        private const string RequestKey = "req";

        private static int _requestId;

        /// <summary>
        /// The packet's fields from tag 1, prefixed by the total length, these 4 bytes included.
        /// </summary>
        public static byte[] MakeupPacket<T>(T request, string servantName, string funcName) where T : TarsStruct
        {
            var body = new TarsWriter();
            body.Write(request, 0);
            var buffer = new TarsWriter();
            buffer.Write(new Dictionary<string, byte[]> { { RequestKey, body.ToArray() } }, 0);

            var packet = new TarsWriter();
            packet.Write(3, 1);     // iVersion
            packet.Write(0, 2);     // cPacketType
            packet.Write(0, 3);     // iMessageType
            packet.Write(Interlocked.Increment(ref _requestId), 4);
            packet.Write(servantName, 5);
            packet.Write(funcName, 6);
            packet.Write(buffer.ToArray(), 7);
            packet.Write(0, 8);     // iTimeout
            packet.Write(new Dictionary<string, string>(), 9);  // context
            packet.Write(new Dictionary<string, string>(), 10); // status

            byte[] bytes = packet.ToArray();
            byte[] result = new byte[bytes.Length + 4];
            BinaryPrimitives.WriteInt32BigEndian(result, result.Length);
            bytes.CopyTo(result, 4);
            return result;
        }
    }
}
