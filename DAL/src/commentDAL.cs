/*
 * Persists and queries Comment records through one EntityControl, created per instance for
 * "Model": single-row add, update and delete, lookup by C_ID, filtered lists, paged lists, pager
 * markup and raw SQL execution.
 */
using System;
using System.Collections.Generic;
using Common;
using Model;
using System.Data.SqlClient;
using System.Collections;
namespace DAL
{
    public class commentDAL
    {
        private EntityControl control;
        public commentDAL() {
            control = EntityControl.CreateEntityControl("Model");
        }
        public void add(Comment c) {
            control.AddEntity(c);
        }
        public void update(Comment c) {
            // The key is passed beside the entity, so C_ID must already hold the identifier of the
            // row being changed.
            control.UpdateEntity(c, c.C_ID);
        }
        public void delete(String id) {
            Comment c = new Comment();
            c.C_ID = id;
            control.DeleteEntity(c);
        }
        public Comment GetById(String id) {
            return (Comment)control.GetEntity("Model.Comment", "C_ID", id);
        }
        public IList GetALL(String where,String orderby) {
            return control.GetEntities("Model.Comment", where, orderby);
        }
        public IList GetPage(int pageIndex, int pageSize, string where, string orderBy)
        {
            return control.GetEntitesPage(pageIndex, pageSize, "Model.Comment", where, orderBy);
        }
        public string GetPageSet(int pageIndex, int pageSize, string where, string urlFormat, int mode)
        {
            // GetPage names the type "Model.Comment", but this names the table b_comment, so a
            // rename of either has to be made in both places for pages and pager to match.
            return control.GetPageSet(pageIndex, pageSize, "b_comment", where , urlFormat , mode);
        }
        public int ExecuteNonQuery(string sql)
        {
            return control.ExecuteNonQuery(sql);
        }
    }
}
