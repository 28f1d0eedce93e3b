/*
 * Edits one CSingleKP360 record, chosen by its index in
 * CKP360Database.singletonKP360Database.Expect. The index is kept as a string in Tag, and every
 * record property parses it again through GetResult, so all five fields read and write the same
 * record. If the Tag does not parse, no field is touched. The constructor copies the record into
 * five text boxes, and a one-shot timer then tidies their text. The OK button, or Enter in a
 * numeric box, writes the text back with a rank-state tag from the radio buttons, then closes the
 * form with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace galnelix
{
    public partial class EditKP360Data : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // location: 记录在 CKP360Database.singletonKP360Database.Expect 里的序号
        public EditKP360Data(int location)
        {
            InitializeComponent();
            // Tag must be set before ValuesToAllTextBoxs, because every record property reads the
            // index back from it; before this line Tag is null and all boxes would stay blank.
            this.Tag = location.ToString();
            ValuesToAllTextBoxs();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.checkBoxFormat = new System.Windows.Forms.CheckBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBoxZHUANYONG_Website = new System.Windows.Forms.TextBox();
            this.textBoxZHUANYONG_Keyword = new System.Windows.Forms.TextBox();
            this.textBoxZHUANYONG_Everyday = new System.Windows.Forms.TextBox();
            this.textBoxZHUANYONG_RankInitial = new System.Windows.Forms.TextBox();
            this.textBoxZHUANYONG_Location = new System.Windows.Forms.TextBox();
            this.defaultButton_ok = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(12, 91);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(316, 100);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "排名状态";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(117, 22);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "未知（默认）";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(13, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "初始化";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // checkBoxFormat
            // 
            this.checkBoxFormat.Checked = true;
            this.checkBoxFormat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFormat.Location = new System.Drawing.Point(146, 211);
            this.checkBoxFormat.Name = "checkBoxFormat";
            this.checkBoxFormat.Size = new System.Drawing.Size(88, 35);
            this.checkBoxFormat.Text = "格式化输入";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // textBoxZHUANYONG_Website
            // 
            this.textBoxZHUANYONG_Website.Location = new System.Drawing.Point(12, 12);
            this.textBoxZHUANYONG_Website.Name = "0";
            this.textBoxZHUANYONG_Website.Size = new System.Drawing.Size(316, 21);
            // 
            // textBoxZHUANYONG_Keyword
            // 
            this.textBoxZHUANYONG_Keyword.Location = new System.Drawing.Point(12, 38);
            this.textBoxZHUANYONG_Keyword.Name = "1";
            this.textBoxZHUANYONG_Keyword.Size = new System.Drawing.Size(316, 21);
            // 
            // textBoxZHUANYONG_Everyday
            // 
            this.textBoxZHUANYONG_Everyday.Location = new System.Drawing.Point(12, 64);
            this.textBoxZHUANYONG_Everyday.Name = "2";
            this.textBoxZHUANYONG_Everyday.Size = new System.Drawing.Size(100, 21);
            this.textBoxZHUANYONG_Everyday.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._check_textbox_input_digit_only);
            // 
            // textBoxZHUANYONG_RankInitial
            // 
            this.textBoxZHUANYONG_RankInitial.Location = new System.Drawing.Point(120, 64);
            this.textBoxZHUANYONG_RankInitial.Name = "3";
            this.textBoxZHUANYONG_RankInitial.Size = new System.Drawing.Size(100, 21);
            this.textBoxZHUANYONG_RankInitial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._check_textbox_input_digit_only);
            // 
            // textBoxZHUANYONG_Location
            // 
            this.textBoxZHUANYONG_Location.Location = new System.Drawing.Point(228, 64);
            this.textBoxZHUANYONG_Location.Name = "4";
            this.textBoxZHUANYONG_Location.Size = new System.Drawing.Size(100, 21);
            this.textBoxZHUANYONG_Location.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._check_textbox_input_digit_only);
            // 
            // defaultButton_ok
            // 
            this.defaultButton_ok.Location = new System.Drawing.Point(253, 217);
            this.defaultButton_ok.Name = "defaultButton_ok";
            this.defaultButton_ok.Size = new System.Drawing.Size(75, 23);
            this.defaultButton_ok.Text = "确定";
            this.defaultButton_ok.UseVisualStyleBackColor = true;
            this.defaultButton_ok.Click += new System.EventHandler(this.defaultButton_ok_Click);
            // 
            // EditKP360Data
            // 
            this.AcceptButton = this.defaultButton_ok;
            this.ClientSize = new System.Drawing.Size(340, 252);
            this.Controls.Add(this.textBoxZHUANYONG_Website);
            this.Controls.Add(this.textBoxZHUANYONG_Keyword);
            this.Controls.Add(this.textBoxZHUANYONG_Everyday);
            this.Controls.Add(this.textBoxZHUANYONG_RankInitial);
            this.Controls.Add(this.textBoxZHUANYONG_Location);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxFormat);
            this.Controls.Add(this.defaultButton_ok);
            this.Name = "EditKP360Data";
            this.Text = "EditKP360Data";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // 每个字段都编辑同一条记录；Tag 里没有序号时为 null
        CSingleKP360 ZHUANYONG_Website { get { return GetResult(); } }
        CSingleKP360 ZHUANYONG_Keyword { get { return GetResult(); } }
        CSingleKP360 ZHUANYONG_Everyday { get { return GetResult(); } }
        CSingleKP360 ZHUANYONG_RankInitial { get { return GetResult(); } }
        CSingleKP360 ZHUANYONG_Location { get { return GetResult(); } }

        // 文本框的 Name 就是这些位置号
        int ZHUANYONG_Website_Location() { return 0; }
        /// <summary>
        /// Each number must equal the Name given to a text box in InitializeComponent ("0" to "4"),
        /// because EditTextByLocation finds the box by that name.
        /// </summary>
        int ZHUANYONG_Keyword_Location() { return 1; }
        int ZHUANYONG_Everyday_Location() { return 2; }
        int ZHUANYONG_RankInitial_Location() { return 3; }
        int ZHUANYONG_Location_Location() { return 4; }

        // 成功的话就返回结果，不成功就返回 null
        public CSingleKP360 GetResult()
        {
            int location = 0;
            // A Tag that is null, not a string or not a number makes TryParse fail, so null is
            // returned and every caller skips that field.
            if( true == int.TryParse ( this.Tag as string, out location ))
            {
                return CKP360Database.singletonKP360Database.Expect[location];
            }
            return null;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }



        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is created enabled with a 1 ms interval, so this runs as soon as the form
            // handles messages; switching it off first makes it a one-time pass. Website, Everyday
            // and Location get full formatting, while Keyword and RankInitial only lose white
            // space at their ends.
            this.timer1.Enabled = false;
            EditTextByLocation(this.ZHUANYONG_Website_Location(), true);
            EditTextByLocation(this.ZHUANYONG_Keyword_Location(), false);
            EditTextByLocation(this.ZHUANYONG_Everyday_Location(), true);
            EditTextByLocation(this.ZHUANYONG_RankInitial_Location(), false);
            EditTextByLocation(this.ZHUANYONG_Location_Location(), true);
        }

        void EditTextByLocation(int location, bool b_format_or_not)
        {
            // Only direct children of the form are searched, because searchAllChildren is false; a
            // box placed inside groupBox1 or another container would not be found and would be
            // skipped without error.
            Control[] found = this.Controls.Find(location.ToString(), false);
            if (found.Length > 0)
            {
                if (found[0] is TextBox)
                {
                    if (b_format_or_not)
                    {
                        Check_TextBox_into_Format(found[0] as TextBox);
                    }
                    else
                    {
                        Check_TextBox_into_NoFormat(found[0] as TextBox);
                    }
                }
            }
        }

        // 勾选“格式化输入”时去掉所有空白字符
        void Check_TextBox_into_Format(TextBox textBox)
        {
            // With the box checked, " a b\tc " becomes "abc"; with it unchecked, the text is left
            // unchanged.
            if (this.checkBoxFormat.Checked)
            {
                // Split with no separator cuts at every white-space character.
                textBox.Text = string.Concat(textBox.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        // 只去掉两端的空白，关键词中间可以有空格
        void Check_TextBox_into_NoFormat(TextBox textBox)
        {
            // For example, "  a b  " becomes "a b", so spaces inside the text survive.
            textBox.Text = textBox.Text.Trim();
        }

        private void defaultButton_ok_Click(object sender, EventArgs e)
        {
            // The record is updated before DialogResult is set, so by the time the dialog closes
            // with OK the new values are already stored.
            AllTextBoxsToValues();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // 将 输入的 任何文字 全部 放入相应的变量
        void AllTextBoxsToValues()
        {
            if (this.ZHUANYONG_Website != null)
            {
                this.ZHUANYONG_Website.Website = this.textBoxZHUANYONG_Website.Text.Trim();
            }
            if (this.ZHUANYONG_Keyword != null)
            {
                this.ZHUANYONG_Keyword.Keyword = this.textBoxZHUANYONG_Keyword.Text.Trim();
            }
            if (this.ZHUANYONG_Everyday != null)
            {
                // TrimEnd strips only trailing ']' characters and keeps white space: "12]]"
                // becomes "12", while "[12]" becomes "[12".
                this.ZHUANYONG_Everyday.Everyday = this.textBoxZHUANYONG_Everyday.Text.TrimEnd(new char[] { ']' });
            }
            if (this.ZHUANYONG_RankInitial != null)
            {
                this.ZHUANYONG_RankInitial.RankInitial = this.textBoxZHUANYONG_RankInitial.Text.TrimEnd(new char[] { ']' });
                // 加上 排名状态： 初始化
                {
                    // Both buttons sit in groupBox1, so at most one is checked. For example, "5"
                    // with radioButton1 checked is stored as "5{初始化}". If neither button is
                    // checked, nothing is appended.
                    if (this.radioButton1.Checked)
                    {
                        this.ZHUANYONG_RankInitial.RankInitial += "{初始化}";
                    }
                    // 加上 排名状态： 未知
                    if (this.radioButton2.Checked)
                    {
                        this.ZHUANYONG_RankInitial.RankInitial += "{未知}";
                    }
                }
            }
            if (this.ZHUANYONG_Location != null)
            {
                this.ZHUANYONG_Location.Location = this.textBoxZHUANYONG_Location.Text.TrimEnd(new char[] { ']' });
            }
        }

        // 将变量中的文字调到界面
        void ValuesToAllTextBoxs()
        {
            // Setting TextBox.Text to null leaves the box empty, so a record field that is null
            // shows as blank.
            if (this.ZHUANYONG_Website != null)
            {
                this.textBoxZHUANYONG_Website.Text = this.ZHUANYONG_Website.Website;
            }
            if (this.ZHUANYONG_Keyword != null)
            {
                this.textBoxZHUANYONG_Keyword.Text = this.ZHUANYONG_Keyword.Keyword;
            }
            if (this.ZHUANYONG_Everyday != null)
            {
                this.textBoxZHUANYONG_Everyday.Text = this.ZHUANYONG_Everyday.Everyday;
            }
            if (this.ZHUANYONG_RankInitial != null)
            {
                this.textBoxZHUANYONG_RankInitial.Text = this.ZHUANYONG_RankInitial.RankInitial;
            }
            if (this.ZHUANYONG_Location != null)
            {
                this.textBoxZHUANYONG_Location.Text = this.ZHUANYONG_Location.Location;
            }
        }

        void _check_textbox_input_digit_only(object sender, KeyPressEventArgs e)
        {
            // Backspace (code 8) is let through so typed digits can be deleted.
            if (((char)8) == e.KeyChar)
            { // 退格键，后退
                return;
            }
            // Enter (code 13) saves the record and closes the form instead of inserting a
            // character.
            if (((char)13) == e.KeyChar)
            {//回车键，这里是确定搜索
                defaultButton_ok_Click(null, null);
                return;
            }
            // Accepted keys are '0' to '9', then '{', '}', '[' and ']' checked one at a time; each
            // single-value range lets exactly that bracket through.
            if ((e.KeyChar <= 0x39) && (e.KeyChar >= 0x30))
            { // 数字
                return;
            }
            if ((e.KeyChar <= 0x7b) && (e.KeyChar >= 0x7b))
            { // {
                return;
            }
            if ((e.KeyChar <= 0x7d) && (e.KeyChar >= 0x7d))
            { // }
                return;
            }
            if ((e.KeyChar <= 0x5b) && (e.KeyChar >= 0x5b))
            { // [
                return;
            }
            if ((e.KeyChar <= 0x5d) && (e.KeyChar >= 0x5d))
            { // ]
                return;
            }
            // Marking the key handled keeps the character out of the box, so letters, spaces and
            // other symbols cannot be typed. Text that is pasted in does not pass through KeyPress
            // and is not checked here.
            e.Handled = true;
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.CheckBox checkBoxFormat;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox textBoxZHUANYONG_Website;
        private System.Windows.Forms.TextBox textBoxZHUANYONG_Keyword;
        private System.Windows.Forms.TextBox textBoxZHUANYONG_Everyday;
        private System.Windows.Forms.TextBox textBoxZHUANYONG_RankInitial;
        private System.Windows.Forms.TextBox textBoxZHUANYONG_Location;
        private System.Windows.Forms.Button defaultButton_ok;
    }
}
