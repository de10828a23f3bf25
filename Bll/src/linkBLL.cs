/*
 * Manages link records by forwarding add, update, delete, lookup by id and filtered listing to a
 * single linkDAL, with no checks or changes in between.
 */
using System.Collections.Generic;
using System.Collections;
using DAL;
using Model;
namespace Bll
{
    /// <summary>
    /// 推荐链接管理
    /// </summary>
    public class linkBLL
    {
        /// <summary>
        /// Created in the constructor and shared by all five methods, so an instance is usable as
        /// soon as it is built.
        /// </summary>
        private linkDAL dal;
        public linkBLL() {
            dal = new linkDAL();
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="l"></param>
        public void add(Link l)
        {
            dal.add(l);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="l"></param>
        public void update(Link l)
        {
            dal.update(l);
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
        /// 根据ID获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Link GetById(string id)
        {
            return dal.GetById(id);
        }
        /// <summary>
        /// 根据条件获取数据
        /// </summary>
        /// <param name="where"></param>
        /// <param name="orderby"></param>
        /// <returns></returns>
        public IList GetALL(string where, string orderby)
        {
            // The where and orderby text reach the DAL exactly as given. An empty or null value is
            // not replaced here.
            return dal.GetALL(where, orderby);
        }
    }
}
