/*
 * Defines tree item types: Directory and File each keep only a settable name behind the ITreeItem
 * interface, and TreeObject has no members.
 */
namespace WindowsFormsApp1
{
    internal class TreeObject
    {

    }
    internal interface ITreeItem
    {
        string Name { get; set; }
    }

    internal class Directory : ITreeItem
    {
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public Directory()
        {

        }
    }

    /// <summary>
    /// Inside this namespace this class hides System.IO.File, so file-system calls here must write
    /// System.IO.File in full.
    /// </summary>
    internal class File : ITreeItem
    {
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public File()
        {

        }
    }
}
