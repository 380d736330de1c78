/*
 * Named Encoding instances for callers to share. GBK, GB2312 and ANSI are three names for one
 * GB2312 encoding, and GB18030 is looked up by its own name.
 */
using System.Text;

/// <summary>
/// 编码方式
/// </summary>
public class Encs
{
    /// <summary>
    /// GBK编码方式
    /// </summary>
    public static readonly Encoding GBK = Encoding.GetEncoding("GB2312");
    /// <summary>
    /// Looked up by the same "GB2312" name as GBK, so GBK, GB2312 and ANSI all encode identically.
    /// </summary>
    public static readonly Encoding GB2312 = Encoding.GetEncoding("GB2312");
    public static readonly Encoding ANSI = Encoding.GetEncoding("GB2312");
    public static readonly Encoding UTF8 = Encoding.UTF8;
    public static readonly Encoding ASCII = Encoding.ASCII;
    public static readonly Encoding Unicode = Encoding.Unicode;
    public static readonly Encoding UTF32 = Encoding.UTF32;
    public static readonly Encoding BigEndianUnicode = Encoding.BigEndianUnicode;
    public static readonly Encoding GB18030 = Encoding.GetEncoding("GB18030");
}
