namespace UseCaseTool.Forms
{
    partial class ModelForm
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
            this.confirmBN = new System.Windows.Forms.Button();
            this.nameTB = new System.Windows.Forms.TextBox();
            this.nameLA = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // confirmBN
            // 
            this.confirmBN.Location = new System.Drawing.Point(108, 38);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 0;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new System.EventHandler(this.confirmBN_Click);
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(53, 12);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new System.Drawing.Size(229, 20);
            this.nameTB.TabIndex = 1;
            // 
            // nameLA
            // 
            this.nameLA.AutoSize = true;
            this.nameLA.Location = new System.Drawing.Point(12, 15);
            this.nameLA.Name = "nameLA";
            this.nameLA.Size = new System.Drawing.Size(35, 13);
            this.nameLA.TabIndex = 2;
            this.nameLA.Text = "Name";
            // 
            // ModelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(294, 73);
            this.Controls.Add(this.nameLA);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.confirmBN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Model Editor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button confirmBN;
        private System.Windows.Forms.TextBox nameTB;
        private System.Windows.Forms.Label nameLA;
    }
}
