/*
 * A modal picker over one document row that lists only its actor glyphs; on Ok the selected glyph
 * is exposed through ActorGlyph and the dialog returns OK, while Ok with nothing selected leaves
 * it open and ActorGlyph null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Editor.Document;
using UseCaseTool.Controls;
using Editor.Text.UseCase;

namespace UseCaseTool.Forms
{
  public class DeleteActorForm : Form
  {
    private System.Windows.Forms.Button confirmBN;
    private global::UseCaseTool.Controls.ActorGlyphsListBox actorGlyphsLB;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private ActorGlyph actorGlyph;
    public ActorGlyph ActorGlyph
    {
      get
      {
        return (this.actorGlyph);
      }
    }

    public DeleteActorForm()
    {
      this.actorGlyph = null;
      InitializeComponent();
    }

    public DeleteActorForm(IDocumentRow documentRow)
    {
      InitializeComponent();
      // Setting the row fills the list at once and subscribes the list to the row's changes.
      this.actorGlyphsLB.DocumentRow = documentRow;
    }

    private void confirmBN_Click(object sender, System.EventArgs e)
    {
      if(this.actorGlyphsLB.SelectedIndex < 0)
        return;

      // The list holds only ListBoxTextGlyph items that passed the actor filter, so both casts
      // succeed.
      this.actorGlyph =
        ((ListBoxTextGlyph)this.actorGlyphsLB.SelectedItem).Glyph as ActorGlyph;
      // The caller should read ActorGlyph only after this OK result.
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
      this.actorGlyphsLB = new global::UseCaseTool.Controls.ActorGlyphsListBox();
      this.SuspendLayout();
      // 
      // confirmBN
      // 
      this.confirmBN.Location = new System.Drawing.Point(160, 333);
      this.confirmBN.Name = "confirmBN";
      this.confirmBN.Size = new System.Drawing.Size(75, 23);
      this.confirmBN.TabIndex = 9;
      this.confirmBN.Text = "Ok";
      this.confirmBN.UseVisualStyleBackColor = true;
      this.confirmBN.Click += new System.EventHandler(this.confirmBN_Click);
      // 
      // actorGlyphsLB
      // 
      this.actorGlyphsLB.DocumentRow = null;
      this.actorGlyphsLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      this.actorGlyphsLB.FormattingEnabled = true;
      this.actorGlyphsLB.ItemHeight = 20;
      this.actorGlyphsLB.Location = new System.Drawing.Point(12, 12);
      this.actorGlyphsLB.Name = "actorGlyphsLB";
      this.actorGlyphsLB.Size = new System.Drawing.Size(370, 304);
      this.actorGlyphsLB.TabIndex = 10;
      // 
      // DeleteActorForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(394, 368);
      this.Controls.Add(this.actorGlyphsLB);
      this.Controls.Add(this.confirmBN);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "DeleteActorForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DeleteActorForm";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
