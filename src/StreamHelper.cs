/*
 * Converts between Base64 text and streams, and reads the pixel size from a PNG header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ClassHelper
{
    public class StreamHelper
    {
        public static Stream Base64ToStream(string base64) => new MemoryStream(Convert.FromBase64String(base64));

        public static string StreamToBase64(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                // Rewinds first, so the whole stream is encoded whatever its position; the stream
                // must therefore be seekable.
                stream.Position = 0;
                stream.CopyTo(memory);
                memory.Flush();
                return Convert.ToBase64String(memory.ToArray());
            }
        }

        public static bool GetSizeImagePng(Stream imageStream, out int[] size)
        {
            size = null;
            if (imageStream == null)
                return false;
            int width = 0, height = 0;
            imageStream.Position = 0;
            // Offset 16 skips the 8-byte PNG signature and the IHDR chunk's 4-byte length and
            // 4-byte type, landing on the width, which is followed by the height.
            imageStream.Seek(16, SeekOrigin.Begin);
            width = ReadBigEndianInt32(imageStream);
            height = ReadBigEndianInt32(imageStream);
            size = new int[] { width, height };
            // Returns true for any non-null stream; the bytes are not checked to be a PNG.
            return true;
        }

        private static int ReadBigEndianInt32(Stream stream)
        {
            var bytes = new byte[4];
            stream.Read(bytes, 0, bytes.Length);
            // PNG stores integers big-endian, so the bytes 00 00 01 F4 give 500.
            return (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
        }
    }
}
