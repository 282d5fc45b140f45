/*
 * A PictureBox that loads the image file at ImageName. It zooms the image to fit when
 * IsCutdownImage is exactly "是" and otherwise shows it at its own size. Release disposes the shown
 * image, so set both properties before LoadImageFile and call Release when the picture is no
 * longer needed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TImageBrowseLib
{
    /// <summary>
    /// 图片浏览控件，ImageDoc用它显示图片文件
    /// </summary>
    public class TImageBrowse : PictureBox
    {
        private string isCutdownImage;
        private string imageName;

        /// <summary>
        /// "是"：缩小图片以适应控件；其他值：按原尺寸显示
        /// </summary>
        public string IsCutdownImage
        {
            get { return this.isCutdownImage; }
            set { isCutdownImage = value; }
        }

        public string ImageName
        {
            get { return this.imageName; }
            set { imageName = value; }
        }

        /// <summary>
        /// 从磁盘加载ImageName图片文件并显示
        /// </summary>
        public void LoadImageFile()
        {
            // Only the exact string "是" selects Zoom, so null, the default, keeps Normal.
            this.SizeMode = isCutdownImage == "是" ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
            // Image.FromFile keeps the file open until the image is disposed.
            this.Image = Image.FromFile(imageName);
        }

        /// <summary>
        /// 释放显示的图片
        /// </summary>
        public void Release()
        {
            if (this.Image != null)
            {
                this.Image.Dispose();
                // Nulled after disposal so a second Release does nothing.
                this.Image = null;
            }
        }
    }
}
