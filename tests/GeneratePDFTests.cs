/*
 * Tests that call GeneratePDF.GeneratePdfFile the way the main window does and read the result
 * back with iTextSharp. xUnit creates a new instance for each test, so each test gets its own
 * random temporary folder. The tests cover GBK text on A5 and custom pages, a Word document, blank
 * lines, a missing font and inputs that must be refused.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace TXT2PDF
{
    public class GeneratePDFTests
    {
        private const String FontPath="/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";
        private readonly String dir=Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        // 像主窗口一样调用，A5 或 300 x 400 点。
        private Boolean Generate(String source, String target, PageSizeType pageSizeType, String fontPath=FontPath)
        {
            CustomSizeXY customSizeXY=new CustomSizeXY { X=300, Y=400 };
            return GeneratePDF.GeneratePdfFile(source, target, fontPath, 12, pageSizeType, iTextSharp.text.PageSize.A5, customSizeXY, Application.StartupPath);
        }

        private String WriteGbk(String name, String text)
        {
            String path=Path.Combine(dir, name);
            File.WriteAllText(path, text, Encoding.GetEncoding("GBK"));
            return path;
        }

        /// <summary>
        /// 420 × 595 is iTextSharp's A5 size in points, and a precision of 0 compares the sizes
        /// after rounding to whole points.
        /// </summary>
        [Theory]
        [InlineData(PageSizeType.STANDARD_PAGE, 420, 595)]
        [InlineData(PageSizeType.CUSTOM_SIZE, 300, 400)]
        public void GbkTextOnPage(PageSizeType pageSizeType, float width, float height)
        {
            String target=Path.Combine(dir, "text.pdf");
            Assert.True(Generate(WriteGbk("text.txt", "第一行\r\n第二行\r\nthird line\r\n"), target, pageSizeType));
            iTextSharp.text.Rectangle size=new PdfReader(target).GetPageSize(1);
            Assert.Equal(width, size.Width, 0);
            Assert.Equal(height, size.Height, 0);
        }

        [Fact]
        public void WordFile()
        {
            String target=Path.Combine(dir, "word.pdf");
            Assert.True(Generate(Path.GetFullPath("sample.docx"), target, PageSizeType.STANDARD_PAGE));
            Assert.StartsWith("%PDF", File.ReadAllText(target));
            // Converting a Word file must not leave a copy named sample.docx in the program
            // directory.
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "sample.docx")));
            // 程序目录里的文档本身不能被删掉。
            String own=Path.Combine(Application.StartupPath, "own.docx");
            File.Copy("sample.docx", own, true);
            Assert.True(Generate(own, target, PageSizeType.STANDARD_PAGE));
            Assert.True(File.Exists(own));
            File.Delete(own);
        }

        [Fact]
        public void BlankLinesKeepTheirSpace()
        {
            String target=Path.Combine(dir, "blank.pdf");
            // The text has 31 line breaks, giving 32 lines of which 30 are empty. Expecting two
            // pages on the 400-point custom page checks that empty lines still move the text down.
            Assert.True(Generate(WriteGbk("blank.txt", "第一行"+new String('\n', 31)+"末行"), target, PageSizeType.CUSTOM_SIZE));
            Assert.Equal(2, new PdfReader(target).NumberOfPages);
        }

        [Fact]
        public void BadFontLeavesNoFileOpen()
        {
            String source=WriteGbk("font.txt", "第一行");
            String target=Path.Combine(dir, "font.pdf");
            // The second call succeeds only if the failed first call did not keep the target file
            // open.
            Assert.ThrowsAny<IOException>(() => Generate(source, target, PageSizeType.STANDARD_PAGE, "/missing.ttf"));
            Assert.True(Generate(source, target, PageSizeType.STANDARD_PAGE));
        }

        [Fact]
        public void Refusals()
        {
            String target=Path.Combine(dir, "refused.pdf");
            // An .rtf source and an empty text file must both return false without creating the
            // target, and a missing source must also return false instead of throwing.
            Assert.False(Generate(WriteGbk("a.rtf", "第一行"), target, PageSizeType.STANDARD_PAGE));
            Assert.False(Generate(WriteGbk("empty.txt", ""), target, PageSizeType.STANDARD_PAGE));
            Assert.False(File.Exists(target));
            Assert.False(Generate(Path.Combine(dir, "missing.txt"), target, PageSizeType.STANDARD_PAGE));
        }
    }
}
