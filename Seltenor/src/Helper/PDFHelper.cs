/*
 * Builds an A4 PDF report with iTextSharp from values held in static properties: callers set the
 * Print flags, cover texts, report type and content, then call CreateDocument, which opens the
 * file, writes a cover page and then the enabled sections in a fixed order. Each Add method
 * appends elements to an open Document and shares baseFont, so headings and paragraphs use the
 * font loaded from Program.FontPath. Section text comes from string properties, images from file
 * paths and tables from the rows of TableInfo, whose column names must match those each table
 * method reads. Image errors are logged through Program.log instead of thrown.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Seltenor.DB;

namespace Seltenor.Helper
{
    class PDFHelper
    {

        /// <summary>
        /// Picks the profile block and table: TESTPOINT and MODEL each get their own, and any other
        /// value gets neither.
        /// </summary>
        public static ReportType ThisReportType { get; set; }
        /// <summary>
        /// Each flag turns one section of CreateDocument on; all default to false, so an unset flag
        /// leaves its section out.
        /// </summary>
        public static bool PrintSummary { get; set; }
        public static bool PrintTable { get; set; }
        public static bool PrintGraph { get; set; }
        public static bool PrintNote { get; set; }
        public static bool PrintOther { get; set; }
        public static bool PrintProfileInfo { get; set; }

        /// <summary>
        /// The main title is always printed, subtitle and author only when not null; a missing
        /// cover image file is skipped silently.
        /// </summary>
        public static string CoverMainTitle { get; set; }
        public static string CoverSubTitle { get; set; }
        public static string CoverAuthor { get; set; }
        public static string CoverImagePath { get; set; }
        public static Profile ProfileInfo { get; set; }


        /// <summary>
        /// Read by CreateDocument when the matching Print flag is set; TableInfo feeds whichever
        /// table method the report type picks.
        /// </summary>
        public static string SummaryInfo { get; set; }
        public static DataTable TableInfo { get; set; }
        public static string GraphPath { get; set; }
        public static string NoteInfo { get; set; }
        public static string OtherInfo { get; set; }


        /// <summary>
        /// Printed in the profile block: TestPointNumber for TESTPOINT reports, TestPointAmount for
        /// MODEL reports.
        /// </summary>
        public static string Level1 { get; set; }
        public static string Level2 { get; set; }
        public static int TestPointNumber { get; set; }
        public static int TestPointAmount { get; set; }

        /// <summary>
        /// Created once when the class is first used; IDENTITY_H maps text to glyphs by Unicode so
        /// non-Latin characters can be drawn. If Program.FontPath can't be loaded, the type
        /// initializer throws and every later use of PDFHelper fails.
        /// </summary>
        public static BaseFont baseFont = BaseFont.CreateFont(Program.FontPath, BaseFont.IDENTITY_H, false);

        private static string lineImagePath = Path.Combine(Program.ImagePath, "line.png");
        public static void CreateDocument(string fileName)
        {

            // A4 with 40-point left and right margins and 55-point top and bottom; AddImage's
            // width limit of page width minus 80 equals the two side margins.
            iTextSharp.text.Document doc1 = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 40, 40, 55, 55);

            // The file is closed when the method ends, also when building the document fails.
            using FileStream stream = new FileStream(fileName, FileMode.Create);
            // The writer must be attached before Open so that content added afterwards goes to the
            // stream.
            PdfWriter.GetInstance(doc1, stream);

            // Metadata is added before Open; once the document is open only content elements are
            // accepted.
            doc1.AddTitle(PDFHelper.CoverMainTitle);
            doc1.AddSubject(PDFHelper.CoverSubTitle);
            doc1.AddAuthor(PDFHelper.CoverAuthor);
            doc1.Open();


            //输出封面
            PDFHelper.AddImage(doc1, PDFHelper.CoverImagePath);
            // The cover holds the optional image and the titles, and NewPage then starts the
            // sections on page two.
            PDFHelper.AddTitle(doc1, PDFHelper.CoverMainTitle);
            if (PDFHelper.CoverSubTitle != null)
                PDFHelper.AddTitle(doc1, PDFHelper.CoverSubTitle);
            if (PDFHelper.CoverAuthor != null)
                PDFHelper.AddTitle(doc1, "Author: " + PDFHelper.CoverAuthor);
            doc1.NewPage();

            //输出Summary
            if (PDFHelper.PrintSummary == true)
                PDFHelper.AddParagraphInfo(doc1, PDFHelper.SummaryInfo, "Summary");

            // Both report types print the same two levels and differ only in whether the test
            // point number or the amount follows.
            if (PDFHelper.ThisReportType == ReportType.TESTPOINT)
            {
                PDFHelper.AddHeader1(doc1, "Profile Info");
                PDFHelper.AddNormal(doc1, "Level1: " + PDFHelper.Level1);
                PDFHelper.AddNormal(doc1, "Level2: " + PDFHelper.Level2);
                PDFHelper.AddNormal(doc1, "Test Point Number: " + PDFHelper.TestPointNumber);
            }
            if (PDFHelper.ThisReportType == ReportType.MODEL)
            {
                PDFHelper.AddHeader1(doc1, "Profile Info");
                PDFHelper.AddNormal(doc1, "Level1: " + PDFHelper.Level1);
                PDFHelper.AddNormal(doc1, "Level2: " + PDFHelper.Level2);
                PDFHelper.AddNormal(doc1, "Test Point Amount: " + PDFHelper.TestPointAmount);
            }

            //输出表格表
            if (PDFHelper.PrintTable == true)
            {
                // With PrintTable set, MODEL reports get the five-column profile table and
                // TESTPOINT reports the four-column test point table; other types get no table.
                if (PDFHelper.ThisReportType == ReportType.MODEL)
                {
                    PDFHelper.AddProfileTable(doc1);
                }
                if (PDFHelper.ThisReportType == ReportType.TESTPOINT)
                {
                    PDFHelper.AddTestPointTable(doc1);
                }
            }

            //输出图形
            if (PDFHelper.PrintGraph == true)
                PDFHelper.AddImageSection(doc1, PDFHelper.GraphPath, "Graph");

            //输出Note
            if (PDFHelper.PrintNote == true)
                PDFHelper.AddParagraphInfo(doc1, PDFHelper.NoteInfo, "Note");

            //输出Other
            if (PDFHelper.PrintOther == true)
                PDFHelper.AddParagraphInfo(doc1, PDFHelper.OtherInfo, "Other");

            // Close writes the remaining page content and the file trailer; the stream declared
            // with using is disposed only afterwards, when the method returns.
            doc1.Close();
        }

        public static void AddTitle(Document doc, string content)
        {
            iTextSharp.text.Font titleFont = new iTextSharp.text.Font(baseFont, 22, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
            Paragraph pTitle = new Paragraph(content, titleFont);
            // SetLeading(fixed, multiplied) makes the line height fixed plus multiplied times the
            // font size: 1 + 2 × 22 = 45 points, so wrapped titles are double spaced.
            pTitle.SetLeading(1f, 2f);
            pTitle.Alignment = Element.ALIGN_CENTER;
            pTitle.SpacingAfter = 20;
            doc.Add(pTitle);
        }

        public static void AddHeader1(Document doc, string content)
        {
            iTextSharp.text.Font headerFont = new Font(baseFont, 18, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLUE);
            Paragraph pHeader1 = new Paragraph(content, headerFont);
            // Leading is 2 + 1.4 × 18 = 27.2 points.
            pHeader1.SetLeading(2f, 1.4f);
            pHeader1.Alignment = Element.ALIGN_LEFT;
            pHeader1.SpacingAfter = 10;
            doc.Add(pHeader1);
        }

        public static void AddHeader2(Document doc, string content)
        {
            iTextSharp.text.Font subHeaderFont = new iTextSharp.text.Font(baseFont, 16, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLUE);

            Paragraph pHeader2 = new Paragraph(content, subHeaderFont);
            // Leading is 2 + 1.4 × 16 = 24.4 points.
            pHeader2.SetLeading(2f, 1.4f);
            pHeader2.Alignment = Element.ALIGN_LEFT;
            pHeader2.SpacingAfter = 10;
            doc.Add(pHeader2);
        }

        public static void AddNormal(Document doc, string content)
        {
            iTextSharp.text.Font normalFont = new Font(baseFont, 14, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
            Paragraph pNormal = new Paragraph(content, normalFont);
            // Leading is 1 + 1.2 × 14 = 17.8 points; the 20-point left indent sets body text in
            // from the headings.
            pNormal.SetLeading(1f, 1.2f);
            pNormal.IndentationLeft = 20;
            pNormal.SpacingAfter = 10;
            pNormal.Alignment = Element.ALIGN_LEFT;
            doc.Add(pNormal);
        }


        /// <summary>
        /// Same layout as AddParagraphInfo with the heading fixed to "Profile Information".
        /// </summary>
        public static void AddProfileInfo(iTextSharp.text.Document document, string profileInfo)
        {
            PDFHelper.AddHeader1(document, "Profile Information");
            PDFHelper.AddNormal(document, profileInfo);
        }

        /// <summary>
        /// An AddHeader1 heading followed by one body paragraph; CreateDocument uses it for
        /// Summary, Note and Other.
        /// </summary>
        public static void AddParagraphInfo(iTextSharp.text.Document document, string info, string mainTitle)
        {
            PDFHelper.AddHeader1(document, mainTitle);
            PDFHelper.AddNormal(document, info);
        }


        public static void AddImage(Document document, string imagePath)
        {
            try
            {
                // A missing file is skipped with no log entry; AddImageSection is the variant that
                // logs a warning.
                if (File.Exists(imagePath))
                {
                    Paragraph para = new Paragraph();
                    para.Alignment = Element.ALIGN_CENTER;
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imagePath); //图像
                    // Width is capped at A4 width minus 80 (595 − 80 = 515 points) and the height
                    // cap is that width scaled by the image's aspect ratio, so width decides the
                    // size: a 1000 × 500 image becomes 515 × 257.5, and smaller images are
                    // enlarged to that width.
                    image.ScaleToFit(PageSize.A4.Width - 80, (PageSize.A4.Width - 80) / image.PlainWidth * image.PlainHeight);
                    image.ScaleToFitLineWhenOverflow = true;
                    image.Border = iTextSharp.text.Rectangle.NO_BORDER;
                    image.SpacingAfter = 2F;
                    image.Alignment = Element.ALIGN_CENTER;
                    para.Add(image);
                    document.Add(para);
                }
            }
            catch (Exception e)
            {
                // Errors such as an unreadable image are logged and swallowed, so the report
                // continues without the picture.
                Program.log.WriteException(e.ToString());
            }
        }


        public static void AddImageSection(iTextSharp.text.Document document, string imagePath, string sectionTitle)
        {
            try
            {
                // The file is checked before the heading is written, so a missing graph leaves
                // neither heading nor picture behind.
                if (File.Exists(imagePath))
                {
                    PDFHelper.AddHeader1(document, sectionTitle);
                    PDFHelper.AddImage(document, imagePath);
                }
                else
                {
                    Program.log.WriteWarning("Can not file image file - " + imagePath);
                }
            }
            catch (Exception e)
            {
                Program.log.WriteException(e.ToString());
            }
        }



        /// <summary>
        /// Three columns at relative widths 4:2:1; TableInfo must have Time, Temperature and Unit
        /// columns, or the row lookup throws ArgumentException.
        /// </summary>
        public static void AddBasicTable(iTextSharp.text.Document doc)
        {

            PDFHelper.AddHeader1(doc, "Basic Table");
            /* 设置  PdfPTable 对象的每行每列的预设宽度 */
            PdfPTable table = new PdfPTable(new float[] { 4, 2, 1 
            }
            );
            /* 设置表格每行每列显示值的字体对象 */
            Font font = new Font(baseFont, 14, iTextSharp.text.Font.NORMAL, BaseColor.WHITE);
            /* 设置第1行的文字内容 */
            PdfPCell cell1 = new PdfPCell(new Phrase("Time", font));
            /*alignment：值为  Element.  ALIGN_RIGHT  ，右对齐。值为  Element.  ALIGN_CENTER  ，水平居中对齐。值为  Element.  
             * ALIGN_LEFT  ，左对齐。*/
            cell1.HorizontalAlignment = Element.ALIGN_CENTER;
            // Header cells are white text on a dark grey background; data rows are added as plain
            // strings and take the table's default cell settings.
            cell1.BackgroundColor = new BaseColor(69, 72, 77);

            /* 设置第1行的文字内容 */
            PdfPCell cell2 = new PdfPCell(new Phrase("Temperature", font));
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            cell2.BackgroundColor = new BaseColor(69, 72, 77);

            PdfPCell cell3 = new PdfPCell(new Phrase("Unit", font));
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            cell3.BackgroundColor = new BaseColor(69, 72, 77);

            /* 表格添加标题行 */
            table.AddCell(cell1);
            table.AddCell(cell2);
            table.AddCell(cell3);
            // One table row per DataRow, filled left to right in the same order as the header
            // cells.
            foreach (DataRow row in TableInfo.Rows)
            {
                table.AddCell(row["Time"].ToString());
                table.AddCell(row["Temperature"].ToString());
                table.AddCell(row["Unit"].ToString());
            }
            /* 将表格添加至 iTextSharp.text.Document 文档对象中 */
            doc.Add(table);

        }

        /// <summary>
        /// Same layout as AddBasicTable, with widths 1:3:1 and a PN column in place of Time.
        /// </summary>
        public static void AddTrendTable(iTextSharp.text.Document doc)
        {
            PDFHelper.AddHeader1(doc, "Trend Table");
            /* 设置  PdfPTable 对象的每行每列的预设宽度 */
            PdfPTable table = new PdfPTable(new float[] { 1, 3, 1 
            }
            );
            /* 设置表格每行每列显示值的字体对象 */
            Font font = new Font(baseFont, 14, iTextSharp.text.Font.NORMAL, BaseColor.WHITE);
            /* 设置第1行的文字内容 */
            PdfPCell cell1 = new PdfPCell(new Phrase("Point #", font));
            /*alignment：值为  Element.  ALIGN_RIGHT  ，右对齐。值为  Element.  ALIGN_CENTER  ，水平居中对齐。值为  Element.  
             * ALIGN_LEFT  ，左对齐。*/
            cell1.HorizontalAlignment = Element.ALIGN_CENTER;
            cell1.BackgroundColor = new BaseColor(69, 72, 77);

            /* 设置第1行的文字内容 */
            PdfPCell cell2 = new PdfPCell(new Phrase("Temperature", font));
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            cell2.BackgroundColor = new BaseColor(69, 72, 77);

            PdfPCell cell3 = new PdfPCell(new Phrase("Unit", font));
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            cell3.BackgroundColor = new BaseColor(69, 72, 77);

            /* 表格添加标题行 */
            table.AddCell(cell1);
            table.AddCell(cell2);
            table.AddCell(cell3);
            foreach (DataRow row in TableInfo.Rows)
            {
                table.AddCell(row["PN"].ToString());
                table.AddCell(row["Temperature"].ToString());
                table.AddCell(row["Unit"].ToString());
            }
            /* 将表格添加至 iTextSharp.text.Document 文档对象中 */
            doc.Add(table);

        }

        /// <summary>
        /// Five columns at widths 1:2:2:1:1, so the first takes one seventh of the table width.
        /// Header cells are added as cell1, cell5, cell6, cell2, cell3, matching the order the row
        /// loop fills TestPointID, ImportDate, TakeTime, DispTemperature and DispEmissivity;
        /// changing one order without the other puts values under the wrong headings.
        /// </summary>
        public static void AddProfileTable(iTextSharp.text.Document doc)
        {

            PDFHelper.AddHeader1(doc, "Profiles Values");
            /* 设置  PdfPTable 对象的每行每列的预设宽度 */
            PdfPTable table = new PdfPTable(new float[] { 1,2,2, 1,1 
            }
            );
            /* 设置表格每行每列显示值的字体对象 */
            Font font = new Font(baseFont, 12, iTextSharp.text.Font.NORMAL, BaseColor.WHITE);
            /* 设置第1行的文字内容 */
            PdfPCell cell1 = new PdfPCell(new Phrase("TestPoint#", font));
            /*alignment：值为  Element.  ALIGN_RIGHT  ，右对齐。值为  Element.  ALIGN_CENTER  ，水平居中对齐。值为  Element.  
             * ALIGN_LEFT  ，左对齐。*/
            cell1.HorizontalAlignment = Element.ALIGN_CENTER;
            cell1.BackgroundColor = new BaseColor(69, 72, 77);

            /* 设置第1行的文字内容 */
            PdfPCell cell5 = new PdfPCell(new Phrase("Import Date", font));
            cell5.HorizontalAlignment = Element.ALIGN_CENTER;
            cell5.BackgroundColor = new BaseColor(69, 72, 77);

            /* 设置第1行的文字内容 */
            PdfPCell cell6 = new PdfPCell(new Phrase("Read Date", font));
            cell6.HorizontalAlignment = Element.ALIGN_CENTER;
            cell6.BackgroundColor = new BaseColor(69, 72, 77);


            /* 设置第1行的文字内容 */
            PdfPCell cell2 = new PdfPCell(new Phrase("Temperature", font));
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            cell2.BackgroundColor = new BaseColor(69, 72, 77);


            PdfPCell cell3 = new PdfPCell(new Phrase("Emissivity", font));
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            cell3.BackgroundColor = new BaseColor(69, 72, 77);

            /* 表格添加标题行 */
            table.AddCell(cell1);
            table.AddCell(cell5);
            table.AddCell(cell6);
            table.AddCell(cell2);
            table.AddCell(cell3);
            foreach (DataRow row in TableInfo.Rows)
            {
                table.AddCell(row["TestPointID"].ToString());
                table.AddCell(row["ImportDate"].ToString());
                table.AddCell(row["TakeTime"].ToString());
                table.AddCell(row["DispTemperature"].ToString());
                table.AddCell(row["DispEmissivity"].ToString());
            }
            /* 将表格添加至 iTextSharp.text.Document 文档对象中 */
            doc.Add(table);

        }


        /// <summary>
        /// The profile table without the TestPoint# column, at widths 2:2:1:1; the test point
        /// number is printed in the profile block instead.
        /// </summary>
        public static void AddTestPointTable(iTextSharp.text.Document doc)
        {

            PDFHelper.AddHeader1(doc, "Test Point Values");
            /* 设置  PdfPTable 对象的每行每列的预设宽度 */
            PdfPTable table = new PdfPTable(new float[] {2,2, 1,1 
            }
            );
            /* 设置表格每行每列显示值的字体对象 */
            Font font = new Font(baseFont, 12, iTextSharp.text.Font.NORMAL, BaseColor.WHITE);


            /* 设置第1行的文字内容 */
            PdfPCell cell5 = new PdfPCell(new Phrase("Import Date", font));
            cell5.HorizontalAlignment = Element.ALIGN_CENTER;
            cell5.BackgroundColor = new BaseColor(69, 72, 77);

            /* 设置第1行的文字内容 */
            PdfPCell cell6 = new PdfPCell(new Phrase("Read Date", font));
            cell6.HorizontalAlignment = Element.ALIGN_CENTER;
            cell6.BackgroundColor = new BaseColor(69, 72, 77);


            /* 设置第1行的文字内容 */
            PdfPCell cell2 = new PdfPCell(new Phrase("Temperature", font));
            cell2.HorizontalAlignment = Element.ALIGN_CENTER;
            cell2.BackgroundColor = new BaseColor(69, 72, 77);

            PdfPCell cell3 = new PdfPCell(new Phrase("Emissivity", font));
            cell3.HorizontalAlignment = Element.ALIGN_CENTER;
            cell3.BackgroundColor = new BaseColor(69, 72, 77);

            /* 表格添加标题行 */

            table.AddCell(cell5);
            table.AddCell(cell6);
            table.AddCell(cell2);
            table.AddCell(cell3);
            // TableInfo needs ImportDate, TakeTime, DispTemperature and DispEmissivity columns; a
            // TestPointID column, if present, is ignored.
            foreach (DataRow row in TableInfo.Rows)
            {

                table.AddCell(row["ImportDate"].ToString());
                table.AddCell(row["TakeTime"].ToString());
                table.AddCell(row["DispTemperature"].ToString());
                table.AddCell(row["DispEmissivity"].ToString());
            }
            /* 将表格添加至 iTextSharp.text.Document 文档对象中 */
            doc.Add(table);

        }
    }
}
