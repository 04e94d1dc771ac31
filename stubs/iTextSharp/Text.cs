// Stand-in for the iTextSharp.text namespace as PDFHelper calls it (the API of a later iTextSharp than
// any registry serves): each type wraps its namesake in iTextSharp.LGPLv2.Core, which does the work.
extern alias lgpl;
using System;
using L = lgpl::iTextSharp.text;

namespace iTextSharp.text
{
    /// <summary>What a document or a paragraph can hold.</summary>
    public interface IElement
    {
    }

    internal interface IWrapper
    {
        L.IElement Real { get; }
    }

    internal static class Wrapped
    {
        /// <summary>
        /// The cast to IWrapper means an IElement declared outside this file throws
        /// InvalidCastException here, whereas iTextSharp's Document and Paragraph accept any
        /// IElement.
        /// </summary>
        internal static L.IElement Of(IElement element)
        {
            return ((IWrapper)element).Real;
        }
    }

    public static class Element
    {
        public const int ALIGN_LEFT = L.Element.ALIGN_LEFT;
        public const int ALIGN_CENTER = L.Element.ALIGN_CENTER;
    }

    /// <summary>
    /// This only wraps a library rectangle: there is no public constructor from coordinates as
    /// iTextSharp's Rectangle has, and Width is the only size exposed.
    /// </summary>
    public class Rectangle
    {
        public const int NO_BORDER = L.Rectangle.NO_BORDER;

        internal readonly L.Rectangle Real;

        internal Rectangle(L.Rectangle real)
        {
            Real = real;
        }

        public float Width { get { return Real.Width; } }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(L.PageSize.A4);
    }

    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(L.BaseColor.Black);
        public static readonly BaseColor BLUE = new BaseColor(L.BaseColor.Blue);
        public static readonly BaseColor WHITE = new BaseColor(L.BaseColor.White);

        internal readonly L.BaseColor Real;

        private BaseColor(L.BaseColor real)
        {
            Real = real;
        }

        public BaseColor(int red, int green, int blue)
        {
            Real = new L.BaseColor(red, green, blue);
        }
    }

    public class Font
    {
        public const int NORMAL = L.Font.NORMAL;
        public const int BOLD = L.Font.BOLD;

        internal readonly L.Font Real;

        public Font(pdf.BaseFont baseFont, float size, int style, BaseColor color)
        {
            Real = new L.Font(baseFont.Real, size, style, color.Real);
        }
    }

    public class Phrase : IElement, IWrapper
    {
        internal readonly L.Phrase Real;

        public Phrase(string text, Font font)
        {
            Real = new L.Phrase(text, font.Real);
        }

        L.IElement IWrapper.Real { get { return Real; } }
    }

    public class Paragraph : IElement, IWrapper
    {
        private readonly L.Paragraph real;

        public Paragraph()
        {
            real = new L.Paragraph();
        }

        public Paragraph(string text, Font font)
        {
            real = new L.Paragraph(text, font.Real);
        }

        public int Alignment { get { return real.Alignment; } set { real.Alignment = value; } }
        public float SpacingAfter { get { return real.SpacingAfter; } set { real.SpacingAfter = value; } }
        public float IndentationLeft { get { return real.IndentationLeft; } set { real.IndentationLeft = value; } }

        /// <summary>Leading = fixed + multiplied times the font size.</summary>
        public void SetLeading(float fixedLeading, float multipliedLeading)
        {
            real.SetLeading(fixedLeading, multipliedLeading);
        }

        public bool Add(IElement element)
        {
            return real.Add(Wrapped.Of(element));
        }

        L.IElement IWrapper.Real { get { return real; } }
    }

    public class Image : IElement, IWrapper
    {
        private readonly L.Image real;

        private Image(L.Image real)
        {
            this.real = real;
        }

        /// <summary>Reads a PNG, JPEG, GIF, BMP, TIFF or WMF file.</summary>
        public static Image GetInstance(string fileName)
        {
            return new Image(L.Image.GetInstance(fileName));
        }

        public float PlainWidth { get { return real.PlainWidth; } }
        public float PlainHeight { get { return real.PlainHeight; } }
        public int Alignment { get { return real.Alignment; } set { real.Alignment = value; } }
        public float SpacingAfter { get { return real.SpacingAfter; } set { real.SpacingAfter = value; } }

        /// <summary>
        /// Kept for the callers: the wrapped library has no such switch, and an image that
        /// ScaleToFit has fitted to the line width never overflows the line.
        /// </summary>
        public bool ScaleToFitLineWhenOverflow { get; set; }

        public void ScaleToFit(float fitWidth, float fitHeight)
        {
            real.ScaleToFit(fitWidth, fitHeight);
        }

        public int Border { get { return real.Border; } set { real.Border = value; } }

        /// <summary>Tells whether the image's border holds the given side(s).</summary>
        public bool HasBorder(int type)
        {
            return real.HasBorder(type);
        }

        L.IElement IWrapper.Real { get { return real; } }
    }

    /// <summary>
    /// Unlike iTextSharp's Document, this one does not implement IDisposable, so it cannot be used
    /// in a using statement and Close must be called directly.
    /// </summary>
    public class Document
    {
        internal readonly L.Document Real;

        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            Real = new L.Document(pageSize.Real, marginLeft, marginRight, marginTop, marginBottom);
        }

        public bool AddTitle(string title) { return Real.AddTitle(title); }
        public bool AddSubject(string subject) { return Real.AddSubject(subject); }
        public bool AddAuthor(string author) { return Real.AddAuthor(author); }
        public void Open() { Real.Open(); }
        public bool NewPage() { return Real.NewPage(); }
        public void Close() { Real.Close(); }

        public bool Add(IElement element)
        {
            return Real.Add(Wrapped.Of(element));
        }
    }
}
