// Stand-in for the maker's connection tool CalnenorConDB.exe, which the program starts with "-F"
// when its database connection test fails. It only says so; the database is set in
// CalnenorAppConfig.xml beside the program.
class Program
{
    static void Main(string[] args)
    {
        System.Console.WriteLine("CalnenorConDB " + string.Join(" ", args) + ": 数据库连接失败，请检查 CalnenorAppConfig.xml 的数据库设置。");
    }
}
