/*
 * Gives callers add, update, delete and lookup for Category records by passing each call to an
 * EntityControl built in the constructor for "Model", naming the entity type to it as a string.
 */
using System;
using System.Collections.Generic;
using Common;
using Model;
using System.Data.SqlClient;
using System.Collections;
namespace DAL
{
    public class categoryDAL
    {
        private EntityControl control;
        public categoryDAL() {
            control = EntityControl.CreateEntityControl("Model");
        }
        public void add(Category c) {
            control.AddEntity(c);
        }
        public void update(Category c) {
            control.UpdateEntity(c, c.C_ID);
        }
        public void delete(String id) {
            // Only the key is set on this throwaway Category; delete needs nothing else from the
            // caller.
            Category c = new Category();
            c.C_ID = id;
            control.DeleteEntity(c);
        }
        public Category GetById(String id) {
            return (Category)control.GetEntity("Model.Category", "C_ID", id);
        }
        public IList GetAll(String where,String orderBy) {
            return control.GetEntities("Model.Category", where, orderBy);
        }
    }
}
