// Stand-in for the stat server: reads the TARS encoding field by field, each field expected at
// the tag given, as stubs/Wup writes it.
using System;
using System.IO;
using System.Text;

namespace StatServer
{
    public class TarsReader
    {
        private readonly byte[] _data;
        private int _pos;

        public TarsReader(byte[] data, int offset = 0)
        {
            _data = data;
            _pos = offset;
        }

        private int Next()
        {
            if (_pos >= _data.Length)
            {
                throw new InvalidDataException("the data ends early");
            }
            return _data[_pos++];
        }

        private long ReadBigEndian(int size)
        {
            long value = 0;
            for (int i = 0; i < size; i++)
            {
                value = value << 8 | (long)Next();
            }
            // Sign-extends a value shorter than 8 bytes.
            int unused = 64 - 8 * size;
            return value << unused >> unused;
        }

        private int ReadLength(long length)
        {
            if (length < 0 || length > _data.Length - _pos)
            {
                throw new InvalidDataException("a length of " + length + " runs past the data");
            }
            return (int)length;
        }

        /// <summary>
        /// Reads the next field's head and returns its type; the field must stand at this tag.
        /// </summary>
        private int ReadHead(int tag, params int[] types)
        {
            int head = Next();
            int type = head & 0x0F;
            int foundTag = head >> 4 == 15 ? Next() : head >> 4;
            if (foundTag != tag || Array.IndexOf(types, type) < 0)
            {
                throw new InvalidDataException(string.Format("expected tag {0} of type {1}, found tag {2} of type {3}", tag, string.Join("/", types), foundTag, type));
            }
            return type;
        }

        public long ReadInt(int tag)
        {
            int type = ReadHead(tag, 12, 0, 1, 2, 3);
            return type == 12 ? 0 : ReadBigEndian(1 << type);
        }

        public double ReadDouble(int tag)
        {
            return ReadHead(tag, 12, 5) == 12 ? 0 : BitConverter.Int64BitsToDouble(ReadBigEndian(8));
        }

        public string ReadString(int tag)
        {
            int length = ReadLength(ReadHead(tag, 6, 7) == 6 ? ReadBigEndian(1) & 0xFF : ReadBigEndian(4));
            _pos += length;
            return Encoding.UTF8.GetString(_data, _pos - length, length);
        }

        public byte[] ReadBytes(int tag)
        {
            ReadHead(tag, 13);
            ReadHead(0, 0);
            int length = ReadLength(ReadInt(0));
            _pos += length;
            return _data.AsSpan(_pos - length, length).ToArray();
        }

        /// <summary>
        /// Reads a list's head and returns its count; the elements follow at tag 0.
        /// </summary>
        public int ReadListHead(int tag)
        {
            ReadHead(tag, 9);
            return ReadLength(ReadInt(0));
        }

        /// <summary>
        /// Reads a map's head and returns its count; each key follows at tag 0, its value at tag 1.
        /// </summary>
        public int ReadMapHead(int tag)
        {
            ReadHead(tag, 8);
            return ReadLength(ReadInt(0));
        }

        public void ReadStructBegin(int tag)
        {
            ReadHead(tag, 10);
        }

        public void ReadStructEnd()
        {
            ReadHead(0, 11);
        }
    }
}
