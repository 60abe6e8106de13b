namespace UseCaseTool.Forms
{
    partial class InsertVariationForm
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
            this.variationsLB = new System.Windows.Forms.ListBox();
            this.normalcaseRB = new System.Windows.Forms.RadioButton();
            this.lowercaseRB = new System.Windows.Forms.RadioButton();
            this.uppercaseRB = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // variationsLB
            // 
            this.variationsLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.variationsLB.FormattingEnabled = true;
            this.variationsLB.ItemHeight = 20;
            this.variationsLB.Location = new System.Drawing.Point(12, 37);
            this.variationsLB.Name = "variationsLB";
            this.variationsLB.Size = new System.Drawing.Size(368, 284);
            this.variationsLB.TabIndex = 3;
            this.variationsLB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.variationsLB_MouseDoubleClick);
            // 
            // normalcaseRB
            // 
            this.normalcaseRB.AutoSize = true;
            this.normalcaseRB.Checked = true;
            this.normalcaseRB.Location = new System.Drawing.Point(58, 12);
            this.normalcaseRB.Name = "normalcaseRB";
            this.normalcaseRB.Size = new System.Drawing.Size(81, 17);
            this.normalcaseRB.TabIndex = 0;
            this.normalcaseRB.TabStop = true;
            this.normalcaseRB.Text = "Normalcase";
            this.normalcaseRB.UseVisualStyleBackColor = true;
            this.normalcaseRB.CheckedChanged += new System.EventHandler(this.normalcaseRB_CheckedChanged);
            // 
            // lowercaseRB
            // 
            this.lowercaseRB.AutoSize = true;
            this.lowercaseRB.Location = new System.Drawing.Point(158, 12);
            this.lowercaseRB.Name = "lowercaseRB";
            this.lowercaseRB.Size = new System.Drawing.Size(77, 17);
            this.lowercaseRB.TabIndex = 1;
            this.lowercaseRB.Text = "Lowercase";
            this.lowercaseRB.UseVisualStyleBackColor = true;
            this.lowercaseRB.CheckedChanged += new System.EventHandler(this.lowercaseRB_CheckedChanged);
            // 
            // uppercaseRB
            // 
            this.uppercaseRB.AutoSize = true;
            this.uppercaseRB.Location = new System.Drawing.Point(258, 12);
            this.uppercaseRB.Name = "uppercaseRB";
            this.uppercaseRB.Size = new System.Drawing.Size(77, 17);
            this.uppercaseRB.TabIndex = 2;
            this.uppercaseRB.Text = "Uppercase";
            this.uppercaseRB.UseVisualStyleBackColor = true;
            this.uppercaseRB.CheckedChanged += new System.EventHandler(this.uppercaseRB_CheckedChanged);
            // 
            // InsertVariationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 333);
            this.Controls.Add(this.uppercaseRB);
            this.Controls.Add(this.lowercaseRB);
            this.Controls.Add(this.normalcaseRB);
            this.Controls.Add(this.variationsLB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertVariationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Insert Variation";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ListBox variationsLB;
        private System.Windows.Forms.RadioButton normalcaseRB;
        private System.Windows.Forms.RadioButton lowercaseRB;
        private System.Windows.Forms.RadioButton uppercaseRB;
    }
}
