/*
 * Link row in b_link, keyed by L_ID; both columns are text.
 */
namespace Model
{
    /// <summary>
    /// 推荐链接
    /// </summary>
    public class Link
    {
        public string L_ID { get; set; }
        public string L_Url { get; set; }
    }
}
