/*
 * Category row in b_category, keyed by C_ID; both columns are text.
 */
namespace Model
{
    /// <summary>
    /// 类别
    /// </summary>
    public class Category
    {
        public string C_ID { get; set; }
        public string C_Name { get; set; }
    }
}
