/*
 * Provides an abstract panel that hosts one document view, plus a factory that picks the concrete
 * view from the file extension. Callers get an instance from createDocument, place it with
 * setContainer, and then call loadFile.
 */
using System.Windows.Forms;

namespace DocumentBrowse
{
    /// <summary>
    /// 文档API类，要使用附块，附文档功能，必须增加下面的文档派生类。
    /// 并且加载对应的文档控件，
    /// 文档功能派发函数
    /// </summary>
    abstract public class DocumentBase : Panel
    {
        protected string filePath;
        abstract public bool saveFile(string fileName);  //save file
        abstract public void setReadOnly(bool readOnly);
        abstract public void loadFile();
        abstract public void clearFile();   //close file

        public string FilePath
        {
            get { return this.filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 设置显示的容器
        /// </summary>
        public void setContainer(Control control)
        {
            // Parent is set first so that BringToFront and Dock.Fill act on the given container's
            // child list and fill its client area.
            this.Parent = control;
            this.BringToFront();
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// 文档功能派发函数：图片文件用ImageDoc显示，其他文件用webBrowseDoc显示
        /// </summary>
        public static DocumentBase createDocument(string fileName)
        {
            // The extension is lowercased, so "Photo.JPG" matches ".jpg" and becomes an ImageDoc.
            // A name with no extension gives an empty string and falls to webBrowseDoc.
            switch (System.IO.Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".bmp": case ".jpg": case ".jpeg": case ".gif":
                case ".png": case ".tif": case ".tiff":
                    return new ImageDoc(fileName);
                default:
                    return new webBrowseDoc(fileName);
            }
        }
    }
}
