namespace TXT2PDF
{
    /// <summary>
    /// 自定义PDF页面大小，单位为PDF点。
    /// </summary>
    public class CustomSizeXY
    {
        /// <summary>
        /// 页面宽度。
        /// </summary>
        public float X;
        /// <summary>
        /// 页面高度。
        /// </summary>
        public float Y;
    }
}
