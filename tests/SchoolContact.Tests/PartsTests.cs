/*
 * Covers Makelink, Listchecker and EcoDco, and checks that a settings file opened with the wrong
 * password is refused, both at start and from the year update form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SchoolContact.Tests
{
    public class PartsTests
    {
        /// <summary>
        /// Flattens a ListView into the shape of a link string: items are joined by '!' and
        /// sub-items by ','.
        /// </summary>
        static string Texts(ListView lv) => string.Join("!", lv.Items.Cast<ListViewItem>().Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

        [Fact]
        public void Makelink_keeps_and_drops_the_right_links()
        {
            Makelink ml = new Makelink();
            ListView all = new ListView(), own = new ListView();
            ml.Roadlinker("1,2,兄妹,!3,1,いとこ,!4,5,兄弟,", all, own, "1");
            Assert.Equal("1,2,兄妹,!3,1,いとこ,!4,5,兄弟,", Texts(all));
            // own receives only the links that have id 1 at either end.
            Assert.Equal("1,2,兄妹,!3,1,いとこ,", Texts(own));
            // Each link has an empty fourth sub-item, so rebuilt entries end in ',,'. Mode 2 keeps
            // the links in all that do not touch id 1.
            Assert.Equal("4,5,兄弟,,", ml.Remakelinker(all, own, "1", 2));
            ListView added = new ListView();
            ml.Roadlinker("0,7,父,", new ListView(), added, "0");
            // Mode 1 also appends own's links with 0 replaced by the id, so 0,7,父 becomes 1,7,父.
            Assert.Equal("4,5,兄弟,,!1,7,父,,", ml.Remakelinker(all, added, "1", 1));
            Assert.Equal("3,1,いとこ,,", ml.Remakelinker(all, own, "2,5", 3));
            // Mode 3 drops every link that touches any listed id. With 1 and 4 none remain, and
            // the empty result is '?', which Roadlinker loads as no links.
            Assert.Equal("?", ml.Remakelinker(all, own, "1,4", 3));
            ml.Roadlinker("?", all, own, "1");
            Assert.Empty(all.Items);
        }

        [Fact]
        public void Listchecker_tells_missing_list_and_other_files()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Write();
            Listchecker lc = new Listchecker();
            Assert.Equal(1, lc.List_check(r.List));
            Assert.Equal(0, lc.List_check(r.List + ".none"));
            Assert.Equal(2, lc.List_check(r.Settings));
            File.WriteAllText(r.List, "壊れたリスト");
            Assert.Equal(2, lc.List_check(r.List));
        }

        [Fact]
        public void EcoDco_decrypt_throws_with_a_wrong_key()
        {
            EcoDco eco = new EcoDco();
            string code = eco.Encrypt("1,2026,2,1組", "0123456789abcdef", "fedcba9876543210");
            Assert.Equal("1,2026,2,1組", eco.Decrypt(code, "0123456789abcdef", "fedcba9876543210"));
            // A key that differs in one character must raise, either from padding or from the
            // strict UTF-8 decoding.
            Assert.ThrowsAny<Exception>(() => eco.Decrypt(code, "0123456789abcdeg", "fedcba9876543210"));
        }

        [Fact]
        public void Start_and_year_update_refuse_a_settings_file_they_cannot_read()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Write("himitu");
            using (Dialogs d = new Dialogs())
            {
                // The roster was written with the password himitu, so starting with tigau must
                // fail to read it.
                d.Run(r.Settings, r.List, "tigau");
                // 本体が開いた後にパスワードが変わった名簿：年度更新は読み込みエラーを出すだけで，読み込みの途中で落ちない
                d.Show(() => new Form7 { Box1 = 3, Box2 = r.Settings, Box3 = r.List, Box4 = r.List + ".rock", Box5 = r.Photos, Box6 = new Mrock().encode_key("tigau"), Box7 = r.Key, Box8 = r.Iv, Box9 = true, Box10 = r.Setdata[38] }.ShowDialog());
                Assert.Equal(new[] { "読み込みエラー", "読み込みエラー" }, d.Captions);
            }
        }
    }
}
