/*
 * Runs the year update from end to end: Program.Main opens the update form and the test clicks its
 * run button. The results are read back from the rewritten settings and list files, the photo
 * folder, and the backup and lock files. A second test checks four refusals, each of which must
 * leave both files untouched.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SchoolContact.Tests
{
    public class YearUpdateTests
    {
        // 起動から年度更新を開き，実行ボタンを押す（before はその前に行う）
        static Form7 Update(Roster r, string password, Dialogs d, Action before = null)
        {
            // form is captured inside the callback, so the caller can read the form's boxes after
            // it closes.
            Form7 form = null;
            d.OnForm = f =>
            {
                form = (Form7)f;
                before?.Invoke();
                // before runs once the form is shown, just before the click.
                Dialogs.Field<Button>(f, "button3").PerformClick();
            };
            d.Run(r.Settings, r.List, password);
            return form;
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("himitu", false)]
        public void Year_update_moves_the_roster_on_a_year(string password, bool first)
        {
            Roster r = new Roster();
            // first: 小６は中１へ，中３は卒業生へ，転出者は破棄。else: どちらも破棄，転出者は残し，小２の学級と中２の写真はそのまま
            r.Setdata[23] = r.Setdata[26] = r.Setdata[28] = r.Setdata[6] = r.Setdata[21] = first.ToString();
            r.Setdata[25] = r.Setdata[27] = (!first).ToString();
            // 教員用パスワード(pass1)があれば４行目はそのレベル２で，pass2 がなければ５行目は無パスワードの仮データで書く
            if (password != "") { r.Setdata[31] = "kyouin"; }
            r.Add("1", "2026", 0, "1組", "青木 一", "男", "1_2026.png");
            r.Add("2", "2026", 1, "2組", "井上 二", "女", "2_2026.png");
            r.Add("3", "2026", 5, "1組", "上田 三", "男", "3_2026.png");
            r.Add("4", "2026", 6, "1組", "江藤 四", "女", "4_2026.png");
            r.Add("5", "2026", 8, "1組", "大野 五", "男", "5_2026.png");
            r.Add("6", "2026", 7, "2組", "加藤 六", "女");
            r.Add("7", "2026", 9, "1組", "木村 七", "男");
            r.Add("8", "2026", 10, "1組", "工藤 八", "女");
            r.Add("9", "2026", 3, "転出", "小林 九", "男");
            r.Add("10", "2025", 2, "1組", "佐藤 十", "女");
            r.Add("11", "2027", 2, "3組", "清水 十一", "男");
            r.Links = "1,3,兄弟,!2,11,いとこ,!4,5,兄弟,!10,11,兄弟,";
            foreach (string photo in new[] { "1", "2", "3", "4", "5" }) { r.Photo(photo + "_2026.png", System.Drawing.Color.Red); }
            r.Write(password);

            Form7 form;
            using (Dialogs d = new Dialogs())
            {
                form = Update(r, password, d);
                // Dialogs answers the confirmation with Yes, then a message box with the
                // application title follows.
                Assert.Equal(new[] { "実行確認", Form1.app_title }, d.Captions);
            }

            string[] setdata = Program.Road_setting(r.Settings, password, password == "" ? 0 : 3);
            Assert.Equal("2027", setdata[3]);
            // Apart from the year and the header in index 38, every settings value must come back
            // unchanged.
            Assert.Equal(r.Setdata.Where((s, i) => i != 3 && i != 38), setdata.Where((s, i) => i != 3 && i != 38));
            Assert.Equal(form.Box10, setdata[38]);
            Assert.Equal("2027", form.Box12);
            if (password != "")
            {
                // With a teacher password, the same key must be readable at level 2, while level 1
                // with no password must fail.
                Assert.Equal(r.Setdata[1], Program.Road_setting(r.Settings, "kyouin", 2)[1]);
                Assert.ThrowsAny<Exception>(() => Program.Road_setting(r.Settings, "", 1));
            }
            ListRoader roader = new ListRoader();
            ListView lv = new ListView();
            Assert.Equal(0, roader.Road_list(r.List, setdata[38], lv, r.Key, r.Iv));
            string[] rows = lv.Items.Cast<ListViewItem>().Select(i => string.Join(",", new[] { 0, 2, 3, 4, 5, 18 }.Select(k => i.SubItems[k].Text))).ToArray();
            // Row 3 at grade 5 becomes grade 7 in the first run and is dropped in the other. Rows
            // at grades 6 and 10 and the 2025 row vanish in both runs, and the 2027 row keeps its
            // class and number. Most other rows move up one grade with class 未設定 and number 0.
            string[] expected = first
                ? new[] { "1,2027,1,未設定,0,1_2027.png", "2,2027,2,未設定,0,2_2027.png", "3,2027,7,未設定,0,3_2027.png", "5,2027,9,未設定,0,5_2027.png",
                          "6,2027,8,未設定,0,", "7,2027,10,未設定,0,", "11,2027,2,3組,011," }
                : new[] { "1,2027,1,未設定,0,1_2027.png", "2,2027,2,2組,02,2_2027.png", "5,2027,9,未設定,0,",
                          "6,2027,8,未設定,0,", "9,2027,4,転出,09,", "11,2027,2,3組,011," };
            Assert.Equal(expected, rows);
            // A link survives only when both of its ends remain. 4,5 and 10,11 go in both runs,
            // and 1,3 also goes when row 3 is dropped.
            Assert.Equal(first ? "1,3,兄弟,,!2,11,いとこ,," : "2,11,いとこ,,", roader.cal_mode);
            // Only the photos named in the expected rows remain, under their 2027 names.
            Assert.Equal(first ? new[] { "1_2027.png", "2_2027.png", "3_2027.png", "5_2027.png" } : new[] { "1_2027.png", "2_2027.png" },
                Directory.GetFiles(r.Photos).Select(Path.GetFileName).OrderBy(s => s));
            // The update leaves a list backup and a settings backup, and removes the list lock
            // file.
            Assert.True(File.Exists(r.List + ".back1"));
            Assert.True(File.Exists(Path.Combine(r.Dir, "test.mib_backup")));
            Assert.False(File.Exists(r.List + ".rock"));
        }

        [Fact]
        public void Year_update_refuses_a_fresh_lock_another_list_a_changed_hash_and_changed_settings()
        {
            // Each refusal is named by the message box caption it must produce.
            foreach (string refusal in new[] { "エラーメッセージ", "リスト確認エラー", "ハッシュ値確認エラー", "名簿ファイル照合エラー" })
            {
                Roster r = new Roster();
                r.Add("1", "2026", 0, "1組", "青木 一", "男");
                r.Write();
                Action before = null;
                // An existing .rock lock file blocks the update. The other cases rewrite the list
                // with another header or a mismatched hash, or set the settings file's write time
                // back five minutes from inside the form callback, after startup has read it.
                if (refusal == "エラーメッセージ") { File.WriteAllText(r.List + ".rock", ""); }
                else if (refusal == "リスト確認エラー") { File.WriteAllText(r.List, r.ListText("ffffffff")); }
                else if (refusal == "ハッシュ値確認エラー") { File.WriteAllText(r.List, r.ListText(bad_hash: true)); }
                else { before = () => File.SetLastWriteTime(r.Settings, DateTime.Now.AddMinutes(-5)); }
                string list = File.ReadAllText(r.List), settings = File.ReadAllText(r.Settings);
                using (Dialogs d = new Dialogs())
                {
                    Form7 form = Update(r, "", d, before);
                    Assert.Equal(new[] { "実行確認", refusal }, d.Captions);
                    // Box11 is expected true for every refusal except the lock file.
                    Assert.Equal(refusal != "エラーメッセージ", form.Box11);
                }
                // Neither file may change when the update is refused.
                Assert.Equal(list, File.ReadAllText(r.List));
                Assert.Equal(settings, File.ReadAllText(r.Settings));
            }
        }
    }
}
