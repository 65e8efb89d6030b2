using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace WindowsFormsApp1
{
    class TreeItem
    {
        public string name;
        public string path;
        public bool isDirectory;
        public int depth;
        
    }
    class TreeParser
    {
        string Path;
        string BasePath;
        List<string> CurrentPath;
        int depth;
        List<TreeItem> fileList;
        public TreeParser()
        {
            CurrentPath = new List<string>();
            fileList = new List<TreeItem>();
        }

        /// <summary>
        /// The returned list belongs to the parser, so a second call on the same instance appends
        /// to it and reuses the path stack.
        /// </summary>
        public List<TreeItem> LoadFromFile(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                throw new System.IO.FileNotFoundException("ファイルが存在しません。");
            }
            Parse(path);

            return fileList;
        }   
        void Parse(string path)
        {
            using (var SR = new StreamReader(path, Encoding.UTF8))
            {
                string line;
                // Skips header lines until one starts with a capital drive letter and colon. If
                // none does, the file is not a listing and InvalidDataException is thrown.
                do
                {
                    line = SR.ReadLine();
                    if (line == null)
                    {
                        throw new InvalidDataException("ドライブ名の行が見つかりません。");
                    }
                } while(!Regex.IsMatch(line, @"^[A-Z]:"));
                // ここに来たら1行目はドライブ名+ベースパスが格納されてるはず
                BasePath = Regex.Match(line, @"^[A-Z]:(.+)").Groups[1].Value;
                // For "C:\Users\a", BasePath is "\Users\a", which is the root of the path stack.
                CurrentPath.Add(BasePath);
                Path = BasePath;
                while (!SR.EndOfStream)
                {
                    ParseLine(SR.ReadLine());
                }
            }
        }
        void ParseLine(string line)
        {
            // Lines ending in the branch glyph ├─ or └─ are folders. Lines with only │ or space
            // prefixes are files.
            var dirName = Regex.Match(line, @"^(([│ ]\s+)+[├└]─|(├─|└─))(?<name>.+)$").Groups["name"].Value;
            var isDir = dirName.Length >= 1;
            var fileName = isDir ? "" : Regex.Match(line, @"^([│ ]\s+)+(?<name>.+)$").Groups["name"].Value;
            var name = isDir ? dirName : fileName; 
            // Separator lines holding only │ and spaces give a blank name and are dropped.
            if (name.Trim().Length == 0)
            {
                return;
            }   
            var nest = line.Replace(name, "");
            if (isDir)
            {
                // Depth is the count of tree glyphs and four-space indents. For example, "│  ├─src"
                // gives 2, so the stack keeps the base and one parent before src is added.
                var count = Regex.Matches(nest, @"[├└│]|    ").Count;
                var removeLength = CurrentPath.Count - count;
                CurrentPath.RemoveRange(CurrentPath.Count - removeLength, removeLength);
                CurrentPath.Add(name);
                depth = count;
            }
            if (isDir)
            {
                string path = String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), CurrentPath);
                TreeItem ti = new TreeItem();
                ti.path = path;
                ti.name = name;
                ti.depth = depth;
                ti.isDirectory = isDir;
                fileList.Add(ti);
                
            }
            else
            {
                // Files take the depth and path of the last folder line seen.
                string path = String.Join(System.IO.Path.DirectorySeparatorChar.ToString(), CurrentPath)+System.IO.Path.DirectorySeparatorChar+name;
                TreeItem ti = new TreeItem();
                ti.path = path;
                ti.name = name;
                ti.depth = depth;
                ti.isDirectory = isDir;
                fileList.Add(ti);
            }
        }
    }
}
