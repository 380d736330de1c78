/*
 * Static extension helpers for random numbers, marker-based string slicing, path resolution, file
 * writing, time stamps, an XOR byte scrambler and spoken text. Relative paths resolve against the
 * application base directory. The byte-array WriteToFile replaces a file through a temporary file
 * and a ".back" copy, and ReadBytes falls back to that ".back" copy when the main file is missing.
 * The Substring overloads differ on a miss: the two-symbol ones return null, while the one-symbol
 * and index-based ones return an empty string or the rest of the text. The random helpers all lock
 * one shared Random instance.
 */
#pragma warning disable CS1591
using Spring.Util;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

/// <summary>
/// 时距类型
/// </summary>
public enum TimeDistanceType
{
    /// <summary>
    /// 天数
    /// </summary>
    Days,
    /// <summary>
    /// 小时数
    /// </summary>
    Hours,
    /// <summary>
    /// 分钟数
    /// </summary>
    Minutes,
    /// <summary>
    /// 秒数
    /// </summary>
    Seconds,
    /// <summary>
    /// 毫秒数
    /// </summary>
    Milliseconds,
}

/// <summary>
/// 封装实用函数，方便编码
/// </summary>
public static class Helper
{
    #region 随机
    /// <summary>
    /// 公共随机类型
    /// </summary>
    public static Random random = new Random(Environment.TickCount);

    /// <summary>
    /// 在给定区间类似产生随机数并返回
    /// </summary>
    /// <param name="num"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int Random(this int num, int min = 0, int max = int.MinValue)
    {
        // int.MinValue means no max was given, so the extension receiver becomes the upper bound.
        // For example, 10.Random() draws from 0 to 9.
        if (max == int.MinValue)
        {
            max = num;
        }
        // 当max<min时做交换处理
        if (min > max)
        {
            // The bounds are swapped so that a receiver below min still works: 3.Random(8) becomes
            // Next(3, 8).
            var temp = min;
            min = max;
            max = temp;
        }
        // Random is not thread-safe, so every call into the shared instance is serialized on it.
        lock (random)
        {
            // The max is exclusive. When min equals max, Next returns min.
            return random.Next(min, max);
        }
    }

    /// <summary>
    /// 在给定区间类似产生随机数并返回，与Random功能相同
    /// </summary>
    /// <param name="num"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static int Next(this int num, int min = 0, int max = int.MinValue)
    {
        return Random(num, min, max);
    }

    /// <summary>
    /// 在给定区间类似产生随机数并返回，与Random功能相同
    /// </summary>
    /// <param name="num"></param>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public static uint Next(this uint num, uint min = 0, uint max = 0)
    {
        // A max of 0 is mapped to the int.MinValue sentinel, so the receiver becomes the bound.
        // Every value goes through an int cast before reaching Random.
        return (uint)Random((int)num, (int)min, max == 0 ? int.MinValue : (int)max);
    }
    #endregion

    /// <summary>
    /// 将GMT时间值转换为字符串
    /// </summary>
    /// <param name="time">GMT时间值</param>
    /// <returns></returns>
    public static string ToStringGMT(this DateTime time)
    {
        // The value is formatted as given, with no conversion to UTC, so callers must pass a UTC
        // time for the literal "GMT" suffix to be true. The en-US culture keeps day and month
        // names in English.
        return time.ToString("ddd, dd MMM yyyy HH:mm:ss 'GMT'", CultureInfo.CreateSpecificCulture("en-US"));
    }

    #region BCD
    /// <summary>
    /// BCD码转换为字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="split"></param>
    /// <returns></returns>
    public static string ToBcdString(this byte[] bytes, string split)
    {
        return BC.ToBCDString(bytes, split);
    }

    /// <summary>
    /// BCD码转换为字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string ToBcdString(this byte[] bytes)
    {
        return BC.ToBCDString(bytes);
    }
    /// <summary>
    /// 字符串数组转换字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <returns></returns>
    public static string ToCharString(this byte[] bytes)
    {
        // Covers the whole array, from offset 0 with length -1.
        return BC.ToCharString(bytes, 0, -1, false, true, '.');
    }
    /// <summary>
    /// 字符串数组转换字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="offset"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public static string ToCharString(this byte[] bytes, int offset, int len)
    {
        return BC.ToCharString(bytes, offset, len, false, true, '.');
    }

