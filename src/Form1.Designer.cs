namespace TaldeVel
{
    partial class Form1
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
            this.groupBox_conv = new System.Windows.Forms.GroupBox();
            this.button_print = new System.Windows.Forms.Button();
            this.comboBox_i1 = new System.Windows.Forms.ComboBox();
            this.comboBox_i0 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBox_mode = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_d = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_mode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_num = new System.Windows.Forms.TextBox();
            this.textBox_facility = new System.Windows.Forms.TextBox();
            this.textBox_filename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button_open = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox_conv.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_conv
            // 
            this.groupBox_conv.Controls.Add(this.button_print);
            this.groupBox_conv.Controls.Add(this.comboBox_i1);
            this.groupBox_conv.Controls.Add(this.comboBox_i0);
            this.groupBox_conv.Controls.Add(this.label7);
            this.groupBox_conv.Controls.Add(this.label6);
            this.groupBox_conv.Controls.Add(this.comboBox_mode);
            this.groupBox_conv.Controls.Add(this.label5);
            this.groupBox_conv.Enabled = false;
            this.groupBox_conv.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
            this.groupBox_conv.Location = new System.Drawing.Point(12, 162);
            this.groupBox_conv.Name = "groupBox_conv";
            this.groupBox_conv.Size = new System.Drawing.Size(669, 136);
            this.groupBox_conv.TabIndex = 8;
            this.groupBox_conv.TabStop = false;
            this.groupBox_conv.Text = "Print Data Setting";
            // 
            // button_print
            // 
            this.button_print.Location = new System.Drawing.Point(398, 81);
            this.button_print.Name = "button_print";
            this.button_print.Size = new System.Drawing.Size(247, 38);
            this.button_print.TabIndex = 9;
            this.button_print.Text = "Print";
            this.button_print.UseVisualStyleBackColor = true;
            this.button_print.Click += new System.EventHandler(this.button_print_Click);
            // 
            // comboBox_i1
            // 
            this.comboBox_i1.FormattingEnabled = true;
            this.comboBox_i1.Location = new System.Drawing.Point(504, 36);
            this.comboBox_i1.Name = "comboBox_i1";
            this.comboBox_i1.Size = new System.Drawing.Size(121, 29);
            this.comboBox_i1.TabIndex = 15;
            // 
            // comboBox_i0
            // 
            this.comboBox_i0.FormattingEnabled = true;
            this.comboBox_i0.Location = new System.Drawing.Point(325, 36);
            this.comboBox_i0.Name = "comboBox_i0";
            this.comboBox_i0.Size = new System.Drawing.Size(121, 29);
            this.comboBox_i0.TabIndex = 14;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(452, 39);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 21);
            this.label7.TabIndex = 13;
            this.label7.Text = "I1 ch:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(273, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 21);
            this.label6.TabIndex = 12;
            this.label6.Text = "I0 ch:";
            // 
            // comboBox_mode
            // 
            this.comboBox_mode.FormattingEnabled = true;
            this.comboBox_mode.Items.AddRange(new object[] {
            "Transmission",
            "Fluorescence",
            "ElectronYield"});
            this.comboBox_mode.Location = new System.Drawing.Point(79, 36);
            this.comboBox_mode.Name = "comboBox_mode";
            this.comboBox_mode.Size = new System.Drawing.Size(172, 29);
            this.comboBox_mode.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 21);
            this.label5.TabIndex = 10;
            this.label5.Text = "Mode:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_d);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBox_mode);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_num);
            this.groupBox1.Controls.Add(this.textBox_facility);
            this.groupBox1.Controls.Add(this.textBox_filename);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
            this.groupBox1.Location = new System.Drawing.Point(12, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(669, 100);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "File info";
            // 
            // textBox_d
            // 
            this.textBox_d.Location = new System.Drawing.Point(519, 57);
            this.textBox_d.Name = "textBox_d";
            this.textBox_d.ReadOnly = true;
            this.textBox_d.Size = new System.Drawing.Size(126, 29);
            this.textBox_d.TabIndex = 12;
            this.textBox_d.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(444, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "Mono D:";
            // 
            // textBox_mode
            // 
            this.textBox_mode.Location = new System.Drawing.Point(273, 57);
            this.textBox_mode.Name = "textBox_mode";
            this.textBox_mode.ReadOnly = true;
            this.textBox_mode.Size = new System.Drawing.Size(165, 29);
            this.textBox_mode.TabIndex = 10;
            this.textBox_mode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(214, 60);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 21);
            this.label4.TabIndex = 9;
            this.label4.Text = "Mode:";
            // 
            // textBox_num
            // 
            this.textBox_num.Location = new System.Drawing.Point(106, 57);
            this.textBox_num.Name = "textBox_num";
            this.textBox_num.ReadOnly = true;
            this.textBox_num.Size = new System.Drawing.Size(100, 29);
            this.textBox_num.TabIndex = 8;
            this.textBox_num.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_facility
            // 
            this.textBox_facility.Location = new System.Drawing.Point(519, 22);
            this.textBox_facility.Name = "textBox_facility";
            this.textBox_facility.ReadOnly = true;
            this.textBox_facility.Size = new System.Drawing.Size(126, 29);
            this.textBox_facility.TabIndex = 7;
            this.textBox_facility.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_filename
            // 
            this.textBox_filename.Location = new System.Drawing.Point(94, 22);
            this.textBox_filename.Name = "textBox_filename";
            this.textBox_filename.ReadOnly = true;
            this.textBox_filename.Size = new System.Drawing.Size(344, 29);
            this.textBox_filename.TabIndex = 6;
            this.textBox_filename.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(453, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 21);
            this.label3.TabIndex = 5;
            this.label3.Text = "Facility:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 21);
            this.label2.TabIndex = 4;
            this.label2.Text = "Data points:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "File name:";
            // 
            // button_open
            // 
            this.button_open.Font = new System.Drawing.Font("Yu Gothic UI", 12F);
            this.button_open.Location = new System.Drawing.Point(12, 12);
            this.button_open.Name = "button_open";
            this.button_open.Size = new System.Drawing.Size(288, 38);
            this.button_open.TabIndex = 6;
            this.button_open.Text = "File open (Click button or Drag&&drop)";
            this.button_open.UseVisualStyleBackColor = true;
            this.button_open.Click += new System.EventHandler(this.button_open_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Yu Gothic UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox1.Location = new System.Drawing.Point(315, 20);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(260, 25);
            this.checkBox1.TabIndex = 9;
            this.checkBox1.Text = "読込みと同時に印刷ダイアログを開く";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 309);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox_conv);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button_open);
            this.Name = "Form1";
            this.Text = "QUADELIN PrintApp";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.groupBox_conv.ResumeLayout(false);
            this.groupBox_conv.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupBox_conv;
        private System.Windows.Forms.ComboBox comboBox_i1;
        private System.Windows.Forms.ComboBox comboBox_i0;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox_mode;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox textBox_d;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_mode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_num;
        private System.Windows.Forms.TextBox textBox_facility;
        private System.Windows.Forms.TextBox textBox_filename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_open;
        private System.Windows.Forms.Button button_print;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
