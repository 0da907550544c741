namespace GALBEVIK.LORVORIX.Protocol.Utilities
{
    /// <summary>
    /// Table-driven CRC, with the members that Hash.GetCrc16 calls: CRC-16 (polynomial 0x8005,
    /// reflected in and out, initial value 0, no final xor).
    /// </summary>
    public class CRCTool
    {
        public enum CRCCode { CRC16 }

        private ulong[] crctab;

        public void Init(CRCCode code)
        {
            crctab = new ulong[256];
            for (ulong i = 0; i < 256; i++)
            {
                ulong crc = i;
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                crctab[i] = crc;
            }
        }

        public ulong crctablefast(byte[] p)
        {
            ulong crc = 0;
            foreach (byte b in p)
                crc = (crc >> 8) ^ crctab[(crc ^ b) & 0xff];
            return crc;
        }
    }
}
