/*
 * Parses the file named in the text box with TreeParser when the button is clicked, then rebuilds
 * the tree view from the flat item list, using each item's depth to find its parent folder node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<TreeItem> items;
            try
            {
                // パーサーはリストとパスを持ち越すので、読み込むたびに新しく作る
                items = new TreeParser().LoadFromFile(textBox1.Text);
            }
            catch (Exception ex) when (ex is System.IO.FileNotFoundException || ex is System.IO.InvalidDataException)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            treeView1.Nodes.Clear();
            // 深さごとに最後に追加したフォルダー
            var folders = new Dictionary<int, TreeNode>();
            foreach (var item in items)
            {
                // A folder at depth d goes under the last folder seen at d-1, and a file at depth
                // d under the last one at d; e.g. img (D 2) lands in docs, logo.png (F 2) in img,
                // and depth-0 files and depth-1 folders go at the root.
                var parentDepth = item.isDirectory ? item.depth - 1 : item.depth;
                var nodes = parentDepth < 1 ? treeView1.Nodes : folders[parentDepth].Nodes;
                var node = nodes.Add(item.path, item.name);
                if (item.isDirectory)
                {
                    folders[item.depth] = node;
                }
            }
            treeView1.ExpandAll();
        }
    }
}
