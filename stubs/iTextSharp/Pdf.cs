// Stand-in for the iTextSharp.text.pdf namespace as PDFHelper calls it: each type wraps its namesake in
// iTextSharp.LGPLv2.Core, which does the work.
extern alias lgpl;
using System.IO;
using iTextSharp.text;
using L = lgpl::iTextSharp.text;
using LP = lgpl::iTextSharp.text.pdf;

namespace iTextSharp.text.pdf
{
    public class BaseFont
    {
        public const string IDENTITY_H = LP.BaseFont.IDENTITY_H;

        internal readonly LP.BaseFont Real;

        private BaseFont(LP.BaseFont real)
        {
            Real = real;
        }

        /// <summary>A font file (".ttf", ".otf", or ".ttc,index" for one font of a collection).</summary>
        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            return new BaseFont(LP.BaseFont.CreateFont(name, encoding, embedded));
        }
    }

    public class PdfWriter
    {
        private readonly LP.PdfWriter real;

        private PdfWriter(LP.PdfWriter real)
        {
            this.real = real;
        }

        /// <summary>Writes the document to the stream from Open on; Close closes the stream.</summary>
        public static PdfWriter GetInstance(Document document, Stream os)
        {
            return new PdfWriter(LP.PdfWriter.GetInstance(document.Real, os));
        }
    }

    public class PdfPCell
    {
        internal readonly LP.PdfPCell Real;

        public PdfPCell(Phrase phrase)
        {
            Real = new LP.PdfPCell(phrase.Real);
        }

        public int HorizontalAlignment { get { return Real.HorizontalAlignment; } set { Real.HorizontalAlignment = value; } }

        private BaseColor backgroundColor;
        public BaseColor BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Real.BackgroundColor = value == null ? null : value.Real; }
        }
    }

    public class PdfPTable : IElement, IWrapper
    {
        private readonly LP.PdfPTable real;

        /// <summary>One column a width, relative to the others.</summary>
        public PdfPTable(float[] relativeWidths)
        {
            real = new LP.PdfPTable(relativeWidths);
        }

        public void AddCell(PdfPCell cell)
        {
            real.AddCell(cell.Real);
        }

        public void AddCell(string text)
        {
            real.AddCell(text);
        }

        L.IElement IWrapper.Real { get { return real; } }
    }
}
