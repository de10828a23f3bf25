/*
 * Maps plain entity objects to SQLite tables by reflection: each public property is a column, and
 * the table name comes from the lower-cased type name. Every public operation builds a SQL string,
 * binds values positionally as @p0, @p1 and so on through Command, and runs it on a new connection
 * from Open that is closed when the call ends, so calls share no connection or transaction. Reads
 * go through Query, which creates one object per row and fills each property from the column of
 * the same name. Writes go through Execute and return the affected row count.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
namespace Common
{
    /// <summary>
    /// 实体存取: 类型 Model.X 存在表 b_x 中, 一个属性一列, 以 _ID 结尾的属性为主键.
    /// 数据存在 SQLite 中, 连接字符串取环境变量 CONNECTION_STRING, 未设置时为 Data Source=data.db
    /// </summary>
    public class EntityControl
    {
        /// <summary>
        /// Resolves the type names given to the read methods; the write methods use the entity's
        /// own runtime type instead.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// Private, so instances come only from CreateEntityControl.
        /// </summary>
        private EntityControl(Assembly assembly)
        {
            this.assembly = assembly;
        }
        /// <summary>
        /// 创建实体存取对象
        /// </summary>
        /// <param name="assemblyName">实体类型所在的程序集</param>
        /// <returns></returns>
        public static EntityControl CreateEntityControl(string assemblyName)
        {
            // Assembly.Load throws when the name cannot be resolved, so a bad name fails here
            // rather than at the first query.
            return new EntityControl(Assembly.Load(assemblyName));
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntity(object entity)
        {
            // Column names and parameter names come from the same array, so the i-th column always
            // pairs with @pi and the i-th value, whatever order GetProperties returns.
            PropertyInfo[] props = entity.GetType().GetProperties();
            string sql = "INSERT INTO " + TableName(entity.GetType()) + " (" + string.Join(", ", props.Select(p => p.Name))
                + ") VALUES (" + string.Join(", ", props.Select((p, i) => "@p" + i)) + ")";
            // Null property values are bound as DBNull in Command, so they are stored as SQL NULL.
            Execute(sql, props.Select(p => p.GetValue(entity)).ToArray());
        }
        /// <summary>
        /// 修改主键为 id 的记录
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="id"></param>
        public void UpdateEntity(object entity, string id)
        {
            // Every property is set, the key included; id is appended after the property values,
            // so its parameter index equals props.Length. For Content this gives "UPDATE b_content
            // SET L_ID = @p0, L_Title = @p1 WHERE L_ID = @p2".
            PropertyInfo[] props = entity.GetType().GetProperties();
            string sql = "UPDATE " + TableName(entity.GetType()) + " SET " + string.Join(", ", props.Select((p, i) => p.Name + " = @p" + i))
                + " WHERE " + Key(entity.GetType()).Name + " = @p" + props.Length;
            Execute(sql, props.Select(p => p.GetValue(entity)).Append(id).ToArray());
        }
        /// <summary>
        /// 删除与实体主键相同的记录
        /// </summary>
        /// <param name="entity"></param>
        public void DeleteEntity(object entity)
        {
            // The key is the first property whose name ends in _ID; First throws
            // InvalidOperationException when no property does.
            PropertyInfo key = Key(entity.GetType());
            // Only the key value is used; a key that matches no row deletes nothing and raises no
            // error.
            Execute("DELETE FROM " + TableName(entity.GetType()) + " WHERE " + key.Name + " = @p0", key.GetValue(entity));
        }
        /// <summary>
        /// 获取字段 field 等于 value 的第一条记录, 没有时为 null
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public object GetEntity(string typeName, string field, string value)
        {
            // The name must be fully qualified, such as Model.Member; an unknown name gives null,
            // and TableName then throws NullReferenceException.
            Type type = assembly.GetType(typeName);
            // Only value is bound; field is placed into the SQL text as it is. With several
            // matches, LIMIT 1 keeps whichever row SQLite returns first, since there is no ORDER
            // BY.
            IList list = Query(type, "SELECT * FROM " + TableName(type) + " WHERE " + field + " = @p0 LIMIT 1", value);
            return list.Count > 0 ? list[0] : null;
        }
        /// <summary>
        /// 获取列表, where 与 orderBy 为空时不用
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList GetEntities(string typeName, string where, string orderBy)
        {
            Type type = assembly.GetType(typeName);
            // Select copies where and orderBy into the SQL as they are and drops each clause that
            // is null or empty.
            return Query(type, Select("*", TableName(type), where, orderBy));
        }
        /// <summary>
        /// 获取第 pageIndex 页 (从 1 开始), 每页 pageSize 条
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="typeName"></param>
        /// <param name="where"></param>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public IList GetEntitesPage(int pageIndex, int pageSize, string typeName, string where, string orderBy)
        {
            Type type = assembly.GetType(typeName);
            // LIMIT and OFFSET follow ORDER BY, so paging runs over the sorted rows. With
            // pageIndex 2 and pageSize 2, @p0 = 2 and @p1 = 2, which gives the third and fourth
            // rows.
            return Query(type, Select("*", TableName(type), where, orderBy) + " LIMIT @p0 OFFSET @p1", pageSize, (pageIndex - 1) * pageSize);
        }
        /// <summary>
        /// 获取页码字符串: mode 0 为页码 1 到总页数, mode 1 为 首页 上一页 下一页 尾页 当前页/总页数; 没有记录时为空
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="tableName"></param>
        /// <param name="where"></param>
        /// <param name="urlFormat">{0} 为页码, 如 list.aspx?page={0}</param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public string GetPageSet(int pageIndex, int pageSize, string tableName, string where, string urlFormat, int mode)
        {
            int count;
            using (SqliteConnection conn = Open())
            {
                // Unlike the other methods, this takes a table name such as b_content, not a type
                // name, and it counts the rows that where selects.
                count = Convert.ToInt32(Command(conn, Select("COUNT(*)", tableName, where, null)).ExecuteScalar());
            }
            // With no matching rows, both modes return an empty string.
            if (count == 0)
            {
                return "";
            }
            // Ceiling division: 5 rows at 2 per page gives (5 + 1) / 2 = 3 pages. A pageSize of 0
            // throws DivideByZeroException.
            int pageCount = (count + pageSize - 1) / pageSize;
            // The current page and any page outside 1..pageCount are written as plain text, so on
            // page 1 both 首页 and 上一页 (page 0) stay unlinked.
            Func<int, string, string> link = (page, text) => page == pageIndex || page < 1 || page > pageCount
                ? text : "<a href=\"" + string.Format(urlFormat, page) + "\">" + text + "</a>";
            // Any mode other than 1 falls through to the numbered list.
            if (mode == 1)
            {
                // On page 3 of 3, 下一页 points to page 4 (out of range) and 尾页 to the current page,
                // so both stay plain and the text ends in "3/3".
                return link(1, "首页") + " " + link(pageIndex - 1, "上一页") + " " + link(pageIndex + 1, "下一页") + " "
                    + link(pageCount, "尾页") + " " + pageIndex + "/" + pageCount;
            }
            // Page 2 of 3 with format "p={0}" gives "<a href="p=1">1</a> 2 <a href="p=3">3</a>".
            return string.Join(" ", Enumerable.Range(1, pageCount).Select(i => link(i, i.ToString())));
        }
        /// <summary>
        /// 执行 SQL 语句, 返回改动的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string sql)
        {
            // Binds no parameters; callers pass text holding several statements separated by
            // semicolons, such as a schema script.
            return Execute(sql);
        }

        private static SqliteConnection Open()
        {
            // The variable is read on every call, so changing it between calls takes effect at the
            // next operation.
            SqliteConnection conn = new SqliteConnection(Environment.GetEnvironmentVariable("CONNECTION_STRING") ?? "Data Source=data.db");
            conn.Open();
            return conn;
        }
        private static SqliteCommand Command(SqliteConnection conn, string sql, params object[] values)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                // Parameter names follow value positions, matching the @pi placeholders that the
                // callers build.
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }
        private static int Execute(string sql, params object[] values)
        {
            using (SqliteConnection conn = Open())
            {
                // The connection is disposed as soon as the statement has run.
                return Command(conn, sql, values).ExecuteNonQuery();
            }
        }
        private static IList Query(Type type, string sql, params object[] values)
        {
            // The list is untyped, so callers cast its items to the entity type.
            IList list = new ArrayList();
            using (SqliteConnection conn = Open())
            using (SqliteDataReader reader = Command(conn, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    // Needs a public parameterless constructor on the entity type.
                    object entity = Activator.CreateInstance(type);
                    foreach (PropertyInfo p in type.GetProperties())
                    {
                        // Each property needs a column of the same name in the result. The as-cast
                        // turns SQL NULL and any value that is not a string into null.
                        p.SetValue(entity, reader[p.Name] as string);
                    }
                    list.Add(entity);
                }
            }
            return list;
        }
        private static string Select(string columns, string tableName, string where, string orderBy)
        {
            // Select("COUNT(*)", "b_member", "M_Name <> 'cy'", null) gives "SELECT COUNT(*) FROM
            // b_member WHERE M_Name <> 'cy'".
            return "SELECT " + columns + " FROM " + tableName + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where)
                + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy);
        }
        private static string TableName(Type type)
        {
            // Member maps to b_member.
            return "b_" + type.Name.ToLower();
        }
        private static PropertyInfo Key(Type type)
        {
            // The suffix match is case-sensitive; for Category the key is C_ID.
            return type.GetProperties().First(p => p.Name.EndsWith("_ID"));
        }
    }
}
