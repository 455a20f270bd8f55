/*
 * Converts RSAParameters to a byte stream and back, as eight length-prefixed byte arrays in a
 * fixed order from Exponent through D. Reading works only if it walks the fields in the same order
 * writing did.
 */
using System.IO;
using System.Security.Cryptography;

namespace Cyleno.EndPoint.Configurator
{
    public static class RSAHelper
    {
        /// <summary>
        /// Matches the 4096-bit key size RsaSessionInitializer passes to RSACryptoServiceProvider.
        /// </summary>
        public const int KeySizeInBits = 4096;

        public static void WriteKeyToStream(Stream stream, ref RSAParameters key)
        {
            // The writer is flushed but never disposed, so the caller's stream stays open for
            // reuse.
            BinaryWriter bw = new BinaryWriter(stream);
            WriteData(bw, key.Exponent);
            WriteData(bw, key.Modulus);
            WriteData(bw, key.P);
            WriteData(bw, key.Q);
            WriteData(bw, key.DP);
            WriteData(bw, key.DQ);
            WriteData(bw, key.InverseQ);
            WriteData(bw, key.D);
            bw.Flush();
        }

        public static void ReadKeyFromStream(Stream stream, ref RSAParameters key)
        {
            BinaryReader br = new BinaryReader (stream) ;
            ReadData (br, out key.Exponent) ;
            ReadData (br, out key.Modulus) ;
            ReadData (br, out key.P) ;
            ReadData (br, out key.Q) ;
            ReadData (br, out key.DP) ;
            ReadData (br, out key.DQ) ;
            ReadData (br, out key.InverseQ) ;
            ReadData (br, out key.D) ;
        }

        private static void WriteData(BinaryWriter bw, byte[] data)
        {
            if ( data != null )
            {
                // A two-byte length prefix comes before each array; checked makes arrays longer
                // than 65535 bytes throw OverflowException rather than wrap.
                bw.Write(checked((ushort)data.Length));
                bw.Write(data);
            }
            else 
            {
                // A null field becomes just the ushort.MaxValue marker with no data bytes, which
                // ReadData turns back into null.
                bw.Write( ushort.MaxValue ) ;
            }
        }

        private static void ReadData (BinaryReader br, out byte[] exponent)
        {
            var length = br.ReadUInt16();
            if ( length != ushort.MaxValue )
                exponent = br.ReadBytes(length);
            else 
                exponent = null;
        }
    }
}
