/*
 * Lets the user choose one actor from a use case model; on Ok with a selection the actor is stored
 * in Actor and the dialog result becomes OK, otherwise the form stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UseCaseTool.Controls;
using Editor.Project;

namespace UseCaseTool.Forms
{
  public class InsertActorForm : Form
  {
    private System.Windows.Forms.Button confirmBN;
    private global::UseCaseTool.Controls.ActorsListBox actorsLB;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private Actor actor;
    public Actor Actor
    {
      get
      {
        return (this.actor);
      }
    }

    public InsertActorForm()
    {
      this.actor = null;
      InitializeComponent();
    }

    public InsertActorForm(UseCaseModel model)
    {
      InitializeComponent();
      // The list then shows only the model's Actor children and refreshes when the model raises
      // ObjectChanged.
      this.actorsLB.ProjectItem = model;
    }

    private void confirmBN_Click(object sender, System.EventArgs e)
    {
      // No selection gives -1, so nothing is stored.
      if(this.actorsLB.SelectedIndex < 0)
        return;

      // Items in the list are ListBoxProjectItem wrappers around Actor items, so the unwrap yields
      // the chosen actor.
      this.actor =
        ((ListBoxProjectItem)this.actorsLB.SelectedItem).ProjectItem as Actor;
      this.DialogResult = DialogResult.OK;
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.confirmBN = new System.Windows.Forms.Button();
      this.actorsLB = new global::UseCaseTool.Controls.ActorsListBox();
      this.SuspendLayout();
      // 
      // confirmBN
      // 
      this.confirmBN.Location = new System.Drawing.Point(160, 333);
      this.confirmBN.Name = "confirmBN";
      this.confirmBN.Size = new System.Drawing.Size(75, 23);
      this.confirmBN.TabIndex = 5;
      this.confirmBN.Text = "Ok";
      this.confirmBN.UseVisualStyleBackColor = true;
      this.confirmBN.Click += new System.EventHandler(this.confirmBN_Click);
      // 
      // actorsLB
      // 
      this.actorsLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.actorsLB.FormattingEnabled = true;
      this.actorsLB.ItemHeight = 20;
      this.actorsLB.Location = new System.Drawing.Point(12, 12);
      this.actorsLB.Name = "actorsLB";
      this.actorsLB.ProjectItem = null;
      this.actorsLB.Size = new System.Drawing.Size(370, 304);
      this.actorsLB.TabIndex = 6;
      // 
      // InsertActorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(394, 368);
      this.Controls.Add(this.actorsLB);
      this.Controls.Add(this.confirmBN);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InsertActorForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Insert Actor";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
