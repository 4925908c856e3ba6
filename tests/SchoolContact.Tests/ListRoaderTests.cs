/*
 * Checks ListRoader against lists built by Roster. Road_list returns 0 and fills the ListView on
 * success; it returns 1, 2 and 3 for another header, a hash that does not match its data and a
 * missing file, each with its own message box. Road_list2 accepts only Compressor output. Tests
 * run one at a time because Dialogs watches the process-wide OpenForms and ThreadException.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SchoolContact.Tests
{
    public class ListRoaderTests
    {
        [Fact]
        public void Road_list_loads_rows_and_hands_on_links()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Add("2", "2026", 0, "2組", "山田 花子", "女");
            r.Links = "1,2,兄妹,";
            r.Write();
            ListRoader roader = new ListRoader();
            ListView lv = new ListView();
            Assert.Equal(0, roader.Road_list(r.List, "a1b2c3d4", lv, r.Key, r.Iv));
            Assert.Equal(2, lv.Items.Count);
            // SubItems 6 and 7 hold the surname and given name that Roster.Add splits from 山田 花子.
            Assert.Equal("山田", lv.Items[1].SubItems[6].Text);
            Assert.Equal("花子", lv.Items[1].SubItems[7].Text);
            // cal_mode receives the decrypted link string unchanged.
            Assert.Equal("1,2,兄妹,", roader.cal_mode);
        }

        [Fact]
        public void Road_list_refuses_other_header_changed_hash_and_unreadable_file()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Write();
            using (Dialogs d = new Dialogs())
            {
                Assert.Equal(1, new ListRoader().Road_list(r.List, "ffffffff", new ListView(), r.Key, r.Iv));
                // bad_hash writes the links' hash where the rows' hash belongs.
                File.WriteAllText(r.List, r.ListText(bad_hash: true));
                Assert.Equal(2, new ListRoader().Road_list(r.List, "a1b2c3d4", new ListView(), r.Key, r.Iv));
                Assert.Equal(3, new ListRoader().Road_list(r.List + ".none", "a1b2c3d4", new ListView(), r.Key, r.Iv));
                Assert.Equal(new[] { "リスト確認エラー", "ハッシュ値確認エラー", "リスト更新エラー" }, d.Captions);
            }
        }

        [Fact]
        public void Road_list2_loads_a_compressed_list_and_answers_3_for_a_plain_one()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Links = "1,2,兄妹,";
            r.Write();
            ListView lv = new ListView();
            // The plain file from Roster.Write is refused with 3 before the compressed one is
            // tried.
            Assert.Equal(3, new ListRoader().Road_list2(r.List, "a1b2c3d4", lv, r.Key, r.Iv));
            File.WriteAllBytes(r.List, new Compressor().Comp(Encoding.UTF8.GetBytes(r.ListText())));
            ListRoader roader = new ListRoader();
            Assert.Equal(0, roader.Road_list2(r.List, "a1b2c3d4", lv, r.Key, r.Iv));
            Assert.Equal("太郎", lv.Items[0].SubItems[7].Text);
            Assert.Equal("1,2,兄妹,", roader.cal_mode);
        }
    }
}
