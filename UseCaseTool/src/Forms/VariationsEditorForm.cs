/*
 * Edits, in place, the Variation objects of a list handed in by the caller. Selecting an entry
 * loads its Normal text into the text box. The "=" button writes the trimmed box text into that
 * entry, and "x" clears it. Changes land on the caller's objects as soon as a button is pressed,
 * so Cancel does not undo them. Ok and Cancel close the dialog through their DialogResult
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Editor.Project;

namespace UseCaseTool.Forms
{
    public class VariationsEditorForm : Form
    {
        private Button changeVariationBN;
        private Button resetVariationBN;
        private TextBox variationTB;
        private ListBox variationsLB;
        private Button confirmBN;
        private Button cancelBN;

        private BindingList<Variation> variations;

        private IContainer components = null;

        public BindingList<Variation> Variations
        {
            get { return variations; }
        }

        /// <summary>
        /// This constructor leaves variations null and the list box unbound, so Variations returns
        /// null.
        /// </summary>
        public VariationsEditorForm()
        {
            InitializeComponent();
        }

        public VariationsEditorForm(BindingList<Variation> variations)
        {
            InitializeComponent();

            // The caller's instance is kept, so Variations hands back the same list that was
            // passed in.
            this.variations = variations;

            variationsLB.DataSource = variations;
        }

        private void changeVariationBN_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list is empty or nothing is selected.
            if (variationsLB.SelectedIndex < 0)
                return;

            Variation selVariation = (Variation)variationsLB.SelectedItem;

            if (selVariation != null)
            {
                // Surrounding blanks are dropped, so "  walk " is stored as "walk". The box is
                // then cleared for the next edit.
                selVariation.Normal = variationTB.Text.Trim();
                variationTB.Text = String.Empty;
            }
        }

        private void resetVariationBN_Click(object sender, EventArgs e)
        {
            if (variationsLB.SelectedIndex < 0)
                return;

            Variation selVariation = (Variation)variationsLB.SelectedItem;

            if (selVariation != null)
            {
                selVariation.Normal=String.Empty;
                variationTB.Text = String.Empty;
            }
        }

        private void variationsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (variationsLB.SelectedIndex < 0)
                return;

            Variation selVariation = (Variation)variationsLB.SelectedItem;

            if (selVariation != null)
            {
                // An entry that is not Defined shows an empty box instead of its Normal value.
                if (selVariation.Defined)
                    variationTB.Text = selVariation.Normal;
                else
                    variationTB.Text = String.Empty;
            }
        }

        private void confirmBN_Click(object sender, EventArgs e)
        {

        }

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
            this.changeVariationBN = new Button();
            this.resetVariationBN = new Button();
            this.variationTB = new TextBox();
            this.variationsLB = new ListBox();
            this.confirmBN = new Button();
            this.cancelBN = new Button();
            this.SuspendLayout();
            // 
            // changeVariationBN
            // 
            this.changeVariationBN.Location = new System.Drawing.Point(282, 12);
            this.changeVariationBN.Name = "changeVariationBN";
            this.changeVariationBN.Size = new System.Drawing.Size(27, 23);
            this.changeVariationBN.TabIndex = 74;
            this.changeVariationBN.Text = "=";
            this.changeVariationBN.UseVisualStyleBackColor = true;
            this.changeVariationBN.Click += new EventHandler(this.changeVariationBN_Click);
            // 
            // resetVariationBN
            // 
            this.resetVariationBN.Location = new System.Drawing.Point(315, 12);
            this.resetVariationBN.Name = "resetVariationBN";
            this.resetVariationBN.Size = new System.Drawing.Size(27, 23);
            this.resetVariationBN.TabIndex = 73;
            this.resetVariationBN.Text = "x";
            this.resetVariationBN.UseVisualStyleBackColor = true;
            this.resetVariationBN.Click += new EventHandler(this.resetVariationBN_Click);
            // 
            // variationTB
            // 
            this.variationTB.Location = new System.Drawing.Point(12, 14);
            this.variationTB.Name = "variationTB";
            this.variationTB.Size = new System.Drawing.Size(264, 20);
            this.variationTB.TabIndex = 75;
            // 
            // variationsLB
            // 
            this.variationsLB.FormattingEnabled = true;
            this.variationsLB.Location = new System.Drawing.Point(12, 40);
            this.variationsLB.Name = "variationsLB";
            this.variationsLB.Size = new System.Drawing.Size(330, 186);
            this.variationsLB.TabIndex = 76;
            this.variationsLB.SelectedIndexChanged += new EventHandler(this.variationsLB_SelectedIndexChanged);
            // 
            // confirmBN
            // 
            this.confirmBN.DialogResult = DialogResult.OK;
            this.confirmBN.Location = new System.Drawing.Point(99, 232);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 77;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new EventHandler(this.confirmBN_Click);
            // 
            // cancelBN
            // 
            this.cancelBN.DialogResult = DialogResult.Cancel;
            this.cancelBN.Location = new System.Drawing.Point(180, 233);
            this.cancelBN.Name = "cancelBN";
            this.cancelBN.Size = new System.Drawing.Size(75, 23);
            this.cancelBN.TabIndex = 78;
            this.cancelBN.Text = "Cancel";
            this.cancelBN.UseVisualStyleBackColor = true;
            // 
            // VariationsEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 268);
            this.Controls.Add(this.cancelBN);
            this.Controls.Add(this.confirmBN);
            this.Controls.Add(this.variationsLB);
            this.Controls.Add(this.variationTB);
            this.Controls.Add(this.changeVariationBN);
            this.Controls.Add(this.resetVariationBN);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VariationsEditorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Variations Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
