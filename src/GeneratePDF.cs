/*
 * Converts a text or Word document into a PDF. GeneratePdfFile picks the route by file extension.
 * .txt files go to ConvertTxtFile, which lays out each source line as an iTextSharp paragraph in
 * the chosen font. .doc and .docx files are copied next to the executable, given a Word paper size
 * derived from the requested page, and exported by ConvertWordFile. The page choice travels as a
 * PageSizeType plus either a Rectangle or a CustomSizeXY, and ConvertTxtFile reads only the one
 * that matches the type.
 */
using System;
using System.IO;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Word=Microsoft.Office.Interop.Word;
using System.Windows.Forms;

namespace TXT2PDF
{
     public static partial class GeneratePDF
    {
        /// <summary>
        /// 根据指定条件生成PDF文件。
        /// </summary>
        /// <param name="sourceFilePath">待转换TXT文件路径。</param>
        /// <param name="targetFilePath">生成PDF文件路径。</param>
        /// <param name="fontPath">字体文件名。</param>
        /// <param name="fontSize">字体大小。</param>
        /// <param name="pageSize">页面大小。</param>
        /// <returns></returns>
        public static Boolean GeneratePdfFile(String sourceFilePath, String targetFilePath, String fontPath, int fontSize, PageSizeType pageSizeType, Rectangle pageSize, CustomSizeXY customSizeXY, String exePath)
        {
            // Stays false for any extension other than .txt, .doc or .docx. The tests trim and
            // lowercase the path, so "A.TXT " also takes the text route.
            Boolean rtn=false;
            if (sourceFilePath.Trim().ToLower().EndsWith(".txt"))
            {
                rtn=ConvertTxtFile(sourceFilePath, targetFilePath, fontPath, fontSize, pageSizeType, pageSize, customSizeXY, exePath);
            }
            if (sourceFilePath.Trim().ToLower().EndsWith(".doc")||sourceFilePath.Trim().ToLower().EndsWith(".docx"))
            {
                String fileName=Path.GetFileName(sourceFilePath);
                String destPath=Path.Combine(Application.StartupPath, fileName);
                // The copy goes under the startup folder by bare file name, so an earlier leftover
                // with that name is removed first; File.Copy would throw if the target existed.
                // A document already in the startup folder is its own copy: neither deleted nor copied.
                Boolean copy=Path.GetFullPath(sourceFilePath).ToLower()!=destPath.ToLower();
                if (copy&&File.Exists(destPath)) File.Delete(destPath);
                if (copy) File.Copy(sourceFilePath, destPath);
                // A4 is the fallback. It stays for custom sizes and for any standard Rectangle
                // that is not one of the six PageSize values checked below, such as
                // PageSize.LETTER.
                Word.WdPaperSize paperSize=Word.WdPaperSize.wdPaperA4;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.A4) paperSize=Word.WdPaperSize.wdPaperA4;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.A5) paperSize=Word.WdPaperSize.wdPaperA5;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.A6) paperSize=Word.WdPaperSize.wdPaperA6;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.B4) paperSize=Word.WdPaperSize.wdPaperB4;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.B5) paperSize=Word.WdPaperSize.wdPaperB5;
                if (pageSizeType==PageSizeType.STANDARD_PAGE) if (pageSize==iTextSharp.text.PageSize.B6) paperSize=Word.WdPaperSize.wdPaperB6;
                // Word is handed the copy, and a copy is deleted afterwards whatever the result.
                rtn=ConvertWordFile(destPath, targetFilePath, Word.WdExportFormat.wdExportFormatPDF, pageSizeType, paperSize, customSizeXY);
                if (copy) File.Delete(destPath);
            }
            return rtn;
        }
        /// <summary>
        /// 转换文件到pdf格式
        /// </summary>
        /// <param name="filePath">原始TXT文件路径</param>
        /// <param name="targetFilePath">转换后PDF文件路径</param>
        /// <param name="fontPath">字体文件路径</param>
        /// <param name="fontSize">字体大小</param>
        /// <param name="pageSizeType">PDF文件页面类型</param>
        /// <param name="_pageSize">PDF文件页面大小，可以不选择。</param>
        /// <param name="customSizeXY">指定自定义类型的PDF文件高度。</param>
        /// <param name="exePath">程序执行路径。</param>
        /// <returns></returns>
        public static Boolean ConvertTxtFile (String filePath, String targetFilePath, String fontPath, int fontSize, PageSizeType pageSizeType, Rectangle _pageSize, CustomSizeXY customSizeXY, String exePath)
        {
            // Returns false without creating the target when the source is missing or empty. The
            // reader is already open when the length is checked, hence the explicit Close in the
            // empty case.
            if(!File.Exists(filePath)) return false;
            // Text is decoded as GBK, so non-ASCII text saved in another encoding, such as UTF-8,
            // comes out as wrong characters.
            StreamReader sr=new StreamReader(filePath, Encoding.GetEncoding("GBK"));
            FileInfo info=new FileInfo(filePath);
            long len=info.Length;
            if(len==0) { sr.Close(); return false; }
            Document document=null;
            Rectangle pageSize=null;
            // Both layouts use 5-point margins on every side, and a STANDARD_PAGE uses the
            // caller's Rectangle unchanged.
            if(pageSizeType==PageSizeType.STANDARD_PAGE) document=new Document(_pageSize, 5, 5, 5, 5);
            if(pageSizeType==PageSizeType.CUSTOM_SIZE)
            {
                // X is the width and Y the height, in PDF points of 1/72 inch. For example, X=360
                // and Y=480 give a page 5 inches wide and about 6.67 inches tall.
                pageSize=new Rectangle(customSizeXY.X, customSizeXY.Y);
                pageSize.BackgroundColor=iTextSharp.text.BaseColor.White;
                document=new Document(pageSize, 5, 5, 5, 5);
            }
            FileStream stream=null;
            try
            {
                // FileMode.Create overwrites any existing file at the target path.
                stream=new FileStream(targetFilePath, FileMode.Create);
                // The writer must be bound before Open, because it is what turns the later Open,
                // Add and Close calls into bytes written to the stream.
                iTextSharp.text.pdf.PdfWriter.GetInstance(document, stream);
                document.Open();
                // Metadata is set after Open, and the author, creator, header, keyword, subject
                // and title values are fixed strings, the same for every file.
                document.AddAuthor("Sample Author");
                document.AddCreationDate();
                document.AddCreator("Sample Studio");
                document.AddHeader("QQ", "10000");
                document.AddHeader("Email", "author@mail.example");
                document.AddKeywords("Sample");
                document.AddProducer();
                document.AddSubject("6寸PDF生成工具");
                document.AddTitle("6寸PDF生成工具");
                // IDENTITY_H addresses glyphs by Unicode, so CJK characters present in the font
                // file at fontPath can be drawn.
                iTextSharp.text.pdf.BaseFont bfChinese = iTextSharp.text.pdf.BaseFont.CreateFont(fontPath, iTextSharp.text.pdf.BaseFont.IDENTITY_H, false);
                Font font=new Font(bfChinese, fontSize);
                while(!sr.EndOfStream)
                {
                    String str=sr.ReadLine();
                    // Each source line becomes its own paragraph. An empty line is replaced by a
                    // single space so it still takes up a line instead of collapsing.
                    document.Add(new Paragraph(str==""?" ":str, font));
                }
                document.Close();
            }
            finally
            {
                // The reader and the target stream are closed even when an exception is thrown.
                sr.Close();
                if(stream!=null) stream.Close();
            }
            // Reached only when nothing threw; exceptions propagate to the caller rather than
            // being turned into false.
            return true;
        }
    }
}
