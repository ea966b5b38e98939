using System.Security.Cryptography;

namespace HyperSync.Lib.Crypto
{
    /// <summary>
    /// CRC-32 as used by zip (polynomial 0xEDB88320). The hash is the four bytes of the CRC,
    /// most significant first, so its hex text reads as the CRC usually does.
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] Table = MakeTable();
        private uint _crc;

        public Crc32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        public override void Initialize()
        {
            _crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            var crc = _crc;
            for (var i = ibStart; i < ibStart + cbSize; i++)
                crc = (crc >> 8) ^ Table[(crc ^ array[i]) & 0xFF];
            _crc = crc;
        }

        protected override byte[] HashFinal()
        {
            var crc = ~_crc;
            return new[] {(byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc};
        }

        private static uint[] MakeTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                var c = n;
                for (var k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                table[n] = c;
            }
            return table;
        }
    }
}
