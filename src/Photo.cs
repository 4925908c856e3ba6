/*
 * Loads a picture from folder and name and copies it into a new Bitmap, so the result outlives the
 * disposed stream and source image. Any failure, such as a missing file, returns a white 105 by
 * 140 bitmap instead.
 */
using System.Drawing;
using System.IO;

namespace Course2019
{
    // 写真の読み込み（ファイルは開いたままにしない。名前がない・読めない場合は白紙の画像）
    class Photo
    {
        public Image Photo_loader(ref string folder, ref string name, ref string key, ref string iv, ref bool fix)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(Path.Combine(folder, name))))
                using (Image img = Image.FromStream(ms))
                {
                    return new Bitmap(img);
                }
            }
            catch
            {
                Bitmap blank = new Bitmap(105, 140);
                using (Graphics g = Graphics.FromImage(blank)) { g.Clear(Color.White); }
                return blank;
            }
        }
    }
}
