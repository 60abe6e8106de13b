namespace UseCaseTool.Forms
{
    partial class DictionaryForm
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
            this.closeBN = new System.Windows.Forms.Button();
            this.wordsLB = new System.Windows.Forms.ListBox();
            this.definitionTB = new System.Windows.Forms.TextBox();
            this.addBN = new System.Windows.Forms.Button();
            this.removeBN = new System.Windows.Forms.Button();
            this.changeBN = new System.Windows.Forms.Button();
            this.definitionLA = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // closeBN
            // 
            this.closeBN.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeBN.Location = new System.Drawing.Point(160, 333);
            this.closeBN.Name = "closeBN";
            this.closeBN.Size = new System.Drawing.Size(75, 23);
            this.closeBN.TabIndex = 0;
            this.closeBN.Text = "Close";
            this.closeBN.UseVisualStyleBackColor = true;
            this.closeBN.Click += new System.EventHandler(this.confirmBN_Click);
            // 
            // wordsLB
            // 
            this.wordsLB.FormattingEnabled = true;
            this.wordsLB.Location = new System.Drawing.Point(12, 12);
            this.wordsLB.Name = "wordsLB";
            this.wordsLB.Size = new System.Drawing.Size(370, 160);
            this.wordsLB.TabIndex = 1;
            this.wordsLB.SelectedIndexChanged += new System.EventHandler(this.wordsLB_SelectedIndexChanged);
            // 
            // definitionTB
            // 
            this.definitionTB.BackColor = System.Drawing.SystemColors.Window;
            this.definitionTB.Location = new System.Drawing.Point(12, 227);
            this.definitionTB.Multiline = true;
            this.definitionTB.Name = "definitionTB";
            this.definitionTB.ReadOnly = true;
            this.definitionTB.Size = new System.Drawing.Size(370, 100);
            this.definitionTB.TabIndex = 2;
            // 
            // addBN
            // 
            this.addBN.Location = new System.Drawing.Point(79, 178);
            this.addBN.Name = "addBN";
            this.addBN.Size = new System.Drawing.Size(75, 23);
            this.addBN.TabIndex = 3;
            this.addBN.Text = "Add";
            this.addBN.UseVisualStyleBackColor = true;
            this.addBN.Click += new System.EventHandler(this.addBN_Click);
            // 
            // removeBN
            // 
            this.removeBN.Location = new System.Drawing.Point(241, 178);
            this.removeBN.Name = "removeBN";
            this.removeBN.Size = new System.Drawing.Size(75, 23);
            this.removeBN.TabIndex = 4;
            this.removeBN.Text = "Remove";
            this.removeBN.UseVisualStyleBackColor = true;
            this.removeBN.Click += new System.EventHandler(this.removeBN_Click);
            // 
            // changeBN
            // 
            this.changeBN.Location = new System.Drawing.Point(160, 178);
            this.changeBN.Name = "changeBN";
            this.changeBN.Size = new System.Drawing.Size(75, 23);
            this.changeBN.TabIndex = 5;
            this.changeBN.Text = "Change";
            this.changeBN.UseVisualStyleBackColor = true;
            this.changeBN.Click += new System.EventHandler(this.changeBN_Click);
            // 
            // definitionLA
            // 
            this.definitionLA.AutoSize = true;
            this.definitionLA.Location = new System.Drawing.Point(12, 211);
            this.definitionLA.Name = "definitionLA";
            this.definitionLA.Size = new System.Drawing.Size(51, 13);
            this.definitionLA.TabIndex = 6;
            this.definitionLA.Text = "Definition";
            // 
            // DictionaryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 368);
            this.Controls.Add(this.definitionLA);
            this.Controls.Add(this.changeBN);
            this.Controls.Add(this.removeBN);
            this.Controls.Add(this.addBN);
            this.Controls.Add(this.definitionTB);
            this.Controls.Add(this.wordsLB);
            this.Controls.Add(this.closeBN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dictionary Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button closeBN;
        private System.Windows.Forms.ListBox wordsLB;
        private System.Windows.Forms.TextBox definitionTB;
        private System.Windows.Forms.Button addBN;
        private System.Windows.Forms.Button removeBN;
        private System.Windows.Forms.Button changeBN;
        private System.Windows.Forms.Label definitionLA;
    }
}