    /// <summary>
    /// BCD码转换为字符串
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="split"></param>
    /// <param name="offset"></param>
    /// <param name="len"></param>
    /// <returns></returns>
    public static string ToBcdString(this byte[] bytes, string split, int offset, int len)
    {
        return BC.ToBCDString(bytes, offset, len, split);
    }
    #endregion

    /// <summary>
    /// 判断字符串是否为空
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsEmpty(this string str)
    {
        return string.IsNullOrEmpty(str);
    }

    /// <summary>
    /// 判断字符串是否为空白
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsWhite(this string str)
    {
        return string.IsNullOrWhiteSpace(str);
    }

    #region WriteToFile

    /// <summary>
    /// 写入文件  <br />
    /// *根目录为运行目录
    /// </summary>
    /// <param name="text">文本</param>
    /// <param name="fileName">文件名</param>
    /// <param name="encoding">编码</param>
    public static void WriteToFile(this string text, string fileName, Encoding encoding = null)
    {
        // A null encoding defaults to UTF-8.
        encoding ??= Encs.UTF8;
        var filePath = fileName;
        // 如果不是绝对路径，则组装绝对路径
        if (!Path.IsPathRooted(fileName))
        {
            // Only relative names are combined with the base directory. A rooted fileName is used
            // unchanged.
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
        // The containing directory is created first, because File.WriteAllText does not create
        // missing folders.
        var dir = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        // Any existing file is overwritten, with no backup kept, unlike the byte-array overload.
        File.WriteAllText(filePath, text, encoding);
    }

    /// <summary>
    /// 尝试转换相对路径为绝对路径，如果path.length == 1 , path[1] != : 则转换
    /// </summary>
    /// <param name="path">路径</param>
    /// <returns></returns>
    public static string RootPath(string path)
    {
        // Only a drive-letter form such as "C:..." counts as absolute here. Every other path goes
        // through GetPath and is joined to the base directory. path must not be null, because
        // Length is read directly.
        if (path.Length < 2 || path[1] != ':')
        {
            return GetPath(path);
        }
        return path;
    }
    /// <summary>
    /// 尝试转换相对路径为绝对路径，如果path.length == 1 , path[1] != : 则转换
    /// </summary>
    /// <param name="path"></param>
    /// <param name="paths"></param>
    /// <returns></returns>
    public static string GetPath(string path, params string[] paths)
    {
        string fullPath = path;
        // Segments are joined in order, so GetPath("logs", "a.txt") yields "logs\a.txt" before it
        // is rooted.
        if (paths != null && paths.Length > 0)
        {
            foreach (var item in paths)
            {
                fullPath = Path.Combine(fullPath, item);
            }
        }

        // A null path with no segments resolves to the base directory itself.
        if (fullPath == null)
        {
            fullPath = AppDomain.CurrentDomain.BaseDirectory;
        }
        else if (fullPath.Length < 2 || fullPath[1] != ':')
        {
            // Uses the same drive-letter test as RootPath, so "C:\data" is kept while "data"
            // becomes "<base>\data".
            fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fullPath);
        }
        return fullPath;
    }

