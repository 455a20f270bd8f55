using System.IO;

namespace Cyleno.Backup.Common
{
    public static class StreamExtensions
    {
        /// <summary>Reads exactly count bytes; fails when the stream ends first.</summary>
        public static void EnsureRead(this Stream stream, byte[] buffer, int offset, int count)
        {
            // With count 0 nothing is read.
            while (count > 0)
            {
                int read = stream.Read(buffer, offset, count);
                // Read may return fewer bytes than asked. Zero means the stream ended, so the loop
                // could never finish.
                if (read <= 0)
                    throw new EndOfStreamException();
                offset += read;
                count -= read;
            }
        }
    }
}
