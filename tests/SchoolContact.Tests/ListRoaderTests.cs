using System.IO;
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
            Mrock m = new Mrock();
            ListRoader roader = new ListRoader();
            ListView lv = new ListView();
            Assert.Equal(0, roader.Road_list(r.List, "a1b2c3d4", lv, m.encode_key(r.Setdata[1]), m.encode_key(r.Setdata[2])));
            Assert.Equal(2, lv.Items.Count);
            Assert.Equal("山田", lv.Items[1].SubItems[6].Text);
            Assert.Equal("花子", lv.Items[1].SubItems[7].Text);
            Assert.Equal("1,2,兄妹,", roader.cal_mode);
        }

        [Fact]
        public void Road_list_refuses_other_header_changed_hash_and_unreadable_file()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男");
            r.Write();
            Mrock m = new Mrock();
            string key = m.encode_key(r.Setdata[1]), iv = m.encode_key(r.Setdata[2]);
            using (Dialogs d = new Dialogs())
            {
                Assert.Equal(1, new ListRoader().Road_list(r.List, "ffffffff", new ListView(), key, iv));
                File.WriteAllText(r.List, r.ListText(bad_hash: true));
                Assert.Equal(2, new ListRoader().Road_list(r.List, "a1b2c3d4", new ListView(), key, iv));
                Assert.Equal(3, new ListRoader().Road_list(r.List + ".none", "a1b2c3d4", new ListView(), key, iv));
                Assert.Equal(new[] { "リスト確認エラー", "ハッシュ値確認エラー", "リスト更新エラー" }, d.Captions);
            }
        }
    }
}
