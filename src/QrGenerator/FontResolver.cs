using PdfSharp.Fonts;
using System;
using System.IO;

namespace PCComm.QrGenerator
{
    /// <summary>
    /// Poza Windows PDFsharp nie zna czcionek systemu: każda rodzina (np. "Verdana") jest brana z DejaVu Sans
    /// (pakiet Debiana fonts-dejavu-core). Pod Windows zostaje wbudowany resolver PDFsharp.
    /// </summary>
    public class FontResolver : IFontResolver
    {
        private const string FontDirectory = "/usr/share/fonts/truetype/dejavu";

        public static void Register()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT && GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new FontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("DejaVuSans" + (isBold && isItalic ? "-BoldOblique" : isBold ? "-Bold" : isItalic ? "-Oblique" : ""));
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(FontDirectory, faceName + ".ttf"));
        }
    }
}
