/*
 * Turns a string of up to 1023 characters into a black-on-white QR bitmap with QRCoder at
 * error-correction level L; longer input throws ArgumentOutOfRangeException before any encoding.
 */
using QRCoder;
using System.Drawing;

namespace PCComm.QrGenerator
{
    public static class QrGenerator
    {
        public static Bitmap RenderQRCode(string code)
        {
            if (code.Length > 1023)
            {
                throw new System.ArgumentOutOfRangeException("code", "1023 chars exceeded");
            }

            Bitmap bitmap;

            QRCodeGenerator.ECCLevel eccLevel = QRCodeGenerator.ECCLevel.L;//M,Q,H 

            using (QRCodeGenerator qrGenerator = new QRCodeGenerator())
            {
                using (QRCodeData qrCode = qrGenerator.CreateQrCode(code, eccLevel, false, false))
                {
                    using (QRCode qrCodeImage = new QRCode(qrCode))
                    {

                        // Each module is 20 pixels and no icon is drawn, and the final false
                        // leaves out the quiet-zone border; the returned bitmap outlives the
                        // disposed generator objects and belongs to the caller.
                        bitmap = qrCodeImage.GetGraphic(20, Color.Black, Color.White, null, 15, 0, false);

                    }
                }
            }

            return bitmap;
        }
    }
}
