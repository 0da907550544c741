// Stand-in for ManagedZLib's Decompress reader, with only what GALBEVIK.Communication.Channel's Monicap2CompressionProvider
// calls: it reads a zlib stream (2-byte header, deflate data) and hands the inflating on to
// System.IO.Compression.DeflateStream.
using System.IO;
using System.IO.Compression;

namespace ManagedZLib
{
    public class Decompress : BinaryReader
    {
        public Decompress(Stream input) : base(Inflate(input)) { }

        private static Stream Inflate(Stream input)
        {
            if (input.ReadByte() < 0 || input.ReadByte() < 0)
                throw new InvalidDataException("zlib header missing");
            return new DeflateStream(input, CompressionMode.Decompress);
        }
    }
}
