/*
 * Lets the user browse and edit the project's dictionary words. The list box is bound to
 * project.DictionaryWords, and selecting a word shows its definition read-only. Add and change
 * open a DefinitionForm, while remove edits the list directly. Add keeps the list in name order by
 * inserting each new word before the first one whose name sorts after it.
 */
using System;
using System.Windows.Forms;
using Editor.Project;

namespace UseCaseTool.Forms
{
    public partial class DictionaryForm : Form
    {
        private UseCaseProject project;

        public DictionaryForm(UseCaseProject project)
        {
            this.project = project;
            InitializeComponent();
            // The list box shows the project's list itself, so list box indices and list indices
            // line up, which removeBN_Click relies on.
            wordsLB.DataSource = project.DictionaryWords;
        }

        private void addBN_Click(object sender, EventArgs e)
        {
            DefinitionForm definitionForm = new DefinitionForm(new DictionaryWord(String.Empty, String.Empty));
            DialogResult result = definitionForm.ShowDialog();
            // Definition keeps the word after the form is disposed.
            definitionForm.Dispose();

            if (result == DialogResult.OK)
            {
                // For example, with "apple" and "cherry" listed, "banana" compares greater than
                // "apple" and less than "cherry", so it goes in at index 1. An equal name never
                // compares less, so a duplicate lands after its match.
                for (int n = 0; n < project.DictionaryWords.Count; n++)
                {
                    if(definitionForm.Definition.Name.CompareTo(project.DictionaryWords[n].Name) < 0)
                    {
                        project.DictionaryWords.Insert(n, definitionForm.Definition);
                        return;
                    }
                }
                // Reached when the list is empty or every listed name sorts at or before the new
                // one.
                project.DictionaryWords.Add(definitionForm.Definition);
            }
        }

        private void changeBN_Click(object sender, EventArgs e)
        {
            if (wordsLB.SelectedIndex < 0)
                return;

            DictionaryWord dictionaryWord = wordsLB.SelectedItem as DictionaryWord;
            if (dictionaryWord != null)
            {
                // The selected word object itself goes to the dialog, and only an OK result marks
                // the project unsaved.
                DefinitionForm definitionForm = new DefinitionForm(dictionaryWord);
                DialogResult result = definitionForm.ShowDialog();
                if (result == DialogResult.OK)
                    project.Saved = false;
                definitionForm.Dispose();
            }
        }

        private void removeBN_Click(object sender, EventArgs e)
        {
            if (wordsLB.SelectedIndex < 0)
                return;
            project.DictionaryWords.RemoveAt(wordsLB.SelectedIndex);
            project.Saved = false;
            // The definition box follows the selection left after the removal.
            wordsLB_SelectedIndexChanged(wordsLB, EventArgs.Empty);
        }

        private void wordsLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when nothing is selected, for example after the last word is
            // removed, and no definition is shown.
            if (wordsLB.SelectedIndex < 0)
            {
                definitionTB.Text = string.Empty;
                return;
            }

            DictionaryWord dictionaryWord = wordsLB.SelectedItem as DictionaryWord;
            if (dictionaryWord != null)
                definitionTB.Text = dictionaryWord.Definition;
            else
                definitionTB.Text = string.Empty;
        }

        private void confirmBN_Click(object sender, EventArgs e)
        {

        }
    }
}
