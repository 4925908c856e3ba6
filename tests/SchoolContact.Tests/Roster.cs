/*
 * Builds a throwaway roster in a fresh temp folder. Setdata holds the 56 settings values, Rows the
 * list rows and Links the link string. Write encrypts these into the settings and list files, so
 * every change to them must come before Write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SchoolContact.Tests
{
    // テスト用の名簿（設定ファイル・リストファイル・写真）を作る
    class Roster
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "roster_" + Guid.NewGuid().ToString("N"));
        public readonly string[] Setdata = Enumerable.Repeat("", 56).ToArray();
        public readonly List<string[]> Rows = new List<string[]>();
        /// <summary>
        /// '?' stands for a roster with no links.
        /// </summary>
        public string Links = "?";
        public string Settings => Path.Combine(Dir, "test.meibo");
        public string List => Path.Combine(Dir, "test.list");
        public string Photos => Path.Combine(Dir, "photo");
        /// <summary>
        /// Key and Iv are recomputed from Setdata on every read.
        /// </summary>
        public string Key => new Mrock().encode_key(Setdata[1]);
        public string Iv => new Mrock().encode_key(Setdata[2]);

        public Roster()
        {
            Directory.CreateDirectory(Photos);
            // Setdata[0] names the photo folder that Photos points to.
            Setdata[0] = "photo"; Setdata[1] = "0123456789abcdef"; Setdata[2] = "fedcba9876543210"; Setdata[3] = "2026";
            for (int i = 4; i <= 35; i++) { Setdata[i] = "True"; }
            Setdata[24] = Setdata[25] = Setdata[27] = Setdata[29] = Setdata[33] = Setdata[34] = Setdata[35] = "False";
            Setdata[30] = Setdata[31] = Setdata[32] = "";
            Setdata[38] = "a1b2c3d4"; Setdata[39] = "0";
        }

        // 0:ID 2:年度 3:学年 4:学級 5:番号 6-7:氏名 8-9:仮名 10:性別 18:写真
        public void Add(string id, string year, int grade, string cls, string name, string sex, string photo = "")
        {
            string[] row = Enumerable.Repeat("", 51).ToArray();
            // The number field is 0 followed by the id, so id 11 gives 011.
            row[0] = id; row[2] = year; row[3] = grade.ToString(); row[4] = cls; row[5] = "0" + id;
            // name needs a space: with none, index 1 throws, and any text after a second space is
            // dropped.
            row[6] = name.Split(' ')[0]; row[7] = name.Split(' ')[1]; row[8] = "かな" + id; row[10] = sex; row[18] = photo;
            Rows.Add(row);
        }

        public void Photo(string name, System.Drawing.Color color)
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(30, 40))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) { g.Clear(color); }
                bmp.Save(Path.Combine(Photos, name), System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        public string ListText(string header = null, bool bad_hash = false)
        {
            EcoDco eco = new EcoDco();
            // Each row joins its 51 fields with ',' and adds a trailing ','; rows are joined with
            // '!'.
            string c1 = eco.Encrypt(string.Join("!", Rows.Select(r => string.Join(",", r) + ",")), Setdata[1], Setdata[2]);
            string c2 = eco.Encrypt(Links, Setdata[1], Setdata[2]);
            // The text before Mrock.encode is header?rows hash?rows?links hash?links. bad_hash
            // puts the links' hash in the rows' slot, and header replaces Setdata[38] to make the
            // list look like another one.
            return new Mrock().encode((header ?? Setdata[38]) + "?" + eco.sha256(bad_hash ? c2 : c1) + "?" + c1 + "?" + eco.sha256(c2) + "?" + c2);
        }

        public void Write(string password = "")
        {
            EcoDco eco = new EcoDco();
            // Setdata[29] records whether a password is set, and is set before the settings are
            // encrypted.
            Setdata[29] = (password != "").ToString();
            string key = Program.Setting_key(password, password == "" ? 0 : 3);
            // Each write uses a new iv string, which is stored as the second body line.
            string r_iv = "r_iv_" + Guid.NewGuid().ToString("N");
            string data = eco.Encrypt(string.Join(",", Setdata), key, r_iv);
            string body = string.Join(Environment.NewLine, "StudentsCommunicationManagementbook_settingfile" + (password == "" ? "" : ":PASS"), r_iv, data, data, data);
            // The body's SHA-256 hex goes on the first line, ahead of the body, before encoding.
            File.WriteAllText(Settings, new Mrock().encode(eco.sha256(body) + Environment.NewLine + body));
            File.WriteAllText(List, ListText());
        }
    }
}
