/*
 * Gives comment records add, update, delete, lookup, full and paged listing, a page-link string
 * and a raw statement call. Each call is forwarded unchanged to one commentDAL, with no validation
 * here. The DAL is made in the constructor and reused by every method, so an instance needs no
 * setup beyond construction. Results, including nulls or exceptions, come straight from the DAL.
 */
using System.Collections.Generic;
using System.Collections;
using DAL;
using Model;
namespace Bll
{
    public class commentBLL
    {
        /// <summary>
        /// This is the only field. Every method reads it, and it is assigned once.
        /// </summary>
        private commentDAL dal;
        public commentBLL()
        {
            dal = new commentDAL();
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="c"></param>
        public void add(Comment c)
        {
            dal.add(c);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="c"></param>
        public void update(Comment c)
        {
            dal.update(c);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public void delete(string id)
        {
            dal.delete(id);
        }
        /// <summary>
        /// 根据ID获取一条实体记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Comment GetById(string id)
        {
            return dal.GetById(id);
        }
        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <returns></returns>
        public IList GetALL(string where, string orderby)
        {
            // The where and orderby strings go through untouched, so any filtering or sorting they
            // express is applied in the DAL, not here.
            return dal.GetALL(where, orderby);
        }
        /// <summary>
        /// 根据查询条件获取一个分页记录
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList GetPage(int pageIndex, int pageSize, string where,string orderBy) {
            return dal.GetPage(pageIndex, pageSize, where, orderBy);
        }
        /// <summary>
        /// 获取页码字符串
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="where"></param>
        /// <param name="urlFormat"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public string GetPageSet(int pageIndex, int pageSize, string where, string urlFormat, int mode) {
            // Takes the same pageIndex, pageSize and where as GetPage. Pass matching values to
            // both so the returned page string describes the same result set.
            return dal.GetPageSet(pageIndex, pageSize, where, urlFormat, mode);
        }
        public int ExecuteNonQuery(string sql) {
            // Passes the given statement text to the DAL as is and returns the int the DAL gives
            // back. Nothing here builds or checks the text.
            return dal.ExecuteNonQuery(sql);
        }
    }
}
