namespace UseCaseTool.Forms
{
    partial class StylesEditorForm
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
            if (disposing)
            {
                textCD.Dispose();
                backgroundCD.Dispose();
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
            this.installedFontsLB = new System.Windows.Forms.ListBox();
            this.installedFontsLA = new System.Windows.Forms.Label();
            this.fontSizesLB = new System.Windows.Forms.ListBox();
            this.fontSizeLA = new System.Windows.Forms.Label();
            this.fontSizeTB = new System.Windows.Forms.TextBox();
            this.confirmBN = new System.Windows.Forms.Button();
            this.cancelBN = new System.Windows.Forms.Button();
            this.boldCHB = new System.Windows.Forms.CheckBox();
            this.italicCHB = new System.Windows.Forms.CheckBox();
            this.underlineCHB = new System.Windows.Forms.CheckBox();
            this.textColorLA = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.strikeoutCHB = new System.Windows.Forms.CheckBox();
            this.textCD = new System.Windows.Forms.ColorDialog();
            this.backgroundCD = new System.Windows.Forms.ColorDialog();
            this.textColorBN = new System.Windows.Forms.Button();
            this.backColorBN = new System.Windows.Forms.Button();
            this.nameTB = new System.Windows.Forms.TextBox();
            this.nameLA = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // installedFontsLB
            // 
            this.installedFontsLB.FormattingEnabled = true;
            this.installedFontsLB.Location = new System.Drawing.Point(16, 46);
            this.installedFontsLB.Name = "installedFontsLB";
            this.installedFontsLB.Size = new System.Drawing.Size(210, 147);
            this.installedFontsLB.TabIndex = 0;
            // 
            // installedFontsLA
            // 
            this.installedFontsLA.AutoSize = true;
            this.installedFontsLA.Location = new System.Drawing.Point(13, 30);
            this.installedFontsLA.Name = "installedFontsLA";
            this.installedFontsLA.Size = new System.Drawing.Size(75, 13);
            this.installedFontsLA.TabIndex = 1;
            this.installedFontsLA.Text = "Installed Fonts";
            // 
            // fontSizesLB
            // 
            this.fontSizesLB.FormattingEnabled = true;
            this.fontSizesLB.Items.AddRange(new object[] {
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24",
            "28",
            "32",
            "36",
            "40",
            "48",
            "56",
            "64",
            "72"});
            this.fontSizesLB.Location = new System.Drawing.Point(306, 72);
            this.fontSizesLB.Name = "fontSizesLB";
            this.fontSizesLB.Size = new System.Drawing.Size(100, 121);
            this.fontSizesLB.TabIndex = 2;
            this.fontSizesLB.SelectedIndexChanged += new System.EventHandler(this.fontSizesLB_SelectedIndexChanged);
            // 
            // fontSizeLA
            // 
            this.fontSizeLA.AutoSize = true;
            this.fontSizeLA.Location = new System.Drawing.Point(303, 30);
            this.fontSizeLA.Name = "fontSizeLA";
            this.fontSizeLA.Size = new System.Drawing.Size(48, 13);
            this.fontSizeLA.TabIndex = 3;
            this.fontSizeLA.Text = "FontSize";
            // 
            // fontSizeTB
            // 
            this.fontSizeTB.Location = new System.Drawing.Point(306, 46);
            this.fontSizeTB.Name = "fontSizeTB";
            this.fontSizeTB.Size = new System.Drawing.Size(100, 20);
            this.fontSizeTB.TabIndex = 4;
            // 
            // confirmBN
            // 
            this.confirmBN.Location = new System.Drawing.Point(248, 199);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 5;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new System.EventHandler(this.confirmBN_Click);
            // 
            // cancelBN
            // 
            this.cancelBN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBN.Location = new System.Drawing.Point(330, 199);
            this.cancelBN.Name = "cancelBN";
            this.cancelBN.Size = new System.Drawing.Size(75, 23);
            this.cancelBN.TabIndex = 6;
            this.cancelBN.Text = "Cancel";
            this.cancelBN.UseVisualStyleBackColor = true;
            // 
            // boldCHB
            // 
            this.boldCHB.AutoSize = true;
            this.boldCHB.Location = new System.Drawing.Point(232, 46);
            this.boldCHB.Name = "boldCHB";
            this.boldCHB.Size = new System.Drawing.Size(47, 17);
            this.boldCHB.TabIndex = 7;
            this.boldCHB.Text = "Bold";
            this.boldCHB.UseVisualStyleBackColor = true;
            // 
            // italicCHB
            // 
            this.italicCHB.AutoSize = true;
            this.italicCHB.Location = new System.Drawing.Point(232, 74);
            this.italicCHB.Name = "italicCHB";
            this.italicCHB.Size = new System.Drawing.Size(48, 17);
            this.italicCHB.TabIndex = 8;
            this.italicCHB.Text = "Italic";
            this.italicCHB.UseVisualStyleBackColor = true;
            // 
            // underlineCHB
            // 
            this.underlineCHB.AutoSize = true;
            this.underlineCHB.Location = new System.Drawing.Point(232, 128);
            this.underlineCHB.Name = "underlineCHB";
            this.underlineCHB.Size = new System.Drawing.Size(71, 17);
            this.underlineCHB.TabIndex = 9;
            this.underlineCHB.Text = "Underline";
            this.underlineCHB.UseVisualStyleBackColor = true;
            // 
            // textColorLA
            // 
            this.textColorLA.AutoSize = true;
            this.textColorLA.Location = new System.Drawing.Point(16, 204);
            this.textColorLA.Name = "textColorLA";
            this.textColorLA.Size = new System.Drawing.Size(55, 13);
            this.textColorLA.TabIndex = 10;
            this.textColorLA.Text = "Text Color";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(130, 204);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Back Color";
            // 
            // strikeoutCHB
            // 
            this.strikeoutCHB.AutoSize = true;
            this.strikeoutCHB.Location = new System.Drawing.Point(232, 101);
            this.strikeoutCHB.Name = "strikeoutCHB";
            this.strikeoutCHB.Size = new System.Drawing.Size(68, 17);
            this.strikeoutCHB.TabIndex = 12;
            this.strikeoutCHB.Text = "Strikeout";
            this.strikeoutCHB.UseVisualStyleBackColor = true;
            // 
            // backgroundCD
            // 
            this.backgroundCD.Color = System.Drawing.Color.White;
            // 
            // textColorBN
            // 
            this.textColorBN.BackColor = System.Drawing.Color.Black;
            this.textColorBN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.textColorBN.Location = new System.Drawing.Point(76, 199);
            this.textColorBN.Name = "textColorBN";
            this.textColorBN.Size = new System.Drawing.Size(30, 23);
            this.textColorBN.TabIndex = 13;
            this.textColorBN.UseVisualStyleBackColor = false;
            this.textColorBN.Click += new System.EventHandler(this.textColorBN_Click);
            // 
            // backColorBN
            // 
            this.backColorBN.BackColor = System.Drawing.Color.White;
            this.backColorBN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.backColorBN.Location = new System.Drawing.Point(195, 199);
            this.backColorBN.Name = "backColorBN";
            this.backColorBN.Size = new System.Drawing.Size(30, 23);
            this.backColorBN.TabIndex = 14;
            this.backColorBN.UseVisualStyleBackColor = false;
            this.backColorBN.Click += new System.EventHandler(this.backColorBN_Click);
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(54, 7);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new System.Drawing.Size(352, 20);
            this.nameTB.TabIndex = 15;
            // 
            // nameLA
            // 
            this.nameLA.AutoSize = true;
            this.nameLA.Location = new System.Drawing.Point(13, 10);
            this.nameLA.Name = "nameLA";
            this.nameLA.Size = new System.Drawing.Size(35, 13);
            this.nameLA.TabIndex = 16;
            this.nameLA.Text = "Name";
            // 
            // StylesEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 228);
            this.Controls.Add(this.nameLA);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.backColorBN);
            this.Controls.Add(this.textColorBN);
            this.Controls.Add(this.strikeoutCHB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textColorLA);
            this.Controls.Add(this.underlineCHB);
            this.Controls.Add(this.italicCHB);
            this.Controls.Add(this.boldCHB);
            this.Controls.Add(this.cancelBN);
            this.Controls.Add(this.confirmBN);
            this.Controls.Add(this.fontSizeTB);
            this.Controls.Add(this.fontSizeLA);
            this.Controls.Add(this.fontSizesLB);
            this.Controls.Add(this.installedFontsLA);
            this.Controls.Add(this.installedFontsLB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StylesEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Style Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox installedFontsLB;
        private System.Windows.Forms.Label installedFontsLA;
        private System.Windows.Forms.ListBox fontSizesLB;
        private System.Windows.Forms.Label fontSizeLA;
        private System.Windows.Forms.TextBox fontSizeTB;
        private System.Windows.Forms.Button confirmBN;
        private System.Windows.Forms.Button cancelBN;
        private System.Windows.Forms.CheckBox boldCHB;
        private System.Windows.Forms.CheckBox italicCHB;
        private System.Windows.Forms.CheckBox underlineCHB;
        private System.Windows.Forms.Label textColorLA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox strikeoutCHB;
        private System.Windows.Forms.ColorDialog textCD;
        private System.Windows.Forms.ColorDialog backgroundCD;
        private System.Windows.Forms.Button textColorBN;
        private System.Windows.Forms.Button backColorBN;
        private System.Windows.Forms.TextBox nameTB;
        private System.Windows.Forms.Label nameLA;
    }
}
