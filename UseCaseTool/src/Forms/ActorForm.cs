/*
 * Shows a modal dialog that copies an Actor's name, goals and description into text boxes and
 * keeps a cloned list of its variations. Clicking Ok with a non-blank name writes all of them back
 * onto the same Actor object. The variations button edits a second clone in a nested
 * VariationsEditorForm and keeps that list only when the nested dialog returns OK. Callers read
 * the edited actor through the Actor property after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Editor.Project;


namespace UseCaseTool.Forms
{
    /// <summary>
    /// Edits an Actor in place. The actor is changed only when Ok passes the name check.
    /// </summary>
    public class ActorForm : Form
    {
        /// <summary>
        /// The caller's object, changed directly on Ok, and the same reference the Actor property
        /// returns.
        /// </summary>
        private Actor actor;

        /// <summary>
        /// Working list that replaces actor.Variations on Ok, and that may be swapped for the
        /// nested editor's list in between.
        /// </summary>
        private BindingList<Variation> variations;

        private Button variationsBN;
        private TextBox nameTB;
        private Label nameLA;
        private TextBox goalsTB;
        private TextBox descriptionTB;
        private Label goalsLA;
        private Label descriptionLA;
        private Button cancelBN;
        private Button confirmBN;

        private IContainer components = null;


        public Actor Actor
        {
            get { return actor; }
        }

        public ActorForm(Actor actor)
        {
            this.actor = actor;

            InitializeComponent();

            // Filled after InitializeComponent because the text boxes are created there and are
            // null before it.
            nameTB.Text = actor.ItemName;
            goalsTB.Text = actor.Goals;
            descriptionTB.Text = actor.Description;

            // Works on cloned variations, so changes are lost if this dialog is cancelled.
            variations = actor.CloneVariations();
        }

        private void confirmBN_Click(object sender, EventArgs e)
        {
            // Only the name is required. Goals and description may be empty.
            if (nameTB.Text.Trim() == String.Empty)
            {
                MessageBox.Show("Name cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // All three fields are stored trimmed.
            actor.ItemName = nameTB.Text.Trim();
            actor.Goals = goalsTB.Text.Trim();
            actor.Description = descriptionTB.Text.Trim();
            // Assigns the list reference itself, so the actor keeps this form's working list
            // rather than a copy of it.
            actor.Variations = variations;

            // Assigning a result ends ShowDialog, and the early return above leaves it unset so
            // the dialog stays open for correction.
            DialogResult = DialogResult.OK;
        }

        private void variationsBN_Click(object sender, EventArgs e)
        {
            BindingList<Variation> copy = new BindingList<Variation>();

            // Cloned again, so this list is replaced only when the variations editor returns OK.
            for (int i = 0; i < variations.Count; i++)
                copy.Add(variations[i].Clone());

            VariationsEditorForm f = new VariationsEditorForm(copy);

            DialogResult res = f.ShowDialog();
            if (res == DialogResult.OK)
                variations = f.Variations;
            // Disposed explicitly because closing a form shown with ShowDialog does not dispose
            // it.
            f.Dispose();
        }

        private void cancelBN_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so this handler sets the
            // same value.
            DialogResult = DialogResult.Cancel;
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
            this.variationsBN = new Button();
            this.nameTB = new TextBox();
            this.nameLA = new Label();
            this.goalsTB = new TextBox();
            this.descriptionTB = new TextBox();
            this.goalsLA = new Label();
            this.descriptionLA = new Label();
            this.cancelBN = new Button();
            this.confirmBN = new Button();
            this.SuspendLayout();
            // 
            // variationsBN
            // 
            this.variationsBN.Location = new System.Drawing.Point(305, 10);
            this.variationsBN.Name = "variationsBN";
            this.variationsBN.Size = new System.Drawing.Size(75, 23);
            this.variationsBN.TabIndex = 0;
            this.variationsBN.Text = "Variations";
            this.variationsBN.UseVisualStyleBackColor = true;
            this.variationsBN.Click += new EventHandler(this.variationsBN_Click);
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(50, 12);
            this.nameTB.Name = "nameTB";
            this.nameTB.Size = new System.Drawing.Size(249, 20);
            this.nameTB.TabIndex = 1;
            // 
            // nameLA
            // 
            this.nameLA.AutoSize = true;
            this.nameLA.Location = new System.Drawing.Point(9, 15);
            this.nameLA.Name = "nameLA";
            this.nameLA.Size = new System.Drawing.Size(35, 13);
            this.nameLA.TabIndex = 2;
            this.nameLA.Text = "Name";
            // 
            // goalsTB
            // 
            this.goalsTB.Location = new System.Drawing.Point(12, 58);
            this.goalsTB.Multiline = true;
            this.goalsTB.Name = "goalsTB";
            this.goalsTB.Size = new System.Drawing.Size(368, 100);
            this.goalsTB.TabIndex = 3;
            // 
            // descriptionTB
            // 
            this.descriptionTB.Location = new System.Drawing.Point(12, 185);
            this.descriptionTB.Multiline = true;
            this.descriptionTB.Name = "descriptionTB";
            this.descriptionTB.Size = new System.Drawing.Size(368, 100);
            this.descriptionTB.TabIndex = 4;
            // 
            // goalsLA
            // 
            this.goalsLA.AutoSize = true;
            this.goalsLA.Location = new System.Drawing.Point(9, 42);
            this.goalsLA.Name = "goalsLA";
            this.goalsLA.Size = new System.Drawing.Size(34, 13);
            this.goalsLA.TabIndex = 5;
            this.goalsLA.Text = "Goals";
            // 
            // descriptionLA
            // 
            this.descriptionLA.AutoSize = true;
            this.descriptionLA.Location = new System.Drawing.Point(9, 169);
            this.descriptionLA.Name = "descriptionLA";
            this.descriptionLA.Size = new System.Drawing.Size(60, 13);
            this.descriptionLA.TabIndex = 6;
            this.descriptionLA.Text = "Description";
            // 
            // cancelBN
            // 
            this.cancelBN.DialogResult = DialogResult.Cancel;
            this.cancelBN.Location = new System.Drawing.Point(200, 291);
            this.cancelBN.Name = "cancelBN";
            this.cancelBN.Size = new System.Drawing.Size(75, 23);
            this.cancelBN.TabIndex = 8;
            this.cancelBN.Text = "Cancel";
            this.cancelBN.UseVisualStyleBackColor = true;
            this.cancelBN.Click += new EventHandler(this.cancelBN_Click);
            // 
            // confirmBN
            // 
            this.confirmBN.Location = new System.Drawing.Point(118, 291);
            this.confirmBN.Name = "confirmBN";
            this.confirmBN.Size = new System.Drawing.Size(75, 23);
            this.confirmBN.TabIndex = 7;
            this.confirmBN.Text = "Ok";
            this.confirmBN.UseVisualStyleBackColor = true;
            this.confirmBN.Click += new EventHandler(this.confirmBN_Click);
            // 
            // ActorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 326);
            this.Controls.Add(this.cancelBN);
            this.Controls.Add(this.confirmBN);
            this.Controls.Add(this.descriptionLA);
            this.Controls.Add(this.goalsLA);
            this.Controls.Add(this.descriptionTB);
            this.Controls.Add(this.goalsTB);
            this.Controls.Add(this.nameLA);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.variationsBN);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Actor Editor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
