using System;
using System.IO;
using System.Collections.Generic;

namespace ConfigFile
{
    /// <summary>
    /// Canonical Huffman coding of a byte stream. The encoded stream holds the length of the
    /// data (4 bytes, little endian), the code length of each of the 256 byte values (256 bytes)
    /// and the codes, most significant bit first.
    /// </summary>
    public class Huffman
    {
        private byte[] data;

        public Huffman()
        {
        }

        /// <summary>
        /// Takes a copy of the whole stream, so the stream may be closed before EncodeToStream.
        /// </summary>
        public Huffman(Stream stream)
        {
            data = ReadAll(stream);
        }

        public Stream EncodeToStream()
        {
            byte[] lengths = CodeLengths(data);
            uint[] codes = CanonicalCodes(lengths);
            MemoryStream output = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write(data.Length);
            writer.Write(lengths);
            int acc = 0, bits = 0;
            foreach (byte b in data)
            {
                for (int i = lengths[b] - 1; i >= 0; i--)
                {
                    acc = (acc << 1) | (int)((codes[b] >> i) & 1);
                    if (++bits == 8)
                    {
                        output.WriteByte((byte)acc);
                        acc = bits = 0;
                    }
                }
            }
            if (bits > 0)
                output.WriteByte((byte)(acc << (8 - bits)));
            output.Position = 0;
            return output;
        }

        /// <summary>
        /// A stream that cannot hold a code table and its count of codes (such as a layout a
        /// recording keeps uncompressed) comes back as it is.
        /// </summary>
        public Stream Decode(Stream stream)
        {
            byte[] input = ReadAll(stream);
            int count = input.Length < 260 ? -1 : BitConverter.ToInt32(input, 0);
            if (count < 0 || count > (input.Length - 260) * 8L)
                return new MemoryStream(input);
            byte[] lengths = new byte[256];
            Array.Copy(input, 4, lengths, 0, 256);
            uint[] codes = CanonicalCodes(lengths);
            // code (with its length) -> byte value
            Dictionary<long, byte> table = new Dictionary<long, byte>();
            for (int v = 0; v < 256; v++)
                if (lengths[v] > 0)
                    table[((long)lengths[v] << 32) | codes[v]] = (byte)v;

            MemoryStream output = new MemoryStream(count);
            int pos = 4 + 256, bit = 0, len = 0;
            uint code = 0;
            while (output.Length < count)
            {
                if (pos >= input.Length)
                    throw new InvalidDataException("Huffman stream too short");
                code = (code << 1) | (uint)((input[pos] >> (7 - bit)) & 1);
                len++;
                if (++bit == 8)
                {
                    bit = 0;
                    pos++;
                }
                byte value;
                if (table.TryGetValue(((long)len << 32) | code, out value))
                {
                    output.WriteByte(value);
                    code = 0;
                    len = 0;
                }
                else if (len > 32)
                    throw new InvalidDataException("Invalid Huffman code");
            }
            output.Position = 0;
            return output;
        }

        private static byte[] ReadAll(Stream stream)
        {
            MemoryStream ms = stream as MemoryStream;
            if (ms != null)
                return ms.ToArray();
            MemoryStream copy = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        // code length of each byte value from the byte frequencies; a lone symbol gets length 1
        private static byte[] CodeLengths(byte[] data)
        {
            long[] freq = new long[256];
            foreach (byte b in data)
                freq[b]++;
            byte[] lengths = new byte[256];
            // nodes: weight, and for each leaf its parent; inner nodes follow the 256 leaves
            List<long> weight = new List<long>();
            List<int> parent = new List<int>();
            SortedSet<Tuple<long, int>> queue = new SortedSet<Tuple<long, int>>();
            for (int v = 0; v < 256; v++)
            {
                weight.Add(freq[v]);
                parent.Add(-1);
                if (freq[v] > 0)
                    queue.Add(Tuple.Create(freq[v], v));
            }
            if (queue.Count == 1)
                lengths[queue.Min.Item2] = 1;
            while (queue.Count > 1)
            {
                Tuple<long, int> a = queue.Min;
                queue.Remove(a);
                Tuple<long, int> b = queue.Min;
                queue.Remove(b);
                int node = weight.Count;
                weight.Add(a.Item1 + b.Item1);
                parent.Add(-1);
                parent[a.Item2] = node;
                parent[b.Item2] = node;
                queue.Add(Tuple.Create(a.Item1 + b.Item1, node));
            }
            for (int v = 0; v < 256; v++)
            {
                if (freq[v] == 0 || parent[v] < 0)
                    continue;
                int depth = 0;
                for (int n = v; parent[n] >= 0; n = parent[n])
                    depth++;
                lengths[v] = (byte)depth;
            }
            return lengths;
        }

        // canonical codes: shorter codes first, equal lengths in byte order
        private static uint[] CanonicalCodes(byte[] lengths)
        {
            uint[] codes = new uint[256];
            uint code = 0;
            for (int len = 1; len <= 255; len++)
            {
                for (int v = 0; v < 256; v++)
                {
                    if (lengths[v] == len)
                        codes[v] = code++;
                }
                code <<= 1;
            }
            return codes;
        }
    }
}
