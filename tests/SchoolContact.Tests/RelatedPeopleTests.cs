/*
 * Program.Main opens the related people form for one person. Through private fields, the test
 * checks that each linked person appears as a tile with relation, grade, class, number, name,
 * kana, sex and id, and with that person's own photo. It also checks that the relation filter
 * works and that clicking a tile sets pop and pop_id, after which a form for that person is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SchoolContact.Tests
{
    public class RelatedPeopleTests
    {
        /// <summary>
        /// Reads the first eight sub-items of each tile and sorts them, so the check does not
        /// depend on display order.
        /// </summary>
        static string[] Tiles(Form f) => Dialogs.Field<ListView>(f, "linklist").Items.Cast<ListViewItem>()
            .Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(8).Select(s => s.Text))).OrderBy(s => s).ToArray();

        [Fact]
        public void Related_people_show_each_linked_person_with_own_photo_filter_and_pick()
        {
            Roster r = new Roster();
            r.Add("1", "2026", 2, "1組", "山田 太郎", "男", "1_2026.png");
            r.Add("2", "2026", 0, "2組", "山田 次郎", "男", "2_2026.png");
            r.Add("3", "2026", 7, "3組", "佐藤 健", "男", "3_2026.png");
            r.Add("4", "2026", 5, "1組", "山田 花子", "女", "4_2026.png");
            r.Add("5", "2026", 4, "1組", "鈴木 一郎", "男");
            r.Links = "1,2,弟,!3,1,いとこ,!1,4,姉,";
            Dictionary<string, Color> colors = new Dictionary<string, Color> { { "1", Color.Red }, { "2", Color.Lime }, { "3", Color.Blue }, { "4", Color.Yellow } };
            // Each photo is one solid colour, so a single pixel shows whose photo a tile carries;
            // person 5 has neither photo nor links.
            foreach (var c in colors) { r.Photo(c.Key + "_2026.png", c.Value); }
            r.Write();

            void Own_photos(ListView linklist)
            {
                foreach (ListViewItem tile in linklist.Items)
                {
                    // Compares one pixel of the tile's image with the colour of the person whose
                    // id is in sub-item 7.
                    Assert.Equal(colors[tile.SubItems[7].Text].ToArgb(), ((Bitmap)linklist.LargeImageList.Images[tile.ImageIndex]).GetPixel(52, 70).ToArgb());
                }
            }
            List<string> seen = new List<string>();
            using (Dialogs d = new Dialogs())
            {
                d.OnForm = f =>
                {
                    Form12 form = (Form12)f;
                    ListView linklist = Dialogs.Field<ListView>(f, "linklist");
                    CheckBox cb1 = Dialogs.Field<CheckBox>(f, "cb1");
                    seen.Add(form.box1);
                    // Person 4's form shows person 1 under the relation stored on the link, 姉.
                    if (form.box1 == "4") { Assert.Equal(new[] { "関係：姉,学年：小学３年,学級：1組,番号：1,氏名：山田　太郎,仮名：かな1　,性別：男,1" }, Tiles(f)); return; }
                    // Person 5 has no links, and the filter check box is expected to stay
                    // unticked.
                    if (form.box1 == "5") { cb1.Checked = true; Assert.False(cb1.Checked); return; }
                    // Mono は表示しない sublist を並べ替えないので，Windows と同じく関係の順に並べ替えてから一覧を作り直させる
                    ListView sublist = Dialogs.Field<ListView>(f, "sublist");
                    // Reading Handle makes the hidden list create its handle before Sort.
                    Assert.NotEqual(IntPtr.Zero, sublist.Handle);
                    sublist.Sort();
                    Dialogs.Field<ComboBox>(f, "cbox1").SelectedItem = "姉";
                    cb1.Checked = true;
                    Assert.Equal(new[] { "関係：姉" }, linklist.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Own_photos(linklist);
                    cb1.Checked = false;
                    // Grades count from 0 as 小学１年, so 5 shows as 小学６年 and 7 as 中学１年. Names and
                    // kana are joined with a full-width space.
                    Assert.Equal(new[] {
                        "関係：いとこ,学年：中学１年,学級：3組,番号：3,氏名：佐藤　健,仮名：かな3　,性別：男,3",
                        "関係：姉,学年：小学６年,学級：1組,番号：4,氏名：山田　花子,仮名：かな4　,性別：女,4",
                        "関係：弟,学年：小学１年,学級：2組,番号：2,氏名：山田　次郎,仮名：かな2　,性別：男,2" }, Tiles(f));
                    Own_photos(linklist);
                    linklist.Items.Cast<ListViewItem>().First(i => i.SubItems[7].Text == "4").Selected = true;
                    // Calls the private mouse-up handler directly, as a left click on the selected
                    // tile.
                    typeof(Form12).GetMethod("Linklist_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { linklist, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                    Assert.True(form.pop);
                    Assert.Equal("4", form.pop_id);
                };
                d.Run(r.Settings, r.List, "", "1");
                d.Run(r.Settings, r.List, "", "5");
                // The tile click leads from person 1's form to person 4's form, and the second run
                // opens person 5.
                Assert.Equal(new[] { "1", "4", "5" }, seen);
                // Exactly one message box, titled with the application title, is expected across
                // both runs.
                Assert.Equal(new[] { Form1.app_title }, d.Captions);
            }
        }
    }
}
