using System.Windows.Forms;

namespace Classes
{
    /// <summary>
    /// The sort of the main list, which the remove and save dialogs follow: Table holds the
    /// [data] column behind each list column, Column the sorted one and Order its direction.
    /// </summary>
    public static class LVCSI
    {
        public static readonly string[] Table = { "dd", "dg", "dfr", "dfd", "idd" };
        public static int Column = 4;
        public static SortOrder Order = SortOrder.Ascending;

        /// <summary>
        /// Widens the first column so that the columns fill the list's width.
        /// </summary>
        public static void AdjustColumns(ListView lv)
        {
            if (lv.Columns.Count == 0) return;
            int w = lv.ClientSize.Width;
            for (int i = 1; i < lv.Columns.Count; i++) w -= lv.Columns[i].Width;
            if (w > 50) lv.Columns[0].Width = w;
        }
    }
}
