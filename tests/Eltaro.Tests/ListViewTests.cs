/*
 * Checks that AutoResizeColumns widens a details-view column from 5 pixels to at least the
 * measured width of the wider of its header and its single item. One test has the wider content
 * and the other the wider header.
 */
using System;
using System.Windows.Forms;
using Eltaro.Extensions.ListViewExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class ListViewTests
    {
        private static void AssertColumnFitsTheWider(string header, string content)
        {
            using (var lv = new ListView { View = View.Details })
            {
                lv.Columns.Add(header, 5);
                lv.Items.Add(content);
                lv.AutoResizeColumns();
                using (var graphics = lv.CreateGraphics())
                {
                    // MeasureString with the list view's own font gives the reference width; the
                    // column only has to reach it, not match it exactly.
                    float widestWidth = Math.Max(graphics.MeasureString(header, lv.Font).Width, graphics.MeasureString(content, lv.Font).Width);
                    Assert.True(lv.Columns[0].Width >= widestWidth, $"{lv.Columns[0].Width} < {widestWidth}");
                }
            }
        }

        [Fact]
        public void ColumnFitsItsContent()
        {
            AssertColumnFitsTheWider("H", "a rather long piece of content");
        }

        [Fact]
        public void ColumnWidensToALongerHeader()
        {
            AssertColumnFitsTheWider("a rather long column header", "c");
        }
    }
}
