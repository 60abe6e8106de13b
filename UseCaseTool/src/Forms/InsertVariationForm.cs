/*
 * Shows an actor's or a dictionary word's variations in normal, lowercase or uppercase form,
 * chosen by radio buttons, and closes with OK when the user double-clicks an entry. The caller
 * then reads VariationIndex and VariationGroup together to pick the text.
 */
using System;
using System.Windows.Forms;
using Editor.Project;
using System.ComponentModel;

namespace UseCaseTool.Forms
{
    public partial class InsertVariationForm : Form
    {
        private BindingList<Variation>  variations;
        /// <summary>
        /// Stays -1 until a double-click lands on an item.
        /// </summary>
        public int variationIndex;

        public EVariationGroup VariationGroup
        {
            get
            {
                if (normalcaseRB.Checked)
                    return EVariationGroup.Normal;
                if (lowercaseRB.Checked)
                    return EVariationGroup.Lowercase;
                // Uppercase is the fallback when neither other button is checked.
                return EVariationGroup.Uppercase;
            }
        }

        public int VariationIndex
        {
            get { return variationIndex; }
        }

        public InsertVariationForm(Actor actor)
        {
            variationIndex = -1;
            variations = actor.Variations;
            InitializeComponent();
            // Must run after InitializeComponent, since it reads the radio buttons and fills the
            // list box that it creates.
            FillListBox();
        }

        public InsertVariationForm(DictionaryWord dictionaryWord)
        {
            variationIndex = -1;
            variations = dictionaryWord.Variations;
            InitializeComponent();
            FillListBox();
        }

        private void variationsLB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button!=MouseButtons.Left)
                return;

            // IndexFromPoint gives -1 for a click below the last item, which leaves the dialog
            // open.
            variationIndex = variationsLB.IndexFromPoint(e.Location);
            if (variationIndex!=-1)
                DialogResult = DialogResult.OK;
        }

        private void FillListBox()
        {
            variationsLB.BeginUpdate();
            variationsLB.Items.Clear();
            if (normalcaseRB.Checked)
            {
                // Each group adds one entry per variation in the same order, so an index means the
                // same variation whichever case is shown.
                for (int n = 0; n < variations.Count; n++)
                    variationsLB.Items.Add(variations[n].Normal);
            }
            else if (lowercaseRB.Checked)
            {
                for (int n = 0; n < variations.Count; n++)
                    variationsLB.Items.Add(variations[n].Lowercase);
            }
            else
            {
                for (int n = 0; n < variations.Count; n++)
                    variationsLB.Items.Add(variations[n].Uppercase);
            }
            variationsLB.EndUpdate();
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on both the old and the new button, and the
        /// Checked test makes the list refill only once.
        /// </summary>
        private void normalcaseRB_CheckedChanged(object sender, EventArgs e)
        {
            if (normalcaseRB.Checked)
                FillListBox();
        }

        private void lowercaseRB_CheckedChanged(object sender, EventArgs e)
        {
            if (lowercaseRB.Checked)
                FillListBox();
        }

        private void uppercaseRB_CheckedChanged(object sender, EventArgs e)
        {
            if (uppercaseRB.Checked)
                FillListBox();
        }
    }
}
