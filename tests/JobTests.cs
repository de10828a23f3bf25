/*
 * xUnit tests that run each case on its own temporary SQLite file. The constructor points
 * CONNECTION_STRING at a new file and runs the schema there. Dispose clears the provider's pooled
 * connections and then deletes the file. Each test adds rows through a Bll object and checks
 * lookups, ordering, paging strings and raw SQL counts. Keys joins one field of a result list with
 * commas to keep the assertions short.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Bll;
using Microsoft.Data.Sqlite;
using Model;
using Xunit;

// The connection string is a process-wide setting, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One test a job of ../shared/JOBS.md, through the Bll as a page calls it, on a fresh SQLite file.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets a fresh, empty file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        public JobTests()
        {
            // Must be set before the first Bll call, because each connection reads the variable
            // when it opens.
            Environment.SetEnvironmentVariable("CONNECTION_STRING", "Data Source=" + file);
            new commentBLL().ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
        }

        public void Dispose()
        {
            // Pooled connections can keep the file open, which would stop File.Delete from
            // removing it.
            SqliteConnection.ClearAllPools();
            File.Delete(file);
        }

        /// <summary>
        /// For example, Comments with ids 2 and 1 and key c =&gt; c.C_ID give "2,1".
        /// </summary>
        private static string Keys<T>(IList list, Func<T, string> key)
        {
            return string.Join(",", list.Cast<T>().Select(key));
        }

        [Fact]
        public void Categories()
        {
            categoryBLL bll = new categoryBLL();
            bll.add(new Category { C_ID = "1", C_Name = "news" });
            bll.add(new Category { C_ID = "2", C_Name = "blog" });
            bll.add(new Category { C_ID = "3", C_Name = "notes" });
            bll.update(new Category { C_ID = "2", C_Name = "nouvelles" });
            Assert.Equal("nouvelles", bll.GetById("2").C_Name);
            // After the update the names are news, nouvelles and notes, so all three match 'n%';
            // C_ID DESC gives 3,2,1.
            Assert.Equal("3,2,1", Keys<Category>(bll.GetAll("C_Name LIKE 'n%'", "C_ID DESC"), c => c.C_ID));
            bll.delete("1");
            Assert.Null(bll.GetById("1"));
            // Empty strings drop both clauses, and the assertion expects the rows in insertion
            // order.
            Assert.Equal("2,3", Keys<Category>(bll.GetAll("", ""), c => c.C_ID));
        }

        [Fact]
        public void Comments()
        {
            commentBLL bll = new commentBLL();
            bll.add(new Comment { C_ID = "1", C_Content = "first" });
            bll.add(new Comment { C_ID = "2", C_Content = "second" });
            bll.update(new Comment { C_ID = "1", C_Content = "edited" });
            // A null where with an order on C_ID lists the updated first comment before the
            // second.
            Assert.Equal("edited,second", Keys<Comment>(bll.GetALL(null, "C_ID"), c => c.C_Content));
            bll.delete("2");
            Assert.Null(bll.GetById("2"));
            Assert.Equal("edited", bll.GetById("1").C_Content);
        }

        [Fact]
        public void CommentPage()
        {
            commentBLL bll = new commentBLL();
            foreach (string id in new[] { "1", "2", "3" })
            {
                bll.add(new Comment { C_ID = id, C_Content = "c" + id });
            }
            Assert.Equal("1,2", Keys<Comment>(bll.GetPage(1, 2, null, "C_ID"), c => c.C_ID));
            // Three rows at two per page make two pages; page 1 is current and stays plain.
            Assert.Equal("1 <a href=\"c?p=2\">2</a>", bll.GetPageSet(1, 2, null, "c?p={0}", 0));
            // On page 1, 首页 and 上一页 (page 0) are plain, while 下一页 and 尾页 both link to page 2.
            Assert.Equal("首页 上一页 <a href=\"c?p=2\">下一页</a> <a href=\"c?p=2\">尾页</a> 1/2", bll.GetPageSet(1, 2, null, "c?p={0}", 1));
        }

        [Fact]
        public void CommentSql()
        {
            commentBLL bll = new commentBLL();
            bll.add(new Comment { C_ID = "1", C_Content = "a" });
            bll.add(new Comment { C_ID = "2", C_Content = "b" });
            // The UPDATE has no WHERE, so it changes both rows and returns 2.
            Assert.Equal(2, bll.ExecuteNonQuery("UPDATE b_comment SET C_Content = 'hidden'"));
            Assert.Equal("hidden", bll.GetById("2").C_Content);
        }

        [Fact]
        public void Contents()
        {
            contentBLL bll = new contentBLL();
            bll.add(new Content { L_ID = "1", L_Title = "one" });
            bll.add(new Content { L_ID = "2", L_Title = "two" });
            bll.update(new Content { L_ID = "2", L_Title = "deux" });
            // Ordering by title puts "deux" before "one".
            Assert.Equal("deux,one", Keys<Content>(bll.GetALL("", "L_Title"), c => c.L_Title));
            bll.delete("1");
            Assert.Null(bll.GetById("1"));
            Assert.Equal("deux", bll.GetById("2").L_Title);
        }

        [Fact]
        public void ContentPage()
        {
            contentBLL bll = new contentBLL();
            for (int i = 1; i <= 5; i++)
            {
                bll.add(new Content { L_ID = i.ToString(), L_Title = "t" + i });
            }
            // Page 2 at size 2 skips two rows and returns ids 3 and 4.
            Assert.Equal("3,4", Keys<Content>(bll.GetPage(2, 2, "", "L_ID"), c => c.L_ID));
            Assert.Equal("<a href=\"p=1\">1</a> 2 <a href=\"p=3\">3</a>", bll.GetPageSet(2, 2, "", "p={0}", 0));
            Assert.Equal("<a href=\"p=1\">首页</a> <a href=\"p=1\">上一页</a> <a href=\"p=3\">下一页</a> <a href=\"p=3\">尾页</a> 2/3",
                bll.GetPageSet(2, 2, "", "p={0}", 1));
            // On page 3 of 3, 下一页 (page 4) and 尾页 (the current page) are both plain.
            Assert.Equal("<a href=\"p=1\">首页</a> <a href=\"p=2\">上一页</a> 下一页 尾页 3/3", bll.GetPageSet(3, 2, "", "p={0}", 1));
        }

        [Fact]
        public void ContentSql()
        {
            contentBLL bll = new contentBLL();
            bll.add(new Content { L_ID = "1", L_Title = "old" });
            bll.add(new Content { L_ID = "2", L_Title = "new" });
            // Only the row titled "old" matches, so one row is deleted.
            Assert.Equal(1, bll.ExecuteNonQuery("DELETE FROM b_content WHERE L_Title = 'old'"));
            Assert.Equal("2", Keys<Content>(bll.GetALL(null, null), c => c.L_ID));
        }

        [Fact]
        public void Links()
        {
            linkBLL bll = new linkBLL();
            bll.add(new Link { L_ID = "1", L_Url = "http://a.example" });
            bll.add(new Link { L_ID = "2", L_Url = "http://b.example" });
            bll.update(new Link { L_ID = "1", L_Url = "http://c.example" });
            Assert.Equal("http://c.example", bll.GetById("1").L_Url);
            // Only b.example contains a "b", because link 1 was changed to c.example.
            Assert.Equal("2", Keys<Link>(bll.GetALL("L_Url LIKE '%b%'", null), l => l.L_ID));
            bll.delete("1");
            Assert.Null(bll.GetById("1"));
            Assert.Single(bll.GetALL(null, null));
        }

        [Fact]
        public void Members()
        {
            memberBLL bll = new memberBLL();
            bll.add(new Member { M_ID = "1", M_Name = "ann" });
            bll.add(new Member { M_ID = "2", M_Name = "bob" });
            bll.update(new Member { M_ID = "2", M_Name = "bea" });
            Assert.Equal("bea", bll.GetById("2").M_Name);
            // Text ids sorted descending give "2,1".
            Assert.Equal("2,1", Keys<Member>(bll.GetALL(null, "M_ID DESC"), m => m.M_ID));
            bll.delete("1");
            Assert.Null(bll.GetById("1"));
            Assert.Single(bll.GetALL(null, null));
        }

        [Fact]
        public void MemberByUserName()
        {
            memberBLL bll = new memberBLL();
            bll.add(new Member { M_ID = "1", M_Name = "ann" });
            bll.add(new Member { M_ID = "2", M_Name = "bob" });
            Assert.Equal("2", bll.GetByUserName("bob").M_ID);
            // No member has the name "eve", so the lookup returns null.
            Assert.Null(bll.GetByUserName("eve"));
        }

        [Fact]
        public void MemberPage()
        {
            memberBLL bll = new memberBLL();
            foreach (string name in new[] { "ann", "bob", "cy", "dee" })
            {
                bll.add(new Member { M_ID = name, M_Name = name });
            }
            string where = "M_Name <> 'cy'";
            // The filter leaves ann, bob and dee; M_Name DESC orders them dee, bob, ann, and page
            // 1 of size 2 keeps dee and bob.
            Assert.Equal("dee,bob", Keys<Member>(bll.GetPage(1, 2, where, "M_Name DESC"), m => m.M_ID));
            // The count uses the same filter, so three rows make two pages.
            Assert.Equal("1 <a href=\"m/2\">2</a>", bll.GetPageSet(1, 2, where, "m/{0}", 0));
            Assert.Equal("首页 上一页 <a href=\"m/2\">下一页</a> <a href=\"m/2\">尾页</a> 1/2", bll.GetPageSet(1, 2, where, "m/{0}", 1));
            // A filter that matches nothing gives an empty string.
            Assert.Equal("", bll.GetPageSet(1, 2, "M_Name = 'eve'", "m/{0}", 0));
        }
    }
}
