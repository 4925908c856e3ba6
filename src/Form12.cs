/*
 * Shows the people linked to one person as photo tiles, with an optional filter by relation. On
 * load, Listroad scans the relation pairs in box5 for those that include box1, looks up the other
 * person in box4, and fills the hidden sublist and imageList1 with one row and one thumbnail per
 * person, while collecting distinct relation names in filterlist. Set_comb turns those names into
 * combo box choices, and Make_List copies all rows, or only the matching ones, into the visible
 * tile list. A left click on a tile stores that person's id in pop_id, sets pop and closes the
 * form.
 */
using Course2019;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SchoolContact
{
    public partial class Form12 : Form
    {
        /// <summary>
        /// Inputs set before the form loads: box1 is the person's id, box4 holds people rows, box5
        /// holds relation pairs and box6 selects the grade names; box2, box3 and box7 are only
        /// passed to the photo loader.
        /// </summary>
        public string box1;
        public string box2;
        public string box3;
        public ListView box4;
        public ListView box5;
        public int box6;
        public string box7;
        /// <summary>
        /// The result: pop becomes true and pop_id holds the chosen person's id only when a tile is
        /// clicked; closing with the button leaves them false and empty, as Listroad set them.
        /// </summary>
        public bool pop;
        /// <summary>
        /// True once Set_comb has found at least one non-empty relation name.
        /// </summary>
        public bool filter_ck;
        public string pop_id;

        private Size p_size = new Size(105, 140);
        private Size l_size = new Size(300, 150);
        /// <summary>
        /// Starts with one empty entry; the first distinct relation overwrites it, because resizing
        /// to length 1 keeps the length at 1.
        /// </summary>
        private string[] rel_name = new string[1] { "" };
        /// <summary>
        /// Never shown: sublist holds every related row and is what Make_List filters, and
        /// filterlist holds the relation names so they can be sorted.
        /// </summary>
        private ListView sublist = new ListView();
        private ListView filterlist = new ListView();
        /// <summary>
        /// Holds only the pictures of the tiles shown now and is rebuilt on each Make_List, so tile
        /// c uses picture c.
        /// </summary>
        ImageList imageList2 = new ImageList();
        public Form12()
        {
            InitializeComponent();
        }
        private void Button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void Form12_Load(object sender, EventArgs e)
        {
            // Listroad must run first, because Set_comb reads filterlist and Make_List reads
            // sublist and imageList1, all of which it fills.
            filter_ck = false;
            cb1.Checked = false;
            cbox1.Enabled = false;
            Listroad();
            Set_comb();
            Make_List("");
        }
        private void Make_List(string filter)
        {
            // Rebuilds the tiles and imageList2 from scratch. An empty filter keeps every row;
            // otherwise a row is kept only if its text exactly equals "関係：" plus the filter.
            this.Cursor = Cursors.WaitCursor;

            linklist.Items.Clear();
            linklist.Columns.Clear();
            linklist.BeginUpdate();
            linklist.View = View.Tile;
            linklist.TileSize = l_size;
            imageList2.Images.Clear();
            imageList2.ImageSize = p_size;
            imageList2.ColorDepth = ColorDepth.Depth24Bit;
            linklist.LargeImageList = imageList2;
            // Tile view takes its shown lines from the columns, so these seven cover the relation
            // text and the first six subitems; the id and photo path in subitems 7 and 8 get no
            // header.
            linklist.Columns.AddRange
                (new ColumnHeader[]
                 {
                    new ColumnHeader(),new ColumnHeader(),new ColumnHeader(),new ColumnHeader(),
                    new ColumnHeader(),new ColumnHeader(),new ColumnHeader()
                });
            linklist.Sorting = SortOrder.None;

            int c = 0;
            foreach (ListViewItem lvi in sublist.Items)
            {
                if (filter == "" || lvi.SubItems[0].Text == "関係：" + filter)
                {
                    // Each sublist row carries the index of its own picture in imageList1, whatever
                    // order sorting left it in; c counts only kept rows and is the tile's index into
                    // imageList2.
                    imageList2.Images.Add(imageList1.Images[lvi.ImageIndex]);
                    // All eight subitems are copied, so subitem 7 is still the person id that
                    // Linklist_MouseUp reads.
                    linklist.Items.Add(lvi.SubItems[0].Text, c);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[1].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[2].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[3].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[4].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[5].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[6].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[7].Text);
                    linklist.Items[c].SubItems.Add(lvi.SubItems[8].Text);
                    c++;
                }
            }

            linklist.EndUpdate();

            this.Cursor = Cursors.Default;
        }
        private void Listroad()
        {
            Photo ph = new Photo();
            pop = false;
            pop_id = "";
            sublist.Items.Clear();
            imageList1.Images.Clear();
            imageList1.ImageSize = p_size;
            imageList1.ColorDepth = ColorDepth.Depth24Bit;
            filterlist.Items.Clear();
            sublist.BeginUpdate();
            filterlist.BeginUpdate();
            sublist.Sorting = SortOrder.None;
            filterlist.Sorting = SortOrder.None;

            bool add_judge;
            bool fix = false;
            int c = 0;
            this.Cursor = Cursors.WaitCursor;

            string chain = "";
            string rel = "";
            GradeList gl = new GradeList();
            int array_plus = 0;

            foreach (ListViewItem lvi2 in box5.Items)
            {
                add_judge = false;

                // A pair matches whichever of its two sides holds box1, and chain takes the id on
                // the other side.
                if (box1 == lvi2.SubItems[0].Text)
                {
                    chain = lvi2.SubItems[1].Text;
                    add_judge = true;
                }
                else if (box1 == lvi2.SubItems[1].Text)
                {
                    chain = lvi2.SubItems[0].Text;
                    add_judge = true;
                }
                if (add_judge)
                {
                    rel = lvi2.SubItems[2].Text;

                    // Only the first person row with that id is used; if none matches, the pair
                    // adds no row, no picture and no relation name.
                    foreach (ListViewItem lvi3 in box4.Items)
                    {
                        if (chain == lvi3.SubItems[0].Text)
                        {
                            string photo_path = lvi3.SubItems[18].Text;
                            Image img = ph.Photo_loader(ref box7, ref photo_path, ref box2, ref box3, ref fix);
                            Image sml_img = CreateThumbnail(img, p_size.Width, p_size.Height);
                            imageList1.Images.Add(sml_img);

                            // c rises only when a row is added, so sublist item c and imageList1
                            // picture c belong to the same person.
                            sublist.Items.Add("関係：" + rel, c);
                            // The grade column is an index into the name array for box6.
                            sublist.Items[c].SubItems.Add("学年：" + gl.Get_g_name(box6)[int.Parse(lvi3.SubItems[3].Text)]);
                            sublist.Items[c].SubItems.Add("学級：" + lvi3.SubItems[4].Text);
                            // Parsing drops leading zeros, so "07" shows as 番号：7; a non-numeric
                            // value throws.
                            sublist.Items[c].SubItems.Add("番号：" + int.Parse(lvi3.SubItems[5].Text).ToString());
                            sublist.Items[c].SubItems.Add("氏名：" + lvi3.SubItems[6].Text + "　" + lvi3.SubItems[7].Text);
                            sublist.Items[c].SubItems.Add("仮名：" + lvi3.SubItems[8].Text + "　" + lvi3.SubItems[9].Text);
                            sublist.Items[c].SubItems.Add("性別：" + lvi3.SubItems[10].Text);
                            sublist.Items[c].SubItems.Add(lvi3.SubItems[0].Text);
                            sublist.Items[c].SubItems.Add(lvi3.SubItems[18].Text);

                            add_judge = true;
                            // The relation is appended only if no existing entry equals it, which
                            // keeps rel_name free of duplicates.
                            foreach (string RN in rel_name)
                            {
                                if (RN == rel)
                                {
                                    add_judge = false;
                                    break;
                                }
                            }
                            if (add_judge)
                            {
                                Array.Resize(ref rel_name, array_plus + 1);
                                rel_name[array_plus] = rel;
                                array_plus++;
                            }
                            c++;
                            break;
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;

            foreach (string RN in rel_name)
            {
                filterlist.Items.Add(RN);
            }

            // Sorting is turned on after filling, which orders sublist by its text and so groups
            // rows by relation; each row keeps its own ImageIndex.
            sublist.Sorting = SortOrder.Ascending;
            filterlist.Sorting = SortOrder.Ascending;
            sublist.EndUpdate();
            filterlist.EndUpdate();
        }
        private void Set_comb()
        {
            cbox1.Items.Clear();
            int ck = 0;
            foreach (ListViewItem lvi4 in filterlist.Items)
            {
                // Empty names are skipped, so the initial placeholder in rel_name never becomes a
                // choice.
                if (lvi4.Text != "")
                {
                    cbox1.Items.Add(lvi4.Text);
                    ck++;
                }
            }

            if (ck != 0)
            {
                // Setting the index fires Cbox1_SelectedIndexChanged while filter_ck is still
                // false, so no list is built here; Form12_Load builds the full list next.
                cbox1.SelectedIndex = 0;
                filter_ck = true;
            }
        }

        /// <summary>
        /// Scales the image to fit inside w by h without distortion and centres it on white.
        /// Example: 210x420 into 105x140 gives ratios 0.5 and 0.333, so the image is drawn at
        /// 70x140 with 17.5 pixels of margin left and right.
        /// </summary>
        private Image CreateThumbnail(Image image, int w, int h)
        {
            Bitmap canvas = new Bitmap(w, h);
            Graphics g = Graphics.FromImage(canvas);
            g.FillRectangle(new SolidBrush(Color.White),0, 0, w, h);
            float ratio;
            float ratioW = (float)w / (float)image.Width;
            float ratioH = (float)h / (float)image.Height;

            ratio = Math.Min(ratioW, ratioH);

            ratioW = image.Width * ratio;
            ratioH = image.Height * ratio;

            g.DrawImage(image, (w - ratioW) / 2, (h - ratioH) / 2, ratioW, ratioH);

            g.Dispose();

            return canvas;
        }

        private void Linklist_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                int num = 0;
                if (linklist.SelectedItems.Count > 0)
                {
                    // The first selected tile is used, and its subitem 7 is the id taken from
                    // column 0 of box4.
                    num = linklist.SelectedItems[0].Index;
                    pop_id = linklist.Items[num].SubItems[7].Text;
                    pop = true;
                    this.Close();
                }
            }
        }

        private void Cb1_CheckedChanged(object sender, EventArgs e)
        {
            if (cb1.Checked == true)
            {
                // Filtering only starts if Set_comb found relation names; otherwise the box is
                // unchecked again.
                if (filter_ck == true)
                {
                    cbox1.Enabled = true;
                    Make_List(cbox1.Text);
                }
                else
                {
                    MessageBox.Show("フィルターに設定する項目がありません", Form1.app_title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Unchecking re-enters this handler through the else branch, which disables
                    // the combo box and rebuilds the unfiltered list.
                    cb1.Checked = false;
                }
            }
            else
            {
                cbox1.Enabled = false;
                Make_List("");
            }
        }

        private void Cbox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the filter again each time the choice changes. The combo box is enabled only
            // while cb1 is checked.
            if (filter_ck == true)
            {
                Make_List(cbox1.Text);
            }
        }
    }
}
