// Replacement for Aspose.Cells (a commercial library that cannot be had here): the two encodings of the VBA file format
// ([MS-OVBA]): the compression of the dir and module streams (2.4.1) and the data encryption of the PROJECT stream's
// protection values (2.4.3).
using System;
using System.Collections.Generic;

namespace Aspose.Cells.Vba
{
    internal static class VbaCompression
    {
        /// <summary>Decompresses the compressed container that starts at <paramref name="offset"/>.</summary>
        internal static byte[] Decompress(byte[] data, int offset)
        {
            var output = new List<byte>(data.Length * 2);
            if (offset >= data.Length || data[offset] != 0x01)
            {
                return output.ToArray();
            }
            var position = offset + 1;
            while (position + 2 <= data.Length)
            {
                var header = data[position] | data[position + 1] << 8;
                var chunkEnd = Math.Min(position + (header & 0x0FFF) + 3, data.Length);
                var compressed = (header & 0x8000) != 0;
                position += 2;
                var chunkStart = output.Count;
                if (!compressed)
                {
                    var end = Math.Min(position + 4096, data.Length);
                    for (; position < end; position++)
                    {
                        output.Add(data[position]);
                    }
                    continue;
                }
                while (position < chunkEnd)
                {
                    var flags = data[position++];
                    for (var bit = 0; bit < 8 && position < chunkEnd; bit++)
                    {
                        if ((flags & 1 << bit) == 0)
                        {
                            output.Add(data[position++]);
                            continue;
                        }
                        if (position + 1 >= chunkEnd)
                        {
                            position = chunkEnd;
                            break;
                        }
                        var token = data[position] | data[position + 1] << 8;
                        position += 2;
                        var difference = output.Count - chunkStart;
                        var bitCount = 4;
                        while (1 << bitCount < difference)
                        {
                            bitCount++;
                        }
                        var lengthMask = 0xFFFF >> bitCount;
                        var length = (token & lengthMask) + 3;
                        var copyOffset = (token >> (16 - bitCount)) + 1;
                        var source = output.Count - copyOffset;
                        for (var k = 0; k < length && source + k >= 0; k++)
                        {
                            output.Add(output[source + k]);
                        }
                    }
                }
                position = chunkEnd;
            }
            return output.ToArray();
        }

        /// <summary>Decrypts a PROJECT stream value (hex text) to its data bytes; null when it is not well formed.</summary>
        internal static byte[] Decrypt(string hex)
        {
            if (string.IsNullOrEmpty(hex) || hex.Length % 2 != 0 || hex.Length < 14)
            {
                return null;
            }
            byte[] bytes;
            try
            {
                bytes = Convert.FromHexString(hex);
            }
            catch (FormatException)
            {
                return null;
            }
            var seed = bytes[0];
            var versionEncrypted = bytes[1];
            var keyEncrypted = bytes[2];
            byte unencrypted1 = (byte)(seed ^ keyEncrypted);
            byte encrypted1 = keyEncrypted;
            byte encrypted2 = versionEncrypted;
            var position = 3;

            byte Next()
            {
                var encrypted = bytes[position++];
                var plain = (byte)(encrypted ^ (byte)(encrypted2 + unencrypted1));
                encrypted2 = encrypted1;
                encrypted1 = encrypted;
                unencrypted1 = plain;
                return plain;
            }

            var ignored = (seed & 6) / 2;
            if (position + ignored + 4 > bytes.Length)
            {
                return null;
            }
            for (var i = 0; i < ignored; i++)
            {
                Next();
            }
            var length = Next() | Next() << 8 | Next() << 16 | Next() << 24;
            if (length < 0 || position + length > bytes.Length)
            {
                return null;
            }
            var result = new byte[length];
            for (var i = 0; i < length; i++)
            {
                result[i] = Next();
            }
            return result;
        }
    }
}
