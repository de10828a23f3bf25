/*
 * Passes member operations straight to one memberDAL: add, update, delete, lookup by id or by user
 * name, full and paged listing, and a page-link string. No validation, caching or change of
 * arguments happens here, so results, nulls and exceptions are whatever the DAL yields. The DAL is
 * built in the constructor and reused by every method, so calls may be made in any order.
 */
using System.Collections.Generic;
using DAL;
using Model;
using System.Collections;
namespace Bll
{
    /// <summary>
    /// 会员类
    /// </summary>
    public class memberBLL
    {
        /// <summary>
        /// This is the only field, set once in the constructor.
        /// </summary>
        private memberDAL dal;
        public memberBLL()
        {
            dal = new memberDAL();
        }
         
        #region 公用共享函数

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="m"></param>
        public void add(Member m)
        {
            dal.add(m);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="m"></param>
        public void update(Member m)
        {
            dal.update(m);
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
        public Member GetById(string id)
        {
            return dal.GetById(id);
        }
        /// <summary>
        /// 根绝用户名获取记录
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public Member GetByUserName(string userName)
        {
            // The user name is passed as given, with no trimming or case change here, so any such
            // matching rules belong to the DAL.
            return dal.GetByUserName(userName);
        }
        /// <summary>
        /// 获取全部记录
        /// </summary>
        /// <returns></returns>
        public IList GetALL(string where, string orderby)
        {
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
        public IList GetPage(int pageIndex, int pageSize, string where, string orderBy)
        {
            // Returns a non-generic IList. Callers must cast each element, since the signature
            // fixes no type.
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
        public string GetPageSet(int pageIndex, int pageSize, string where, string urlFormat, int mode)
        {
            // Give the same pageIndex, pageSize and where as to GetPage so the page string matches
            // the listed members.
            return dal.GetPageSet(pageIndex, pageSize, where, urlFormat, mode);
        }
        #endregion
    }
}
