/*
 * Console demo that runs the schema script and clears rows from earlier runs. It then takes each
 * Bll object through add, update, lookup, filtering, paging and delete, printing every result. The
 * order matters: the tables must exist before the DELETE, and the inserts must come before the
 * reads.
 */
using System;
using System.IO;
using System.Linq;
using Bll;
using Model;
namespace Example
{
    /// <summary>
    /// 示例: 做一个调用页面的事, 打印每次调用的结果. 数据文件取 CONNECTION_STRING, 默认 Data Source=data.db
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            categoryBLL categories = new categoryBLL();
            contentBLL contents = new contentBLL();
            commentBLL comments = new commentBLL();
            linkBLL links = new linkBLL();
            memberBLL members = new memberBLL();

            // Any Bll object can run raw SQL; comments serves only as the carrier here. schema.sql
            // must sit next to the built program.
            comments.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
            // Clearing first means the fixed ids below are not duplicated when the program is run
            // again.
            Console.WriteLine("rows left from a last run, deleted: " + contents.ExecuteNonQuery(
                "DELETE FROM b_category; DELETE FROM b_comment; DELETE FROM b_content; DELETE FROM b_link; DELETE FROM b_member"));

            categories.add(new Category { C_ID = "1", C_Name = "News" });
            contents.add(new Content { L_ID = "1", L_Title = "Hello" });
            contents.add(new Content { L_ID = "2", L_Title = "Second post" });
            contents.add(new Content { L_ID = "3", L_Title = "Third post" });
            comments.add(new Comment { C_ID = "1", C_Content = "Nice post" });
            comments.add(new Comment { C_ID = "2", C_Content = "Very nice" });
            comments.add(new Comment { C_ID = "3", C_Content = "Too long" });
            links.add(new Link { L_ID = "1", L_Url = "https://example.org" });
            members.add(new Member { M_ID = "1", M_Name = "ann" });
            members.add(new Member { M_ID = "2", M_Name = "bob" });

            // Matches L_ID "2" and rewrites every column of that row.
            contents.update(new Content { L_ID = "2", L_Title = "Second post, edited" });
            Console.WriteLine("content 2: " + contents.GetById("2").L_Title);
            Console.WriteLine("category 1: " + categories.GetById("1").C_Name);
            Console.WriteLine("member bob: id " + members.GetByUserName("bob").M_ID);
            // SQLite LIKE ignores ASCII case, so both "Nice post" and "Very nice" match; C_ID DESC
            // prints "Very nice | Nice post".
            Console.WriteLine("comments with 'nice', newest first: "
                + string.Join(" | ", comments.GetALL("C_Content LIKE '%nice%'", "C_ID DESC").Cast<Comment>().Select(c => c.C_Content)));
            // Three contents at two per page, ordered by L_ID, give "Hello | Second post, edited".
            Console.WriteLine("content, page 1: " + string.Join(" | ", contents.GetPage(1, 2, "", "L_ID").Cast<Content>().Select(c => c.L_Title)));
            // Three rows make two pages; page 1 is current, so only page 2 is printed as a link.
            Console.WriteLine("page links: " + contents.GetPageSet(1, 2, "", "list.aspx?page={0}", 0));
            Console.WriteLine("page links: " + contents.GetPageSet(1, 2, "", "list.aspx?page={0}", 1));
            links.delete("1");
            // After the delete the lookup returns null, so "null" is printed and the second lookup
            // is not made.
            Console.WriteLine("link 1 after delete: " + (links.GetById("1") == null ? "null" : links.GetById("1").L_Url));
            Console.WriteLine("links left: " + links.GetALL(null, null).Count);
        }
    }
}
