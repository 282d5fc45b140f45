/*
 * Looks up a file extension's ProgID from the default value of its key under HKLM
 * SOFTWARE\Classes, then writes an EditFlags DWORD on that ProgID's key, leaving the registry
 * unchanged when either key is missing.
 */
using Microsoft.Win32;

namespace PublicClass
{
    public class PublicFunction
    {
        /// <summary>
        /// 浏览器打开该类型文件时不再弹出"打开或保存"提示：
        /// 设置扩展名对应ProgID的EditFlags，任一注册表项不存在则不处理
        /// </summary>
        public static void CloseFileOpenDialog(string fileExt)
        {
            RegistryKey extKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\" + fileExt);
            string progId = extKey == null ? null : extKey.GetValue("") as string;
            if (string.IsNullOrEmpty(progId))
                return;
            // Opened writable, so this step needs write access to HKLM.
            RegistryKey progKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\" + progId, true);
            if (progKey != null)
                progKey.SetValue("EditFlags", 0x00010000, RegistryValueKind.DWord);
        }
    }
}
