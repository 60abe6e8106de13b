/*
 * Edits the name of a use case: the box starts with its current name, and Ok writes the trimmed
 * text back and closes with an OK result; the use case is changed only on a valid Ok.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Editor.Project;

namespace UseCaseTool.Forms
{
  public class UseCaseForm : Form
  {

    private System.Windows.Forms.Label nameLA;
    private System.Windows.Forms.TextBox nameTB;
    private System.Windows.Forms.Button confirmBN;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private UseCase useCase;

    public UseCaseForm(UseCase useCase)
    {
      this.useCase = useCase;
      InitializeComponent();

      // Filled after InitializeComponent, since the text box does not exist before it.
      this.nameTB.Text = useCase.ItemName;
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

    public UseCase UseCase
    {
      get
      {
        return (this.useCase);
      }
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.nameLA = new System.Windows.Forms.Label();
      this.nameTB = new System.Windows.Forms.TextBox();
      this.confirmBN = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // nameLA
      // 
      this.nameLA.AutoSize = true;
      this.nameLA.Location = new System.Drawing.Point(12, 15);
      this.nameLA.Name = "nameLA";
      this.nameLA.Size = new System.Drawing.Size(35, 13);
      this.nameLA.TabIndex = 5;
      this.nameLA.Text = "Name";
      // 
      // nameTB
      // 
      this.nameTB.Location = new System.Drawing.Point(53, 12);
      this.nameTB.Name = "nameTB";
      this.nameTB.Size = new System.Drawing.Size(229, 20);
      this.nameTB.TabIndex = 4;
      // 
      // confirmBN
      // 
      this.confirmBN.Location = new System.Drawing.Point(108, 38);
      this.confirmBN.Name = "confirmBN";
      this.confirmBN.Size = new System.Drawing.Size(75, 23);
      this.confirmBN.TabIndex = 3;
      this.confirmBN.Text = "Ok";
      this.confirmBN.UseVisualStyleBackColor = true;
      this.confirmBN.Click += new System.EventHandler(this.confirmBN_Click);
      // 
      // UseCaseForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(294, 73);
      this.Controls.Add(this.nameLA);
      this.Controls.Add(this.nameTB);
      this.Controls.Add(this.confirmBN);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "UseCaseForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Use Case Editor";
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private void confirmBN_Click(object sender, System.EventArgs e)
    {
      // A name of only spaces trims to empty and is refused with a warning, leaving the dialog
      // open.
      if(this.nameTB.Text.Trim() == String.Empty)
      {
        MessageBox.Show(
          "Name cannot be empty",
          "Warning",
          MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
        return;
      }

      // Stored trimmed, so "  Login  " becomes Login.
      this.useCase.ItemName = this.nameTB.Text.Trim();
      this.DialogResult = DialogResult.OK;
    }
  }
}
