/*
 * Gives add, update, delete, lookup by L_ID and filtered listing for Link records, passing each
 * call to an EntityControl created in the constructor for "Model".
 */
using System;
using System.Collections.Generic;
using Common;
using Model;
using System.Data.SqlClient;
using System.Collections;
namespace DAL
{
    public class linkDAL
    {
        private EntityControl control;
        public linkDAL() {
            control = EntityControl.CreateEntityControl("Model");
        }
        public void add(Link l) {
            control.AddEntity(l);
        }
        public void update(Link l) {
            control.UpdateEntity(l, l.L_ID);
        }
        public void delete(String id) {
            // Only the key is filled in before delete; all other fields stay at their defaults.
            Link l = new Link();
            l.L_ID = id;
            control.DeleteEntity(l);
        }
        public Link GetById(String id) {
            return (Link)control.GetEntity("Model.Link", "L_ID", id);
        }
        public IList GetALL(String where,String orderby) {
            return control.GetEntities("Model.Link", where, orderby);
        }
    }
}