    /// <summary>
    /// 写入文件  <br />
    /// *根目录为运行目录
    /// </summary>
    /// <param name="bytes">字节数组</param>
    /// <param name="fileName">文件路径</param>
    /// <param name="offset">偏移量</param>
    /// <param name="len">内容长度</param>
    /// <param name="backup">成功后是否保存备份</param>
    public static void WriteToFile(this byte[] bytes, string fileName, int offset, int len, bool backup = false)
    {
        var filePath = fileName;
        // 如果不是绝对路径，则组装绝对路径
        if (!Path.IsPathRooted(fileName))
        {
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
        var dir = Path.GetDirectoryName(filePath);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        // The content goes to a sibling temporary file first, so the target is never left
        // half-written if the write fails.
        var tempFile = filePath + ".___tmp";
        using (var fs = File.Create(tempFile))
        {
            fs.Write(bytes, offset, len);
            fs.Flush();
        }

        var backFile = filePath + ".back";
        // The old backup is removed first, because File.Move refuses to overwrite an existing
        // destination. Deleting a missing file does not throw.
        File.Delete(backFile);
        if (File.Exists(filePath))
        {
            // The previous content is kept as ".back" until the new file is in place. ReadBytes
            // falls back to this copy if the main file is missing.
            File.Move(filePath, backFile);
        }
        // Moving the temporary file into place completes the replacement, and the temporary file
        // no longer exists afterwards.
        File.Move(tempFile, filePath);

        // When backup is false, the ".back" copy is discarded only after the new file is in place.
        if (!backup)
        {
            File.Delete(backFile);
        }
    }

    /// <summary>
    /// 写入文件  <br />
    /// *根目录为运行目录
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="fileName"></param>
    /// <param name="backup">成功后是否保存备份</param>
    public static void WriteToFile(this byte[] bytes, string fileName, bool backup = false)
    {
        // Writes the whole array, from offset 0 through bytes.Length.
        bytes.WriteToFile(fileName, 0, bytes.Length, backup);
    }

    /// <summary>
    /// 写入文件  <br />
    /// *根目录为运行目录
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="fileName"></param>
    /// <param name="offset">偏移量</param>
    /// <param name="len">内容长度</param>
    /// <param name="backup">成功后是否保存备份</param>
    public static void SaveToFile(this byte[] bytes, string fileName, int offset, int len, bool backup = false)
    {
        bytes.WriteToFile(fileName, offset, len, backup);
    }

    /// <summary>
    /// 写入文件  <br />
    /// *根目录为运行目录
    /// </summary>
    /// <param name="bytes"></param>
    /// <param name="fileName"></param>
    /// <param name="backup">成功后是否保存备份</param>
    public static void SaveToFile(this byte[] bytes, string fileName, bool backup = false)
    {
        bytes.WriteToFile(fileName, 0, bytes.Length, backup);
    }

    /// <summary>
    /// 读取文件二进制 
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public static byte[] ReadBytes(string fileName)
    {
        var filePath = fileName;
        // 如果不是绝对路径，则组装绝对路径
        if (!Path.IsPathRooted(fileName))
        {
            filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
        fileName = Path.GetFileName(filePath);

        byte[] bytes = null;

        // The main file is preferred. The ".back" copy left by WriteToFile is tried only when the
        // main file does not exist.
        if (File.Exists(filePath))
        {
            bytes = File.ReadAllBytes(filePath);
        }
        else
        {
            var backFile = filePath + ".back";
            if (File.Exists(backFile))
            {
                bytes = File.ReadAllBytes(backFile);
            }
        }

        // Returns null when neither the file nor its ".back" copy exists, so callers must check
        // for null.
        return bytes;
    }
    #endregion

    #region 委托
    /// <summary>
    /// 尝试调用委托，无论返回值类型
    /// </summary>
    /// <param name="handle">委托 [无参或同类型参数]</param>
    /// <returns></returns>
    public static object TryInvoke(this Delegate handle, params object[] args)
    {
        // A null delegate yields null without invoking anything. Exceptions thrown inside the
        // target arrive wrapped in a TargetInvocationException from DynamicInvoke.
        return handle?.DynamicInvoke(args);
    }
    #endregion

    #region 辅助函数
    /// <summary>
    /// 异常全部信息
    /// </summary>
    /// <param name="ex">异常</param>
    /// <returns>异常全部信息</returns>
    public static string GetFullMessage(this Exception ex)
    {
        // Returning an empty string for null also covers null entries in LoaderExceptions during
        // the recursion below.
        if (ex == null)
        {
            return string.Empty;
        }
        var msg = "   " + ex.Message + "\r\n" + ex.StackTrace;
        if (ex.InnerException != null)
        {
            // Inner exceptions are appended recursively, so the whole chain appears, outermost
            // first.
            msg += "\r\n   ============>>>内部异常跟踪<<<============\r\n   " + GetFullMessage(ex.InnerException);
        }
        if (ex is System.Reflection.ReflectionTypeLoadException)
        {
            var loadException = (System.Reflection.ReflectionTypeLoadException)ex;
            msg += "\r\n   ============>>>程序集载入异常跟踪<<<============\r\n   ";
            // Each loader exception is expanded with the same recursive formatting.
            foreach (var ext in loadException.LoaderExceptions)
            {
                msg += "\r\n" + GetFullMessage(ext);
            }
        }
        return msg;
    }

    /// <summary>
    /// 截取符号之间的值并返回
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="symbolStart">开始符号</param>
    /// <param name="symbolEnd">结束符号</param>
    /// <param name="containsSymbol">返回结果是否带开始和结束符号</param>
    public static string Substring(this string target, string symbolStart, string symbolEnd, bool containsSymbol = false)
    {
        return Substring(target, symbolStart, symbolEnd, 0, containsSymbol);
    }

    /// <summary>
    /// 截取符号之间的值并返回
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="symbolStart">开始符号</param>
    /// <param name="symbolEnd">结束符号</param>
    /// <param name="start">开始位置</param>
    /// <param name="containsSymbol">返回结果是否带开始和结束符号</param>
    public static string Substring(this string target, string symbolStart, string symbolEnd, int start, bool containsSymbol = false)
    {
        // Returns null, not an empty string, when either symbol is missing.
        var idx = target.IndexOf(symbolStart, start);
        if (idx == -1)
        {
            return null;
        }

        // The end symbol is searched for only after the whole start symbol, so matching symbols
        // such as "\"" and "\"" pair correctly.
        var idx2 = target.IndexOf(symbolEnd, idx + symbolStart.Length);
        if (idx2 == -1)
        {
            return null;
        }

        if (containsSymbol)
        {
            // The result includes both symbols: "a[b]c" with "[" and "]" gives "[b]".
            return target.Substring(idx, idx2 - idx + symbolEnd.Length);
        }
        else
        {
            // The result is only the text between the symbols: "a[b]c" gives "b".
            return target.Substring(idx + symbolStart.Length, idx2 - idx - symbolStart.Length);
        }
    }

    /// <summary>
    /// 重载Substring函数，过程目标字符末尾的所有字符串
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="beginSymbol">开始符号</param>
    /// <param name="containSymbol">返回结果是否带开始符号</param>
    public static string Substring(this string target, string beginSymbol, bool containSymbol = false)
    {
        // int.MaxValue is clamped below to the remaining length, so this returns everything after
        // the first beginSymbol.
        return Substring(target, beginSymbol, int.MaxValue, containSymbol);
    }

    /// <summary>
    /// 重载Substring函数，过程目标字符开始的len个字符串
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="beginSymbol">开始符号</param>
    /// <param name="len">长度</param>
    /// <param name="containSymbol">返回结果是否带开始符号</param>
    public static string Substring(this string target, string beginSymbol, int len, bool containSymbol = false)
    {
        if (target.IsEmpty())
        {
            return string.Empty;
        }
        if (beginSymbol.IsEmpty())
        {
            return string.Empty;
        }
        var idx = target.IndexOf(beginSymbol);
        if (idx == -1)
        {
            return string.Empty;
        }
        // lastLen is the number of characters after the symbol. For "key=value" with "=", idx is
        // 3, so lastLen is 9 - 3 - 1 = 5.
        var lastLen = target.Length - idx - beginSymbol.Length;
        // len is clamped so that Substring cannot run past the end: a len of 10 on "key=value"
        // becomes 5 and yields "value".
        if (len > lastLen)
        {
            len = lastLen;
        }

        if (containSymbol)
        {
            return target.Substring(idx, len + beginSymbol.Length);
        }
        else
        {
            return target.Substring(idx + beginSymbol.Length, len);
        }
    }

    /// <summary>
    /// 重载Substring函数，过程为begin位置到endSymbol为结束符号
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="begin">开始符号</param>
    /// <param name="endSymbol">结束符号</param>
    /// <param name="containSymbol">返回结果是否带开始和结束符号</param>
    public static string Substring(this string target, int begin, string endSymbol, bool containSymbol = false)
    {
        if (target.IsEmpty())
        {
            return string.Empty;
        }
        // An empty end symbol, or one that is not found below, returns everything from begin
        // instead of an empty string.
        if (endSymbol.IsEmpty())
        {
            return target.Substring(begin);
        }
        var idx = target.IndexOf(endSymbol, begin);
        if (idx == -1)
        {
            return target.Substring(begin);
        }
        if (containSymbol)
        {
            // For "abc;def" with begin 0 and ";", this gives "abc;". Without the symbol it gives
            // "abc".
            return target.Substring(begin, idx - begin + endSymbol.Length);
        }
        else
        {
            return target.Substring(begin, idx - begin);
        }
    }

    /// <summary>
    /// 统计子串在字符串中出现的次数
    /// </summary>
    /// <param name="target">要查询的对象</param>
    /// <param name="obj">被计算的string类型</param>
    /// <returns>计数</returns>
    public static int Count(this string target, string obj)
    {
        if (target.IsEmpty())
        {
            return 0;
        }
        // An empty obj returns 0, which avoids the endless loop an empty match at every index
        // would cause.
        if (obj.IsEmpty())
        {
            return 0;
        }

        var idx = 0;
        var findIdx = 0;
        var count = 0;
        var eLen = obj.Length;

        while (idx < target.Length)
        {
            findIdx = target.IndexOf(obj, idx);
            if (findIdx == -1)
            {
                // 未找到
                break;
            }
            // Matches are counted without overlap, because the search resumes after each match:
            // "aaaa" contains "aa" twice, not three times.
            ++count;
            // 注意防止死循环start = idx + endSymbol.Length; 而不是 start = idx + 1;
            idx = findIdx + eLen;
        }
        return count;
    }

    /// <summary>
    /// 当前字符串中符号串的全部子串
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="symbolStart">开始符号</param>
    /// <param name="symbolEnd">结束符号</param>
    /// <param name="start">开始位置</param>
    /// <param name="containsSymbol">返回结果是否带开始和结束符号</param>
    public static IEnumerable<string> Substrings(this string target, string symbolStart, string symbolEnd, int start, bool containsSymbol = false)
    {
        int idx, idx2;
        if (target.IsEmpty())
        {
            yield break;
        }

        // The method is an iterator, so none of this runs until the result is enumerated, and each
        // enumeration rescans target.
        idx = start;
        while (idx != -1)
        {
            // Searching starts at the end of the previous pair, so pairs never overlap. "<a><b>"
            // with "<" and ">" yields "a" and then "b".
            idx = target.IndexOf(symbolStart, idx);
            if (idx == -1)
            {
                // 未找到
                yield break;
            }

            // An unmatched start symbol ends the sequence, even though later text might contain
            // further complete pairs.
            idx2 = target.IndexOf(symbolEnd, idx + symbolStart.Length);
            if (idx2 == -1)
            {
                // 未找到
                yield break;
            }
            if (containsSymbol)
            {
                yield return target.Substring(idx, idx2 - idx + symbolEnd.Length);
            }
            else
            {
                yield return target.Substring(idx + symbolStart.Length, idx2 - idx - symbolStart.Length);
            }

            // 注意防止死循环start = idx + endSymbol.Length; 而不是 start = idx + 1;
            idx = idx2 + symbolEnd.Length;
        }
    }

    /// <summary>
    /// 当前字符串中符号串的全部子串
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="symbolStart">开始符号</param>
    /// <param name="symbolEnd">结束符号</param>
    /// <param name="containsSymbol">返回结果是否带开始和结束符号</param>
    public static IEnumerable<string> Substrings(this string target, string symbolStart, string symbolEnd, bool containsSymbol = false)
    {
        // Enumerates from the beginning of target.
        return Substrings(target, symbolStart, symbolEnd, 0, containsSymbol);
    }

    /// <summary>
    /// 按分割符分割字符串，返回字符串数组（保留空项）
    /// </summary>
    /// <param name="target">原字符串</param>
    /// <param name="splitor">分割符</param>
    public static string[] Split(this string target, string splitor)
    {
        // An empty separator returns the whole target as a single item.
        if (splitor.IsEmpty())
        {
            return new string[] { target };
        }
        var list = new List<string>();
        var from = 0;
        while (true)
        {
            // Empty items are kept: "a,,b" split on "," gives "a", "", "b", and "a," gives "a" and
            // "".
            var idx = target.IndexOf(splitor, from);
            if (idx == -1)
            {
                // 最后一行
                list.Add(target.Substring(from));
                break;
            }
            else
            {
                list.Add(target.Substring(from, idx - from));
                // The scan moves past the whole separator, so multi-character separators such as
                // "\r\n" are consumed in one step.
                from = idx + splitor.Length;
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// 创建目录
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string CreateDirectory(this string path)
    {
        // Returns null on success and a message string on failure, so a non-null result means the
        // directory could not be prepared.
        if (string.IsNullOrWhiteSpace(path))
        {
            return "输入参数为空!";
        }

        var list = new List<string>();
        // 收集非法字符
        foreach (var r in path)
        {
            // Every character that Path.GetInvalidPathChars reports is collected, so the message
            // lists all offending characters, duplicates included.
            if (Path.GetInvalidPathChars().Contains(r))
                list.Add(r.ToString());
        }

        if (list.Count > 0)
        {
            return string.Format("文件路径中包含非法字符:{0}。", string.Join(",", list.ToArray()));
        }

        try
        {
            // Only the parent of path is created: "C:\x\y.txt" creates "C:\x", and "C:\x\y" also
            // creates only "C:\x".
            var filepath = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(filepath) && !Directory.Exists(filepath))
                Directory.CreateDirectory(filepath);
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        return null;
    }

    /// <summary>
    /// 获取指定秒数的时间  
    /// </summary>
    /// <param name="span"></param>
    /// <param name="fullText"></param>
    /// <returns></returns>
    public static string ToText(this TimeSpan span, bool fullText)
    {
        if (fullText)
        {
            // The output is zero-padded with fixed widths, for example "001天02时03分04秒" for 1 day,
            // 2 hours, 3 minutes and 4 seconds.
            return "{0:D3}天{1:D2}时{2:D2}分{3:D2}秒".fm(span.Days, span.Hours, span.Minutes, span.Seconds);
        }
        else
        {
            var stext = string.Empty;
            // Parts are prepended, so the string reads from largest to smallest unit. Minutes and
            // seconds always appear.
            stext = span.Seconds.ToString() + "秒" + stext;
            stext = span.Minutes.ToString() + "分" + stext;
            // Hours and days appear only when nonzero: 1 day, 0 hours, 5 minutes and 3 seconds
            // gives "1天5分3秒".
            if (span.Hours > 0)
            {
                stext = span.Hours.ToString() + "时" + stext;
            }

            if (span.Days > 0)
            {
                stext = span.Days.ToString() + "天" + stext;
            }
            return stext;
        }
    }
    /// <summary>
    /// 获取指定秒数的时间  
    /// </summary>
    /// <param name="span"></param>
    /// <returns></returns>
    public static string ToText(this TimeSpan span)
    {
        return span.ToText(false);
    }



    /// <summary>
    /// 格式化字符串使用函数 ，是string.Format的快捷方式
    /// </summary>
    /// <param name="format"></param>
    /// <param name="items"></param>
    /// <returns></returns>
    public static string fm(this string format, params object[] items)
    {
        // Throws FormatException when a placeholder index exceeds the item count.
        return string.Format(format, items);
    }
    #endregion

    #region 加密解算子
    /// <summary>
    /// 加密解算子
    /// </summary>
    /// <param name="buffer">字节数组</param>
    /// <param name="offset">偏移</param>
    /// <param name="len">长度</param>
    /// <param name="key">种子</param>
    /// <param name="M">乘数</param>
    /// <param name="A">乘系数</param>
    /// <param name="C">加系数</param>
    public static void EncryptTurn(this byte[] buffer, int offset = 0, int len = -1, uint key = 9012, uint M = 0xfafafafa, uint A = 0xf7f7f7f7, uint C = 0xf5f5f5f5)
    {
        // A len of -1 processes everything from offset to the end of the buffer.
        if (len == -1)
        {
            len = buffer.Length - offset;
        }
        var limit = offset + len;
        for (var i = offset; i < limit; i++)
        {
            // Each step updates the key with uint arithmetic, which wraps modulo 2^32. Each byte
            // therefore gets a state that depends on key and on every byte position before it.
            key = A * (key % M) + C;
            // Bits 20 through 27 of the state are XORed into the byte. Because XOR undoes itself,
            // a second call with the same offset, length and parameters restores the original
            // data.
            buffer[i] = (byte)(buffer[i] ^ ((key >> 20) & 0xFF));
        }
    }
    #endregion

    #region TimeStamp And Time

    /// <summary>
    /// The time-stamp epoch. Its Kind is Unspecified, so subtractions below ignore the time zone of
    /// the other operand.
    /// </summary>
    static DateTime timeStampbase = new DateTime(1970, 1, 1);

    /// <summary>  
    /// 获取时间,去掉时分秒
    /// </summary>  
    /// <returns></returns>  
    public static DateTime TrimHMS(this DateTime time)
    {
        // Keeps only the date part. The result has Kind Unspecified whatever the input Kind was.
        return new DateTime(time.Year, time.Month, time.Day);
    }

    /// <summary>  
    /// 将c# DateTime时间格式转换成Unix时间戳格式  
    /// </summary>  
    /// <param name="time"> DateTime时间格式</param>  
    /// <returns>Unix时间戳格式</returns>  
    public static long GetTimestamp(this DateTime time)
    {
        // Counts milliseconds, not seconds, since the epoch, using the value as given without
        // converting it to UTC.
        return (long)((time - timeStampbase).TotalMilliseconds);
    }

    /// <summary>  
    /// 将c#当前DateTime时间格式转换成Unix时间戳格式  
    /// </summary>
    /// <returns></returns>  
    public static long GetTimestamp()
    {
        // Measured from UTC now, so the result does not depend on the machine's time zone.
        return (long)((DateTime.UtcNow - timeStampbase).TotalMilliseconds);
    }

    /// <summary>
    /// 时间戳转换为时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static DateTime ToTimestampTime(this long time)
    {
        // Milliseconds since the epoch are turned into ticks and offset by the epoch's ticks: 0
        // gives 1970-01-01 00:00:00, and 1500 gives 00:00:01.5.
        return new DateTime(time * TimeSpan.TicksPerMillisecond + (timeStampbase - DateTime.MinValue).Ticks);
    }
    /// <summary>
    /// 时间戳转换为时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static DateTime ToTimestampTime(this int time)
    {
        // TicksPerMillisecond is a long, so the int is widened before multiplying and the product
        // cannot overflow int.
        return new DateTime(time * TimeSpan.TicksPerMillisecond + (timeStampbase - DateTime.MinValue).Ticks);
    }
    /// <summary>
    /// 相对当前时间的时距
    /// </summary>
    /// <param name="date"></param>
    /// <param name="disType"></param>
    /// <returns></returns>
    public static double NowDistance(this DateTime date, TimeDistanceType disType)
    {
        // Computed as now minus date, so a date in the past gives a positive distance and a future
        // date gives a negative one.
        return DateTime.Now.TimeDistance(date, disType);
    }

    /// <summary>
    /// 返回两个时间作差的时距
    /// </summary>
    /// <param name="date"></param>
    /// <param name="time"></param>
    /// <param name="disType"></param>
    /// <returns></returns>
    public static double TimeDistance(this DateTime date, DateTime time, TimeDistanceType disType)
    {
        // date - time: with a 90-minute difference, Hours gives 1.5 and Minutes gives 90.
        var span = date - time;
        double dis = 0;
        switch (disType)
        {
            case TimeDistanceType.Days:
                dis = span.TotalDays;
                break;
            case TimeDistanceType.Hours:
                dis = span.TotalHours;
                break;
            case TimeDistanceType.Minutes:
                dis = span.TotalMinutes;
                break;
            case TimeDistanceType.Seconds:
                dis = span.TotalSeconds;
                break;
            case TimeDistanceType.Milliseconds:
                dis = span.TotalMilliseconds;
                break;

            // An unlisted enum value returns 0.
            default:
                break;
        }
        return dis;
    }
    #endregion

    #region Sound

    /// <summary>
    /// 说话声音 使用Micreosoft中文语音引擎
    /// </summary>
    /// <param name="str">字符串</param>
    /// <param name="sync">是否同步</param>
    public static void Speak(this string str, bool sync = false)
    {
        // Builds a one-line VBScript. Quotes are doubled to escape them inside the VBScript string
        // literal, and line breaks become spaces to keep the statement on one line. A null str
        // produces an empty string.
        str = "CreateObject(\"SAPI.SpVoice\").Speak \"{0}\"".fm(str?.Replace("\"", "\"\"").Replace("\r", " ").Replace("\n", " "));
        // TickCount modulo 30 limits the script names to 30 in the application data folder, and
        // those names are reused and overwritten.
        var tempfile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "____SPEAKVBS___" + ((uint)Environment.TickCount % 30).ToString() + ".vbs");
        // The script is written in GB2312 so that Chinese text can reach the script host.
        var enc = Encoding.GetEncoding("GB2312");
        File.WriteAllBytes(tempfile, enc.GetBytes(str));
        // The script is started through its file association. With sync, the call blocks until the
        // script finishes speaking.
        using (var process = Process.Start(tempfile))
        {
            if (sync)
                process.WaitForExit();
        }
    }
    #endregion
}
#pragma warning restore CS1591
