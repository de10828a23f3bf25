/*
 * Content row in b_content, keyed by L_ID; both columns are text.
 */
namespace Model
{
    /// <summary>
    /// 内容
    /// </summary>
    public class Content
    {
        public string L_ID { get; set; }
        public string L_Title { get; set; }
    }
}
