/*
 * Decodes a Base64 payload and writes it to a path the user picks, returning an object whose path
 * is null on cancel.
 */
using System;
using System.IO;
using System.Text.Json;
using Localization;
using Rhino.UI;

namespace AgentBridge;

// 弹出保存对话框，把 Base64 编码的文件字节写入用户选择的路径。
public static class FileSaver
{
    /// <summary>保存 Base64 文件；用户取消时返回空路径。</summary>
    public static object? SaveBase64File(JsonElement payload)
    {
        // Missing name or content fall back to StringTable defaults; empty content is rejected
        // before any dialog opens.
        var defaultName = payload.TryGetProperty(StringTable.Br(), out var n)
            ? n.GetString() ?? StringTable.BS()
            : StringTable.BS();
        var base64 = payload.TryGetProperty(StringTable.Bs(), out var b)
            ? b.GetString() ?? StringTable.x()
            : StringTable.x();
        var filterArg = payload.TryGetProperty(StringTable.BT(), out var f) ? f.GetString() : null;

        if (base64.Length == 0)
            throw new InvalidOperationException(StringTable.Bt());

        // 默认扩展名取自 fileName，用户忘选后缀时自动补上
        var ext = Path.GetExtension(defaultName).TrimStart('.');
        // A supplied filter wins; otherwise one is built from the name's extension, e.g.
        // report.pdf gives PDF entries, and no extension gives StringTable.Bu().
        var dlg = new SaveFileDialog
        {
            Title = StringTable.BU(),
            FileName = defaultName,
            DefaultExt = ext,
            Filter = filterArg ?? (ext.Length > 0
                ? $"{ext.ToUpperInvariant()}{StringTable.BV()}{ext}{StringTable.Bv()}{ext}{StringTable.BW()}"
                : StringTable.Bu()),
        };

        if (!dlg.ShowSaveDialog() || string.IsNullOrWhiteSpace(dlg.FileName))
            return new { path = (string?)null };

        // Decoding happens only after the user confirms, so malformed Base64 throws a
        // FormatException here; an existing file is overwritten.
        File.WriteAllBytes(dlg.FileName, Convert.FromBase64String(base64));
        return new { path = dlg.FileName };
    }
}
