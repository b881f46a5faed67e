// Stand-in for Gma.QrCodeNet (not served by any registry here): the encoder and renderer calls the site makes.
// The encoding is handed to QRCoder; the matrix is drawn with System.Drawing.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using QRCoder;

namespace Gma.QrCodeNet.Encoding
{
    public enum ErrorCorrectionLevel { L, M, Q, H }

    /// <summary>The modules of a QR code, without quiet zone; true is dark.</summary>
    public class BitMatrix
    {
        private readonly bool[,] _modules;
        public BitMatrix(bool[,] modules) { _modules = modules; }
        public int Width { get { return _modules.GetLength(0); } }
        public bool this[int x, int y] { get { return _modules[x, y]; } }
    }

    public class QrCode
    {
        public BitMatrix Matrix { get; set; }
    }

    public class QrEncoder
    {
        private readonly ErrorCorrectionLevel _level;
        public QrEncoder(ErrorCorrectionLevel level) { _level = level; }

        public bool TryEncode(string content, out QrCode qrCode)
        {
            qrCode = new QrCode();
            if (string.IsNullOrEmpty(content)) return false;
            using (var generator = new QRCodeGenerator())
            {
                var data = generator.CreateQrCode(content, (QRCodeGenerator.ECCLevel)_level);
                // QRCoder's matrix carries a 4-module quiet zone on each side
                int size = data.ModuleMatrix.Count - 8;
                var modules = new bool[size, size];
                for (int y = 0; y < size; y++)
                    for (int x = 0; x < size; x++)
                        modules[x, y] = data.ModuleMatrix[y + 4][x + 4];
                qrCode.Matrix = new BitMatrix(modules);
            }
            return true;
        }
    }
}

namespace Gma.QrCodeNet.Encoding.Windows.Render
{
    public enum QuietZoneModules { Zero = 0, Two = 2, Four = 4 }

    public class FixedModuleSize
    {
        public FixedModuleSize(int moduleSize, QuietZoneModules quietZone)
        {
            ModuleSize = moduleSize;
            QuietZone = (int)quietZone;
        }
        public int ModuleSize { get; private set; }
        public int QuietZone { get; private set; }
    }

    public class GraphicsRenderer
    {
        private readonly FixedModuleSize _size;
        public GraphicsRenderer(FixedModuleSize size) { _size = size; }

        public void WriteToStream(BitMatrix matrix, ImageFormat format, Stream stream)
        {
            int pixels = (matrix.Width + 2 * _size.QuietZone) * _size.ModuleSize;
            using (var bitmap = new Bitmap(pixels, pixels))
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                for (int y = 0; y < matrix.Width; y++)
                    for (int x = 0; x < matrix.Width; x++)
                        if (matrix[x, y])
                            g.FillRectangle(Brushes.Black, (x + _size.QuietZone) * _size.ModuleSize, (y + _size.QuietZone) * _size.ModuleSize, _size.ModuleSize, _size.ModuleSize);
                bitmap.Save(stream, format);
            }
        }
    }
}
