/*
 * xUnit tests that drive DocumentBase through createDocument, setContainer, loadFile, saveFile and
 * clearFile for a picture, an HTML page and a Word file. They check the shown control, the saved
 * copies and the registry values. Each file goes into its own new temp folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocumentBrowse;
using Microsoft.Win32;
using TImageBrowseLib;
using Xunit;

namespace DocumentBrowse.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// A fresh GUID folder for each call lets a source and its copy share a name.
        /// </summary>
        private static string tempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void pictureIsShownAtItsOwnSizeAndReleased()
        {
            // The upper-case extension still yields a TImageBrowse at Controls[0].
            string file = tempFile("scan.PNG");
            using (Bitmap bitmap = new Bitmap(30, 20))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);

            DocumentBase doc = DocumentBase.createDocument(file);
            doc.setContainer(new Panel());
            doc.loadFile();
            TImageBrowse browse = (TImageBrowse)doc.Controls[0];
            Assert.Equal(new Size(30, 20), browse.Image.Size);
            // A 30×20 bitmap keeps its size and Normal mode, so pictures are not zoomed here.
            Assert.Equal(PictureBoxSizeMode.Normal, browse.SizeMode);

            doc.clearFile();
            // clearFile both released the image and detached the control.
            Assert.Null(browse.Image);
            Assert.Null(browse.Parent);
        }

        [Fact]
        public void bothKindsSaveACopyOnlyOnce()
        {
            foreach (string name in new[] { "scan.png", "page.html" })
            {
                string file = tempFile(name);
                File.WriteAllText(file, name);
                string copy = tempFile(name);

                DocumentBase doc = DocumentBase.createDocument(file);
                // Saving copies the file content, so the copy reads back the same text.
                Assert.True(doc.saveFile(copy));
                Assert.Equal(name, File.ReadAllText(copy));
                // A second save onto the now existing copy returns false.
                Assert.False(doc.saveFile(copy));
            }
        }

        [Fact]
        public void officeFileSetsRegistryAndClearDetaches()
        {
            // Under Mono this variable moves the registry into a temp folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", tempFile("registry"));
            RegistryKey classes = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Classes");
            // The .doc default value names Word.Document.8, while Excel.Sheet.8 stays empty to
            // show that other ProgIDs are left alone.
            classes.CreateSubKey(".doc").SetValue("", "Word.Document.8");
            RegistryKey word = classes.CreateSubKey("Word.Document.8");
            RegistryKey excel = classes.CreateSubKey("Excel.Sheet.8");
            string file = tempFile("report.doc");
            File.WriteAllText(file, "report");

            DocumentBase doc = DocumentBase.createDocument(file);
            Panel container = new Panel();
            doc.setContainer(container);
            doc.loadFile();
            // loadFile wrote BrowserFlags and EditFlags on the Word ProgID only.
            Assert.Equal(-2147483612, word.GetValue("BrowserFlags"));
            Assert.Equal(0x00010000, word.GetValue("EditFlags"));
            Assert.Empty(excel.GetValueNames());

            doc.clearFile();
            Assert.Null(doc.Parent);
            Assert.Empty(container.Controls);
        }
    }
}
