// A stand-in for Net.Codecrete.QrCodeGenerator's QrCode (no registry serves it here), with only
// the members that the code calls: EncodeText, Ecc and ToBitmap. The encoding is handed on to the
// QRCoder package; the bitmap is drawn here from QRCoder's module matrix.
using System.Drawing;
using QRCoder;

namespace Net.Codecrete.QrCodeGenerator
{
    public class QrCode
    {
        public enum Ecc { Low, Medium, Quartile, High }

        // QRCoder's matrix carries a 4-module quiet zone on each side.
        private const int QuietZone = 4;
        private readonly QRCodeData mData;

        private QrCode(QRCodeData data)
        {
            mData = data;
        }

        /// <summary>
        /// Size of the code in modules, without border.
        /// </summary>
        public int Size
        {
            get { return mData.ModuleMatrix.Count - 2 * QuietZone; }
        }

        public bool GetModule(int x, int y)
        {
            return mData.ModuleMatrix[y + QuietZone][x + QuietZone];
        }

        public static QrCode EncodeText(string text, Ecc ecl)
        {
            QRCodeGenerator.ECCLevel level = ecl == Ecc.Low ? QRCodeGenerator.ECCLevel.L
                : ecl == Ecc.Medium ? QRCodeGenerator.ECCLevel.M
                : ecl == Ecc.Quartile ? QRCodeGenerator.ECCLevel.Q : QRCodeGenerator.ECCLevel.H;
            using (QRCodeGenerator generator = new QRCodeGenerator())
                return new QrCode(generator.CreateQrCode(text, level));
        }

        /// <summary>
        /// Black modules on white, scale pixels per module, with a white border of border modules.
        /// </summary>
        public Bitmap ToBitmap(int scale, int border)
        {
            int side = (Size + 2 * border) * scale;
            Bitmap bitmap = new Bitmap(side, side);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int y = 0; y < Size; y++)
                    for (int x = 0; x < Size; x++)
                        if (GetModule(x, y))
                            g.FillRectangle(Brushes.Black, (x + border) * scale, (y + border) * scale, scale, scale);
            }
            return bitmap;
        }
    }
}
