/*
 * Comment row in b_comment, keyed by C_ID; both columns are text.
 */
namespace Model
{
    /// <summary>
    /// 评论
    /// </summary>
    public class Comment
    {
        public string C_ID { get; set; }
        public string C_Content { get; set; }
    }
}
