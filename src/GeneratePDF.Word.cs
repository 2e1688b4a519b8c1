/*
 * Exports a document to PDF through a Word application that it starts itself, after applying
 * either the chosen standard paper size or the custom width and height to the document's page
 * setup. Any exception becomes false, and the finally block quits the application whether or not
 * the export worked.
 */
using System;
using Word=Microsoft.Office.Interop.Word;

namespace TXT2PDF
{
    public static partial class GeneratePDF
    {
        /// <summary>
        /// 用Word把文档导出为PDF文件。
        /// </summary>
        /// <returns>Word出错时返回false。</returns>
        public static Boolean ConvertWordFile(String sourceFilePath, String targetFilePath, Word.WdExportFormat exportFormat, PageSizeType pageSizeType, Word.WdPaperSize paperSize, CustomSizeXY customSizeXY)
        {
            Word.Application application=null;
            try
            {
                application=new Word.Application();
                Word.Document document=application.Documents.Open(sourceFilePath);
                if(pageSizeType==PageSizeType.STANDARD_PAGE) document.PageSetup.PaperSize=paperSize;
                if(pageSizeType==PageSizeType.CUSTOM_SIZE)
                {
                    document.PageSetup.PageWidth=customSizeXY.X;
                    document.PageSetup.PageHeight=customSizeXY.Y;
                }
                document.ExportAsFixedFormat(targetFilePath, exportFormat);
                document.Close(false);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
            finally
            {
                // Passing false discards unsaved changes, so the page setup applied above is not
                // saved back into the source document.
                if(application!=null) application.Quit(false);
            }
        }
    }
}
