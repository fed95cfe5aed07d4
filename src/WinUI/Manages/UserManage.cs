/*
 * The users of the boss helper, kept in yy_YongHu: list, add, modify, delete and verify.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EldeTix.CalnenorCommDataBase;
using EldeTix.Common.DataBase;

namespace EldeTix.MelvaLio.WinUI.Manages
{
    /// <summary>
    /// Every method here works through DbHelper with AppProperty.DbConfig, so that setting must be
    /// in place before any call. Values are always passed as named SqlParameter objects and never
    /// written into the SQL text.
    /// </summary>
    public static class UserManage
    {
        public static DataTable GetUsers()
        {
            // Returns every column of yy_YongHu, UserPwd included, with rows sorted by Id.
            return DbHelper.ExecuteQuery(AppProperty.DbConfig, "select * from yy_YongHu order by Id");
        }

        public static void Add(string userId, string userName, string userValue, string password)
        {
            DbHelper.ExecuteNonQuery(AppProperty.DbConfig,
                "insert into yy_YongHu (UserID, UserName, UserValue, UserPwd) values (@UserID, @UserName, @UserValue, @UserPwd)",
                Parameters(userId, userName, userValue, password));
        }

        public static void Modify(object id, string userId, string userName, string userValue, string password)
        {
            SqlParameter[] parameters = Parameters(userId, userName, userValue, password);
            // Array.Resize copies the four shared parameters into a new five-slot array. Slot 4
            // stays null until the next line fills it.
            Array.Resize(ref parameters, 5);
            parameters[4] = new SqlParameter("@Id", id);
            DbHelper.ExecuteNonQuery(AppProperty.DbConfig,
                "update yy_YongHu set UserID = @UserID, UserName = @UserName, UserValue = @UserValue, UserPwd = @UserPwd where Id = @Id",
                parameters);
        }

        public static void Delete(object id)
        {
            // An Id that matches no row deletes nothing, and the affected-row count is discarded.
            DbHelper.ExecuteNonQuery(AppProperty.DbConfig, "delete from yy_YongHu where Id = @Id", new SqlParameter("@Id", id));
        }

        /// <summary>
        /// True when a user has this user ID, password and value.
        /// </summary>
        public static bool Verify(string userId, string password, string userValue)
        {
            // Gives true when at least one row matches all three values exactly, so duplicate
            // users still give true.
            return DbHelper.ExecuteQuery(AppProperty.DbConfig,
                "select Id from yy_YongHu where UserID = @UserID and UserPwd = @UserPwd and UserValue = @UserValue",
                new SqlParameter("@UserID", userId), new SqlParameter("@UserPwd", password), new SqlParameter("@UserValue", userValue)).Rows.Count > 0;
        }

        private static SqlParameter[] Parameters(string userId, string userName, string userValue, string password)
        {
            return new SqlParameter[]
            {
                new SqlParameter("@UserID", userId), new SqlParameter("@UserName", userName),
                new SqlParameter("@UserValue", userValue), new SqlParameter("@UserPwd", password)
            };
        }
    }
}
