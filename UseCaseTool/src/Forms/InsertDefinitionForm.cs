/*
 * Shows a project's dictionary words in a fixed dialog and lets the user pick one. Confirming with
 * a selection stores the word and sets DialogResult.OK, which closes the dialog when it is shown
 * with ShowDialog. Definition then returns that word, and it stays null otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Editor.Project;

namespace UseCaseTool.Forms
{
    public class InsertDefinitionForm : Form
    {
        private DictionaryWord dictionaryWord;

        private ListBox wordsLB;
        private Button confirmBN;

        private IContainer components = null;

        public DictionaryWord Definition
        {
            get { return dictionaryWord; }
        }

        /// <summary>
        /// Without a project, the list box gets no data source and stays empty.
        /// </summary>
        public InsertDefinitionForm()
        {
            dictionaryWord = null;

            InitializeComponent();
        }

        public InsertDefinitionForm(UseCaseProject project)
        {
            dictionaryWord = null;

            InitializeComponent();

            wordsLB.DataSource = project.DictionaryWords;
        }

        private void confirmBN_Click(object sender, EventArgs e)
        {
            // With no selection the click does nothing, so the dialog stays open.
            if (wordsLB.SelectedIndex < 0) return;

            dictionaryWord=wordsLB.SelectedItem as DictionaryWord;

            DialogResult = DialogResult.OK;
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
            this.wordsLB = new ListBox();
            this.confirmBN = new Button();
            this.SuspendLayout();
            // 
            // wordsLB
            // 
            this.wordsLB.FormattingEnabled = true;
            this.wordsLB.Location = new System.Drawing.Point(12, 12);
            this.wordsLB.Name = "wordsLB";
            this.wordsLB.Size = new System.Drawing.Size(370, 316);
            this.wordsLB.TabIndex = 2;
            // 
            // confirmBN
            // 
            this.confirmBN.Location = new System.Drawing.Point(160, 333);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 3;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new EventHandler(this.confirmBN_Click);
            // 
            // InsertDefinitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 368);
            this.Controls.Add(this.confirmBN);
            this.Controls.Add(this.wordsLB);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertDefinitionForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Insert Dictionary Word";
            this.ResumeLayout(false);
        }
    }
}
