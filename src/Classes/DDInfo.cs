/*
 * Keeps one shared table of two string columns, "dp" and "ds". Create must run before Add. Add
 * appends a row and remembers it, and Status rewrites the "ds" cell of that row.
 */
using System.Data;
using System.Windows.Forms;

namespace Classes
{
    public static class DDInfo
    {
        public static DataTable Data; private static DataRow DR;
        private static DataColumn DCDP = new DataColumn("dp", typeof(System.String));
        private static DataColumn DCDS = new DataColumn("ds", typeof(System.String));
        public static void Clear()
        {
            if (Data != null) Data.Clear(); else Data = new DataTable();
        }
        public static void Create()
        {
            Clear();
            // Clear keeps an existing table and its columns, so the static column objects are
            // added only once.
            if (Data.Columns.Count == 0)
            {
                Data.Columns.Add(DCDP);
                Data.Columns.Add(DCDS);
            }
        }

        public static void Add(string dp, string ds)
        {
            DR = Data.NewRow();
            DR[DCDP] = dp;
            DR[DCDS] = ds;
            Data.Rows.Add(DR);
        }
        public static void Status(string ds) { if (DR != null) DR[DCDS] = ds; }
    }
}
