using System.Windows.Forms;
using Eltaro.Extensions.ListViewExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class ListViewTests
    {
        private static void AssertColumnFits(string header, string content, string widest)
        {
            using (var lv = new ListView { View = View.Details })
            {
                lv.Columns.Add(header, 5);
                lv.Items.Add(content);
                lv.AutoResizeColumns();
                using (var graphics = lv.CreateGraphics())
                {
                    float widestWidth = graphics.MeasureString(widest, lv.Font).Width;
                    Assert.True(lv.Columns[0].Width >= widestWidth, $"{lv.Columns[0].Width} < {widestWidth}");
                }
            }
        }

        [Fact]
        public void ColumnFitsItsContent()
        {
            AssertColumnFits("H", "a rather long piece of content", "a rather long piece of content");
        }

        [Fact]
        public void ColumnWidensToALongerHeader()
        {
            AssertColumnFits("a rather long column header", "c", "a rather long column header");
        }
    }
}
