/*
 * Returns 0 for a missing path, 1 when the Mrock-decoded text splits on '?' into at least three
 * parts, and 2 otherwise, including any read or decode exception.
 */
using System.IO;

namespace SchoolContact
{
    // リストファイルの確認（0:ファイルなし，1:リスト，2:リストではない）
    class Listchecker
    {
        public int List_check(string path)
        {
            if (!File.Exists(path)) { return 0; }
            try
            {
                Mrock mrock = new Mrock();
                if (mrock.decode(File.ReadAllText(path)).Split('?').Length >= 3) { return 1; }
            }
            catch { }
            return 2;
        }
    }
}
