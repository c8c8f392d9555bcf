// Stand-in for the stat server: decodes the WUP request packet that the Reporter posts and the
// metric sets inside it.
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace StatServer
{
    public class Metric
    {
        public string Servant;
        public string Function;
        public string Name;
        public long Uid;
        public string Ua;
        public string Guid;
        public List<KeyValuePair<string, string>> Dimensions = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, double>> Fields = new List<KeyValuePair<string, double>>();

        public override string ToString()
        {
            return string.Format("{0}/{1} {2} uid={3} ua={4} guid={5} | {6} | {7}", Servant, Function, Name, Uid, Ua, Guid,
                string.Join(" ", Dimensions.Select(d => d.Key + "=" + d.Value)),
                string.Join(" ", Fields.Select(f => f.Key + "=" + f.Value)));
        }
    }

    public static class MetricPacket
    {
        /// <summary>
        /// The length prefix, the request packet (version 3), the map in its buffer and the
        /// MetricDetailSet that each entry holds. Throws InvalidDataException on a body that does
        /// not decode.
        /// </summary>
        public static List<Metric> Decode(byte[] body)
        {
            if (body.Length < 4 || BinaryPrimitives.ReadInt32BigEndian(body) != body.Length)
            {
                throw new InvalidDataException("the length prefix does not match the body");
            }
            var packet = new TarsReader(body, 4);
            long version = packet.ReadInt(1);
            if (version != 3)
            {
                throw new InvalidDataException("packet version " + version + ", not 3");
            }
            packet.ReadInt(2); // cPacketType
            packet.ReadInt(3); // iMessageType
            packet.ReadInt(4); // iRequestId
            string servant = packet.ReadString(5);
            string function = packet.ReadString(6);
            // Decoding stops after the buffer at tag 7: iTimeout, context and status that follow
            // are left unread, where a TARS RequestPacket decoder reads all ten fields; bytes past
            // the buffer are not checked either.
            var buffer = new TarsReader(packet.ReadBytes(7));

            var metrics = new List<Metric>();
            for (int entries = buffer.ReadMapHead(0); entries > 0; entries--)
            {
                buffer.ReadString(0);
                var set = new TarsReader(buffer.ReadBytes(1));
                set.ReadStructBegin(0);
                set.ReadStructBegin(0); // tId
                long uid = set.ReadInt(0);
                string ua = set.ReadString(1);
                string guid = set.ReadString(2);
                set.ReadStructEnd();
                for (int count = set.ReadListHead(1); count > 0; count--)
                {
                    var metric = new Metric { Servant = servant, Function = function, Uid = uid, Ua = ua, Guid = guid };
                    set.ReadStructBegin(0);
                    metric.Name = set.ReadString(0);
                    set.ReadInt(1); // iTS
                    for (int dims = set.ReadListHead(2); dims > 0; dims--)
                    {
                        set.ReadStructBegin(0);
                        metric.Dimensions.Add(new KeyValuePair<string, string>(set.ReadString(0), set.ReadString(1)));
                        set.ReadStructEnd();
                    }
                    for (int fields = set.ReadListHead(3); fields > 0; fields--)
                    {
                        set.ReadStructBegin(0);
                        metric.Fields.Add(new KeyValuePair<string, double>(set.ReadString(0), set.ReadDouble(1)));
                        set.ReadStructEnd();
                    }
                    set.ReadStructEnd();
                    metrics.Add(metric);
                }
                set.ReadStructEnd();
            }
            return metrics;
        }
    }
}
