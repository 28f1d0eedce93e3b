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
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(12, 91);
            this.groupBox1.Name = "groupBox1";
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
            // EditKP360Data
            // 
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        // 成功的话就返回结果，不成功就返回 null
        public CSingleKP360 GetResult()
        {
            int location = 0;
            // Tag must hold the record's index as text. A non-string Tag becomes null through
            // "as", TryParse fails, and the method returns null.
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
            // The timer starts enabled with a 1 ms interval, so this handler runs once after the
            // form is up. Disabling it first keeps the formatting from repeating on later ticks.
            this.timer1.Enabled = false;
            // Website, daily value and position are formatted. Keyword and initial rank are only
            // passed through the no-format check.
            EditTextByLocation(this.ZHUANYONG_Website_Location(), true);
            EditTextByLocation(this.ZHUANYONG_Keyword_Location(), false);
            EditTextByLocation(this.ZHUANYONG_Everyday_Location(), true);
            EditTextByLocation(this.ZHUANYONG_RankInitial_Location(), false);
            EditTextByLocation(this.ZHUANYONG_Location_Location(), true);
        }

        void EditTextByLocation(int location, bool b_format_or_not)
        {
            // The text box is looked up by a Name equal to the location number. The false argument
            // searches only direct children, so a box nested in a container is skipped.
            Control[] pp = this.Controls.Find(location.ToString(), false);
            if (pp.Length > 0)
            {
                if (pp[0] is TextBox)
                {
                    if (b_format_or_not)
                    {
                        Check_TextBox_into_Format(pp[0] as TextBox);
                    }
                    else
                    {
                        Check_TextBox_into_NoFormat(pp[0] as TextBox);
                    }
                }
            }
        }

        // 将 输入的 任何文字 全部 放入相应的变量
        void AllTextBoxsToValues()
        {
            if (this.ZHUANYONG_Website != null)
            {
                // Website and keyword lose surrounding spaces; the other fields keep them.
                this.ZHUANYONG_Website.Website = this.textBoxZHUANYONG_Website.Text.Trim();
            }
            if (this.ZHUANYONG_Keyword != null)
            {
                this.ZHUANYONG_Keyword.Keyword = this.textBoxZHUANYONG_Keyword.Text.Trim();
            }
            if (this.ZHUANYONG_Everyday != null)
            {
                // Only trailing ']' characters are stripped, so "12]]" becomes "12" while "[12"
                // stays as it is.
                this.ZHUANYONG_Everyday.Everyday = this.textBoxZHUANYONG_Everyday.Text.TrimEnd(new char[] { ']' });
            }
            if (this.ZHUANYONG_RankInitial != null)
            {
                this.ZHUANYONG_RankInitial.RankInitial = this.textBoxZHUANYONG_RankInitial.Text.TrimEnd(new char[] { ']' });
                // 加上 排名状态： 初始化
                {
                    // The two radio buttons share one group, so at most one tag is appended. If
                    // neither is checked, RankInitial keeps no status tag.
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
            if (((char)8) == e.KeyChar)
            { // 退格键，后退
                return;
            }
            if (((char)13) == e.KeyChar)
            {//回车键，这里是确定搜索
                // Enter confirms the dialog, as the OK button does, without inserting a character.
                defaultButton_ok_Click(null, null);
                return;
            }
            // Allowed characters are 0-9 and { } [ ]. Anything else is marked handled, so the text
            // box never receives it.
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
            e.Handled = true;
        }

    }
}
