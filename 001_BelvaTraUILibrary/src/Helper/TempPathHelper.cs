using System.IO;

namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// 临时目录。The folder name is the project name handed to UILibraryImpl.InitializeUILibrary.
    /// </summary>
    public static class TempPathHelper
    {
        private static string _tempFolderName = "";

        public static void SetTempFolderName(string folderName)
        {
            _tempFolderName = folderName;
        }

        /// <summary>
        /// The system temp path joined with the folder name.
        /// </summary>
        public static string TempFolderPath
        {
            get { return Path.Combine(Path.GetTempPath(), _tempFolderName); }
        }
    }
}
