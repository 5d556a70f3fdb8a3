/*
 * Builds one PDF page by page, each page 200 by 200 points holding a QR bitmap with two bold text
 * lines above it, then writes the file and launches it. The constructor registers the font
 * resolver before any text is drawn. Every AddPage call appends to the same document field, and
 * SaveToFile is meant to come last.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PCComm.QrGenerator
{
    public class PdfGenerator
    {
        private PdfDocument document = new PdfDocument();

        public PdfGenerator()
        {
            FontResolver.Register();

        }

        public void AddPage(Bitmap qrcode, string line1info, string line2info)
        {
                PdfPage page = document.AddPage();
                document.Pages[document.Pages.Count - 1].Width = 200;
                document.Pages[document.Pages.Count - 1].Height = 200;

                XGraphics gfx = XGraphics.FromPdfPage(page);

                MemoryStream ms = new MemoryStream();
                // The bitmap is re-encoded as JPEG into memory so PdfSharp can load it as an
                // XImage; the image then spans x 13 to 183 and y 23 to 193 on the 200-point page.
                qrcode.Save(ms, ImageFormat.Jpeg);

                XImage img = XImage.FromStream(ms);
                gfx.DrawImage(img, 13, 23, 170, 170);

                XFont font = new XFont("Verdana", 10, XFontStyleEx.Bold);
                // Both lines share one rectangle at the top, line1info right-aligned and line2info
                // left-aligned, so long texts can overlap.
                gfx.DrawString(line1info, font, XBrushes.Black, new XRect(13, 7, 170, 30), XStringFormats.TopRight);
                gfx.DrawString(line2info, font, XBrushes.Black, new XRect(13, 7, 170, 30), XStringFormats.TopLeft);
        }

        public void SaveToFile(string path)
        {
            document.Save(path);

            Process.Start(path);
        }
    }
}
