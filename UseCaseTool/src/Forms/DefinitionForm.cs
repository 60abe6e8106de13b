/*
 * Shows a modal dialog for a DictionaryWord, loading its name and definition into text boxes and
 * cloning its variations into a working list. Ok requires both fields to be non-blank, then writes
 * them and the working list back onto the same object the caller passed in. The variations button
 * edits a further clone in a nested VariationsEditorForm and keeps the result only when that
 * dialog returns OK. Cancel closes the dialog through the button's DialogResult set in
 * InitializeComponent, with no handler of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Editor.Project;

namespace UseCaseTool.Forms
{
    /// <summary>
    /// Edits a DictionaryWord in place. The word passed in is changed only when Ok passes both
    /// checks.
    /// </summary>
    public class DefinitionForm : Form
    {
        /// <summary>
        /// The instance the caller passed, which the Definition property returns, so edits are
        /// visible to the caller without copying.
        /// </summary>
        private DictionaryWord dictionaryWord;

        private BindingList<Variation> variations;

        /// <summary>
        /// Has DialogResult.Cancel and no Click handler, so clicking it closes the dialog without
        /// touching the word or its variations.
        /// </summary>
        private Button cancelBN;
        private Button confirmBN;
        private Label definitionLA;
        private TextBox definitionTB;
        private TextBox nameTB;
        private Button variationsBN;
        private Label wordLA;

        private IContainer components = null;

        public DictionaryWord Definition
        {
            get { return dictionaryWord; }
        }

        public DefinitionForm(DictionaryWord word)
        {
            dictionaryWord = word;

            InitializeComponent();

            // Set after InitializeComponent since the text boxes exist only from then on.
            nameTB.Text = word.Name;
            definitionTB.Text = word.Definition;

            // Works on cloned variations, so variation edits made here are dropped if this dialog
            // is cancelled.
            variations = word.CloneVariations();
        }

        private void confirmBN_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is rejected, but a valid name and definition are
            // stored untrimmed.
            if (nameTB.Text.Trim() == String.Empty)
            {
                MessageBox.Show("Word cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (definitionTB.Text.Trim() == String.Empty)
            {
                // Checked only after the name passes, so each click shows at most one warning:
                // with both fields blank, only the word warning appears.
                MessageBox.Show("Definition cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            dictionaryWord.Name = nameTB.Text;
            dictionaryWord.Definition = definitionTB.Text;
            // The word takes this working list object itself, not a copy of it.
            dictionaryWord.Variations = variations;

            // Setting DialogResult closes the modal dialog. The Ok button has no DialogResult of
            // its own, so a failed check keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void variationsBN_Click(object sender, EventArgs e)
        {
            // Each variation is cloned again, so this form's list is replaced only when the
            // variations editor returns OK.
            BindingList<Variation> copy = new BindingList<Variation>();

            for (int i = 0; i < variations.Count; i++)
                copy.Add(variations[i].Clone());

            VariationsEditorForm f = new VariationsEditorForm(copy);
            DialogResult res=f.ShowDialog();

            if (res == DialogResult.OK)
                variations = f.Variations;
            // Disposed explicitly because a form shown with ShowDialog is not disposed when it
            // closes.
            f.Dispose();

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
            this.cancelBN = new Button();
            this.confirmBN = new Button();
            this.definitionLA = new Label();
            this.definitionTB = new TextBox();
            this.nameTB = new TextBox();
            this.variationsBN = new Button();
            this.wordLA = new Label();
            this.SuspendLayout();
            // 
            // cancelBN
            // 
            this.cancelBN.DialogResult = DialogResult.Cancel;
            this.cancelBN.Location = new System.Drawing.Point(199, 233);
            this.cancelBN.Name = "cancelBN";
            this.cancelBN.Size = new System.Drawing.Size(75, 23);
            this.cancelBN.TabIndex = 14;
            this.cancelBN.Text = "Cancel";
            this.cancelBN.UseVisualStyleBackColor = true;
            // 
            // confirmBN
            // 
            this.confirmBN.Location = new System.Drawing.Point(118, 233);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 13;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new EventHandler(this.confirmBN_Click);
            // 
            // definitionLA
            // 
            this.definitionLA.AutoSize = true;
            this.definitionLA.Location = new System.Drawing.Point(9, 42);
            this.definitionLA.Name = "definitionLA";
            this.definitionLA.Size = new System.Drawing.Size(51, 13);
            this.definitionLA.TabIndex = 12;
            this.definitionLA.Text = "Definition";
            // 
            // definitionTB
            // 
            this.definitionTB.Location = new System.Drawing.Point(12, 58);
            this.definitionTB.Multiline = true;
            this.definitionTB.Name = "definitionTB";
            this.definitionTB.Size = new System.Drawing.Size(368, 160);
            this.definitionTB.TabIndex = 11;
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(48, 12);
            this.nameTB.Name = "wordTB";
            this.nameTB.Size = new System.Drawing.Size(251, 20);
            this.nameTB.TabIndex = 10;
            // 
            // variationsBN
            // 
            this.variationsBN.Location = new System.Drawing.Point(305, 10);
            this.variationsBN.Name = "variationsBN";
            this.variationsBN.Size = new System.Drawing.Size(75, 23);
            this.variationsBN.TabIndex = 9;
            this.variationsBN.Text = "Variations";
            this.variationsBN.UseVisualStyleBackColor = true;
            this.variationsBN.Click += new EventHandler(this.variationsBN_Click);
            // 
            // wordLA
            // 
            this.wordLA.AutoSize = true;
            this.wordLA.Location = new System.Drawing.Point(9, 15);
            this.wordLA.Name = "wordLA";
            this.wordLA.Size = new System.Drawing.Size(33, 13);
            this.wordLA.TabIndex = 15;
            this.wordLA.Text = "Word";
            // 
            // DefinitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 268);
            this.Controls.Add(this.wordLA);
            this.Controls.Add(this.cancelBN);
            this.Controls.Add(this.confirmBN);
            this.Controls.Add(this.definitionLA);
            this.Controls.Add(this.definitionTB);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.variationsBN);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WordForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dictionary Word Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
