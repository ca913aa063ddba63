/*
 * Shows Windows Forms open and save dialogs and returns the chosen path.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

//ファイルダイアログ（Windows Forms）。キャンセル時は空文字を返す
public static class FileDialogForWindows
{
    //開く：extensions は "vrm" または "*.png; *.jpg" のような拡張子
    public static string FileDialog(string title, string[] extensions)
    {
        using (OpenFileDialog ofd = new OpenFileDialog())
        {
            ofd.Title = title;
            // Each entry may hold several ';'-separated patterns, and bare extensions get "*."
            // added, so {"vrm", "*.png; *.jpg"} gives "*.vrm;*.png;*.jpg", which serves as both
            // the filter's label and its pattern.
            string patterns = string.Join(";", extensions.SelectMany(e => e.Split(';')).Select(e => e.Trim())
                                                         .Select(e => e.StartsWith("*") ? e : "*." + e));
            ofd.Filter = patterns + "|" + patterns;
            return ofd.ShowDialog() == DialogResult.OK ? ofd.FileName : "";
        }
    }

    //保存：defaultPath は初期パス（フォルダとファイル名）
    public static string SaveDialog(string title, string defaultPath)
    {
        using (SaveFileDialog sfd = new SaveFileDialog())
        {
            sfd.Title = title;
            string ext = Path.GetExtension(defaultPath);
            // Only the default path's extension is offered, e.g. "pose.json" gives the filter
            // "json|*.json".
            if (ext != "") sfd.Filter = ext.TrimStart('.') + "|*" + ext;
            string dir = Path.GetDirectoryName(defaultPath);
            if (Directory.Exists(dir)) sfd.InitialDirectory = Path.GetFullPath(dir);
            sfd.FileName = Path.GetFileName(defaultPath);
            return sfd.ShowDialog() == DialogResult.OK ? sfd.FileName : "";
        }
    }
}
