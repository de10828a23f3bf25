/*
 * Handles category add, update, lookup, delete and listing by passing each call unchanged to one
 * categoryDAL, adding no checks of its own. That object is built in the constructor and shared by
 * all methods, so calls may come in any order.
 */
using System.Collections.Generic;
using System.Collections;
using Model;
using DAL;
namespace Bll
{
    /// <summary>
    /// 类别管理
    /// </summary>
    public class categoryBLL
    {
        /// <summary>
        /// This is the only state. It is set once in the constructor and never replaced.
        /// </summary>
        private categoryDAL dal;
        public categoryBLL()
        {
            dal = new categoryDAL();
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="c"></param>
        public void add(Category c)
        {
            dal.add(c);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="c"></param>
        public void update(Category c)
        {
            dal.update(c);
        }
        /// <summary>
        /// 根绝ID获取当前类别
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Category GetById(string id)
        {
            return dal.GetById(id);
        }
        /// <summary>
        /// 根据ID删除类别
        /// </summary>
        /// <param name="id"></param>
        public void delete(string id) {
            dal.delete(id);
        }
        /// <summary>
        /// 获取类别列表
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList GetAll(string where,string orderBy) {
            // Returns a non-generic IList, so callers must cast each element themselves.
            return dal.GetAll(where, orderBy);
        }
    }
}
