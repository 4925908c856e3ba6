/*
 * Runs the yearly roll-over of the class list. It moves every current-year record on by one year
 * and one grade, resets class names and numbers, keeps or drops graduates and transferred-out
 * records, and renames or deletes their photo files. Form7_Load copies the caller's Box properties
 * into fields, reads and decrypts the settings file through Roadsetteing, and fills the form.
 * Button3_Click then runs Savelist_check, which takes a lock file, verifies and decrypts the list,
 * rebuilds it, re-encrypts the settings file with the new year, rotates list backups and writes
 * the new list. Three checks guard against another user having changed the files in between: the
 * lock file, the settings file's write time captured at load, and the list header passed in as
 * Box10. Results go back to the caller through Box10, Box11 and Box12.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Text;
using System.Security.Cryptography;

namespace SchoolContact
{
    public partial class Form7 : Form
    {
        /// <summary>
        /// Set only once loading has finished, and cleared while an update runs; both button
        /// handlers ignore clicks while it is false.
        /// </summary>
        bool sw = false;
        /// <summary>
        /// Permission level copied from Box1; only 3 and 0 pass Level_chech, and only level 3
        /// re-encrypts the settings with the real passwords.
        /// </summary>
        int level = 3;
        /// <summary>
        /// Path of the settings file; its last write time is captured in stamp1 when read and
        /// compared again before the file is overwritten.
        /// </summary>
        string file_path = "";
        /// <summary>
        /// List file path; also the base name for the ".tmp" copy and the ".back1" to ".back5"
        /// generations.
        /// </summary>
        string list_path = "";
        /// <summary>
        /// Lock file whose existence and creation time mark an update in progress; it is deleted
        /// again when the update finishes or stops on most errors.
        /// </summary>
        string rock_path = "";
        /// <summary>
        /// Folder holding the photo files named in field 18 of each row.
        /// </summary>
        string photo_path = "";
        /// <summary>
        /// Password as passed in, still encoded; it is decoded with Mrock.decode_key before use.
        /// </summary>
        string pass_word = "";
        /// <summary>
        /// lkey and liv are the encoded key and IV for both list payloads; they are decoded with
        /// Mrock.decode_key at every use.
        /// </summary>
        string lkey = "";
        string liv = "";
        /// <summary>
        /// Fresh 8-character header for the rewritten list; Makesavedata copies it into the
        /// settings data and it is handed back as Box10.
        /// </summary>
        string make_header = "";
        /// <summary>
        /// Selects the label set in Text_change: 1 gives the nursery wording, any other value the
        /// school grades.
        /// </summary>
        int list_no = 0;
        /// <summary>
        /// IV read from the settings file by Roadsetteing and reused unchanged when the settings
        /// are encrypted again.
        /// </summary>
        string r_iv = "";
        bool set_ok = false;
        /// <summary>
        /// Comma-split plaintext settings. Index 3 holds the year, 5 to 28 the form defaults, and
        /// 29, 31 and 32 the password choices; Makesavedata writes the other fields back.
        /// </summary>
        string[] setdata = null;
        /// <summary>
        /// First line of the settings file; Roadsetteing compares it with the hash it recomputes
        /// over the remaining lines.
        /// </summary>
        string header1 = "";
        /// <summary>
        /// Header the list file must start with; a mismatch means the list was rewritten after the
        /// caller loaded it.
        /// </summary>
        string list_header = "";
        /// <summary>
        /// stamp1 is the settings file's last write time when read, and stamp2 the time just before
        /// writing; they must be equal for the write to go ahead.
        /// </summary>
        DateTime stamp1;
        DateTime stamp2;
        /// <summary>
        /// Creation time of an existing lock file, used to judge whether the lock is stale.
        /// </summary>
        DateTime rockDT;
        /// <summary>
        /// Collects the rows kept by the update; it is never shown and is only read back to build
        /// the new list text.
        /// </summary>
        ListView listView_list = new ListView();
        /// <summary>
        /// Filled by Makelink.Roadlinker from the second list payload, then handed to
        /// Makelink.Remakelinker together with the ids of the dropped rows.
        /// </summary>
        ListView lv1 = new ListView(); ListView lv2 = new ListView();

        /// <summary>
        /// Inputs from the caller, copied in Form7_Load: Box1 level, Box2 to Box5 paths, Box6 to
        /// Box8 encoded secrets, Box9, Box10 list header and Box13 label set.
        /// </summary>
        public int Box1 { get; set; }
        public string Box2 { get; set; }
        public string Box3 { get; set; }
        public string Box4 { get; set; }
        public string Box5 { get; set; }
        public string Box6 { get; set; }
        public string Box7 { get; set; }
        public string Box8 { get; set; }
        public bool Box9 { get; set; }
        /// <summary>
        /// Also returns the new list header after a successful update.
        /// </summary>
        public string Box10 { get; set; }
        /// <summary>
        /// Set to true when the update stops because the list or the settings file is missing,
        /// invalid or no longer matches.
        /// </summary>
        public bool Box11 { get; set; }
        /// <summary>
        /// Receives the new year once the settings file has been rewritten.
        /// </summary>
        public string Box12 { get; set; }
        public int Box13 { get; set; }

        public Form7() => InitializeComponent();

        // ここから下、操作系等実装 ***********
        private void Form7_Load(object sender, EventArgs e)
        {
            // Kept false until every control is filled, so an early return leaves both buttons
            // doing nothing.
            sw = false;
            level = Box1;
            file_path = Box2;
            list_path = Box3;
            rock_path = Box4;
            photo_path = Box5;
            // The secrets are moved into fields and their Box copies cleared, so the properties no
            // longer hold them after loading.
            pass_word = Box6;
            Box6 = "";
            lkey = Box7;
            Box7 = "";
            liv = Box8;
            Box8 = "";
            set_ok = Box9;
            list_header = Box10;
            list_no = Box13;
            // Labels are set before the checkboxes get their values; Level_chech may close the
            // form, but Close does not end this method.
            Text_change(list_no);
            Level_chech();
            // Returns the decrypted settings line, or "" when the file cannot be read or
            // decrypted; the early return then leaves sw false.
            string plane_setdata = Roadsetteing(pass_word, level);
            if (plane_setdata == "") { return; }
            setdata = Splitdata(plane_setdata);
            // Field 3 holds the current year; for example "2023" gives year1 2023 and year2 2024.
            // int.Parse throws on a non-numeric value.
            year1.Text = setdata[3];
            int k = int.Parse(year1.Text);
            int l = k + 1;
            year2.Text = l.ToString();
            label1_1.Text = "・設定年度が今年度(" + year1.Text + "年度)であるレコード（個人データ）を対象に、年度を次年度(" + year2.Text + "年度)の値に変更し、かつ学年を一つ進級させて更新します。";
            label1_2.Text = "・既に次年度以降(" + year2.Text + "年度～)の値で登録されているレコードに対しては、そのまま残ります。";
            label1_3.Text = "・逆に過年度(" + (k - 2).ToString() + "年度以前)のレコードがあった場合は、不要なレコードを見なし破棄します。";
            // Fields 5 to 28 are the saved defaults for the checkboxes, radio buttons and
            // tensyutu. Changes made on the form apply to this run only, because Makesavedata
            // writes back setdata and not the controls.
            class_ch01.Checked = bool.Parse(setdata[5]);
            class_ch02.Checked = bool.Parse(setdata[6]);
            class_ch03.Checked = bool.Parse(setdata[7]);
            class_ch04.Checked = bool.Parse(setdata[8]);
            class_ch05.Checked = bool.Parse(setdata[9]);
            class_ch06.Checked = bool.Parse(setdata[10]);
            class_ch07.Checked = bool.Parse(setdata[11]);
            class_ch08.Checked = bool.Parse(setdata[12]);
            class_ch09.Checked = bool.Parse(setdata[13]);
            photo_ch01.Checked = bool.Parse(setdata[14]);
            photo_ch02.Checked = bool.Parse(setdata[15]);
            photo_ch03.Checked = bool.Parse(setdata[16]);
            photo_ch04.Checked = bool.Parse(setdata[17]);
            photo_ch05.Checked = bool.Parse(setdata[18]);
            photo_ch06.Checked = bool.Parse(setdata[19]);
            photo_ch07.Checked = bool.Parse(setdata[20]);
            photo_ch08.Checked = bool.Parse(setdata[21]);
            photo_ch09.Checked = bool.Parse(setdata[22]);
            radioButton1.Checked = bool.Parse(setdata[23]);
            radioButton2.Checked = bool.Parse(setdata[24]);
            radioButton3.Checked = bool.Parse(setdata[25]);
            radioButton4.Checked = bool.Parse(setdata[26]);
            radioButton5.Checked = bool.Parse(setdata[27]);
            tensyutu.Checked = bool.Parse(setdata[28]);
            sw = true;
        }

        /// <summary>
        /// Only levels 3 and 0 may run the update; any other level gets a message and the form is
        /// closed.
        /// </summary>
        private void Level_chech()
        {
            if ((level != 3) && (level != 0))
            {
                MessageBox.Show("現在のレベルは年度更新権限がありません。" + Environment.NewLine + "処理を中断します。", "年度更新レベルチェック",
            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
        }

        /// <summary>
        /// Does the whole update in one pass: acquire the lock, check and decrypt the list, rebuild
        /// each row, handle photos, rewrite the settings file, rotate backups and write the new
        /// list. Each failure shows a message and returns; most of them delete the lock first and
        /// set Box11.
        /// </summary>
        private void Savelist_check()
        {
            bool error_check = false;
            // The counter counts waits, not failures: it rises only while a lock younger than 60
            // seconds exists. After 10 waits of 300 ms (about 3 seconds) the loop gives up with
            // error_check still false. Setting error to 100 or 300 is what ends the loop once the
            // lock is taken.
            for (int error = 0; error < 10;)
            {
                if (File.Exists(rock_path))
                {
                    // The lock's age comes from its creation time; after more than 60 seconds it
                    // is treated as abandoned and the user may take it over.
                    rockDT = File.GetCreationTime(rock_path);
                    if ((DateTime.Now - rockDT).TotalSeconds > 60)
                    {
                        DialogResult remes = MessageBox.Show(
        "編集ロックがされて長時間が経過しています。" + Environment.NewLine +
        "ロックがなんらかの理由で解除されなかった可能性があります。"
         + Environment.NewLine + "強制的に処理を行いますか？（「はい」を推奨）"
        , "メッセージ", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                        if (remes == DialogResult.Yes)
                        {
                            try
                            {
                                // File.Create opens the existing lock file again, taking over the
                                // lock for this update.
                                using (FileStream fs = File.Create(rock_path))
                                {
                                    if (fs != null)
                                    {
                                        error = 300;
                                        error_check = true;
                                        fs.Close();
                                    }
                                }
                            }
                            catch
                            {
                                // Taking over failed: the method returns without deleting the lock
                                // and without setting Box11.
                                MessageBox.Show(
                                "編集ロックファイルの作成に失敗しました。" + Environment.NewLine +
                                "フォルダ及びロック用ファイルが書き込み可能か確認してください。"
                                , "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }
                        }
                        else { return; }
                    }
                    else { Thread.Sleep(300); error++; }
                }
                else
                {
                    try
                    {
                        // No lock exists, so creating one claims the update for this form.
                        using (FileStream fs = File.Create(rock_path))
                        {
                            if (fs != null)
                            {
                                error = 100;
                                error_check = true;
                                fs.Close();
                            }
                        }
                    }
                    catch
                    {
                        MessageBox.Show(
                        "編集ロックファイルの作成に失敗しました。" + Environment.NewLine +
                        "フォルダが書き込み可能か確認してください。"
                        , "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                    }
                }
            }
            // True only when this call created the lock or took it over.
            if (error_check)
            {
                Listchecker LC = new Listchecker();
                // Result 0 stops the update with the missing-file message and 2 with the
                // invalid-list message; any other value carries on.
                int check = LC.List_check(list_path);
                if (check == 0)
                {
                    File.Delete(rock_path);
                    MessageBox.Show(
                        "リストデータのファイルが確認できませんでした。更新処理を中断します。"
        + Environment.NewLine + Environment.NewLine + list_path
            , "リストファイル確認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Box11 = true;
                    this.Close();
                    return;
                }
                else if (check == 2)
                {
                    File.Delete(rock_path);
                    MessageBox.Show(
                        "有効なリストデータではありません。データが破損している可能性があります。"
        + Environment.NewLine + Environment.NewLine + list_path
                            , "リストファイル読込エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Box11 = true;
                    this.Close();
                    return;
                }
                // Both the list and the settings file are rewritten later, so read-only files are
                // refused before anything changes. These two exits leave Box11 unset and the form
                // open.
                if ((File.GetAttributes(list_path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.Delete(rock_path);
                    MessageBox.Show(
                        "リストファイルが読み取り専用になっており更新できません。"
        + Environment.NewLine + "処理を中断します。"
                            , "リストファイル書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if ((File.GetAttributes(file_path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
            File.Delete(rock_path);
            MessageBox.Show(
             "名簿設定ファイルが読み取り専用になっており更新できません。"
             + Environment.NewLine + "処理を中断します。"
             , "名簿設定ファイル書き込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // リスト更新処理
                string plane = "";
                // Default second payload, used when the list has no fourth or fifth part.
                string plane2 = "1,1,X,X";
                using (FileStream fs = new FileStream(list_path, FileMode.Open, FileAccess.Read))
                {
                    StreamReader reader = new StreamReader(fs);
                    plane = reader.ReadToEnd();
                }
                Mrock ROCK = new Mrock();
                // After Mrock.decode, the list splits on "?" into: header, hash of payload 1,
                // payload 1, hash of payload 2, payload 2. The same layout is built again when
                // saving.
                plane = ROCK.decode(plane);
                EcoDco ECO = new EcoDco();
                string[] checker = plane.Split(new string[] { "?" }, StringSplitOptions.None);
                // The header must equal the Box10 value passed in by the caller.
                if (checker[0] != list_header)
                {
                    File.Delete(rock_path);
                    MessageBox.Show(
                       "リストが一致しません。"
       + Environment.NewLine + "名簿設定の更新により，リストが更新された可能性があります。"
       + Environment.NewLine + "再度，名簿ファイルを開き直すとリストの更新が可能になる場合があります。"
       , "リスト確認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Box11 = true;
                    this.Close();
                    return;
                }
                plane = checker[2];
                // The SHA-256 of the still-encrypted payload must match the stored hash before it
                // is decrypted.
                string replane = ECO.sha256(plane);
                bool hashchk = true;
                if (replane == checker[1])
                {
                    plane = ECO.Decrypt(plane, ROCK.decode_key(lkey), ROCK.decode_key(liv));
                    // A list without a fourth or fifth part throws inside this try and keeps the
                    // default plane2. A hash mismatch on the fifth part fails the whole check.
                    try
                    {
                        plane2 = checker[4];
                        if (ECO.sha256(plane2) == checker[3])
                        {
                            plane2 = ECO.Decrypt(plane2, ROCK.decode_key(lkey), ROCK.decode_key(liv));
                        }
                        else
                        {
                            hashchk = false;
                            plane2 = "1,1,X,X";
                        }
                    }
                    catch { }
                }
                else { hashchk = false; }
                // Any hash failure deletes the lock and closes the form with Box11 set.
                if (!hashchk)
                {
                    File.Delete(rock_path);
                    MessageBox.Show(
                       "リストが一致しません。"
       + Environment.NewLine + "リストが不正に変更された可能性があります。"
       , "ハッシュ値確認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Box11 = true;
                    this.Close();
                    return;
                }
                // An empty list is stored as "?" (see the save step below), which gives no rows.
                // Rows are separated by '!' and fields by ','.
                string[] splitlist = plane == "?" ? new string[0] : plane.Split('!');
                StringBuilder ErrorBuilder = new StringBuilder("");
                // photo_er01 counts failed deletions and photo_er02 failed renames; ErrorBuilder
                // collects their file names for the error log.
                int photo_er01 = 0; int photo_er02 = 0;
                Makelink ML = new Makelink();
                // Loads the second payload into lv1 and lv2 before the rows are processed; the
                // dropped ids gathered below are passed on with them afterwards.
                ML.Roadlinker(plane2, lv1, lv2, "no");
                // Collects the id of each row that is not kept, each followed by a comma.
                StringBuilder rock2builder = new StringBuilder("");
                foreach (string row in splitlist)
                {
                    // Per-row flags: ch1 keeps the row, ch2 deletes the old photo, and ch3 renames
                    // the photo to the new year. ch2 and ch3 can both end up true.
                    bool ch1 = true;
                    bool ch2 = false;
                    bool ch3 = false;
                    // photo1 and photo2 stay empty unless the photo name parses, so the file
                    // checks below then find nothing.
                    string photo1 = "";
                    string photo2 = "";
                    string photo_change = "";
                    string[] rowsp = row.Split(',');
                    ListViewItem lst = new ListViewItem();
                    // The grade code from before promotion; the class-reset and photo choices
                    // below are looked up by this old code, not by tuyear.
                    int nobi = int.Parse(rowsp[3]);
                    lst.Text = rowsp[0];
                    lst.SubItems.Add(rowsp[1]);
                    int nenndo = int.Parse(rowsp[2]);
                    // Three cases by record year: the current year is promoted, later years are
                    // kept unchanged, and earlier years are dropped together with their photo.
                    if (nenndo == int.Parse(year1.Text))
                    {
                        // Field 2 becomes next year.
                        lst.SubItems.Add((nenndo + 1).ToString());
                        int tuyear = int.Parse(rowsp[3]);
                        // Codes 0 to 4 and 7 to 8 go up by one. Code 5 goes to 7 or 6, or is
                        // dropped, according to the first radio group; code 9 goes to 10, or is
                        // dropped, according to the second. Codes 6 and 10, the graduate codes
                        // those choices produce, are dropped. Any other code is left as is.
                        // Example: code 5 with radioButton2 checked becomes 6.
                        if (tuyear == 0) { tuyear = 1; }
                        else if (tuyear == 1) { tuyear = 2; }
                        else if (tuyear == 2) { tuyear = 3; }
                        else if (tuyear == 3) { tuyear = 4; }
                        else if (tuyear == 4) { tuyear = 5; }
                        else if (tuyear == 5)
                        {
                            // If none of the three buttons is checked, the code stays 5 and the
                            // row is kept.
                            if (radioButton1.Checked) { tuyear = 7; }
                            else if (radioButton2.Checked) { tuyear = 6; }
                            else if (radioButton3.Checked) { ch1 = false; ch2 = true; }
                        }
                        else if (tuyear == 6) { ch1 = false; }
                        else if (tuyear == 7) { tuyear = 8; }
                        else if (tuyear == 8) { tuyear = 9; }
                        else if (tuyear == 9)
                        {
                            // Likewise, with neither button checked, code 9 stays unchanged and
                            // the row is kept.
                            if (radioButton4.Checked) { tuyear = 10; }
                            else if (radioButton5.Checked) { ch1 = false; ch2 = true; }
                        }
                        else if (tuyear == 10) { ch1 = false; }
                        lst.SubItems.Add(tuyear.ToString());
                        // The class reset is chosen by the old code through class_ch01 to
                        // class_ch09 (codes 0 to 5 and 7 to 9). When checked, field 4 becomes
                        // "未設定" and field 5 "0", except for rows whose field 4 is "転出", which keep
                        // both. Codes 6, 10 and any others keep their class and number.
                        if (nobi == 0) { if (class_ch01.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 1) { if (class_ch02.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 2) { if (class_ch03.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 3) { if (class_ch04.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 4) { if (class_ch05.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 5) { if (class_ch06.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 6) { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); }
                        else if (nobi == 7) { if (class_ch07.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 8) { if (class_ch08.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 9) { if (class_ch09.Checked) { if (rowsp[4] != "転出") { lst.SubItems.Add("未設定"); lst.SubItems.Add("0"); } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } } else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); } }
                        else if (nobi == 10) { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); }
                        else { lst.SubItems.Add(rowsp[4]); lst.SubItems.Add(rowsp[5]); }
                        // With tensyutu checked, a row whose class field is "転出" is dropped and
                        // its photo deleted, overriding the promotion above.
                        if ((tensyutu.Checked) && (rowsp[4] == "転出")) { ch1 = false; ch2 = true; }
                        // Fields 6 to 17 are copied unchanged.
                        lst.SubItems.Add(rowsp[6]); lst.SubItems.Add(rowsp[7]); lst.SubItems.Add(rowsp[8]);
                        lst.SubItems.Add(rowsp[9]); lst.SubItems.Add(rowsp[10]); lst.SubItems.Add(rowsp[11]);
                        lst.SubItems.Add(rowsp[12]); lst.SubItems.Add(rowsp[13]); lst.SubItems.Add(rowsp[14]);
                        lst.SubItems.Add(rowsp[15]); lst.SubItems.Add(rowsp[16]); lst.SubItems.Add(rowsp[17]);
                        // The photo name is expected as prefix_number.extension, and the number is
                        // replaced with next year. Example: "A12_2023.jpg" with year2 2024 gives
                        // "A12_2024.jpg"; photo1 is then moved to photo2.
                        photo_change = rowsp[18];
                        string photo_chnext = "";
                        // A name without '_' and '.', or with a non-numeric middle part, throws
                        // here. The new name is then empty and ch2 is set, but photo1 stays empty,
                        // so nothing is deleted or renamed.
                        try
                        {
                            string[] photo_sp = photo_change.Split('_');
                            string[] photo_sp2 = photo_sp[1].Split('.');
                            int photocheck = int.Parse(photo_sp2[0]);
                            photo_chnext = photo_sp[0] + "_" + year2.Text + "." + photo_sp2[1];
                            photo2 = photo_path + "\\" + photo_chnext;
                            photo1 = photo_path + "\\" + photo_change;
                        }
                        catch { photo_chnext = ""; ch2 = true; }
                        // The photo choice is made by the old code through photo_ch01 to
                        // photo_ch09. Checked keeps the renamed file (ch3); unchecked stores an
                        // empty name and deletes the file (ch2). Codes 6 and 10 always lose the
                        // photo, and any other code keeps it.
                        if (nobi == 0) { if (photo_ch01.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 1) { if (photo_ch02.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 2) { if (photo_ch03.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 3) { if (photo_ch04.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 4) { if (photo_ch05.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 5) { if (photo_ch06.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 6) { lst.SubItems.Add(""); ch2 = true; }
                        else if (nobi == 7) { if (photo_ch07.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 8) { if (photo_ch08.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 9) { if (photo_ch09.Checked) { lst.SubItems.Add(photo_chnext); ch3 = true; } else { lst.SubItems.Add(""); ch2 = true; } }
                        else if (nobi == 10) { lst.SubItems.Add(""); ch2 = true; }
                        else { lst.SubItems.Add(photo_chnext); ch3 = true; }
                        // Fields 19 to 50 are copied unchanged, so every promoted row must have at
                        // least 51 fields.
                        lst.SubItems.Add(rowsp[19]);
                        lst.SubItems.Add(rowsp[20]);
                        lst.SubItems.Add(rowsp[21]);
                        lst.SubItems.Add(rowsp[22]);
                        lst.SubItems.Add(rowsp[23]);
                        lst.SubItems.Add(rowsp[24]);
                        lst.SubItems.Add(rowsp[25]);
                        lst.SubItems.Add(rowsp[26]);
                        lst.SubItems.Add(rowsp[27]);
                        lst.SubItems.Add(rowsp[28]);
                        lst.SubItems.Add(rowsp[29]);
                        lst.SubItems.Add(rowsp[30]);
                        lst.SubItems.Add(rowsp[31]);
                        lst.SubItems.Add(rowsp[32]);
                        lst.SubItems.Add(rowsp[33]);
                        lst.SubItems.Add(rowsp[34]);
                        lst.SubItems.Add(rowsp[35]);
                        lst.SubItems.Add(rowsp[36]);
                        lst.SubItems.Add(rowsp[37]);
                        lst.SubItems.Add(rowsp[38]);
                        lst.SubItems.Add(rowsp[39]);
                        lst.SubItems.Add(rowsp[40]);
                        lst.SubItems.Add(rowsp[41]);
                        lst.SubItems.Add(rowsp[42]);
                        lst.SubItems.Add(rowsp[43]);
                        lst.SubItems.Add(rowsp[44]);
                        lst.SubItems.Add(rowsp[45]);
                        lst.SubItems.Add(rowsp[46]);
                        lst.SubItems.Add(rowsp[47]);
                        lst.SubItems.Add(rowsp[48]);
                        lst.SubItems.Add(rowsp[49]);
                        lst.SubItems.Add(rowsp[50]);
                    }
                    else if (nenndo > int.Parse(year1.Text))
                    {
                        // Future-year rows are copied as stored, including the old photo name, and
                        // get no photo action.
                        lst.SubItems.Add(rowsp[2]);
                        lst.SubItems.Add(rowsp[3]);
                        lst.SubItems.Add(rowsp[4]);
                        lst.SubItems.Add(rowsp[5]);
                        lst.SubItems.Add(rowsp[6]);
                        lst.SubItems.Add(rowsp[7]);
                        lst.SubItems.Add(rowsp[8]);
                        lst.SubItems.Add(rowsp[9]);
                        lst.SubItems.Add(rowsp[10]);
                        lst.SubItems.Add(rowsp[11]);
                        lst.SubItems.Add(rowsp[12]);
                        lst.SubItems.Add(rowsp[13]);
                        lst.SubItems.Add(rowsp[14]);
                        lst.SubItems.Add(rowsp[15]);
                        lst.SubItems.Add(rowsp[16]);
                        lst.SubItems.Add(rowsp[17]);
                        lst.SubItems.Add(rowsp[18]);
                        lst.SubItems.Add(rowsp[19]);
                        lst.SubItems.Add(rowsp[20]);
                        lst.SubItems.Add(rowsp[21]);
                        lst.SubItems.Add(rowsp[22]);
                        lst.SubItems.Add(rowsp[23]);
                        lst.SubItems.Add(rowsp[24]);
                        lst.SubItems.Add(rowsp[25]);
                        lst.SubItems.Add(rowsp[26]);
                        lst.SubItems.Add(rowsp[27]);
                        lst.SubItems.Add(rowsp[28]);
                        lst.SubItems.Add(rowsp[29]);
                        lst.SubItems.Add(rowsp[30]);
                        lst.SubItems.Add(rowsp[31]);
                        lst.SubItems.Add(rowsp[32]);
                        lst.SubItems.Add(rowsp[33]);
                        lst.SubItems.Add(rowsp[34]);
                        lst.SubItems.Add(rowsp[35]);
                        lst.SubItems.Add(rowsp[36]);
                        lst.SubItems.Add(rowsp[37]);
                        lst.SubItems.Add(rowsp[38]);
                        lst.SubItems.Add(rowsp[39]);
                        lst.SubItems.Add(rowsp[40]);
                        lst.SubItems.Add(rowsp[41]);
                        lst.SubItems.Add(rowsp[42]);
                        lst.SubItems.Add(rowsp[43]);
                        lst.SubItems.Add(rowsp[44]);
                        lst.SubItems.Add(rowsp[45]);
                        lst.SubItems.Add(rowsp[46]);
                        lst.SubItems.Add(rowsp[47]);
                        lst.SubItems.Add(rowsp[48]);
                        lst.SubItems.Add(rowsp[49]);
                        lst.SubItems.Add(rowsp[50]);
                    }
                    else if (nenndo < int.Parse(year1.Text))
                    {
                        // Past-year rows are dropped, and their photo file from field 18 is
                        // deleted if present.
                        ch2 = true; ch1 = false;
                        photo_change = rowsp[18]; photo1 = photo_path + "\\" + photo_change;
                    }
                    // The delete runs before the rename, so a row with both flags set loses the
                    // file and the rename then finds nothing.
                    if ((ch2) && (File.Exists(photo1)))
                    {
                        try { System.IO.File.Delete(photo1); }
                        catch { photo_er01++; ErrorBuilder.Append("写真削除エラー:" + photo_change); ErrorBuilder.Append(Environment.NewLine); }
                    }
                    // Renaming needs the old file to exist; a failure is counted and logged
                    // instead of stopping the update.
                    if ((ch3) && (File.Exists(photo1)))
                        {
                        try { System.IO.File.Move(photo1, photo2); }
                        catch { photo_er02++; ErrorBuilder.Append("写真更新エラー:" + photo_change); ErrorBuilder.Append(Environment.NewLine); }
                    }
                    // Kept rows go into listView_list; dropped rows record their id for the second
                    // payload.
                    if (ch1)
                    {
                        listView_list.Items.Add(lst);
                    }
                    else { rock2builder.Append(rowsp[0] + ","); }
                }
                // The trailing "!" lets the ",!" replace strip the last comma: ids 12 and 15 give
                // "12,15,!" and then "12,15". With no dropped rows the result is just "!".
                rock2builder.Append("!");
                plane2 = rock2builder.ToString();
                plane2 = plane2.Replace(",!", "");
                // Makelink.Remakelinker receives lv1, lv2, the dropped-id text and 3; its result
                // becomes the second payload.
                plane2 = ML.Remakelinker(lv1, lv2, plane2, 3);
                string saveplane = "";
                StringBuilder savebuilder = new StringBuilder("");
                // Each row becomes its sub-item texts, each followed by a comma, and then "!"; the
                // first sub-item is the item's Text, field 0. The final "!?" is removed, so rows
                // keep a trailing comma and an empty list stays "?", which the reading side treats
                // as no rows.
                foreach (ListViewItem item in listView_list.Items)
                {
                    foreach (ListViewItem.ListViewSubItem stx in item.SubItems)
                    {
                        savebuilder = savebuilder.Append(stx.Text + ",");
                    }
                    savebuilder = savebuilder.Append("!");
                }
                savebuilder.Append("?");
                saveplane = savebuilder.ToString();
                saveplane = saveplane.Replace("!?", "");
                // Both payloads are encrypted with the same decoded list key and IV that were used
                // for reading.
                saveplane = ECO.Encrypt(saveplane, ROCK.decode_key(lkey), ROCK.decode_key(liv));
                string saveplane2 = ECO.Encrypt(plane2, ROCK.decode_key(lkey), ROCK.decode_key(liv));
                string halsh = ""; string halsh2 = "";
                EcoDco Eco = new EcoDco();
                // The hashes cover the encrypted text, matching the check made when reading.
                halsh = Eco.sha256(saveplane);
                halsh2 = Eco.sha256(saveplane2);
                StringBuilder stbu = new StringBuilder("");
                // New header: the first 8 hex characters of a new Guid. It must be set before
                // Makesavedata runs, because Makesavedata copies it into the settings data.
                Guid g = Guid.NewGuid(); make_header = g.ToString("N").Substring(0, 8);
                // Same "?"-separated five-part layout that was split on reading, then encoded with
                // Mrock.encode.
                plane = stbu.Append(make_header).Append("?").Append(halsh).Append("?").Append(saveplane).Append("?").Append(halsh2).Append("?").Append(saveplane2).ToString();
                Mrock mo = new Mrock();
                plane = mo.encode(plane);
                // 新基本設定とリスト更新
                string prn = Makesavedata(2);
                // Four variants of the settings line (prn above, then these three): level 2 and 1
                // blank more fields, while 10 and 20 also replace the key pair. All carry the new
                // year and header.
                string prbl1 = Makesavedata(1);
                string prbl10 = Makesavedata(10);
                string prbl20 = Makesavedata(20);
                string pass_res1, pass_res2, pass_res3;
                // At level 3 the real passwords are used: the caller's password and settings
                // fields 31 and 32. At other levels all three keys come from empty passwords.
                if (level == 3)
                {
                    pass_res1 = PASSWORD(ROCK.decode_key(pass_word),3);
                    pass_res2 = PASSWORD(setdata[31],2);
                    pass_res3 = PASSWORD(setdata[32], 1);
                }
                else
                {
                    pass_res1 = PASSWORD("", 3);
                    pass_res2 = PASSWORD("", 2);
                    pass_res3 = PASSWORD("", 1);
                }
                string pass_res4 = PASSWORD("", 0);
                // Each padded password goes through Rfc2898DeriveBytes with a fixed UTF-8 salt and
                // 1000 iterations to give 24 bytes, then 48 hex characters via Henkan_tostring.
                // Roadsetteing derives keys the same way, so the two must stay in step.
                byte[] getBytes = Encoding.UTF8.GetBytes("夏は夜。月の頃はさらなり。");
                Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(pass_res1, getBytes) { IterationCount = 1000 };
                byte[] prbytes1 = rfc.GetBytes(24); rfc.Dispose();
                Rfc2898DeriveBytes rfc1 = new Rfc2898DeriveBytes(pass_res2, getBytes) { IterationCount = 1000 };
                byte[] prbytes2 = rfc1.GetBytes(24); rfc1.Dispose();
                Rfc2898DeriveBytes rfc2 = new Rfc2898DeriveBytes(pass_res3, getBytes) { IterationCount = 1000 };
                byte[] prbytes3 = rfc2.GetBytes(24); rfc2.Dispose();
                Rfc2898DeriveBytes rfc3 = new Rfc2898DeriveBytes(pass_res4, getBytes) { IterationCount = 1000 };
                byte[] prbytes4 = rfc3.GetBytes(24); rfc3.Dispose();
                string password1 = Henkan_tostring(prbytes1);
                string password2 = Henkan_tostring(prbytes2);
                string password3 = Henkan_tostring(prbytes3);
                string password4 = Henkan_tostring(prbytes4);
                // Six encrypted lines, all with the IV from the file: ne1 is the level-2 data
                // under key 1; ne2, ne3 and ne4 are the level-1 data under keys 2, 3 and 4; ne5
                // and ne6 are the level-10 and level-20 data under key 4.
                string ne1 = ECO.Encrypt(prn, password1, r_iv);
                string ne2 = ECO.Encrypt(prbl1, password2, r_iv);
                string ne3 = ECO.Encrypt(prbl1, password3, r_iv);
                string ne4 = ECO.Encrypt(prbl1, password4, r_iv);
                string ne5 = ECO.Encrypt(prbl10, password4, r_iv);
                string ne6 = ECO.Encrypt(prbl20, password4, r_iv);
                // The write goes ahead only if the settings file's write time is unchanged since
                // Roadsetteing read it; if reading the time fails, the check fails too.
                bool hash_ch = false;
                try
                {
                    stamp2 = File.GetLastWriteTime(file_path);
                    if (stamp1 == stamp2) { hash_ch = true; }
                }
                catch { stamp2 = DateTime.Now.Date; }
                if (hash_ch)
                {
                    while (true)
                    {
                        try
                        {
                            string ttt = "";
                            // The backup name swaps a trailing ".meibo" for ".mib_backup"; for
                            // example "class.meibo" becomes "class.mib_backup".
                            ttt = file_path + "?????"; ttt = ttt.Replace(".meibo?????", ".mib_backup");
                            // This local sw is the writer, and it hides the field flag inside the
                            // block.
                            using (StreamWriter sw = new StreamWriter(file_path))
                            {
                                // Field 29 selects the password layout: the ":PASS" marker, then
                                // ne2 or ne5 and ne3 or ne6, depending on whether password fields
                                // 31 and 32 are empty.
                                if (bool.Parse(setdata[29]))
                                {
                                    StringBuilder sbuild = new StringBuilder();
                                    sbuild.Append("StudentsCommunicationManagementbook_settingfile:PASS");
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(r_iv);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne1);
                                    sbuild.Append(Environment.NewLine);
                                    if (this.setdata[31] == "") { sbuild.Append(ne5); } else { sbuild.Append(ne2); }
                                    sbuild.Append(Environment.NewLine);
                                    if (this.setdata[32] == "") { sbuild.Append(ne6); } else { sbuild.Append(ne3); }
                                    // The hash covers marker, IV and the three data lines and is
                                    // then written as the first line, giving the six lines that
                                    // Roadsetteing splits and verifies.
                                    string hashrct = ECO.sha256(sbuild.ToString());
                                    sbuild.Clear();
                                    sbuild.Append(hashrct);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append("StudentsCommunicationManagementbook_settingfile:PASS");
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(r_iv);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne1);
                                    sbuild.Append(Environment.NewLine);
                                    if (this.setdata[31] == "") { sbuild.Append(ne5); } else { sbuild.Append(ne2); }
                                    sbuild.Append(Environment.NewLine);
                                    if (this.setdata[32] == "") { sbuild.Append(ne6); } else { sbuild.Append(ne3); }
                                    string pr = ROCK.encode(sbuild.ToString());
                                    sw.Write(pr);
                                }
                                else
                                {
                                    // Without the password layout, the data lines are always ne4,
                                    // ne5 and ne6.
                                    StringBuilder sbuild = new StringBuilder();
                                    sbuild.Append("StudentsCommunicationManagementbook_settingfile");
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(r_iv);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne4);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne5);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne6);
                                    string hashrct = ECO.sha256(sbuild.ToString());
                                    sbuild.Clear();
                                    sbuild.Append(hashrct);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append("StudentsCommunicationManagementbook_settingfile");
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(r_iv);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne4);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne5);
                                    sbuild.Append(Environment.NewLine);
                                    sbuild.Append(ne6);
                                    string pr = ROCK.encode(sbuild.ToString());
                                    sw.Write(pr);
                                }
                                sw.Close();
                                sw.Dispose();
                            }
                            // The backup is a copy of the file just written.
                            File.Copy(file_path, ttt, true);
                            File.Delete(list_path + ".tmp");
                            // The new year is handed back only after the settings file and its
                            // backup are written.
                            Box12 = this.year2.Text;
                        }
                        catch
                        {
                            string tmap = "処理に失敗しました。";
                            DialogResult returnstr1 = MessageBox.Show(tmap, "メッセージ", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
                            // Any answer other than Cancel retries the write.
                            if (returnstr1 == DialogResult.Yes) { continue; }
                            else if (returnstr1 == DialogResult.Cancel)
                            {
                                // Cancel copies list.tmp back over the list and removes the lock
                                // before leaving.
                                File.Copy(list_path + ".tmp", list_path, true);
                                File.Delete(list_path + ".tmp");
                                File.Delete(rock_path);
                                return;
                            }
                            continue;
                        }
                        break;
                    }
                }
                else
                {
                    // The settings file was changed by someone else, so the update stops before
                    // the list is touched.
                    File.Delete(rock_path);
                    MessageBox.Show(
                       "名簿設定ファイルが既に変更されています。"
       + Environment.NewLine + "設定中に，他のユーザーが設定変更を行った可能性があります。"
       + Environment.NewLine + "名簿ファイルを開き直してください。"
       , "名簿ファイル照合エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Box11 = true;
                    this.Close();
                    return;
                }
                // Backup rotation runs only once, even when writing the list is retried.
                bool backupfile = true;
                while (true)
                {
                    bool errorfound = false;
                    // Up to 11 attempts, 100 ms apart; errorfound is set when an attempt succeeds.
                    for (int error2 = 0; error2 <= 10; error2++)
                    {
                        try
                        {
                            if (backupfile)
                            {
                                // Oldest first: back4 to back5, then back3 to back4, and so on
                                // down to the list itself to back1, so each copy moves before it
                                // is overwritten. Missing generations are skipped.
                                if (Listfileckeck(list_path + ".back4"))
                                {
                                    File.Copy(list_path + ".back4", list_path + ".back5", true);
                                }
                                if (Listfileckeck(list_path + ".back3"))
                                {
                                    File.Copy(list_path + ".back3", list_path + ".back4", true);
                                }
                                if (Listfileckeck(list_path + ".back2"))
                                {
                                    File.Copy(list_path + ".back2", list_path + ".back3", true);
                                }
                                if (Listfileckeck(list_path + ".back1"))
                                {
                                    File.Copy(list_path + ".back1", list_path + ".back2", true);
                                }
                                if (Listfileckeck(list_path))
                                {
                                    File.Copy(list_path, list_path + ".back1", true);
                                }
                                backupfile = false;
                            }
                            // FileMode.Create truncates the list before the new encoded text is
                            // written.
                            using (FileStream fs1 = new FileStream(list_path, FileMode.Create, FileAccess.Write))
                            {
                                StreamWriter ttrt = new StreamWriter(fs1);
                                ttrt.Write(plane);
                                ttrt.Dispose();
                            }
                            // The lock is released and the new header handed back through Box10,
                            // so the caller's next update sees a matching header.
                            File.Delete(rock_path);
                            Box10 = make_header;
                            errorfound = true;
                            // Without photo errors the update ends with a plain completion
                            // message.
                            if ((photo_er01 == 0) && (photo_er02 == 0))
                            {
                                MessageBox.Show(
                                       "更新を完了しました。"
                                       , Form1.app_title);
                                this.Close();
                            }
                            else
                            {
                                string plane_filename = Path.GetFileNameWithoutExtension(file_path);
                                // The log sits next to the settings file: "…\class.meibo" gives
                                // "…\classerrorlog.text".
                                string errorlog = Path.GetDirectoryName(file_path) + "\\" + plane_filename + "errorlog.text";
                                bool success = false;
                                try
                                {
                                    // Writing the log may fail; the message then leaves out the
                                    // note about the log.
                                    using (StreamWriter sw = new StreamWriter(errorlog)) { sw.Write(ErrorBuilder.ToString()); success = true; }
                                }
                                catch { }
                                if (success)
                                {
                                    MessageBox.Show(
                              "リストの更新は完了しましたが、写真データの処理で不具合が発生しました。"
                              + Environment.NewLine + "エラーログを出力したので、手動で削除及び名前の変更をしてください。"
                              + Environment.NewLine + Environment.NewLine + "写真削除エラー：" + photo_er01.ToString() + "件" + Environment.NewLine +
                              "写真更新エラー：" + photo_er02.ToString() + "件"
                              , "更新エラー通知", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    MessageBox.Show(
                              "リストの更新は完了しましたが、写真データの処理で不具合が発生しました。"
                              + Environment.NewLine + Environment.NewLine + "写真削除エラー：" + photo_er01.ToString() + "件" + Environment.NewLine +
                              "写真更新エラー：" + photo_er02.ToString() + "件"
                              , "更新エラー通知", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                this.Close();
                            }
                            break;
                        }
                        catch
                        {
                            Thread.Sleep(100);
                        }
                    }
                    // After 11 failed attempts, Cancel deletes the lock and closes; any other
                    // answer starts another round of attempts.
                    if (!errorfound)
                    {
                        DialogResult res = MessageBox.Show("処理に失敗しました。", Form1.app_title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
                        if (res != DialogResult.Yes)
                        {
                            if (res == DialogResult.Cancel) { File.Delete(rock_path); this.Close(); return; }
                        }
                        continue;
                    }
                    else { break; }
                }
            }
            else
            {
                // Reached only after ten waits on a lock younger than 60 seconds.
                MessageBox.Show(
                    "編集のロックが１分以内に行われています。"
                    + Environment.NewLine + "現在，他のユーザーがリストの更新を行っている可能性があります。"
                    + Environment.NewLine + "一端処理を中断します。時間をおいて再度実行してください。"
                    , "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
        }
        /// <summary>
        /// Reads the settings file, checks its hash and marker, derives the key for level lv from
        /// key, and tries it on each of the three data lines in turn. It returns the first line
        /// that decrypts, or "" when none does. It also sets header1, r_iv and stamp1.
        /// </summary>
        private string Roadsetteing(string key, int lv)
        {
            EcoDco eco = new EcoDco();
            string plane = "";
            bool readchk = false;
            int error1 = 0;
            // Fixed seed: the retry delays of 250 to 349 ms follow the same sequence on every run.
            Random r = new Random(1000);
            while (error1 < 10)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(file_path))
                    {
                        plane = reader.ReadToEnd();
                        // stamp1 is captured right after reading, for the check in Savelist_check.
                        stamp1 = File.GetLastWriteTime(file_path);
                        reader.Dispose();
                    }
                    readchk = true;
                    break;
                }
                catch
                {
                    error1++;
                    Thread.Sleep(r.Next(250, 350));
                    readchk = false;
                    continue;
                }
            }
            // Close does not end this method; the later steps still run on whatever was read.
            if (!readchk)
            {
                MessageBox.Show(
                    "名簿設定ファイルを読み込めませんでした。"
                    + Environment.NewLine + "処理を中断します。"
                    , "名簿設定ファイル読込エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
            bool key_ok = false;
            header1 = "";
            string rock1 = ""; r_iv = ""; string eco1 = ""; string eco2 = ""; string eco3 = "";
            try
            {
                Mrock rock = new Mrock();
                // The decoded file has six lines separated by Environment.NewLine: hash, marker,
                // IV and three encrypted lines. Fewer lines throw into the catch below.
                string[] strlist = rock.decode(plane).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                header1 = strlist[0]; rock1 = strlist[1]; r_iv = strlist[2];
                eco1 = strlist[3]; eco2 = strlist[4]; eco3 = strlist[5];
                StringBuilder sbuild = new StringBuilder();
                sbuild.Append(rock1); sbuild.Append(Environment.NewLine); sbuild.Append(r_iv); sbuild.Append(Environment.NewLine);
                sbuild.Append(eco1); sbuild.Append(Environment.NewLine); sbuild.Append(eco2); sbuild.Append(Environment.NewLine);
                sbuild.Append(eco3);
                string hashres = eco.sha256(sbuild.ToString());
                if (header1 != hashres)
                {
                    MessageBox.Show(
                    "有効な名簿基本設定ファイルではありません。"
                    + Environment.NewLine + "ファイルが破損している可能性があります。"
                    , "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Close();
                }
                // Two markers are accepted: the password layout with ":PASS" and the plain one.
                if ((rock1 != "StudentsCommunicationManagementbook_settingfile:PASS") && (rock1 != "StudentsCommunicationManagementbook_settingfile"))
                {
                    MessageBox.Show(
                    "有効な名簿基本設定ファイルではありません。"
                    + Environment.NewLine + "ファイルが破損している可能性があります。"
                    , "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.Close();
                }
                key_ok = true;
            }
            catch
            {
                MessageBox.Show(
                    "有効な名簿基本設定ファイルではありません。"
                    + Environment.NewLine + "ファイルが破損している可能性があります。"
                    , "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.Close();
            }
            string res = "";
            if (key_ok)
            {
                Mrock Rck = new Mrock();
                string pkey = "";
                // An empty key is passed on as is; otherwise it is decoded first.
                if (key != "") { pkey = Rck.decode_key(key); }
                string strres = PASSWORD(pkey, lv);
                byte[] getByteres = Encoding.UTF8.GetBytes("夏は夜。月の頃はさらなり。");
                Rfc2898DeriveBytes rfcres = new Rfc2898DeriveBytes(strres, getByteres) { IterationCount = 1000 };
                byte[] reskeyres = rfcres.GetBytes(24); rfcres.Dispose();
                strres = Henkan_tostring(reskeyres);
                // When Decrypt throws, the next line is tried; the message appears only after all
                // three fail, and res then stays empty.
                try { res = eco.Decrypt(eco1, strres, r_iv); }
                catch
                {
                    try { res = eco.Decrypt(eco2, strres, r_iv); }
                    catch
                    {
                        try { res = eco.Decrypt(eco3, strres, r_iv); }
                        catch
                        {
                            MessageBox.Show(
                           "設定ファイルが読み込めませんでした。"
                           + Environment.NewLine + "ファイルが破損しているか，パスワードが設定・変更された可能性があります。"
                           , "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.Close();
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Cancel closes the form only when loading has finished and no update is running.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            if (sw) { this.Close(); }
        }
        /// <summary>
        /// sw is cleared for the confirmation and the update, so repeated clicks do nothing; it is
        /// set again afterwards, even if the form was closed.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            if (sw)
            {
                sw = false;
                DialogResult result =
            MessageBox.Show(
           "年度更新を実行します。"
           + Environment.NewLine + "更新後のデータは元に戻せません。"
           + Environment.NewLine + "よろしいですか？", "実行確認", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (result == DialogResult.Yes)
                {
                    Savelist_check();
                }
                sw = true;
            }
        }
        /// <summary>
        /// Appends the level's padding until the text is at least 24 characters; text already 24
        /// characters or longer is returned unchanged. Each level has its own padding, so the same
        /// level must be used when a key is written and when it is read.
        /// </summary>
        internal static string PASSWORD(string planepass, int level)
        {
            string plane = planepass;
            int passlength = plane.Length;
            int passlength2 = 0;
            string[] pass_mojiretu = { "PAD_PLACEHOLDER_LEVEL_3_" };
            string[] pass_mojiretu2 = { "PAD_PLACEHOLDER_LEVEL_2_" };
            string[] pass_mojiretu3 = { "PAD_PLACEHOLDER_LEVEL_1_" };
            string[] pass_mojiretu4 = { "PAD_PLACEHOLDER_LEVEL_0_" };
            while (passlength < 24)
            {
                if (level == 3) { plane += pass_mojiretu[passlength2]; }
                else if (level == 2) { plane += pass_mojiretu2[passlength2]; }
                else if (level == 1) { plane += pass_mojiretu3[passlength2]; }
                else if (level == 0) { plane += pass_mojiretu4[passlength2]; }
                passlength2++;
                passlength = plane.Length;
            }
            return plane;
        }
        /// <summary>
        /// The settings line is split on commas, so no field may contain a comma.
        /// </summary>
        private string[] Splitdata(string data)
        {
            return data.Split(',');
        }
        /// <summary>
        /// BitConverter gives text such as "0A-FF"; removing the dashes gives "0AFF", two uppercase
        /// hex digits per byte.
        /// </summary>
        internal static string Henkan_tostring(byte[] bs)
        {
            string Hash_string = BitConverter.ToString(bs).Replace("-", string.Empty); return Hash_string;
        }
        /// <summary>
        /// True when the path exists; used to skip missing backup generations.
        /// </summary>
        private bool Listfileckeck(string path)
        {
            bool test_bool = false;
            if (File.Exists(path)) { test_bool = true; }
            return test_bool;
        }
        /// <summary>
        /// Rebuilds the 56-field settings line from setdata, replacing field 3 with the new year
        /// and field 38 with the new list header, then blanks fields according to level.
        /// </summary>
        private string Makesavedata(int level)
        {
            string photo_path = this.setdata[0];
            string key1 = this.setdata[1];
            string key2 = this.setdata[2];
            string last_nendo = this.year2.Text;
            string itiran_check = this.setdata[4];
            string class_ch01 = this.setdata[5];
            string class_ch02 = this.setdata[6];
            string class_ch03 = this.setdata[7];
            string class_ch04 = this.setdata[8];
            string class_ch05 = this.setdata[9];
            string class_ch06 = this.setdata[10];
            string class_ch07 = this.setdata[11];
            string class_ch08 = this.setdata[12];
            string class_ch09 = this.setdata[13];
            string photo_ch01 = this.setdata[14];
            string photo_ch02 = this.setdata[15];
            string photo_ch03 = this.setdata[16];
            string photo_ch04 = this.setdata[17];
            string photo_ch05 = this.setdata[18];
            string photo_ch06 = this.setdata[19];
            string photo_ch07 = this.setdata[20];
            string photo_ch08 = this.setdata[21];
            string photo_ch09 = this.setdata[22];
            string graduation_choice1 = this.setdata[23];
            string graduation_choice2 = this.setdata[24];
            string graduation_choice3 = this.setdata[25];
            string graduation_choice4 = this.setdata[26];
            string graduation_choice5 = this.setdata[27];
            string tenshutu_flag = this.setdata[28];
            string f_password_rock = this.setdata[29];
            string class_name = this.setdata[30];
            string pass1 = this.setdata[31];
            string pass2 = this.setdata[32];
            string timerock = this.setdata[33];
            string soutai_check = this.setdata[34];
            string schoolname = this.setdata[35];
            string anagram = this.setdata[36];
            string cryptkey = this.setdata[37];
            string make_header = this.make_header;
            string table = this.setdata[39];
            string registered_change = this.setdata[40];
            string barcode = this.setdata[41];
            string select_st = this.setdata[42];
            string select_et = this.setdata[43];
            string select_yz = this.setdata[44];
            string select_yn = this.setdata[45];
            string select_yt = this.setdata[46];
            string select_yd = this.setdata[47];
            string select_other1 = this.setdata[48];
            string select_vt1 = this.setdata[49];
            string select_other2 = this.setdata[50];
            string select_vt2 = this.setdata[51];
            string select_other3 = this.setdata[52];
            string select_vt3 = this.setdata[53];
            string select_other4 = this.setdata[54];
            string select_vt4 = this.setdata[55];

            // Level 2 clears class_name and sets timerock to False. Level 1 also clears both
            // password fields. Levels 10, 20 and any other value also replace key1 and key2 with
            // fixed literals and set soutai_check and schoolname to False.
            if (level == 2)
            {
                class_name = ""; timerock = "False";
            }
            else if (level == 1)
            {
                class_name = ""; pass1 = ""; pass2 = ""; timerock = "False";
            }
            else if (level == 10)
            {
                key1 = "1234567890123456"; key2 = "abcdefghijklmnop";
                class_name = ""; pass1 = ""; pass2 = ""; timerock = "False"; soutai_check = "False"; schoolname = "False";
            }
            else if (level == 20)
            {
                key1 = "6543210987654321"; key2 = "ABCDEFGHIJKLMNOP";
                class_name = ""; pass1 = ""; pass2 = ""; timerock = "False"; soutai_check = "False"; schoolname = "False";
            }
            else
            {
                key1 = "4792378349287239"; key2 = "snspanpDSFFgaHOJ";
                class_name = ""; pass1 = ""; pass2 = ""; timerock = "False"; soutai_check = "False"; schoolname = "False";
            }
            // The order must match the indexes read above, since readers pick fields by position.
            string[] stre = new string[] { photo_path, key1, key2, last_nendo, itiran_check, class_ch01, 
                class_ch02, 
                class_ch03,
                class_ch04,
                class_ch05,
                class_ch06,
                class_ch07,
                class_ch08,
                class_ch09,
                photo_ch01,
                photo_ch02,
                photo_ch03,
                photo_ch04,
                photo_ch05,
                photo_ch06,
                photo_ch07,
                photo_ch08,
                photo_ch09,
                graduation_choice1,
                 graduation_choice2,
                graduation_choice3,
                 graduation_choice4,
                 graduation_choice5,
                 tenshutu_flag,
                 f_password_rock,
                 class_name,
                 pass1,
                 pass2,
                 timerock,
                 soutai_check,
                 schoolname,
                 anagram,
                 cryptkey,
                 make_header,
                 table,
                 registered_change,
                 barcode,
                 select_st,select_et,select_yz,select_yn,select_yt,select_yd,select_other1,select_vt1,select_other2,select_vt2,select_other3,select_vt3,select_other4,select_vt4};
            return string.Join(",", stre);
        }
        /// <summary>
        /// x = 1 switches every grade label to the nursery wording and disables radioButton1; any
        /// other value, including 0, uses the school-grade labels.
        /// </summary>
        private void Text_change(int x)
        {
            if (x == 0)
            {
                class_ch01.Text = "小１";
                class_ch02.Text = "小２";
                class_ch03.Text = "小３";
                class_ch04.Text = "小４";
                class_ch05.Text = "小５";
                class_ch06.Text = "小６";
                class_ch07.Text = "中１";
                class_ch08.Text = "中２";
                class_ch09.Text = "中３";
                groupBox4.Text = "■卒業生の処理";
                groupBox5.Text = "小学６年";
                groupBox6.Text = "中学３年";
                radioButton1.Text = "中１へ移行する";
                radioButton1.Enabled = true;
                radioButton2.Text = "卒業生へ移行する";
                radioButton4.Text = "卒業生へ移行する";
                photo_ch01.Text = "小１";
                photo_ch02.Text = "小２";
                photo_ch03.Text = "小３";
                photo_ch04.Text = "小４";
                photo_ch05.Text = "小５";
                photo_ch06.Text = "小６";
                photo_ch07.Text = "中１";
                photo_ch08.Text = "中２";
                photo_ch09.Text = "中３";
            }
            else if (x == 1)
            {
                class_ch01.Text = "0歳児";
                class_ch02.Text = "1歳児";
                class_ch03.Text = "2歳児";
                class_ch04.Text = "3歳児";
                class_ch05.Text = "4歳児";
                class_ch06.Text = "5歳児";
                class_ch07.Text = "年少";
                class_ch08.Text = "年中";
                class_ch09.Text = "年長";
                groupBox4.Text = "■卒園・卒所の処理";
                groupBox5.Text = "5歳児クラス";
                groupBox6.Text = "年長組";
                radioButton1.Text = "";
                radioButton1.Enabled = false;
                radioButton2.Text = "卒園・卒所へ移行";
                radioButton4.Text = "卒園へ移行する";
                photo_ch01.Text = "0歳児";
                photo_ch02.Text = "1歳児";
                photo_ch03.Text = "2歳児";
                photo_ch04.Text = "3歳児";
                photo_ch05.Text = "4歳児";
                photo_ch06.Text = "5歳児";
                photo_ch07.Text = "年少";
                photo_ch08.Text = "年中";
                photo_ch09.Text = "年長";
            }
            else
            {
                class_ch01.Text = "小１";
                class_ch02.Text = "小２";
                class_ch03.Text = "小３";
                class_ch04.Text = "小４";
                class_ch05.Text = "小５";
                class_ch06.Text = "小６";
                class_ch07.Text = "中１";
                class_ch08.Text = "中２";
                class_ch09.Text = "中３";
                groupBox4.Text = "■卒業生の処理";
                groupBox5.Text = "小学６年";
                groupBox6.Text = "中学３年";
                radioButton1.Text = "中１へ移行する";
                radioButton1.Enabled = true;
                radioButton2.Text = "卒業生へ移行する";
                radioButton4.Text = "卒業生へ移行する";
                photo_ch01.Text = "小１";
                photo_ch02.Text = "小２";
                photo_ch03.Text = "小３";
                photo_ch04.Text = "小４";
                photo_ch05.Text = "小５";
                photo_ch06.Text = "小６";
                photo_ch07.Text = "中１";
                photo_ch08.Text = "中２";
                photo_ch09.Text = "中３";
            }
        }
    }
}
