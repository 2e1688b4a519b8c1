/*
 * Chooses between a standard page Rectangle and custom X/Y dimensions.
 */
namespace TXT2PDF
{
    /// <summary>
    /// PDF文件页面类型。
    /// </summary>
    public enum PageSizeType
    {
        STANDARD_PAGE = 0,
        CUSTOM_SIZE = 1,
    }
}
