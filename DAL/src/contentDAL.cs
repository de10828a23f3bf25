/*
 * Persists and queries Content records through one EntityControl, created per instance for
 * "Model", offering single-row add, update and delete, lookup by L_ID, filtered and paged lists,
 * pager markup and raw SQL execution.
 */
using System;
using System.Collections.Generic;
using Common;
using Model;
using System.Data.SqlClient;
using System.Collections;
namespace DAL
{
    public class contentDAL
    {
        private EntityControl control;
        public contentDAL() {
            control = EntityControl.CreateEntityControl("Model");
        }
        public void add(Content c) {
            control.AddEntity(c);
        }
        public void update(Content c) {
            // Content is keyed on L_ID, unlike the Category and Comment classes, which use C_ID.
            control.UpdateEntity(c, c.L_ID);
        }
        public void delete(String id) {
            Content c = new Content();
            // Delete builds a bare Content carrying only the key, so callers need just the
            // identifier.
            c.L_ID = id;
            control.DeleteEntity(c);
        }
        public Content GetById(String id) {
            return (Content)control.GetEntity("Model.Content", "L_ID", id);
        }
        public IList GetALL(String where,String orderby) {
            return control.GetEntities("Model.Content", where, orderby);
        }
        public IList GetPage(int pageIndex, int pageSize, string where, string orderBy)
        {
            return control.GetEntitesPage(pageIndex, pageSize, "Model.Content", where, orderBy);
        }
        public string GetPageSet(int pageIndex, int pageSize, string where, string urlFormat ,int mode)
        {
            // The pager takes the table name b_content rather than the type string used by
            // GetPage, so a rename of either has to be made in both places.
            return control.GetPageSet(pageIndex, pageSize, "b_content", where, urlFormat, mode);
        }
        public int ExecuteNonQuery(string sql)
        {
            return control.ExecuteNonQuery(sql);
        }
    }
}
