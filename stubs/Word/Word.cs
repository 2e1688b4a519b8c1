// Stand-in for Microsoft Word: only what TXT2PDF calls; LibreOffice does the conversion.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdPaperSize { wdPaperA4, wdPaperA5, wdPaperA6, wdPaperB4, wdPaperB5, wdPaperB6 }

    public enum WdExportFormat { wdExportFormatPDF }

    public class Application
    {
        public Documents Documents=new Documents();

        /// <summary>
        /// Quit does nothing in this stub, whereas Word's Quit closes the Word application.
        /// </summary>
        public void Quit(object SaveChanges) { }
    }

    public class Documents
    {
        public Document Open(object FileName)
        {
            return new Document { FullName=(String)FileName };
        }
    }

    public class Document
    {
        public String FullName;
        public PageSetup PageSetup=new PageSetup();

        // LibreOffice 按文档自己的页面转换，PageSetup 只是保存。
        public void ExportAsFixedFormat(String OutputFileName, WdExportFormat ExportFormat)
        {
            String outDir=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(outDir);
            try
            {
                ProcessStartInfo info=new ProcessStartInfo("soffice", "--headless --convert-to pdf --outdir \""+outDir+"\" \""+FullName+"\"");
                info.UseShellExecute=false;
                using(Process process=Process.Start(info)) process.WaitForExit();
                String pdf=Path.Combine(outDir, Path.GetFileNameWithoutExtension(FullName)+".pdf");
                if(!File.Exists(pdf)) throw new IOException("LibreOffice did not convert "+FullName);
                File.Delete(OutputFileName);
                File.Move(pdf, OutputFileName);
            }
            finally
            {
                Directory.Delete(outDir, true);
            }
        }

        /// <summary>
        /// Close does nothing here, while Word's Close closes the document.
        /// </summary>
        public void Close(object SaveChanges) { }
    }

    public class PageSetup
    {
        public WdPaperSize PaperSize;
        public float PageWidth;
        public float PageHeight;
    }
}
