namespace SchoolContact
{
    partial class Form7
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form7));
            this.button3 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tensyutu = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.photo_ch = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.photo_ch09 = new System.Windows.Forms.CheckBox();
            this.photo_ch08 = new System.Windows.Forms.CheckBox();
            this.photo_ch07 = new System.Windows.Forms.CheckBox();
            this.photo_ch06 = new System.Windows.Forms.CheckBox();
            this.photo_ch05 = new System.Windows.Forms.CheckBox();
            this.photo_ch04 = new System.Windows.Forms.CheckBox();
            this.photo_ch03 = new System.Windows.Forms.CheckBox();
            this.photo_ch02 = new System.Windows.Forms.CheckBox();
            this.photo_ch01 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.class_ch09 = new System.Windows.Forms.CheckBox();
            this.class_ch08 = new System.Windows.Forms.CheckBox();
            this.class_ch07 = new System.Windows.Forms.CheckBox();
            this.class_ch06 = new System.Windows.Forms.CheckBox();
            this.class_ch05 = new System.Windows.Forms.CheckBox();
            this.class_ch04 = new System.Windows.Forms.CheckBox();
            this.class_ch03 = new System.Windows.Forms.CheckBox();
            this.class_ch02 = new System.Windows.Forms.CheckBox();
            this.class_ch01 = new System.Windows.Forms.CheckBox();
            this.year1 = new System.Windows.Forms.TextBox();
            this.year2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label1_3 = new System.Windows.Forms.Label();
            this.label1_2 = new System.Windows.Forms.Label();
            this.label1_1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.photo_ch.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(542, 518);
            this.button3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(110, 30);
            this.button3.TabIndex = 5;
            this.button3.Text = "年度更新を実行";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(662, 518);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(110, 30);
            this.button1.TabIndex = 6;
            this.button1.Text = "キャンセル";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // tensyutu
            // 
            this.tensyutu.AutoSize = true;
            this.tensyutu.Location = new System.Drawing.Point(21, 283);
            this.tensyutu.Name = "tensyutu";
            this.tensyutu.Size = new System.Drawing.Size(644, 19);
            this.tensyutu.TabIndex = 2;
            this.tensyutu.Text = "年度更新処理時に転出者のデータを全て破棄する（チェックを外すと，転出者もそのまま進級して１学年上の転出者となります。）";
            this.tensyutu.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.groupBox6);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.ForeColor = System.Drawing.Color.Blue;
            this.groupBox4.Location = new System.Drawing.Point(12, 308);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(760, 99);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "■卒業生の処理";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(6, 19);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(654, 15);
            this.label9.TabIndex = 12;
            this.label9.Text = "・卒業生へ移行すると，次回の更新までレコードを保存できます。（今年度，卒業生として登録されているレコードは今回破棄されます。）";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.radioButton4);
            this.groupBox6.Controls.Add(this.radioButton5);
            this.groupBox6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox6.Location = new System.Drawing.Point(435, 38);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(319, 48);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "中学３年";
            // 
            // radioButton4
            // 
            this.radioButton4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton4.Location = new System.Drawing.Point(6, 21);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(130, 19);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "卒業生へ移行する";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton5.Location = new System.Drawing.Point(142, 22);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(130, 19);
            this.radioButton5.TabIndex = 4;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "データを破棄する";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Controls.Add(this.radioButton3);
            this.groupBox5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox5.Location = new System.Drawing.Point(9, 37);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(420, 48);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "小学６年";
            // 
            // radioButton2
            // 
            this.radioButton2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton2.Location = new System.Drawing.Point(142, 22);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(130, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "卒業生へ移行する";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton1.Location = new System.Drawing.Point(6, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(130, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "中１へ移行する";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton3.Location = new System.Drawing.Point(278, 22);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(130, 19);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "データを破棄する";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // photo_ch
            // 
            this.photo_ch.Controls.Add(this.label10);
            this.photo_ch.Controls.Add(this.label5);
            this.photo_ch.Controls.Add(this.photo_ch09);
            this.photo_ch.Controls.Add(this.photo_ch08);
            this.photo_ch.Controls.Add(this.photo_ch07);
            this.photo_ch.Controls.Add(this.photo_ch06);
            this.photo_ch.Controls.Add(this.photo_ch05);
            this.photo_ch.Controls.Add(this.photo_ch04);
            this.photo_ch.Controls.Add(this.photo_ch03);
            this.photo_ch.Controls.Add(this.photo_ch02);
            this.photo_ch.Controls.Add(this.photo_ch01);
            this.photo_ch.ForeColor = System.Drawing.Color.Blue;
            this.photo_ch.Location = new System.Drawing.Point(12, 413);
            this.photo_ch.Name = "photo_ch";
            this.photo_ch.Size = new System.Drawing.Size(760, 98);
            this.photo_ch.TabIndex = 4;
            this.photo_ch.TabStop = false;
            this.photo_ch.Text = "■登録写真の処理";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(6, 44);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(248, 15);
            this.label10.TabIndex = 12;
            this.label10.Text = "・チェックを外した場合は，写真データを破棄します。";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(6, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(517, 15);
            this.label5.TabIndex = 11;
            this.label5.Text = "・チェックを入れた学年は，次年度も同じ写真を引き続きレコードに登録します。（写真の変更はいつでも可）";
            // 
            // photo_ch09
            // 
            this.photo_ch09.AutoSize = true;
            this.photo_ch09.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch09.Location = new System.Drawing.Point(472, 73);
            this.photo_ch09.Name = "photo_ch09";
            this.photo_ch09.Size = new System.Drawing.Size(50, 19);
            this.photo_ch09.TabIndex = 8;
            this.photo_ch09.Text = "中３";
            this.photo_ch09.UseVisualStyleBackColor = true;
            // 
            // photo_ch08
            // 
            this.photo_ch08.AutoSize = true;
            this.photo_ch08.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch08.Location = new System.Drawing.Point(416, 73);
            this.photo_ch08.Name = "photo_ch08";
            this.photo_ch08.Size = new System.Drawing.Size(50, 19);
            this.photo_ch08.TabIndex = 7;
            this.photo_ch08.Text = "中２";
            this.photo_ch08.UseVisualStyleBackColor = true;
            // 
            // photo_ch07
            // 
            this.photo_ch07.AutoSize = true;
            this.photo_ch07.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch07.Location = new System.Drawing.Point(365, 73);
            this.photo_ch07.Name = "photo_ch07";
            this.photo_ch07.Size = new System.Drawing.Size(50, 19);
            this.photo_ch07.TabIndex = 6;
            this.photo_ch07.Text = "中１";
            this.photo_ch07.UseVisualStyleBackColor = true;
            // 
            // photo_ch06
            // 
            this.photo_ch06.AutoSize = true;
            this.photo_ch06.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch06.Location = new System.Drawing.Point(309, 74);
            this.photo_ch06.Name = "photo_ch06";
            this.photo_ch06.Size = new System.Drawing.Size(50, 19);
            this.photo_ch06.TabIndex = 5;
            this.photo_ch06.Text = "小６";
            this.photo_ch06.UseVisualStyleBackColor = true;
            // 
            // photo_ch05
            // 
            this.photo_ch05.AutoSize = true;
            this.photo_ch05.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch05.Location = new System.Drawing.Point(249, 74);
            this.photo_ch05.Name = "photo_ch05";
            this.photo_ch05.Size = new System.Drawing.Size(50, 19);
            this.photo_ch05.TabIndex = 4;
            this.photo_ch05.Text = "小５";
            this.photo_ch05.UseVisualStyleBackColor = true;
            // 
            // photo_ch04
            // 
            this.photo_ch04.AutoSize = true;
            this.photo_ch04.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch04.Location = new System.Drawing.Point(189, 74);
            this.photo_ch04.Name = "photo_ch04";
            this.photo_ch04.Size = new System.Drawing.Size(50, 19);
            this.photo_ch04.TabIndex = 3;
            this.photo_ch04.Text = "小４";
            this.photo_ch04.UseVisualStyleBackColor = true;
            // 
            // photo_ch03
            // 
            this.photo_ch03.AutoSize = true;
            this.photo_ch03.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch03.Location = new System.Drawing.Point(129, 73);
            this.photo_ch03.Name = "photo_ch03";
            this.photo_ch03.Size = new System.Drawing.Size(50, 19);
            this.photo_ch03.TabIndex = 2;
            this.photo_ch03.Text = "小３";
            this.photo_ch03.UseVisualStyleBackColor = true;
            // 
            // photo_ch02
            // 
            this.photo_ch02.AutoSize = true;
            this.photo_ch02.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch02.Location = new System.Drawing.Point(69, 74);
            this.photo_ch02.Name = "photo_ch02";
            this.photo_ch02.Size = new System.Drawing.Size(50, 19);
            this.photo_ch02.TabIndex = 1;
            this.photo_ch02.Text = "小２";
            this.photo_ch02.UseVisualStyleBackColor = true;
            // 
            // photo_ch01
            // 
            this.photo_ch01.AutoSize = true;
            this.photo_ch01.ForeColor = System.Drawing.SystemColors.ControlText;
            this.photo_ch01.Location = new System.Drawing.Point(9, 73);
            this.photo_ch01.Name = "photo_ch01";
            this.photo_ch01.Size = new System.Drawing.Size(50, 19);
            this.photo_ch01.TabIndex = 0;
            this.photo_ch01.Text = "小１";
            this.photo_ch01.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.class_ch09);
            this.groupBox2.Controls.Add(this.class_ch08);
            this.groupBox2.Controls.Add(this.class_ch07);
            this.groupBox2.Controls.Add(this.class_ch06);
            this.groupBox2.Controls.Add(this.class_ch05);
            this.groupBox2.Controls.Add(this.class_ch04);
            this.groupBox2.Controls.Add(this.class_ch03);
            this.groupBox2.Controls.Add(this.class_ch02);
            this.groupBox2.Controls.Add(this.class_ch01);
            this.groupBox2.ForeColor = System.Drawing.Color.Blue;
            this.groupBox2.Location = new System.Drawing.Point(12, 171);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(760, 106);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "■クラス替えの設定";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(6, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(461, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "・チェックを外した場合は，学年のみが変更（進級）になり，クラス名と番号はそのまま残ります。";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(574, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "・チェックを入れた学年は，更新の際にクラス名が「未設定」，番号が「0」になります。（更新後に個別に再設定が必要）";
            // 
            // class_ch09
            // 
            this.class_ch09.AutoSize = true;
            this.class_ch09.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch09.Location = new System.Drawing.Point(472, 75);
            this.class_ch09.Name = "class_ch09";
            this.class_ch09.Size = new System.Drawing.Size(50, 19);
            this.class_ch09.TabIndex = 8;
            this.class_ch09.Text = "中３";
            this.class_ch09.UseVisualStyleBackColor = true;
            // 
            // class_ch08
            // 
            this.class_ch08.AutoSize = true;
            this.class_ch08.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch08.Location = new System.Drawing.Point(416, 75);
            this.class_ch08.Name = "class_ch08";
            this.class_ch08.Size = new System.Drawing.Size(50, 19);
            this.class_ch08.TabIndex = 7;
            this.class_ch08.Text = "中２";
            this.class_ch08.UseVisualStyleBackColor = true;
            // 
            // class_ch07
            // 
            this.class_ch07.AutoSize = true;
            this.class_ch07.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch07.Location = new System.Drawing.Point(365, 75);
            this.class_ch07.Name = "class_ch07";
            this.class_ch07.Size = new System.Drawing.Size(50, 19);
            this.class_ch07.TabIndex = 6;
            this.class_ch07.Text = "中１";
            this.class_ch07.UseVisualStyleBackColor = true;
            // 
            // class_ch06
            // 
            this.class_ch06.AutoSize = true;
            this.class_ch06.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch06.Location = new System.Drawing.Point(309, 75);
            this.class_ch06.Name = "class_ch06";
            this.class_ch06.Size = new System.Drawing.Size(50, 19);
            this.class_ch06.TabIndex = 5;
            this.class_ch06.Text = "小６";
            this.class_ch06.UseVisualStyleBackColor = true;
            // 
            // class_ch05
            // 
            this.class_ch05.AutoSize = true;
            this.class_ch05.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch05.Location = new System.Drawing.Point(249, 75);
            this.class_ch05.Name = "class_ch05";
            this.class_ch05.Size = new System.Drawing.Size(50, 19);
            this.class_ch05.TabIndex = 4;
            this.class_ch05.Text = "小５";
            this.class_ch05.UseVisualStyleBackColor = true;
            // 
            // class_ch04
            // 
            this.class_ch04.AutoSize = true;
            this.class_ch04.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch04.Location = new System.Drawing.Point(189, 75);
            this.class_ch04.Name = "class_ch04";
            this.class_ch04.Size = new System.Drawing.Size(50, 19);
            this.class_ch04.TabIndex = 3;
            this.class_ch04.Text = "小４";
            this.class_ch04.UseVisualStyleBackColor = true;
            // 
            // class_ch03
            // 
            this.class_ch03.AutoSize = true;
            this.class_ch03.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch03.Location = new System.Drawing.Point(129, 74);
            this.class_ch03.Name = "class_ch03";
            this.class_ch03.Size = new System.Drawing.Size(50, 19);
            this.class_ch03.TabIndex = 2;
            this.class_ch03.Text = "小３";
            this.class_ch03.UseVisualStyleBackColor = true;
            // 
            // class_ch02
            // 
            this.class_ch02.AutoSize = true;
            this.class_ch02.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch02.Location = new System.Drawing.Point(69, 75);
            this.class_ch02.Name = "class_ch02";
            this.class_ch02.Size = new System.Drawing.Size(50, 19);
            this.class_ch02.TabIndex = 1;
            this.class_ch02.Text = "小２";
            this.class_ch02.UseVisualStyleBackColor = true;
            // 
            // class_ch01
            // 
            this.class_ch01.AutoSize = true;
            this.class_ch01.ForeColor = System.Drawing.SystemColors.ControlText;
            this.class_ch01.Location = new System.Drawing.Point(9, 74);
            this.class_ch01.Name = "class_ch01";
            this.class_ch01.Size = new System.Drawing.Size(50, 19);
            this.class_ch01.TabIndex = 0;
            this.class_ch01.Text = "小１";
            this.class_ch01.UseVisualStyleBackColor = true;
            // 
            // year1
            // 
            this.year1.BackColor = System.Drawing.Color.White;
            this.year1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.year1.Location = new System.Drawing.Point(14, 115);
            this.year1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.year1.MaxLength = 4;
            this.year1.Name = "year1";
            this.year1.ReadOnly = true;
            this.year1.Size = new System.Drawing.Size(86, 23);
            this.year1.TabIndex = 0;
            this.year1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // year2
            // 
            this.year2.BackColor = System.Drawing.Color.White;
            this.year2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.year2.Location = new System.Drawing.Point(131, 115);
            this.year2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.year2.MaxLength = 4;
            this.year2.Name = "year2";
            this.year2.ReadOnly = true;
            this.year2.Size = new System.Drawing.Size(86, 23);
            this.year2.TabIndex = 1;
            this.year2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(25, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 15);
            this.label3.TabIndex = 18;
            this.label3.Text = "現在の年度";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Location = new System.Drawing.Point(135, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 15);
            this.label6.TabIndex = 19;
            this.label6.Text = "更新後の年度";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label1_3);
            this.groupBox1.Controls.Add(this.label1_2);
            this.groupBox1.Controls.Add(this.label1_1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.year1);
            this.groupBox1.Controls.Add(this.year2);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(760, 153);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "■年度の設定";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point(223, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(223, 15);
            this.label7.TabIndex = 24;
            this.label7.Text = "※確認表記です。ここで値の変更できません。";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(106, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 15);
            this.label1.TabIndex = 23;
            this.label1.Text = "→";
            // 
            // label1_3
            // 
            this.label1_3.AutoSize = true;
            this.label1_3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1_3.Location = new System.Drawing.Point(6, 71);
            this.label1_3.Name = "label1_3";
            this.label1_3.Size = new System.Drawing.Size(370, 15);
            this.label1_3.TabIndex = 22;
            this.label1_3.Text = "・逆に過年度のレコードがあった場合は，不要なレコードを見なして破棄します。";
            // 
            // label1_2
            // 
            this.label1_2.AutoSize = true;
            this.label1_2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1_2.Location = new System.Drawing.Point(6, 45);
            this.label1_2.Name = "label1_2";
            this.label1_2.Size = new System.Drawing.Size(439, 15);
            this.label1_2.TabIndex = 21;
            this.label1_2.Text = "・既に次年度以降の値で登録されているレコードに対しては，更新を行わずそのまま残ります。";
            // 
            // label1_1
            // 
            this.label1_1.AutoSize = true;
            this.label1_1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1_1.Location = new System.Drawing.Point(6, 19);
            this.label1_1.Name = "label1_1";
            this.label1_1.Size = new System.Drawing.Size(624, 15);
            this.label1_1.TabIndex = 20;
            this.label1_1.Text = "・設定年度が今年度であるレコード（個人データ）を対象に，年度を次年度の値に変更し，かつ学年を一つ進級させて更新します。";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(12, 526);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(484, 15);
            this.label8.TabIndex = 21;
            this.label8.Text = "ここでの変更は，今回の更新にのみ適用されます。設定の基本変更は設定フォームより行ってください。";
            // 
            // Form7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tensyutu);
            this.Controls.Add(this.photo_ch);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Font = new System.Drawing.Font("Yu Gothic UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form7";
            this.ShowInTaskbar = false;
            this.Text = "年度更新フォーム";
            this.Load += new System.EventHandler(this.Form7_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.photo_ch.ResumeLayout(false);
            this.photo_ch.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox tensyutu;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.GroupBox photo_ch;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox photo_ch09;
        private System.Windows.Forms.CheckBox photo_ch08;
        private System.Windows.Forms.CheckBox photo_ch07;
        private System.Windows.Forms.CheckBox photo_ch06;
        private System.Windows.Forms.CheckBox photo_ch05;
        private System.Windows.Forms.CheckBox photo_ch04;
        private System.Windows.Forms.CheckBox photo_ch03;
        private System.Windows.Forms.CheckBox photo_ch02;
        private System.Windows.Forms.CheckBox photo_ch01;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox class_ch09;
        private System.Windows.Forms.CheckBox class_ch08;
        private System.Windows.Forms.CheckBox class_ch07;
        private System.Windows.Forms.CheckBox class_ch06;
        private System.Windows.Forms.CheckBox class_ch05;
        private System.Windows.Forms.CheckBox class_ch04;
        private System.Windows.Forms.CheckBox class_ch03;
        private System.Windows.Forms.CheckBox class_ch02;
        private System.Windows.Forms.CheckBox class_ch01;
        private System.Windows.Forms.TextBox year1;
        private System.Windows.Forms.TextBox year2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1_3;
        private System.Windows.Forms.Label label1_2;
        private System.Windows.Forms.Label label1_1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
