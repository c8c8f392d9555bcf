/*
 * Exposes one entry point that hands the caller's project name to TempPathHelper as the temp
 * folder name.
 */
using BelvaTra.UILibrary.Helper;

namespace BelvaTra.UILibrary
{
    /// <summary>
    /// UI库接口。
    /// </summary>
    public static class UILibraryImpl
    {
        /// <summary>
        /// 初始化，传入当前项目名称
        /// </summary>
        public static void InitializeUILibrary(string projectName)
        {
            TempPathHelper.SetTempFolderName(projectName);
        }
    }
}
