/*
 * Provides the two concrete views that createDocument returns: ImageDoc hosts a TImageBrowse
 * control and webBrowseDoc hosts a WinForms WebBrowser, each docked to fill the panel. Both keep
 * the path in the inherited filePath and save by copying that file, returning false on any
 * failure. Before navigating, webBrowseDoc rewrites BrowserFlags values under HKLM class keys for
 * Excel, Word or PowerPoint, chosen by extension. Exceptions during loading and registry writes
 * are swallowed, so a failure leaves the view empty without notice.
 */
using System.IO;
using System.Windows.Forms;

namespace DocumentBrowse
{
    internal class ImageDoc : DocumentBase
    {
        /// <summary>
        /// Created along with the instance. clearFile sets it to null, so a later loadFile ends in
        /// its catch and shows nothing.
        /// </summary>
        private TImageBrowseLib.TImageBrowse vTImageBrowse = new TImageBrowseLib.TImageBrowse();

        /// <summary>
        /// Only stores the path and attaches the viewer; the file is not read until loadFile runs.
        /// </summary>
        public ImageDoc(string fileName)
        {
            this.filePath = fileName;
            this.vTImageBrowse.Parent = this;
            this.vTImageBrowse.Dock = DockStyle.Fill;
        }
        public override bool saveFile(string fileName)
        {
            try
            {
                // File.Copy is called without the overwrite flag, so an existing destination
                // throws, as does a missing source or a denied write. Each of these returns false.
                System.IO.File.Copy(filePath, fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public override void setReadOnly(bool readOnly)
        {
           
        }
        public override void loadFile()
        {
            try
            {
                this.vTImageBrowse.IsCutdownImage = "否";
                // The path is assigned before LoadImageFile is called, so that call runs against
                // the current filePath.
                this.vTImageBrowse.ImageName = filePath;
                this.vTImageBrowse.LoadImageFile();
            }
            catch
            {
 
            }
        }

        public override void clearFile()
        {
            // The null check makes repeated calls harmless: after the first call, the field is
            // null and nothing happens.
            if (vTImageBrowse != null)
            {
                vTImageBrowse.Hide();
                // The viewer is hidden and detached from this panel before Release is called.
                vTImageBrowse.Parent = null;
                vTImageBrowse.Release();
                vTImageBrowse = null;
            }
        }
    }

    internal class webBrowseDoc : DocumentBase
    {
        private WebBrowser WebBrowser1 = new WebBrowser();
        /// <summary>
        /// The browser is attached and docked here, but nothing is shown until loadFile navigates.
        /// </summary>
        public webBrowseDoc(string vfilePath)
        {
            WebBrowser1.Parent = this;
            WebBrowser1.Dock = DockStyle.Fill;
            filePath = vfilePath;
        }
        public override bool saveFile(string fileName)
        {
            try
            {
                // This follows the same copy rule as ImageDoc.saveFile: an existing destination or
                // a missing source returns false.
                System.IO.File.Copy(filePath, fileName);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public override void setReadOnly(bool readOnly)
        {
            
        }

        public override void loadFile()
        {
            try
            {
                // GetExtension keeps the dot and the original case, so "Report.XLSX" gives
                // ".XLSX", which the case-sensitive Contains checks in modifyRegedit do not match.
                string vfileExt = Path.GetExtension(filePath);
                // The registry values are written before Navigate, so they are in place when the
                // browser opens the file.
                modifyRegedit(vfileExt);
                PublicClass.PublicFunction.CloseFileOpenDialog(vfileExt);
                
                WebBrowser1.Navigate(filePath);

               
            }
            catch
            {
            }
        }
        
        public override void clearFile()
        {
            // Navigating to about:blank clears the shown document; the panel is then detached from
            // its container.
            WebBrowser1.Navigate("about:blank");
            this.Parent = null;
        }
        /// <summary>
        /// The first matching substring picks one group. For example, ".xlsx" contains "xls" and
        /// updates the Excel keys, ".docx" updates the Word keys and ".pptx" updates the PowerPoint
        /// keys, while ".rtf" matches nothing. Each key is opened writable, and a missing key is
        /// skipped.
        /// </summary>
        public void modifyRegedit(string type)
        {
            try
            {
                Microsoft.Win32.RegistryKey regkey;
                
                // Every Excel key gets the same DWord value, which the PowerPoint group also uses.
                if (type.Contains("xls"))
                {
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Excel.Sheet.8", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    //great xls
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Excel.Sheet.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Excel.SheetMacroEnabled.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Excel.SheetBinaryMacroEnabled.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);
                    
                }
                else if (type.Contains("doc"))
                {
                    // The Word group writes a different DWord value from the Excel and PowerPoint
                    // groups.
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Word.Document.8", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147483612, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Word.RTF.8", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147483612, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Word.Document.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147483612, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\Word.DocumentMacroEnabled.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147483612, Microsoft.Win32.RegistryValueKind.DWord);
                    
                }
                else if (type.Contains("ppt"))
                {
                    // The six PowerPoint keys cover both Show and SlideShow classes, each with the
                    // same value.
                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.Show.8", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.Show.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.ShowMacroEnabled.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.SlideShow.8", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.SlideShow.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);

                    regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\PowerPoint.SlideShowMacroEnabled.12", true);
                    if (regkey != null)
                        regkey.SetValue("BrowserFlags", -2147481088, Microsoft.Win32.RegistryValueKind.DWord);
                }
               
            }
            catch
            {
 
            }
        }
    }
}
