/*
 * Tests TreeParser and Form1 against a fixed tree-style listing written to a temp file: one
 * compares the built TreeView with a nested string, one compares each parsed item's name, kind,
 * depth and path, and one checks the error for a missing file.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp1.Tests
{
    public class TreeTests
    {
        /// <summary>
        /// Box-drawing prefixes mark nesting; the header lines and the drive root are not items in
        /// the expected results.
        /// </summary>
        const string Listing =
            "フォルダー パスの一覧:  ボリューム Windows\n" +
            "ボリューム シリアル番号は 1234-ABCD です\n" +
            "C:\\WORK\n" +
            "│  readme.txt\n" +
            "│  \n" +
            "├─docs\n" +
            "│  │  guide.txt\n" +
            "│  │  \n" +
            "│  ├─img\n" +
            "│  │      logo.png\n" +
            "│  │      \n" +
            "│  └─old\n" +
            "│      └─v1\n" +
            "│              notes.txt\n" +
            "│              \n" +
            "└─src\n" +
            "    │  main.cs\n" +
            "    │  \n" +
            "    └─util\n" +
            "            helper.cs\n" +
            "            \n";

        static string WriteListing()
        {
            var path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(path, Listing);
            return path;
        }

        static string Dump(TreeNodeCollection nodes)
        {
            // Recursively renders nodes as comma-joined text, wrapping a node's children in
            // parentheses, e.g. img with one child gives "img(logo.png)".
            return string.Join(",", nodes.Cast<TreeNode>()
                .Select(n => n.Nodes.Count == 0 ? n.Text : n.Text + "(" + Dump(n.Nodes) + ")"));
        }

        [Fact]
        public void Form1ShowsLoadedListingAsTree()
        {
            using (var form = new Form1())
            {
                // PerformClick raises Click only when the button can be selected, which needs the
                // form shown.
                form.Show();
                form.Controls.OfType<TextBox>().Single().Text = WriteListing();
                form.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(
                    "readme.txt,docs(guide.txt,img(logo.png),old(v1(notes.txt))),src(main.cs,util(helper.cs))",
                    Dump(form.Controls.OfType<TreeView>().Single().Nodes));
            }
        }

        [Fact]
        public void LoadFromFileGivesEachItemWithDepthAndPath()
        {
            var items = new TreeParser().LoadFromFile(WriteListing());
            var s = System.IO.Path.DirectorySeparatorChar;
            // Files take their folder's depth, so root files are 0; '/' in expected paths becomes
            // the platform separator, giving "\WORK\docs" on Windows.
            Assert.Equal(new[]
            {
                "readme.txt F 0 \\WORK/readme.txt",
                "docs D 1 \\WORK/docs",
                "guide.txt F 1 \\WORK/docs/guide.txt",
                "img D 2 \\WORK/docs/img",
                "logo.png F 2 \\WORK/docs/img/logo.png",
                "old D 2 \\WORK/docs/old",
                "v1 D 3 \\WORK/docs/old/v1",
                "notes.txt F 3 \\WORK/docs/old/v1/notes.txt",
                "src D 1 \\WORK/src",
                "main.cs F 1 \\WORK/src/main.cs",
                "util D 2 \\WORK/src/util",
                "helper.cs F 2 \\WORK/src/util/helper.cs",
            }.Select(x => x.Replace('/', s)),
                items.Select(i => i.name + (i.isDirectory ? " D " : " F ") + i.depth + " " + i.path));
        }

        [Fact]
        public void LoadFromFileOnMissingPathThrows()
        {
            var ex = Assert.Throws<System.IO.FileNotFoundException>(
                () => new TreeParser().LoadFromFile("no-such-listing.txt"));
            Assert.Equal("ファイルが存在しません。", ex.Message);
        }
    }
}
