using System.Runtime.InteropServices;
using UnityEngine;
/// <summary>
/// 调用原生接口的一些方法
/// </summary>
public class PlatformTool
{
#if UNITY_IOS
    [DllImport("__Internal")]
    private static extern bool UploadImg(string title, string imgPath);
#endif
    /// <summary>
    /// iOS端调用原生方法 保存图片至系统相册 readAddr 图片路径
    /// </summary>
    public static void iosSaveImageToPhotosAlbum(string readAddr)
    {
#if UNITY_IOS
        UnityEngine.Debug.Log("iosSaveImageToPhotosAlbum:" + readAddr);
        UploadImg("", readAddr);
#endif
    }

    /// <summary>
    /// GMT(Greenwich Mean Time)
    /// </summary>
    public static int GetSecondsFromGMT()
    {
        return (int)System.TimeZoneInfo.Local.GetUtcOffset(System.DateTime.Now).TotalSeconds;
    }
}
