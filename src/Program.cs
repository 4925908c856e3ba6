using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SchoolContact
{
class ListRoader
{
    public int Road_list(string list_path, string list_hedder, ListView listView1, string list_key, string list_iv)
    {
        int return_num = 0;
        List<int> mode_int;
        string s;
        int abondon_mode = 0;//0:同じデータの上書き更新，1:データ異常による上書き拒否
        //リスト取得(ファイルにアクセスしている場合はスキップ)
        bool break_while = false;
        for (int i = 0; i <= 15; i++)
        {
            try
            {
                using (FileStream list_fs = new FileStream(list_path, FileMode.Open, FileAccess.Read))
                using (StreamReader list_sr = new StreamReader(list_fs))
                {
                    s = list_sr.ReadToEnd();

                    Mrock mrock = new Mrock();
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
                        string hashed_code = ecoDco.sha256(s);
                        if (hashed_code == rest[1])
                        {
                            s = ecoDco.Decrypt(s, mrock.decode_key(list_key), mrock.decode_key(list_iv));

                            //mode取得
                            try
                            {
                                string cal_mode = rest[4];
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
                            mode_int = new List<int>();
                            string[] list_items = s.Split('!');

                            //リストビュー取得
                            listView1.Items.Clear();

                            // 各行を表示
                            foreach (string row in list_items)
                            {
                                string[] list = row.Split(',');
                                ListViewItem list_row = new ListViewItem();
                                if (int.TryParse(list[0], out int z))
                                {
                                    mode_int.Add(z);
                                }
                                else
                                {
                                    mode_int.Add(0);
                                }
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
        if (!break_while)
        {
            MessageBox.Show("リストの更新に失敗しました。" + Environment.NewLine + "なんらかの理由でファイルが読み込めませんでした。", "リスト更新エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return_num = 3;
            return return_num;
        }


        return return_num;
    }
    public int Road_list2(string list_path, string list_hedder, ListView listView1, string list_key, string list_iv)
    {
        int return_num = 0;
        List<int> mode_int;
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
                                string cal_mode = rest[4];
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
                            mode_int = new List<int>();
                            string[] list_items = s.Split('!');

                            //リストビュー取得
                            listView1.Items.Clear();

                            // 各行を表示
                            foreach (string row in list_items)
                            {
                                string[] list = row.Split(',');
                                ListViewItem list_row = new ListViewItem();
                                if (int.TryParse(list[0], out int z))
                                {
                                    mode_int.Add(z);
                                }
                                else 
                                {
                                    mode_int.Add(0);
                                }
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
class Makelink
{
    public string Remakelinker(ListView lv1, ListView lv2, string id, int mode_num)
    {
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
        return sb.ToString().Replace("!?", "");
    }
    public void Roadlinker(string data, ListView lv1, ListView lv2, string id)
    {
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
}
