/*
 * Starts the application from the command line and loads the encrypted files it works on. Main
 * reads a settings file through Road_setting and Setting_key, then either opens Form7 or loads the
 * list file via ListRoader. In the second case Makelink.Roadlinker unpacks the link rows and
 * Form12 is shown repeatedly. Every file text first passes through Mrock's fixed master pair,
 * while the list's own key and IV travel between methods in Mrock-encoded form and are decoded
 * just before use.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SchoolContact
{
/// <summary>
/// Both loaders write the instance field cal_mode, so read it from the same ListRoader object that
/// did the load, after the load has returned.
/// </summary>
class ListRoader
{
    /// <summary>
    /// Stays "?" until a load finds a valid mode block; "?" is also the text that Roadlinker treats
    /// as having no rows.
    /// </summary>
    public string cal_mode = "?";
    /// <summary>
    /// Reads a text list file, checks it and fills listView1. It returns 0 on success, 1 when
    /// rest[0] differs from list_hedder, 2 when a hash check fails and 3 when all attempts threw,
    /// and it shows a message box for each nonzero code. The decoded text splits on "?" into:
    /// header, hash of the list block, list block, hash of the mode block, mode block.
    /// </summary>
    public int Road_list(string list_path, string list_hedder, ListView listView1, string list_key, string list_iv)
    {
        int return_num = 0;
        string s;
        // Either hash mismatch sets this to 1, and it is checked only once, after both blocks have
        // been examined.
        int abondon_mode = 0;//0:同じデータの上書き更新，1:データ異常による上書き拒否
        //リスト取得(ファイルにアクセスしている場合はスキップ)
        bool break_while = false;
        // Makes up to sixteen attempts (i from 0 to 15). Any exception in the body, whether from a
        // file held by another process or from parsing, is caught below and followed by a 50 ms
        // pause, so a file that never opens costs about 0.8 s before code 3.
        for (int i = 0; i <= 15; i++)
        {
            try
            {
                using (FileStream list_fs = new FileStream(list_path, FileMode.Open, FileAccess.Read))
                using (StreamReader list_sr = new StreamReader(list_fs))
                {
                    s = list_sr.ReadToEnd();

                    Mrock mrock = new Mrock();
                    // The whole file text is decrypted with Mrock's master pair before the header
                    // can be compared.
                    s = mrock.decode(s);

                    EcoDco ecoDco = new EcoDco();

                    string[] rest = s.Split(new[] { "?" }, StringSplitOptions.None);
                    if (rest[0] != list_hedder)
                    {
                        MessageBox.Show("リストが一致しません。" + Environment.NewLine + "名簿設定の更新により，リストが変更された可能性があります。" + Environment.NewLine + "再度，名簿ファイルを開き直すとリストの更新が可能になる場合があります。", "リスト確認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return_num = 1;
                        return return_num;
                    }
                    else
                    {
                        s = rest[2];
                        // The hash is taken of the still-encrypted block, so the list is decrypted
                        // only after it matches rest[1]; the key and IV arrive encoded and
                        // decode_key turns them back.
                        string hashed_code = ecoDco.sha256(s);
                        if (hashed_code == rest[1])
                        {
                            s = ecoDco.Decrypt(s, mrock.decode_key(list_key), mrock.decode_key(list_iv));

                            //mode取得
                            try
                            {
                                // When the file has fewer than five parts, reading rest[4] throws
                                // and the empty catch swallows it. cal_mode then keeps its earlier
                                // value while the list still loads.
                                cal_mode = rest[4];
                                if (ecoDco.sha256(cal_mode) == rest[3])
                                {
                                    cal_mode = ecoDco.Decrypt(cal_mode, mrock.decode_key(list_key), mrock.decode_key(list_iv));
                                }
                                else
                                {
                                    abondon_mode = 1;//ハッシュ値の確認失敗
                                }
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            abondon_mode = 1;//ハッシュ値の確認失敗
                        }
                        if (abondon_mode == 1)
                        {
                            MessageBox.Show("リストが一致しません。" + Environment.NewLine + "ファイルが不正に変更された可能性があります。", "ハッシュ値確認エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return_num = 2;
                            return return_num;
                        }
                        else
                        {
                            // Rows are separated by '!' and fields by ','. Each row needs at least
                            // 51 fields; otherwise indexing throws, and the outer catch handles
                            // that like a locked file by pausing and retrying.
                            string[] list_items = s.Split('!');

                            //リストビュー取得
                            listView1.Items.Clear();

                            // 各行を表示
                            foreach (string row in list_items)
                            {
                                string[] list = row.Split(',');
                                ListViewItem list_row = new ListViewItem();
                                // Field 0 becomes the item text and fields 1 to 50 become subitems
                                // in order, so the ListView's column order follows the file's
                                // field order.
                                list_row.Text = list[0]; list_row.SubItems.Add(list[1]); list_row.SubItems.Add(list[2]);
                                list_row.SubItems.Add(list[3]); list_row.SubItems.Add(list[4]); list_row.SubItems.Add(list[5]);
                                list_row.SubItems.Add(list[6]); list_row.SubItems.Add(list[7]); list_row.SubItems.Add(list[8]);
                                list_row.SubItems.Add(list[9]); list_row.SubItems.Add(list[10]); list_row.SubItems.Add(list[11]);
                                list_row.SubItems.Add(list[12]); list_row.SubItems.Add(list[13]); list_row.SubItems.Add(list[14]);
                                list_row.SubItems.Add(list[15]); list_row.SubItems.Add(list[16]); list_row.SubItems.Add(list[17]);
                                list_row.SubItems.Add(list[18]); list_row.SubItems.Add(list[19]); list_row.SubItems.Add(list[20]);
                                list_row.SubItems.Add(list[21]); list_row.SubItems.Add(list[22]); list_row.SubItems.Add(list[23]);
                                list_row.SubItems.Add(list[24]); list_row.SubItems.Add(list[25]); list_row.SubItems.Add(list[26]);
                                list_row.SubItems.Add(list[27]); list_row.SubItems.Add(list[28]); list_row.SubItems.Add(list[29]);
                                list_row.SubItems.Add(list[30]); list_row.SubItems.Add(list[31]); list_row.SubItems.Add(list[32]);
                                list_row.SubItems.Add(list[33]); list_row.SubItems.Add(list[34]); list_row.SubItems.Add(list[35]);
                                list_row.SubItems.Add(list[36]); list_row.SubItems.Add(list[37]); list_row.SubItems.Add(list[38]);
                                list_row.SubItems.Add(list[39]); list_row.SubItems.Add(list[40]); list_row.SubItems.Add(list[41]);
                                list_row.SubItems.Add(list[42]); list_row.SubItems.Add(list[43]); list_row.SubItems.Add(list[44]);
                                list_row.SubItems.Add(list[45]); list_row.SubItems.Add(list[46]); list_row.SubItems.Add(list[47]);
                                list_row.SubItems.Add(list[48]); list_row.SubItems.Add(list[49]); list_row.SubItems.Add(list[50]);
                                listView1.Items.Add(list_row);
                            }

                        }

                    }
                }
                // Reached only when the body ran without throwing; the returns inside leave the
                // method before this, so codes 1 and 2 are never retried.
                break_while = true;
            }
            catch
            {
                Thread.Sleep(50);//50 msec sleep
            }

            if (break_while)
            { break; }
        }
        // break_while is still false only after sixteen failed attempts.
        if (!break_while)
        {
            MessageBox.Show("リストの更新に失敗しました。" + Environment.NewLine + "なんらかの理由でファイルが読み込めませんでした。", "リスト更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return_num = 3;
            return return_num;
        }


        return return_num;
    }
    /// <summary>
    /// Applies the same checks, return codes and ListView filling as Road_list. The difference is
    /// that the file is read as bytes, passed through Compressor.Decomp and decoded as UTF-8 before
    /// the Mrock layer, and no message boxes are shown, so the caller decides how to report a
    /// nonzero code.
    /// </summary>
    public int Road_list2(string list_path, string list_hedder, ListView listView1, string list_key, string list_iv)
    {
        int return_num = 0;
        int abondon_mode = 0;//0:同じデータの上書き更新，1:データ異常による上書き拒否
        //リスト取得(ファイルにアクセスしている場合はスキップ)
        bool break_while = false;
        for (int i = 0; i <= 15; i++)
        {
            try
            {

                using (FileStream list_fs = new FileStream(list_path, FileMode.Open, FileAccess.Read))
                {
                    byte[] buff = new byte[list_fs.Length];
                    list_fs.Read(buff, 0, buff.Length);
                    Compressor cmp = new Compressor();
                    string s = Encoding.UTF8.GetString(cmp.Decomp(buff));
                    Mrock mrock = new Mrock();
                    s = mrock.decode(s);

                    EcoDco ecoDco = new EcoDco();

                    string[] rest = s.Split(new[] { "?" }, StringSplitOptions.None);
                    if (rest[0] != list_hedder)
                    {
                        return_num = 1;
                        return return_num;
                    }
                    else
                    {
                        s = rest[2];
                        string hashed_code = ecoDco.sha256(s);
                        if (hashed_code == rest[1])
                        {
                            s = ecoDco.Decrypt(s, mrock.decode_key(list_key), mrock.decode_key(list_iv));

                            //mode取得
                            try
                            {
                                cal_mode = rest[4];
                                if (ecoDco.sha256(cal_mode) == rest[3])
                                {
                                    cal_mode = ecoDco.Decrypt(cal_mode, mrock.decode_key(list_key), mrock.decode_key(list_iv));
                                }
                                else
                                {
                                    abondon_mode = 1;//ハッシュ値の確認失敗
                                }
                            }
                            catch
                            {

                            }
                        }
                        else
                        {
                            abondon_mode = 1;//ハッシュ値の確認失敗
                        }
                        if (abondon_mode == 1)
                        {
                            return_num = 2;
                            return return_num;
                        }
                        else
                        {
                            string[] list_items = s.Split('!');

                            //リストビュー取得
                            listView1.Items.Clear();

                            // 各行を表示
                            foreach (string row in list_items)
                            {
                                string[] list = row.Split(',');
                                ListViewItem list_row = new ListViewItem();
                                list_row.Text = list[0]; list_row.SubItems.Add(list[1]); list_row.SubItems.Add(list[2]);
                                list_row.SubItems.Add(list[3]); list_row.SubItems.Add(list[4]); list_row.SubItems.Add(list[5]);
                                list_row.SubItems.Add(list[6]); list_row.SubItems.Add(list[7]); list_row.SubItems.Add(list[8]);
                                list_row.SubItems.Add(list[9]); list_row.SubItems.Add(list[10]); list_row.SubItems.Add(list[11]);
                                list_row.SubItems.Add(list[12]); list_row.SubItems.Add(list[13]); list_row.SubItems.Add(list[14]);
                                list_row.SubItems.Add(list[15]); list_row.SubItems.Add(list[16]); list_row.SubItems.Add(list[17]);
                                list_row.SubItems.Add(list[18]); list_row.SubItems.Add(list[19]); list_row.SubItems.Add(list[20]);
                                list_row.SubItems.Add(list[21]); list_row.SubItems.Add(list[22]); list_row.SubItems.Add(list[23]);
                                list_row.SubItems.Add(list[24]); list_row.SubItems.Add(list[25]); list_row.SubItems.Add(list[26]);
                                list_row.SubItems.Add(list[27]); list_row.SubItems.Add(list[28]); list_row.SubItems.Add(list[29]);
                                list_row.SubItems.Add(list[30]); list_row.SubItems.Add(list[31]); list_row.SubItems.Add(list[32]);
                                list_row.SubItems.Add(list[33]); list_row.SubItems.Add(list[34]); list_row.SubItems.Add(list[35]);
                                list_row.SubItems.Add(list[36]); list_row.SubItems.Add(list[37]); list_row.SubItems.Add(list[38]);
                                list_row.SubItems.Add(list[39]); list_row.SubItems.Add(list[40]); list_row.SubItems.Add(list[41]);
                                list_row.SubItems.Add(list[42]); list_row.SubItems.Add(list[43]); list_row.SubItems.Add(list[44]);
                                list_row.SubItems.Add(list[45]); list_row.SubItems.Add(list[46]); list_row.SubItems.Add(list[47]);
                                list_row.SubItems.Add(list[48]); list_row.SubItems.Add(list[49]); list_row.SubItems.Add(list[50]);
                                listView1.Items.Add(list_row);
                            }

                        }

                    }
                }
                break_while = true;
            }
            catch
            {
                Thread.Sleep(50);//50 msec sleep
            }

            if (break_while)
            { break; }
        }
        if(!break_while)
        {
            return_num = 3;
            return return_num;
        }


        return return_num;
    }
}
/// <summary>
/// Holds two fixed key/IV pairs for EcoDco's Encrypt2/Decrypt2: the m pair wraps whole file texts
/// and the s pair wraps key material, so each decode only undoes the matching encode.
/// </summary>
class Mrock
{
    private string mkey = "<MASTER_KEY_HEX>";
    private string miv = "<MASTER_IV_HEX>";
    private string skey = "<SUB_KEY_HEX>";
    private string siv = "<SUB_IV_HEX>";


    public string decode(string code)
    {
        EcoDco ecoDco = new EcoDco();
        code = ecoDco.Decrypt2(code, mkey, miv);

        return code;
    }
    public string encode(string code)
    {
        EcoDco ecoDco = new EcoDco();
        code = ecoDco.Encrypt2(code, mkey, miv);
        return code;
    }
    /// <summary>
    /// Used on the list key and IV just before they reach EcoDco.Decrypt; Main wraps them with
    /// encode_key, so they stay encoded while they are passed around.
    /// </summary>
    public string decode_key(string code)
    {
        EcoDco ecoDco = new EcoDco();
        code = ecoDco.Decrypt2(code, skey, siv);

        return code;
    }
    public string encode_key(string code)
    {
        EcoDco ecoDco = new EcoDco();
        code = ecoDco.Encrypt2(code, skey, siv);
        return code;
    }
}
/// <summary>
/// Link rows are four columns wide in both directions: Remakelinker turns a ListView into text and
/// Roadlinker parses that text back.
/// </summary>
class Makelink
{
    /// <summary>
    /// Rebuilds the link rows without those that touch id and returns them as text. For mode_num 3,
    /// id is a comma-separated list, and a row is dropped when column 0 or 1 equals any entry. For
    /// any other mode, a row is dropped when either column equals id, and mode 1 then appends every
    /// lv2 row; modes other than 1 and 3 only remove.
    /// </summary>
    public string Remakelinker(ListView lv1, ListView lv2, string id, int mode_num)
    {
        // A throwaway ListView serves as the row buffer; only its Items collection is used.
        ListView tmp_elm = new ListView();
        tmp_elm.Clear();

        if (mode_num != 3)
        {
            //callbackリストに，リンク更新
            foreach (ListViewItem listViewItem in lv1.Items)
            {
                if (!(listViewItem.SubItems[0].Text == id) && !(listViewItem.SubItems[1].Text == id))
                {
                    ListViewItem list_row2 = new ListViewItem { Text = listViewItem.SubItems[0].Text };
                    list_row2.SubItems.Add(listViewItem.SubItems[1].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[2].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[3].Text);
                    tmp_elm.Items.Add(list_row2);
                }
            }
            if (mode_num == 1)
            {
                //mode1はリストを追加
                foreach (ListViewItem listViewItem in lv2.Items)
                {
                    string id2;
                    // A "0" in column 0 of an lv2 row is replaced by id. Example: with id "12",
                    // the row 0,5,x,y is added as 12,5,x,y.
                    if (listViewItem.SubItems[0].Text == "0")
                    {
                        id2 = id;
                    }
                    else
                    {
                        id2 = listViewItem.SubItems[0].Text;
                    }

                    ListViewItem list_row2 = new ListViewItem { Text = id2 };
                    list_row2.SubItems.Add(listViewItem.SubItems[1].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[2].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[3].Text);
                    tmp_elm.Items.Add(list_row2);
                }
            }
        }
        else if (mode_num == 3)
        {
            string[] id3 = id.Split(',');
            //callbackリストに，リンク更新
            foreach (ListViewItem listViewItem in lv1.Items)
            {
                bool linked = false;
                foreach (string s in id3)
                {
                    // Once any entry matches, linked stays true, even though the inner loop keeps
                    // checking the remaining entries.
                    if (listViewItem.SubItems[0].Text == s | listViewItem.SubItems[1].Text == s)
                    {
                        linked = true;
                    }
                }
                if (!linked)
                {
                    ListViewItem list_row2 = new ListViewItem { Text = listViewItem.SubItems[0].Text };
                    list_row2.SubItems.Add(listViewItem.SubItems[1].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[2].Text);
                    list_row2.SubItems.Add(listViewItem.SubItems[3].Text);
                    tmp_elm.Items.Add(list_row2);
                }
            }
        }
        // Every field is followed by ',' and every row by '!'; the '?' appended after the loop,
        // followed by removing "!?", strips the final row mark.
        StringBuilder sb = new StringBuilder("");

        //listViewリストを追加
        foreach (ListViewItem item in tmp_elm.Items)
        {
            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
            {
                sb = sb.Append(subItem.Text + ",");
            }
            sb = sb.Append("!");
        }

        sb.Append("?");
        // Example: rows 1,2,a,b and 3,4,c,d build "1,2,a,b,!3,4,c,d,!?" and return
        // "1,2,a,b,!3,4,c,d,". With no rows the result is "?", which Roadlinker reads as empty.
        return sb.ToString().Replace("!?", "");
    }
    /// <summary>
    /// Parses text in Remakelinker's format into lv1 and copies into lv2 the rows whose column 0 or
    /// 1 equals id. The trailing comma on each row yields an empty fifth field that is ignored,
    /// while a row with fewer than four fields throws.
    /// </summary>
    public void Roadlinker(string data, ListView lv1, ListView lv2, string id)
    {
        // lv2 is filled only when id parses as a 32-bit integer, but the match itself is a plain
        // string comparison. For example, "012" parses yet matches only a field written as "012".
        bool id_is_integer = false;
        try
        {
            int x = Int32.Parse(id);
            id_is_integer = true;
        }
        catch
        {
            id_is_integer = false;
        }
        // Both views are emptied before parsing, so the input "?" leaves them empty.
        lv1.Clear();
        lv2.Clear();
        if (data != "?")
        {
            foreach (string z in data.Split('!'))
            {
                string[] z2 = z.Split(',');
                ListViewItem list_row = new ListViewItem { Text = z2[0] };
                list_row.SubItems.Add(z2[1]);
                list_row.SubItems.Add(z2[2]);
                list_row.SubItems.Add(z2[3]);
                lv1.Items.Add(list_row);
                if (id_is_integer && ((id == z2[0]) | (id == z2[1])))
                {
                    ListViewItem list_row2 = new ListViewItem { Text = z2[0] };
                    list_row2.SubItems.Add(z2[1]);
                    list_row2.SubItems.Add(z2[2]);
                    list_row2.SubItems.Add(z2[3]);
                    lv2.Items.Add(list_row2);
                }
            }
        }

    }
}
static class Program
{
    // 起動：SchoolContact.exe <名簿設定ファイル> <リストファイル> [パスワード] [個人ID]
    // 引数２つか３つで年度更新(Form7)，４つで個人IDの関係者一覧(Form12)を開く
    [STAThread]
    internal static void Main(string[] args)
    {
        // With fewer than two arguments there is no file to open, so Main stops after the message.
        if (args.Length < 2)
        {
            MessageBox.Show("名簿設定ファイルとリストファイルを指定してください。", Form1.app_title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        // Without a third argument the password is empty and level is 0, and any password gives
        // level 3. Both feed Setting_key, so a different password or level produces a different
        // key.
        string password = args.Length > 2 ? args[2] : "";
        int level = password == "" ? 0 : 3;
        string[] setdata;
        try
        {
            // Road_setting throws when none of the candidate lines decrypts, and that is reported
            // here as a read error.
            setdata = Road_setting(args[0], password, level);
        }
        catch
        {
            MessageBox.Show("名簿設定ファイルを読み込めませんでした。" + Environment.NewLine + "ファイルが破損しているか，パスワードが違う可能性があります。", "読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        Mrock mrock = new Mrock();
        // The photo folder is resolved next to the settings file. Example: settings at
        // D:\data\a.set with setdata[0] = "p" give D:\data\p; if setdata[0] is rooted,
        // Path.Combine returns it unchanged.
        string photo_path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(args[0])), setdata[0]);
        // The list key and IV from the settings are wrapped with encode_key to match the
        // decode_key call that ListRoader makes before decrypting.
        string list_key = mrock.encode_key(setdata[1]);
        string list_iv = mrock.encode_key(setdata[2]);
        // setdata[39] must parse as an integer; otherwise int.Parse throws here, outside any try.
        int table = int.Parse(setdata[39]);
        if (args.Length < 4)
        {
            Application.Run(new Form7
            {
                Box1 = level, Box2 = args[0], Box3 = args[1], Box4 = args[1] + ".rock", Box5 = photo_path,
                Box6 = password == "" ? "" : mrock.encode_key(password), Box7 = list_key, Box8 = list_iv,
                Box9 = true, Box10 = setdata[38], Box13 = table
            });
            return;
        }
        ListRoader roader = new ListRoader();
        ListView people = new ListView();
        // Road_list2 runs first, and only when it returns nonzero does && call Road_list, the
        // message-box version, on the same roader and view. Main stops when both fail. Because the
        // compressed attempt is silent, a plain-text file loads through Road_list without any
        // error shown for the first failure.
        if (roader.Road_list2(args[1], setdata[38], people, list_key, list_iv) != 0 && roader.Road_list(args[1], setdata[38], people, list_key, list_iv) != 0) { return; }
        ListView links = new ListView();
        // The cal_mode from the successful load is the link text. The third ListView only receives
        // matches for args[3] and is discarded.
        new Makelink().Roadlinker(roader.cal_mode, links, new ListView(), args[3]);
        string id = args[3];
        // Each Form12 dialog gets the same loaded views. When it closes with pop set, the loop
        // reopens it on pop_id; otherwise Main ends.
        while (true)
        {
            Form12 form = new Form12 { box1 = id, box4 = people, box5 = links, box6 = table, box7 = photo_path };
            form.ShowDialog();
            if (!form.pop) { break; }
            id = form.pop_id;
        }
    }
    // 名簿設定データの読み込み（Form7.Roadsetteingと同じく３～５行目を順に試す）
    internal static string[] Road_setting(string file_path, string password, int level)
    {
        // After the whole file is decoded with Mrock and split on Environment.NewLine, index 2 is
        // the IV and indexes 3, 4 and 5 are tried in order as ciphertext. The first one that
        // decrypts is split on ',' into the settings fields.
        string[] strlist = new Mrock().decode(File.ReadAllText(file_path)).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
        string key = Setting_key(password, level);
        EcoDco eco = new EcoDco();
        for (int i = 3; ; i++)
        {
            // The filter lets failures at 3 and 4 fall through to the next line, but a failure at
            // 5, including a missing line, propagates to the caller.
            try { return eco.Decrypt(strlist[i], key, strlist[2]).Split(','); }
            catch when (i < 5) { }
        }
    }
    // 名簿設定データの鍵（パスワードとレベルから）
    internal static string Setting_key(string password, int level)
    {
        // Derives 24 bytes with PBKDF2 (Rfc2898DeriveBytes, 1000 iterations) from Form7.PASSWORD's
        // result and a fixed UTF-8 salt, then converts them with Form7.Henkan_tostring. Changing
        // the salt text, the iteration count or the byte length produces a different key, so
        // existing settings files would no longer decrypt.
        using (Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(Form7.PASSWORD(password, level), Encoding.UTF8.GetBytes("夏は夜。月の頃はさらなり。")) { IterationCount = 1000 })
        {
            return Form7.Henkan_tostring(rfc.GetBytes(24));
        }
    }
}
}
