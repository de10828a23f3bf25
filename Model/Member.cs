/*
 * Member row in b_member, keyed by M_ID; both columns are text.
 */
namespace Model
{
    /// <summary>
    /// 会员
    /// </summary>
    public class Member
    {
        public string M_ID { get; set; }
        public string M_Name { get; set; }
    }
}
