// Stand-in for the outside WUP library: writes values in the TARS encoding that the stat server
// reads. Only what the metric classes and WupHelper call is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Wup
{
    /// <summary>
    /// A protocol struct that writes its own fields, tagged from 0 in declaration order.
    /// </summary>
    public abstract class TarsStruct
    {
        public abstract void WriteTo(TarsWriter writer);
    }

    public class TarsWriter
    {
        private readonly MemoryStream _stream = new MemoryStream();

        public byte[] ToArray()
        {
            return _stream.ToArray();
        }

        private void WriteHead(int tag, int type)
        {
            if (tag < 15)
            {
                _stream.WriteByte((byte)(tag << 4 | type));
            }
            else
            {
                _stream.WriteByte((byte)(0xF0 | type));
                _stream.WriteByte((byte)tag);
            }
        }

        private void WriteBigEndian(long value, int size)
        {
            for (int shift = (size - 1) * 8; shift >= 0; shift -= 8)
            {
                _stream.WriteByte((byte)(value >> shift));
            }
        }

        /// <summary>
        /// An integer takes the smallest type that holds it; 0 is a head alone.
        /// </summary>
        public void Write(long value, int tag)
        {
            if (value == 0)
            {
                WriteHead(tag, 12);
            }
            else if (value >= sbyte.MinValue && value <= sbyte.MaxValue)
            {
                WriteHead(tag, 0);
                WriteBigEndian(value, 1);
            }
            else if (value >= short.MinValue && value <= short.MaxValue)
            {
                WriteHead(tag, 1);
                WriteBigEndian(value, 2);
            }
            else if (value >= int.MinValue && value <= int.MaxValue)
            {
                WriteHead(tag, 2);
                WriteBigEndian(value, 4);
            }
            else
            {
                WriteHead(tag, 3);
                WriteBigEndian(value, 8);
            }
        }

        public void Write(double value, int tag)
        {
            WriteHead(tag, 5);
            WriteBigEndian(BitConverter.DoubleToInt64Bits(value), 8);
        }

        /// <summary>
        /// UTF-8, with a 1-byte length up to 255 bytes and a 4-byte length past that. Null is
        /// written as an empty string.
        /// </summary>
        public void Write(string value, int tag)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            if (bytes.Length <= byte.MaxValue)
            {
                WriteHead(tag, 6);
                WriteBigEndian(bytes.Length, 1);
            }
            else
            {
                WriteHead(tag, 7);
                WriteBigEndian(bytes.Length, 4);
            }
            _stream.Write(bytes, 0, bytes.Length);
        }

        public void Write(byte[] value, int tag)
        {
            WriteHead(tag, 13);
            WriteHead(0, 0);
            Write(value.Length, 0);
            _stream.Write(value, 0, value.Length);
        }

        public void Write(TarsStruct value, int tag)
        {
            WriteHead(tag, 10);
            value.WriteTo(this);
            WriteHead(0, 11);
        }

        public void Write<T>(List<T> value, int tag) where T : TarsStruct
        {
            WriteHead(tag, 9);
            Write(value.Count, 0);
            foreach (T item in value)
            {
                Write(item, 0);
            }
        }

        public void Write(Dictionary<string, string> value, int tag)
        {
            WriteHead(tag, 8);
            Write(value.Count, 0);
            foreach (var pair in value)
            {
                Write(pair.Key, 0);
                Write(pair.Value, 1);
            }
        }

        public void Write(Dictionary<string, byte[]> value, int tag)
        {
            WriteHead(tag, 8);
            Write(value.Count, 0);
            foreach (var pair in value)
            {
                Write(pair.Key, 0);
                Write(pair.Value, 1);
            }
        }
    }
}
