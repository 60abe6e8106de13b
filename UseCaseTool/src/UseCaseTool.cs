/*
 * Main form logic, keeping at most one UseCaseProject in the field project and showing it as the
 * root node of the project tree. The Project menu handlers create, load, save and close that
 * project, checking for unsaved changes through AskToSaveProject and emptying the views through
 * ClearProjectViews before replacing it. Toolbar handlers add or remove models, actors and use
 * cases relative to the selected tree node. Double-clicking a use case opens its document in a
 * tab. Text commands collect words, actors and variations through dialogs and then run a command
 * on the selected tab's document through ExecuteCommand. Most handlers do nothing, or show a
 * warning, when project is null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Editor;
using Editor.Project;
using Editor.Document;
using Editor.Text;
using Editor.Text.UseCase;
using Editor.Document.UseCase;
using Editor.Commands.Document.UseCase;
using UseCaseTool.Controls;
using UseCaseTool.Forms;

namespace UseCaseTool
{
  public partial class UseCaseTool : Form
  {
    //  Fields
    UseCaseProject project;
    public UseCaseTool()
    {
      // Builds every control and wires the click, selection and tree handlers, so it must run
      // before anything touches projectTV, documentTC or sectionsIndexSLB.
      InitializeComponent();
      // A null project means none is open, and most handlers below check for it before doing
      // anything.
      project = null;
    }
    /// <summary>
    /// Asks whether to save an open, unsaved project, and saves it on Yes. Returns false when the
    /// user cancels, so the caller leaves the project as it is.
    /// </summary>
    private bool AskToSaveProject()
    {
      DialogResult result;

      // There is nothing to ask about with no project or a saved one, so the caller goes ahead.
      if ( this.project == null || project.Saved )
        return true;
      result = MessageBox.Show( "Save project?", "Question",
              MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
      if ( result == DialogResult.Yes )
        this.project.Save( Arguments.Empty );
      // Yes and No both let the caller go on, No simply without saving; only Cancel returns false.
      return result != DialogResult.Cancel;
    }
    /// <summary>
    /// Empties the tree, the document tabs and the sections list of the project being closed. The
    /// focus goes to the tree first: a focused editor taken away with its tab fails the clear.
    /// </summary>
    private void ClearProjectViews()
    {
      this.projectTV.Nodes.Clear();
      this.ActiveControl = this.projectTV;
      this.documentTC.TabPages.Clear();
      this.sectionsIndexSLB.Document = null;
    }

    //  * * *  Event Handling Methods  * * *

    //  Project Menu Item

    private void projectNewMI_Click( object sender, EventArgs e )
    {
      // With no project open there is nothing to save or clear, so a fresh project is created
      // straight away.
      if ( this.project != null )
      {
        if ( AskToSaveProject() == false )
          return;
        // The tree is cleared before the new project node is added, so the tree only ever holds
        // one project root; the old project's document tabs and sections list close with it.
        ClearProjectViews();
       }
       // The project object is itself the tree node, so adding it makes it the tree's root.
       this.project = new UseCaseProject( "New Project" );
       this.projectTV.Nodes.Add( this.project );
    }
    /// <summary>
    /// Asks about an unsaved project as New does, then loads the chosen file into a new project
    /// that takes the old one's place in the tree. A file that does not load leaves the tree as
    /// it was.
    /// </summary>
    private void projectOpenMI_Click( object sender, EventArgs e )
    {
      OpenFileDialog dialog;
      string fileName;
      UseCaseProject opened;

      // This runs before the file dialog, so a user who cancels the save question never sees the
      // dialog.
      if ( AskToSaveProject() == false )
        return;

      // The using block disposes the dialog, and only the chosen path is kept; a dialog closed
      // without OK leaves everything unchanged.
      using ( dialog = new OpenFileDialog() )
      {
        dialog.Filter = "Project files (*.xml)|*.xml|All files (*.*)|*.*";
        if ( dialog.ShowDialog() != DialogResult.OK )
          return;
        fileName = dialog.FileName;
      }

      // The file is loaded into a separate object, so the current project and its views stay
      // untouched until Load reports success.
      opened = new UseCaseProject( "New Project" );
      if ( opened.Load( new XmlArguments( fileName ) ) == false )
      {
        MessageBox.Show( "The file is not a project", "Warning",
           MessageBoxButtons.OK, MessageBoxIcon.Warning );
        return;
      }
      // The old views are cleared only after a successful load, just before the new project
      // replaces the old one.
      ClearProjectViews();
      this.project = opened;
      this.projectTV.Nodes.Add( this.project );
    }
    private void projectSaveMI_Click( object sender, EventArgs e )
    {
      // Saving with no project open does nothing and, unlike Settings, shows no warning.
      if ( this.project == null )
        return;
      this.project.Save( Arguments.Empty );
    }
    private void projectCloseMI_Click( object sender, EventArgs e )
    {
      if ( this.project != null )
      {
        if ( AskToSaveProject() == false )
          return;
        // The views are cleared before the reference is dropped, so no tab or tree node of the
        // closed project stays on screen.
        ClearProjectViews();
        this.project = null;
      }
    }
    private void projectSettingsMI_Click( object sender, EventArgs e )
    {
      if ( this.project == null )
        MessageBox.Show( "No project is open", "Warning",
           MessageBoxButtons.OK, MessageBoxIcon.Warning );
      else
      {
        // The settings dialog runs modally on the open project and is disposed once it closes.
        ProjectSettingsForm dlg = new ProjectSettingsForm( this.project );

        dlg.ShowDialog();
        dlg.Dispose();
      }
    }

    //  Dictionary Menu Items

    private void dictionaryAddMI_Click( object sender, EventArgs e )
    {
      DefinitionForm dlg = null;
      DialogResult result;

      if ( this.project == null )
        MessageBox.Show( "No project is open", "Warning",
           MessageBoxButtons.OK, MessageBoxIcon.Warning );
      else
      {
        // The new word starts with two empty strings, and the dialog fills it in.
        dlg = new DefinitionForm( new DictionaryWord( string.Empty,
                                  string.Empty ) );
        result = dlg.ShowDialog();
        if ( result == DialogResult.OK )
        {
          // Only OK adds the word; marking the project unsaved makes a later New, Open or Close
          // ask before discarding it.
          this.project.DictionaryWords.Add( dlg.Definition );
          this.project.Saved = false;
        }
        dlg.Dispose();
      }
    }
    private void dictionaryOpenMI_Click( object sender, EventArgs e )
    {
      if ( this.project == null )
        MessageBox.Show( "No project is open", "Warning",
           MessageBoxButtons.OK, MessageBoxIcon.Warning );
      else
      {
        DictionaryForm dlg = new DictionaryForm( this.project );

        dlg.ShowDialog();
        dlg.Dispose();
      }
    }

    //  Project Editor Tabbed Pane

    private void documentTC_Selected( object sender, TabControlEventArgs e )
    {
      // The sections list follows the selected tab; with no tab, or one that is not a document
      // tab, its items are emptied instead.
      DocumentTabPage tabPage = this.documentTC.SelectedTab as
                                DocumentTabPage;

      if ( tabPage != null )
        this.sectionsIndexSLB.Document = tabPage.Document;
      else
      {
        this.sectionsIndexSLB.Items.Clear();
      }
    }
    private void documentTC_ControlAdded( object sender,
      ControlEventArgs e )
    {
      // Adding a tab runs the same update as a selection change, so the sections list is refreshed
      // here too.
      DocumentTabPage tabPage = this.documentTC.SelectedTab as
                                DocumentTabPage;

      if ( tabPage != null )
        this.sectionsIndexSLB.Document = tabPage.Document;
      else
      {
        this.sectionsIndexSLB.Items.Clear();
      }
    }

    //  Project Tree View

    private void addModelTSB_Click( object sender, EventArgs e )
    {
      if ( this.project == null )
        return;
      // A model is always added directly under the project, whatever node is selected.
      this.project.CreateSubItem( new UseCaseModelArguments( "New Model" ) );
    }
    private void removeModelTSB_Click( object sender, EventArgs e )
    {
      UseCaseModel selectedModel;

      if ( this.project == null )
        return;

      // Removal happens only when the selected node is a model; any other selection does nothing.
      selectedModel = this.projectTV.SelectedNode as UseCaseModel;
      if ( selectedModel != null )
        this.project.Remove( selectedModel );
    }
    private void addActorTSB_Click( object sender, EventArgs e )
    {
      UseCaseModel model;

      if ( this.project == null )
        return;

      // The actor goes into the selected model, or into the parent model of the selected node. For
      // example, a selected use case under model M adds the actor to M, while a selected project
      // root has no model parent and returns.
      model = this.projectTV.SelectedNode as UseCaseModel;
      if ( model == null )
      {
        // This null check comes before Parent is read, because no node may be selected at all.
        if ( this.projectTV.SelectedNode == null )
          return;
        model = this.projectTV.SelectedNode.Parent as UseCaseModel;
        if ( model == null )
          return;
      }

      model.CreateSubItem( new ActorArguments( "New Actor" ) );
    }
    private void removeActorTSB_Click( object sender, EventArgs e )
    {
      Actor selectedActor;
      UseCaseModel model;

      if ( this.project == null )
        return;

      selectedActor = this.projectTV.SelectedNode as Actor;
      if ( selectedActor != null )
      {
        // The actor is removed from its own parent model, not from the project.
        model = selectedActor.Parent as UseCaseModel;
        if ( model != null )
          model.Remove( selectedActor );
      }
    }
    private void addUseCaseTSB_Click( object sender, EventArgs e )
    {
      UseCaseModel model;

      if ( this.project == null )
        return;

      // The target model is resolved exactly as in addActorTSB_Click: the selected model, or the
      // selected node's parent model.
      model = this.projectTV.SelectedNode as UseCaseModel;
      if ( model == null )
      {
        if ( this.projectTV.SelectedNode == null )
          return;
        model = this.projectTV.SelectedNode.Parent as UseCaseModel;
        if ( model == null )
          return;
      }
      model.CreateSubItem( new UseCaseArguments( "New Use Case" ) );
    }
    private void removeUseCaseTSB_Click( object sender, EventArgs e )
    {
      UseCase useCase;
      UseCaseModel model;

      if ( this.project == null )
        return;

      useCase = this.projectTV.SelectedNode as UseCase;
      if ( useCase != null )
      {
        // As with actors, the use case is removed from the model that holds it.
        model = useCase.Parent as UseCaseModel;
        if ( model != null )
          model.Remove( useCase );
      }
    }
    private void projectTV_NodeMouseDoubleClick( object sender,
      TreeNodeMouseClickEventArgs e )
    {
      UseCase useCase;
      bool documentOpened;
      DocumentTabPage tabPage;
      int index;

      // Only left-button double clicks open documents; right clicks go to NodeMouseClick.
      if ( e.Button != MouseButtons.Left )
        return;
      useCase = e.Node as UseCase;
      if ( useCase != null )
      {
        documentOpened = false;
        tabPage = null;
        // Open tabs are searched by reference identity of the document, so a use case gets at most
        // one tab, and a second double click only selects the tab it already has.
        for ( index = 0; index < this.documentTC.TabPages.Count; index++ )
        {
          tabPage = this.documentTC.TabPages[index] as DocumentTabPage;
          if ( tabPage != null )
            if ( object.ReferenceEquals( tabPage.Document, useCase.Document ) )
            {
              documentOpened = true;
              break;
            }
        }

        // After the break, tabPage holds the matching tab; without a match a new tab is created,
        // added and selected.
        if ( documentOpened )
          this.documentTC.SelectedTab = tabPage;
        else
        {
          tabPage = new DocumentTabPage( useCase.Document );
          this.documentTC.TabPages.Add( tabPage );
          this.documentTC.SelectedTab = tabPage;
        }
      }

    }
    private void projectTV_NodeMouseClick( object sender,
      TreeNodeMouseClickEventArgs e )
    {
      ModelForm modelDialog;
      DialogResult result;
      UseCaseForm useCaseForm;
      ActorForm actorForm;

      // A right click opens the property dialog for the clicked node's type.
      if ( e.Button != MouseButtons.Right )
        return;

      if ( e.Node is UseCaseModel )
      {
        modelDialog = new ModelForm( e.Node as UseCaseModel );
        result = modelDialog.ShowDialog();
        // An OK from any of these dialogs marks the project unsaved.
        if ( result == DialogResult.OK )
          this.project.Saved = false;
        modelDialog.Dispose();
      }

      if ( e.Node is UseCase )
      {
        useCaseForm = new UseCaseForm( e.Node as UseCase );
        result = useCaseForm.ShowDialog();
        if ( result == DialogResult.OK )
          this.project.Saved = false;
        useCaseForm.Dispose();
      }

      if ( e.Node is Actor )
      {
        actorForm = new ActorForm( e.Node as Actor );
        result = actorForm.ShowDialog();
        if ( result == DialogResult.OK )
          this.project.Saved = false;
        actorForm.Dispose();
      }
    }

    //  Command events

    private void insertDictWordTSB_Click( object sender, EventArgs e )
    {
      InsertDefinitionForm definitionForm;
      DialogResult result;
      InsertVariationForm variationForm;
      DocumentTabPage tabPage;

      if ( this.project == null )
        return;
      // A negative index means no tab is open.
      if ( this.documentTC.SelectedIndex < 0 )
        return;
      // The word is chosen first, then the variation dialog is built for that word, so cancelling
      // either dialog inserts nothing.
      definitionForm = new InsertDefinitionForm( this.project );
      result = definitionForm.ShowDialog();
      if ( result == DialogResult.OK )
      {
        variationForm = new InsertVariationForm( definitionForm.Definition );
        result = variationForm.ShowDialog();
        if ( result == DialogResult.OK )
        {
          // The tab is read again after the dialogs, and the type test matters because the earlier
          // check looked only at the index.
          tabPage = this.documentTC.SelectedTab as DocumentTabPage;
          if ( tabPage != null )
            tabPage.Document.ExecuteCommand( new InsertDefinition( tabPage.Document,
              new DefinitionGlyph( definitionForm.Definition,
                variationForm.VariationIndex, variationForm.VariationGroup ) ) );
        }
        // The variation form is disposed only on the path that created it; the definition form is
        // disposed on every path past the early returns.
        variationForm.Dispose();
      }
      definitionForm.Dispose();
    }
    private void insertActorTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      InsertActorForm actorForm;
      DialogResult result;
      InsertVariationForm variationForm;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;

      // The actors offered are those of the model that owns the current tab's document.
      actorForm = new InsertActorForm( tabPage.Document.Model );
      result = actorForm.ShowDialog();
      if ( result == DialogResult.OK )
      {
        variationForm = new InsertVariationForm( actorForm.Actor );
        result = variationForm.ShowDialog();
        if ( result == DialogResult.OK )
        {
          tabPage = this.documentTC.SelectedTab as DocumentTabPage;
          if ( tabPage != null )
            tabPage.Document.ExecuteCommand( new InsertActor( tabPage.Document,
              new ActorGlyph( actorForm.Actor,
                variationForm.VariationIndex,
                variationForm.VariationGroup ) ) );
        }
        variationForm.Dispose();
      }
      actorForm.Dispose();
    }
    /// <summary>
    /// Changes the variation and case of the actor or dictionary word the caret stands in, or of
    /// the one just before the caret; the caret then goes after it.
    /// </summary>
    private void changeVariationTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      IDocumentRow row;
      int caret, glyphIndex, glyphStart, glyphEnd;
      IVariableGlyph glyph;
      InsertVariationForm variationForm;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;

      // The end of the selection serves as the caret, in the row where the selection ends.
      row = tabPage.Document[tabPage.Document.Selection.EndRow];
      caret = tabPage.Document.Selection.EndIndex;
      glyphIndex = row.Text.GetVirtualIndex( caret, out glyphStart, out glyphEnd );
      // When the caret sits exactly at a glyph's start, the glyph before it is taken instead, and
      // its start is moved back by that glyph's length. For example, a caret at 10 on glyph 2
      // starting at 10, with glyph 1 four characters long, gives glyphIndex 1 and glyphStart 6.
      if ( glyphIndex >= 0 && caret == glyphStart )
      {
        glyphIndex--;
        if ( glyphIndex >= 0 )
          glyphStart -= row.Text[glyphIndex].CharacterLength;
      }
      // A negative index is treated as no glyph to change.
      if ( glyphIndex < 0 )
        return;

      // A glyph that is not an IVariableGlyph becomes null here, matches neither branch and ends
      // the handler.
      glyph = row.Text[glyphIndex] as IVariableGlyph;
      if ( glyph is ActorGlyph )
        variationForm = new InsertVariationForm( ( glyph as ActorGlyph ).Actor );
      else if ( glyph is DefinitionGlyph )
        variationForm = new InsertVariationForm( ( glyph as DefinitionGlyph ).DictionaryWord );
      else
        return;

      if ( variationForm.ShowDialog() == DialogResult.OK )
      {
        glyph.ChangeVariation( variationForm.VariationIndex, variationForm.VariationGroup );
        // The length is read after the change because a new variation can change the glyph's text
        // length. With glyphStart 6 and a new length of 5, the caret lands at 11.
        caret = glyphStart + row.Text[glyphIndex].CharacterLength;
        // Start and end are set to the same point, collapsing the selection to a caret.
        tabPage.Document.Selection.Change( tabPage.Document.Selection.EndRow, caret,
          tabPage.Document.Selection.EndRow, caret );
        tabPage.View.PlaceCaret( Int32.MaxValue );
      }
      // The form is disposed whether or not OK was chosen.
      variationForm.Dispose();
    }
    private void assignActorTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      AssignActorForm actorForm;
      DialogResult result;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;

      actorForm = new AssignActorForm( tabPage.Document.Model );
      result = actorForm.ShowDialog();
      if ( result == DialogResult.OK )
      {
        tabPage = this.documentTC.SelectedTab as DocumentTabPage;
        // The assigned actor glyph carries index -1 and EVariationGroup.None, so no variation is
        // chosen for it.
        tabPage.Document.ExecuteCommand( new AssignActor( tabPage.Document,
          new ActorGlyph( actorForm.Actor, -1,
            EVariationGroup.None ) ) );
      }
      actorForm.Dispose();
    }
    private void deleteActorTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      UseCaseDocument document;
      Actors actors;
      int index;
      DeleteActorForm actorForm;
      DialogResult result;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;

      document = tabPage.Document;
      actors = null;
      // The first Actors row found is used for the delete dialog, and the break stops the search
      // there; a document with no such row shows nothing.
      for ( index = 0; index < document.RowCount; index++ )
      {
        actors = document[index] as Actors;
        if ( actors != null )
        {
          actorForm = new DeleteActorForm( actors );
          result = actorForm.ShowDialog();
          if ( result == DialogResult.OK )
          {
            tabPage = this.documentTC.SelectedTab as DocumentTabPage;
            tabPage.Document.ExecuteCommand( new DeleteActor( tabPage.Document,
              actorForm.ActorGlyph ) );
          }
          actorForm.Dispose();
          break;
        }
      }
    }
    private void addMainFlowTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      UseCaseDocument document;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;
      document = tabPage.Document;
      // The command is built from the document alone and run through ExecuteCommand; this handler
      // passes no position of its own, so placement is up to the command and document.
      document.ExecuteCommand( new AddMainFlow( document ) );
    }
    private void addSubflowTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      UseCaseDocument document;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;
      document = tabPage.Document;
      // This follows the same pattern as the main flow handler, differing only in the command
      // built.
      document.ExecuteCommand( new AddSubflow( document ) );
    }
    private void addAlternativeFlowTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      UseCaseDocument document;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;
      document = tabPage.Document;
      // This follows the same pattern, with AddAlternativeFlow as the command.
      document.ExecuteCommand( new AddAlternativeFlow( document ) );
    }
    private void addFlowStepTSB_Click( object sender, EventArgs e )
    {
      DocumentTabPage tabPage;
      UseCaseDocument document;

      if ( this.project == null )
        return;
      tabPage = this.documentTC.SelectedTab as DocumentTabPage;
      if ( tabPage == null )
        return;
      document = tabPage.Document;
      // This follows the same pattern, with AddFlowStep as the command.
      document.ExecuteCommand( new AddFlowStep( document ) );
    }
  }
}
