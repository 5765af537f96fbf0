/*
 * Rewrites a backslash-separated path so that each segment containing a character above 127 is
 * replaced by the Windows short name of that item, while ASCII-only segments are copied as they
 * are. The path is rebuilt from left to right. Each lookup passes FindFirstFile the prefix built
 * so far plus the current long segment, so it may run against short names already put in. If any
 * lookup fails, the whole input path is returned unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace JobFile
{
 public class CShortPath
 {
  /// <summary>
  /// 输入路径，输出短路径格式。例如 cdg_test -> CDG_TES~1
  /// </summary>
  /// <param name="str_path">输入路径</param>
  /// <returns>返回短路径格式</returns>
  public static string GetShortPath(string str_path)
  {
   string str_returnPath = "";
   WIN32_FIND_DATA wfd;
   wfd = new WIN32_FIND_DATA();

   IntPtr handle = new IntPtr(-1);
   // Empty entries are dropped, so doubled backslashes collapse to one and a leading or trailing
   // backslash is not kept; an empty path yields an empty result.
   string[] str_list = str_path.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);
   for (int i = 0; i < str_list.Length; i++)
   {

    // The separator goes before every segment but the first, and the first segment is copied as it
    // is with no lookup, so a drive such as C: is never looked up.
    if (i != 0) str_returnPath += @"\";
    else
    {
     str_returnPath += str_list[i];
     continue;
    }
    bool boolExitChinese = false;
    for (int j = 0; j < str_list[i].Length; j++)
    {
     // For example, with "C:\data\报告" the parts "C:" and "data" are copied, and only "C:\data\报告"
     // is looked up, because of its non-ASCII characters.
     if (str_list[i][j] > 127)
     {
      boolExitChinese = true;
      break;
     }
    }
    if (boolExitChinese == false)
    {
     str_returnPath += str_list[i];
     continue;
    }
    string result = "";
    // Segments are appended with no separator after the already built prefix, which ends in a
    // backslash. -1 is INVALID_HANDLE_VALUE. The find handle is closed once the data is read.
    IntPtr hFind = FindFirstFile(str_returnPath + str_list[i], ref wfd);
    if (hFind != handle)
    {
     FindClose(hFind);
     //返回的AlternateFileName可能为空
     result = wfd.cAlternateFileName;
     if (result != "")
      str_returnPath += result;
     else
      str_returnPath += str_list[i];
    }
    else
    {
     // A failed lookup throws away the partly built result and stops the loop, so the caller gets
     // the original path rather than a mix of short and long segments.
     str_returnPath = str_path;
     break;
    }
   }
   return str_returnPath;
  }


  [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
  public static extern IntPtr FindFirstFile(string pFileName, ref WIN32_FIND_DATA pFindFileData);  //这里参数必须用ref,因为在外部将初始化该结构

  [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
  static extern bool FindNextFile(IntPtr hndFindFile, ref WIN32_FIND_DATA lpFindFileData);  //这里参数必须用ref,因为在外部将初始化该结构

  [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
  static extern bool FindClose(IntPtr hFindFile);

  /// <summary>
  /// The fields follow the native find-data record in order, so sequential layout with the Auto
  /// charset lets FindFirstFile fill it directly; the two strings are fixed buffers of 260 and 14
  /// characters.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  [BestFitMapping(false)]
  public struct WIN32_FIND_DATA
  {
   public int dwFileAttributes;
   public int ftCreationTime_dwLowDateTime;
   public int ftCreationTime_dwHighDateTime;
   public int ftLastAccessTime_dwLowDateTime;
   public int ftLastAccessTime_dwHighDateTime;
   public int ftLastWriteTime_dwLowDateTime;
   public int ftLastWriteTime_dwHighDateTime;
   public int nFileSizeHigh;
   public int nFileSizeLow;
   public int dwReserved0;
   public int dwReserved1;
   [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string cFileName;
   [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)] public string cAlternateFileName;
  }

 }
}
