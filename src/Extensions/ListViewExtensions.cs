using System.Windows.Forms;

namespace Eltaro.Extensions.ListViewExtensions
{
    public static class ListViewExtensions
    {
        /// <summary>
        /// AutoResizeColumn and HeaderSize
        /// </summary>
        public static void AutoResizeColumns(this ListView lv)
        {
            // One Graphics object serves all columns and is disposed at the end. Headers are
            // measured in the list's own font.
            using (System.Drawing.Graphics graphics = lv.CreateGraphics())
            {
                for (int i = 0; i < lv.Columns.Count; i++)
                {
                    // Content sizing runs first, and a header wider than the content then widens
                    // the column, so neither the header nor the content is cut off.
                    lv.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.ColumnContent);
                    float width = lv.Columns[i].Width;
                    System.Drawing.SizeF headerSize = graphics.MeasureString(lv.Columns[i].Text, lv.Font);
                    // Get the width of the header
                    if (width < headerSize.Width)
                    {
                        // If it's greater than the auto-sized column width, then auto-size to the header.
                        lv.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.HeaderSize);
                    }
                }
            }
        }
    }
}
