/*
 * Persists and queries Member records through one EntityControl, created per instance for "Model":
 * single-row add, update and delete, lookup by key or by user name, and filtered and paged lists
 * with pager markup.
 */
using System;
using System.Collections.Generic;
using Common;
using Model;
using System.Data.SqlClient;
using System.Collections;
namespace DAL
{
    public class memberDAL
    {
        private EntityControl control;
        public memberDAL() {
            control = EntityControl.CreateEntityControl("Model");
        }
        public void add(Member m) {
            control.AddEntity(m);
        }
        public void update(Member m) {
            control.UpdateEntity(m, m.M_ID);
        }
        public void delete(String id) {
            Member m = new Member();
            m.M_ID = id;
            control.DeleteEntity(m);
        }
        /// <summary>
        /// Matches on the M_Name column instead of the M_ID key; the control's result is cast to
        /// Member, so a null result comes back as null.
        /// </summary>
        public Member GetByUserName(String userName) {
            return (Member)control.GetEntity("Model.Member", "M_Name", userName);
        }
        public Member GetById(String id) {
            return (Member)control.GetEntity("Model.Member", "M_ID", id);
        }
        public IList GetALL(String where,String orderby) {
            return control.GetEntities("Model.Member", where, orderby);
        }
        public IList GetPage(int pageIndex, int pageSize, string where, string orderBy)
        {
            return control.GetEntitesPage(pageIndex, pageSize, "Model.Member", where, orderBy);
        }
        public string GetPageSet(int pageIndex, int pageSize, string where, string urlFormat ,int mode)
        {
            // The pager names the table b_member, while GetPage names the type "Model.Member"; a
            // rename of either has to be made in both places.
            return control.GetPageSet(pageIndex, pageSize, "b_member", where, urlFormat ,mode );
        }
    }
}
