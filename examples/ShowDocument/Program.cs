/*
 * Opens the file named by the first argument in a window through DocumentBase, optionally saves a
 * copy to the second argument and prints whether that worked, then runs the form until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DocumentBrowse;

namespace ShowDocument
{
    static class Program
    {
        /// <summary>
        /// 用法：ShowDocument 文件 [另存为的文件]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first argument is required: with none, args[0] throws IndexOutOfRangeException
            // before any window appears.
            Form form = new Form();
            form.Text = args[0];
            DocumentBase doc = DocumentBase.createDocument(Path.GetFullPath(args[0]));
            doc.setContainer(form);
            doc.loadFile();
            if (args.Length > 1)
                Console.WriteLine("saveFile: " + doc.saveFile(args[1]));
            form.FormClosed += delegate { doc.clearFile(); };
            Application.Run(form);
        }
    }
}
