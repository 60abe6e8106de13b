using System;
using System.Windows.Forms;
using System.Drawing;
using Editor;
using UseCaseTool.Controls;

namespace UseCaseTool
{
  partial class UseCaseTool
  {
    private MenuStrip toolMS;
    private ToolStripMenuItem editMI;
    private ToolStripMenuItem undoMI;
    private ToolStripMenuItem redoMI;
    private ToolStripSeparator redoLineMI;
    private ToolStripMenuItem cutMI;
    private ToolStripMenuItem copyMI;
    private ToolStripMenuItem pasteMI;
    private ToolStrip commandsTS;
    private ToolStripMenuItem projectMI;
    private ToolStripMenuItem projectNewMI;
    private ToolStripMenuItem projectOpenMI;
    private ToolStripMenuItem projectSaveMI;
    private ToolStripMenuItem projectCloseMI;
    private ToolStripSeparator projectLineMI;
    private ToolStripMenuItem projectSettingsMI;
    private ToolStripMenuItem dictionaryMI;
    private ToolStripMenuItem dictionaryOpenMI;
    private ToolStripMenuItem dictionaryAddMI;
    private TabControl documentTC;
    private TableLayoutPanel toolTLP;
    private SectionsListBox sectionsIndexSLB;
    private ProjectTreeView projectTV;
    private ToolStripButton addModelTSB;
    private ToolStripButton removeModelTSB;
    private ToolStripButton addActorTSB;
    private ToolStripButton removeActorTSB;
    private ToolStripButton addUseCaseTSB;
    private ToolStripButton removeUseCaseTSB;
    private ToolStripSeparator separator1TSS;
    private ToolStripButton insertDictWordTSB;
    private ToolStripButton insertActorTSB;
    private ToolStripButton changeVariationTSB;
    private ToolStripButton assignActorTSB;
    private ToolStripButton addMainFlowTSB;
    private ToolStripButton addAlternativeFlowTSB;
    private ToolStripButton addSubflowTSB;
    private ToolStripButton addIncludeTSB;
    private ToolStripButton addInclusionTSB;
    private ToolStripButton addExtendTSB;
    private ToolStripButton addFlowExtensionTSB;
    private ToolStripButton addExtensionPointTSB;
    private ToolStripButton addFlowStepTSB;
    private ToolStripButton addExtensionLocTSB;
    private ToolStripSeparator separator2TSS;
    private ToolStripSeparator separator3TSS;
    private ToolStripSeparator separator4TSS;
    private ToolStripButton moveUpTSB;
    private ToolStripButton moveDownTSB;
    private ToolStripButton increaseLevelTSB;
    private ToolStripButton decreaseLevelTSB;
    private ToolStripSeparator separator5TSS;
    private ToolStripButton removeTSB;
    private ToolStripButton deleteActorTSB;
    private ToolStripButton insertSubflowTSB;
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager( typeof( UseCaseTool ) );
      this.toolMS = new MenuStrip();
      this.editMI = new ToolStripMenuItem();
      this.undoMI = new ToolStripMenuItem();
      this.redoMI = new ToolStripMenuItem();
      this.redoLineMI = new ToolStripSeparator();
      this.cutMI = new ToolStripMenuItem();
      this.copyMI = new ToolStripMenuItem();
      this.pasteMI = new ToolStripMenuItem();
      this.projectMI = new ToolStripMenuItem();
      this.projectNewMI = new ToolStripMenuItem();
      this.projectOpenMI = new ToolStripMenuItem();
      this.projectSaveMI = new ToolStripMenuItem();
      this.projectCloseMI = new ToolStripMenuItem();
      this.projectLineMI = new ToolStripSeparator();
      this.projectSettingsMI = new ToolStripMenuItem();
      this.dictionaryMI = new ToolStripMenuItem();
      this.dictionaryOpenMI = new ToolStripMenuItem();
      this.dictionaryAddMI = new ToolStripMenuItem();
      this.commandsTS = new ToolStrip();
      this.addModelTSB = new ToolStripButton();
      this.removeModelTSB = new ToolStripButton();
      this.addUseCaseTSB = new ToolStripButton();
      this.removeUseCaseTSB = new ToolStripButton();
      this.addActorTSB = new ToolStripButton();
      this.removeActorTSB = new ToolStripButton();
      this.separator1TSS = new ToolStripSeparator();
      this.insertDictWordTSB = new ToolStripButton();
      this.insertActorTSB = new ToolStripButton();
      this.assignActorTSB = new ToolStripButton();
      this.deleteActorTSB = new ToolStripButton();
      this.changeVariationTSB = new ToolStripButton();
      this.separator2TSS = new ToolStripSeparator();
      this.addMainFlowTSB = new ToolStripButton();
      this.addAlternativeFlowTSB = new ToolStripButton();
      this.addSubflowTSB = new ToolStripButton();
      this.addFlowStepTSB = new ToolStripButton();
      this.separator3TSS = new ToolStripSeparator();
      this.addIncludeTSB = new ToolStripButton();
      this.addInclusionTSB = new ToolStripButton();
      this.addExtendTSB = new ToolStripButton();
      this.addFlowExtensionTSB = new ToolStripButton();
      this.addExtensionPointTSB = new ToolStripButton();
      this.addExtensionLocTSB = new ToolStripButton();
      this.separator4TSS = new ToolStripSeparator();
      this.moveUpTSB = new ToolStripButton();
      this.moveDownTSB = new ToolStripButton();
      this.increaseLevelTSB = new ToolStripButton();
      this.decreaseLevelTSB = new ToolStripButton();
      this.separator5TSS = new ToolStripSeparator();
      this.removeTSB = new ToolStripButton();
      this.documentTC = new TabControl();
      this.toolTLP = new TableLayoutPanel();
      this.sectionsIndexSLB = new SectionsListBox();
      this.projectTV = new ProjectTreeView();
      this.insertSubflowTSB = new ToolStripButton();
      this.toolMS.SuspendLayout();
      this.commandsTS.SuspendLayout();
      this.toolTLP.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolMS
      // 
      this.toolMS.Items.AddRange( new ToolStripItem[] {
        this.editMI,
        this.projectMI,
        this.dictionaryMI } );
      this.toolMS.Location = new Point( 0, 0 );
      this.toolMS.Name = "toolMS";
      this.toolMS.Size = new Size( 792, 24 );
      this.toolMS.TabIndex = 0;
      this.toolMS.Text = "Menu";
      // 
      // editMI
      // 
      this.editMI.DropDownItems.AddRange( new ToolStripItem[] {
        this.undoMI,
        this.redoMI,
        this.redoLineMI,
        this.cutMI,
        this.copyMI,
        this.pasteMI } );
      this.editMI.Name = "editMI";
      this.editMI.Size = new Size( 37, 20 );
      this.editMI.Text = "Edit";
      this.editMI.Visible = false;
      // 
      // undoMI
      // 
      this.undoMI.Name = "undoMI";
      this.undoMI.ShortcutKeys = ( Keys.Control | Keys.Z );
      this.undoMI.Size = new Size( 150, 22 );
      this.undoMI.Text = "Undo";
      // 
      // redoMI
      // 
      this.redoMI.Name = "redoMI";
      this.redoMI.ShortcutKeys = ( Keys.Control | Keys.Y );
      this.redoMI.Size = new Size( 150, 22 );
      this.redoMI.Text = "Redo";
      // 
      // redoLineMI
      // 
      this.redoLineMI.Name = "redoLineMI";
      this.redoLineMI.Size = new Size( 147, 6 );
      // 
      // cutMI
      // 
      this.cutMI.Name = "cutMI";
      this.cutMI.ShortcutKeys = ( Keys.Control | Keys.X );
      this.cutMI.Size = new Size( 150, 22 );
      this.cutMI.Text = "Cut";
      // 
      // copyMI
      // 
      this.copyMI.Name = "copyMI";
      this.copyMI.ShortcutKeys = ( Keys.Control | Keys.C );
      this.copyMI.Size = new Size( 150, 22 );
      this.copyMI.Text = "Copy";
      // 
      // pasteMI
      // 
      this.pasteMI.Name = "pasteMI";
      this.pasteMI.ShortcutKeys = ( Keys.Control | Keys.V );
      this.pasteMI.Size = new Size( 150, 22 );
      this.pasteMI.Text = "Paste";
      // 
      // projectMI
      // 
      this.projectMI.DropDownItems.AddRange( new ToolStripItem[] {
        this.projectNewMI,
        this.projectOpenMI,
        this.projectSaveMI,
        this.projectCloseMI,
        this.projectLineMI,
        this.projectSettingsMI } );
      this.projectMI.Name = "projectMI";
      this.projectMI.Size = new Size( 53, 20 );
      this.projectMI.Text = "Project";
      // 
      // projectNewMI
      // 
      this.projectNewMI.Name = "projectNewMI";
      this.projectNewMI.Size = new Size( 124, 22 );
      this.projectNewMI.Text = "New";
      this.projectNewMI.Click += new EventHandler( this.projectNewMI_Click );
      // 
      // projectOpenMI
      // 
      this.projectOpenMI.Name = "projectOpenMI";
      this.projectOpenMI.Size = new Size( 124, 22 );
      this.projectOpenMI.Text = "Open";
      this.projectOpenMI.Click += new EventHandler( this.projectOpenMI_Click );
      // 
      // projectSaveMI
      // 
      this.projectSaveMI.Name = "projectSaveMI";
      this.projectSaveMI.Size = new Size( 124, 22 );
      this.projectSaveMI.Text = "Save";
      this.projectSaveMI.Click += new EventHandler( this.projectSaveMI_Click );
      // 
      // projectCloseMI
      // 
      this.projectCloseMI.Name = "projectCloseMI";
      this.projectCloseMI.Size = new Size( 124, 22 );
      this.projectCloseMI.Text = "Close";
      this.projectCloseMI.Click += new EventHandler( this.projectCloseMI_Click );
      // 
      // projectLineMI
      // 
      this.projectLineMI.Name = "projectLineMI";
      this.projectLineMI.Size = new Size( 121, 6 );
      // 
      // projectSettingsMI
      // 
      this.projectSettingsMI.Name = "projectSettingsMI";
      this.projectSettingsMI.Size = new Size( 124, 22 );
      this.projectSettingsMI.Text = "Settings";
      this.projectSettingsMI.Click += new EventHandler( this.projectSettingsMI_Click );
      // 
      // dictionaryMI
      // 
      this.dictionaryMI.DropDownItems.AddRange( new ToolStripItem[] {
        this.dictionaryOpenMI,
        this.dictionaryAddMI } );
      this.dictionaryMI.Name = "dictionaryMI";
      this.dictionaryMI.Size = new Size( 67, 20 );
      this.dictionaryMI.Text = "Dictionary";
      // 
      // dictionaryOpenMI
      // 
      this.dictionaryOpenMI.Name = "dictionaryOpenMI";
      this.dictionaryOpenMI.Size = new Size( 133, 22 );
      this.dictionaryOpenMI.Text = "Open";
      this.dictionaryOpenMI.Click += new EventHandler( this.dictionaryOpenMI_Click );
      // 
      // dictionaryAddMI
      // 
      this.dictionaryAddMI.Name = "dictionaryAddMI";
      this.dictionaryAddMI.Size = new Size( 133, 22 );
      this.dictionaryAddMI.Text = "Add Word";
      this.dictionaryAddMI.Click += new EventHandler( this.dictionaryAddMI_Click );
      // 
      // commandsTS
      // 
      this.commandsTS.Items.AddRange( new ToolStripItem[] {
        this.addModelTSB,
        this.removeModelTSB,
        this.addUseCaseTSB,
        this.removeUseCaseTSB,
        this.addActorTSB,
        this.removeActorTSB,
        this.separator1TSS,
        this.insertDictWordTSB,
        this.insertActorTSB,
        this.assignActorTSB,
        this.deleteActorTSB,
        this.changeVariationTSB,
        this.separator2TSS,
        this.addMainFlowTSB,
        this.addAlternativeFlowTSB,
        this.addSubflowTSB,
        this.addFlowStepTSB,
        this.insertSubflowTSB,
        this.separator3TSS,
        this.addIncludeTSB,
        this.addInclusionTSB,
        this.addExtendTSB,
        this.addFlowExtensionTSB,
        this.addExtensionPointTSB,
        this.addExtensionLocTSB,
        this.separator4TSS,
        this.moveUpTSB,
        this.moveDownTSB,
        this.increaseLevelTSB,
        this.decreaseLevelTSB,
        this.separator5TSS,
        this.removeTSB } );
      this.commandsTS.Location = new Point( 0, 24 );
      this.commandsTS.Name = "commandsTS";
      this.commandsTS.Size = new Size( 792, 25 );
      this.commandsTS.TabIndex = 1;
      this.commandsTS.Text = "toolStrip1";
      // 
      // addModelTSB
      // 
      this.addModelTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.addModelTSB.Image = ( (Image)( resources.GetObject( "addModelTSB.Image" ) ) );
      this.addModelTSB.ImageTransparentColor = Color.Magenta;
      this.addModelTSB.Name = "addModelTSB";
      this.addModelTSB.Size = new Size( 23, 22 );
      this.addModelTSB.Text = "Add Model";
      this.addModelTSB.Click += new EventHandler( this.addModelTSB_Click );
      // 
      // removeModelTSB
      // 
      this.removeModelTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.removeModelTSB.Image = ( (Image)( resources.GetObject( "removeModelTSB.Image" ) ) );
      this.removeModelTSB.ImageTransparentColor = Color.Magenta;
      this.removeModelTSB.Name = "removeModelTSB";
      this.removeModelTSB.Size = new Size( 23, 22 );
      this.removeModelTSB.Text = "Remove Model";
      this.removeModelTSB.Click += new EventHandler( this.removeModelTSB_Click );
      // 
      // addUseCaseTSB
      // 
      this.addUseCaseTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.addUseCaseTSB.Image = ( (Image)( resources.GetObject( "addUseCaseTSB.Image" ) ) );
      this.addUseCaseTSB.ImageTransparentColor = Color.Magenta;
      this.addUseCaseTSB.Name = "addUseCaseTSB";
      this.addUseCaseTSB.Size = new Size( 23, 22 );
      this.addUseCaseTSB.Text = "Add Use Case";
      this.addUseCaseTSB.Click += new EventHandler( this.addUseCaseTSB_Click );
      // 
      // removeUseCaseTSB
      // 
      this.removeUseCaseTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.removeUseCaseTSB.Image = ( (Image)( resources.GetObject( "removeUseCaseTSB.Image" ) ) );
      this.removeUseCaseTSB.ImageTransparentColor = Color.Magenta;
      this.removeUseCaseTSB.Name = "removeUseCaseTSB";
      this.removeUseCaseTSB.Size = new Size( 23, 22 );
      this.removeUseCaseTSB.Text = "Remove Use Case";
      this.removeUseCaseTSB.Click += new EventHandler( this.removeUseCaseTSB_Click );
      // 
      // addActorTSB
      // 
      this.addActorTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.addActorTSB.Image = ( (Image)( resources.GetObject( "addActorTSB.Image" ) ) );
      this.addActorTSB.ImageTransparentColor = Color.Magenta;
      this.addActorTSB.Name = "addActorTSB";
      this.addActorTSB.Size = new Size( 23, 22 );
      this.addActorTSB.Text = "Add Actor";
      this.addActorTSB.Click += new EventHandler( this.addActorTSB_Click );
      // 
      // removeActorTSB
      // 
      this.removeActorTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.removeActorTSB.Image = ( (Image)( resources.GetObject( "removeActorTSB.Image" ) ) );
      this.removeActorTSB.ImageTransparentColor = Color.Magenta;
      this.removeActorTSB.Name = "removeActorTSB";
      this.removeActorTSB.Size = new Size( 23, 22 );
      this.removeActorTSB.Text = "Remove Actor";
      this.removeActorTSB.Click += new EventHandler( this.removeActorTSB_Click );
      // 
      // separator1TSS
      // 
      this.separator1TSS.Name = "separator1TSS";
      this.separator1TSS.Size = new Size( 6, 25 );
      // 
      // insertDictWordTSB
      // 
      this.insertDictWordTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.insertDictWordTSB.Image = ( (Image)( resources.GetObject( "insertDictWordTSB.Image" ) ) );
      this.insertDictWordTSB.ImageTransparentColor = Color.Magenta;
      this.insertDictWordTSB.Name = "insertDictWordTSB";
      this.insertDictWordTSB.Size = new Size( 32, 22 );
      this.insertDictWordTSB.Text = "IDW";
      this.insertDictWordTSB.ToolTipText = "Insert Dictionary Word";
      this.insertDictWordTSB.Click += new EventHandler( this.insertDictWordTSB_Click );
      // 
      // insertActorTSB
      // 
      this.insertActorTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.insertActorTSB.Image = ( (Image)( resources.GetObject( "insertActorTSB.Image" ) ) );
      this.insertActorTSB.ImageTransparentColor = Color.Magenta;
      this.insertActorTSB.Name = "insertActorTSB";
      this.insertActorTSB.Size = new Size( 23, 22 );
      this.insertActorTSB.Text = "IA";
      this.insertActorTSB.ToolTipText = "Insert Actor";
      this.insertActorTSB.Click += new EventHandler( this.insertActorTSB_Click );
      // 
      // assignActorTSB
      // 
      this.assignActorTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.assignActorTSB.Image = ( (Image)( resources.GetObject( "assignActorTSB.Image" ) ) );
      this.assignActorTSB.ImageTransparentColor = Color.Magenta;
      this.assignActorTSB.Name = "assignActorTSB";
      this.assignActorTSB.Size = new Size( 25, 22 );
      this.assignActorTSB.Text = "AA";
      this.assignActorTSB.ToolTipText = "Assign Actor";
      this.assignActorTSB.Click += new EventHandler( this.assignActorTSB_Click );
      // 
      // deleteActorTSB
      // 
      this.deleteActorTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.deleteActorTSB.Image = ( (Image)( resources.GetObject( "deleteActorTSB.Image" ) ) );
      this.deleteActorTSB.ImageTransparentColor = Color.Magenta;
      this.deleteActorTSB.Name = "deleteActorTSB";
      this.deleteActorTSB.Size = new Size( 25, 22 );
      this.deleteActorTSB.Text = "DA";
      this.deleteActorTSB.ToolTipText = "Delete Actor";
      this.deleteActorTSB.Click += new EventHandler( this.deleteActorTSB_Click );
      // 
      // changeVariationTSB
      // 
      this.changeVariationTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.changeVariationTSB.Image = ( (Image)( resources.GetObject( "changeVariationTSB.Image" ) ) );
      this.changeVariationTSB.ImageTransparentColor = Color.Magenta;
      this.changeVariationTSB.Name = "changeVariationTSB";
      this.changeVariationTSB.Size = new Size( 31, 22 );
      this.changeVariationTSB.Text = "CHV";
      this.changeVariationTSB.ToolTipText = "Change Variation";
      this.changeVariationTSB.Click += new EventHandler( this.changeVariationTSB_Click );
      // 
      // separator2TSS
      // 
      this.separator2TSS.Name = "separator2TSS";
      this.separator2TSS.Size = new Size( 6, 25 );
      // 
      // addMainFlowTSB
      // 
      this.addMainFlowTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addMainFlowTSB.Image = ( (Image)( resources.GetObject( "addMainFlowTSB.Image" ) ) );
      this.addMainFlowTSB.ImageTransparentColor = Color.Magenta;
      this.addMainFlowTSB.Name = "addMainFlowTSB";
      this.addMainFlowTSB.Size = new Size( 25, 22 );
      this.addMainFlowTSB.Text = "MF";
      this.addMainFlowTSB.ToolTipText = "Add Main Flow";
      this.addMainFlowTSB.Click += new EventHandler( this.addMainFlowTSB_Click );
      // 
      // addAlternativeFlowTSB
      // 
      this.addAlternativeFlowTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addAlternativeFlowTSB.Image = ( (Image)( resources.GetObject( "addAlternativeFlowTSB.Image" ) ) );
      this.addAlternativeFlowTSB.ImageTransparentColor = Color.Magenta;
      this.addAlternativeFlowTSB.Name = "addAlternativeFlowTSB";
      this.addAlternativeFlowTSB.Size = new Size( 24, 22 );
      this.addAlternativeFlowTSB.Text = "AF";
      this.addAlternativeFlowTSB.ToolTipText = "Add Alternative Flow";
      this.addAlternativeFlowTSB.Click += new EventHandler( this.addAlternativeFlowTSB_Click );
      // 
      // addSubflowTSB
      // 
      this.addSubflowTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addSubflowTSB.Image = ( (Image)( resources.GetObject( "addSubflowTSB.Image" ) ) );
      this.addSubflowTSB.ImageTransparentColor = Color.Magenta;
      this.addSubflowTSB.Name = "addSubflowTSB";
      this.addSubflowTSB.Size = new Size( 23, 22 );
      this.addSubflowTSB.Text = "SF";
      this.addSubflowTSB.ToolTipText = "Add Subflow";
      this.addSubflowTSB.Click += new EventHandler( this.addSubflowTSB_Click );
      // 
      // addFlowStepTSB
      // 
      this.addFlowStepTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addFlowStepTSB.Image = ( (Image)( resources.GetObject( "addFlowStepTSB.Image" ) ) );
      this.addFlowStepTSB.ImageTransparentColor = Color.Magenta;
      this.addFlowStepTSB.Name = "addFlowStepTSB";
      this.addFlowStepTSB.Size = new Size( 23, 22 );
      this.addFlowStepTSB.Text = "FS";
      this.addFlowStepTSB.ToolTipText = "Add Flow Step";
      this.addFlowStepTSB.Click += new EventHandler( this.addFlowStepTSB_Click );
      // 
      // separator3TSS
      // 
      this.separator3TSS.Name = "separator3TSS";
      this.separator3TSS.Size = new Size( 6, 25 );
      // 
      // addIncludeTSB
      // 
      this.addIncludeTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addIncludeTSB.Image = ( (Image)( resources.GetObject( "addIncludeTSB.Image" ) ) );
      this.addIncludeTSB.ImageTransparentColor = Color.Magenta;
      this.addIncludeTSB.Name = "addIncludeTSB";
      this.addIncludeTSB.Size = new Size( 29, 22 );
      this.addIncludeTSB.Text = "INC";
      this.addIncludeTSB.ToolTipText = "Add Include";
      // 
      // addInclusionTSB
      // 
      this.addInclusionTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addInclusionTSB.Image = ( (Image)( resources.GetObject( "addInclusionTSB.Image" ) ) );
      this.addInclusionTSB.ImageTransparentColor = Color.Magenta;
      this.addInclusionTSB.Name = "addInclusionTSB";
      this.addInclusionTSB.Size = new Size( 23, 22 );
      this.addInclusionTSB.Text = "FI";
      this.addInclusionTSB.ToolTipText = "Add Flow Inclusiou";
      // 
      // addExtendTSB
      // 
      this.addExtendTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addExtendTSB.Image = ( (Image)( resources.GetObject( "addExtendTSB.Image" ) ) );
      this.addExtendTSB.ImageTransparentColor = Color.Magenta;
      this.addExtendTSB.Name = "addExtendTSB";
      this.addExtendTSB.Size = new Size( 29, 22 );
      this.addExtendTSB.Text = "EXT";
      this.addExtendTSB.ToolTipText = "Add Extend";
      // 
      // addFlowExtensionTSB
      // 
      this.addFlowExtensionTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addFlowExtensionTSB.Image = ( (Image)( resources.GetObject( "addFlowExtensionTSB.Image" ) ) );
      this.addFlowExtensionTSB.ImageTransparentColor = Color.Magenta;
      this.addFlowExtensionTSB.Name = "addFlowExtensionTSB";
      this.addFlowExtensionTSB.Size = new Size( 23, 22 );
      this.addFlowExtensionTSB.Text = "FE";
      this.addFlowExtensionTSB.ToolTipText = "Add Flow Extension";
      // 
      // addExtensionPointTSB
      // 
      this.addExtensionPointTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addExtensionPointTSB.Image = ( (Image)( resources.GetObject( "addExtensionPointTSB.Image" ) ) );
      this.addExtensionPointTSB.ImageTransparentColor = Color.Magenta;
      this.addExtensionPointTSB.Name = "addExtensionPointTSB";
      this.addExtensionPointTSB.Size = new Size( 23, 22 );
      this.addExtensionPointTSB.Text = "EP";
      this.addExtensionPointTSB.ToolTipText = "Add Extension Point";
      // 
      // addExtensionLocTSB
      // 
      this.addExtensionLocTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.addExtensionLocTSB.Image = ( (Image)( resources.GetObject( "addExtensionLocTSB.Image" ) ) );
      this.addExtensionLocTSB.ImageTransparentColor = Color.Magenta;
      this.addExtensionLocTSB.Name = "addExtensionLocTSB";
      this.addExtensionLocTSB.Size = new Size( 23, 22 );
      this.addExtensionLocTSB.Text = "EL";
      this.addExtensionLocTSB.ToolTipText = "Add Extension Location";
      // 
      // separator4TSS
      // 
      this.separator4TSS.Name = "separator4TSS";
      this.separator4TSS.Size = new Size( 6, 25 );
      // 
      // moveUpTSB
      // 
      this.moveUpTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.moveUpTSB.Image = ( (Image)( resources.GetObject( "moveUpTSB.Image" ) ) );
      this.moveUpTSB.ImageTransparentColor = Color.Magenta;
      this.moveUpTSB.Name = "moveUpTSB";
      this.moveUpTSB.Size = new Size( 24, 22 );
      this.moveUpTSB.Text = "UP";
      this.moveUpTSB.ToolTipText = "Move Up";
      // 
      // moveDownTSB
      // 
      this.moveDownTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.moveDownTSB.Image = ( (Image)( resources.GetObject( "moveDownTSB.Image" ) ) );
      this.moveDownTSB.ImageTransparentColor = Color.Magenta;
      this.moveDownTSB.Name = "moveDownTSB";
      this.moveDownTSB.Size = new Size( 25, 22 );
      this.moveDownTSB.Text = "DN";
      this.moveDownTSB.ToolTipText = "Move Down";
      // 
      // increaseLevelTSB
      // 
      this.increaseLevelTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.increaseLevelTSB.Image = ( (Image)( resources.GetObject( "increaseLevelTSB.Image" ) ) );
      this.increaseLevelTSB.ImageTransparentColor = Color.Magenta;
      this.increaseLevelTSB.Name = "increaseLevelTSB";
      this.increaseLevelTSB.Size = new Size( 23, 22 );
      this.increaseLevelTSB.Text = "IL";
      this.increaseLevelTSB.ToolTipText = "Increase Level";
      // 
      // decreaseLevelTSB
      // 
      this.decreaseLevelTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.decreaseLevelTSB.Image = ( (Image)( resources.GetObject( "decreaseLevelTSB.Image" ) ) );
      this.decreaseLevelTSB.ImageTransparentColor = Color.Magenta;
      this.decreaseLevelTSB.Name = "decreaseLevelTSB";
      this.decreaseLevelTSB.Size = new Size( 23, 22 );
      this.decreaseLevelTSB.Text = "DL";
      this.decreaseLevelTSB.ToolTipText = "Decrease Level";
      // 
      // separator5TSS
      // 
      this.separator5TSS.Name = "separator5TSS";
      this.separator5TSS.Size = new Size( 6, 25 );
      // 
      // removeTSB
      // 
      this.removeTSB.DisplayStyle = ToolStripItemDisplayStyle.Image;
      this.removeTSB.Image = ( (Image)( resources.GetObject( "removeTSB.Image" ) ) );
      this.removeTSB.ImageTransparentColor = Color.Magenta;
      this.removeTSB.Name = "removeTSB";
      this.removeTSB.Size = new Size( 23, 22 );
      this.removeTSB.Text = "RM";
      this.removeTSB.ToolTipText = "Remove";
      // 
      // documentTC
      // 
      this.documentTC.Dock = DockStyle.Fill;
      this.documentTC.ItemSize = new Size( 100, 20 );
      this.documentTC.Location = new Point( 161, 3 );
      this.documentTC.Name = "documentTC";
      this.documentTC.SelectedIndex = 0;
      this.documentTC.Size = new Size( 469, 485 );
      this.documentTC.TabIndex = 7;
      this.documentTC.Selected += new TabControlEventHandler( this.documentTC_Selected );
      this.documentTC.ControlAdded += new ControlEventHandler( this.documentTC_ControlAdded );
      // 
      // toolTLP
      // 
      this.toolTLP.ColumnCount = 3;
      this.toolTLP.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 20F ) );
      this.toolTLP.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 60F ) );
      this.toolTLP.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 20F ) );
      this.toolTLP.Controls.Add( this.documentTC, 1, 0 );
      this.toolTLP.Controls.Add( this.sectionsIndexSLB, 2, 0 );
      this.toolTLP.Controls.Add( this.projectTV, 0, 0 );
      this.toolTLP.Dock = DockStyle.Fill;
      this.toolTLP.Location = new Point( 0, 49 );
      this.toolTLP.Name = "toolTLP";
      this.toolTLP.RowCount = 1;
      this.toolTLP.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
      this.toolTLP.Size = new Size( 792, 491 );
      this.toolTLP.TabIndex = 9;
      // 
      // sectionsIndexSLB
      // 
      this.sectionsIndexSLB.Dock = DockStyle.Fill;
      this.sectionsIndexSLB.Document = null;
      this.sectionsIndexSLB.FormattingEnabled = true;
      this.sectionsIndexSLB.HorizontalScrollbar = true;
      this.sectionsIndexSLB.Location = new Point( 636, 3 );
      this.sectionsIndexSLB.Name = "sectionsIndexSLB";
      this.sectionsIndexSLB.Size = new Size( 153, 485 );
      this.sectionsIndexSLB.TabIndex = 9;
      // 
      // projectTV
      // 
      this.projectTV.Dock = DockStyle.Fill;
      this.projectTV.ImageIndex = 0;
      this.projectTV.Location = new Point( 3, 3 );
      this.projectTV.Name = "projectTV";
      this.projectTV.SelectedImageIndex = 0;
      this.projectTV.Size = new Size( 152, 485 );
      this.projectTV.TabIndex = 10;
      this.projectTV.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler( this.projectTV_NodeMouseDoubleClick );
      this.projectTV.NodeMouseClick += new TreeNodeMouseClickEventHandler( this.projectTV_NodeMouseClick );
      // 
      // insertSubflowTSB
      // 
      this.insertSubflowTSB.DisplayStyle = ToolStripItemDisplayStyle.Text;
      this.insertSubflowTSB.Image = ( (Image)( resources.GetObject( "insertSubflowTSB.Image" ) ) );
      this.insertSubflowTSB.ImageTransparentColor = Color.Magenta;
      this.insertSubflowTSB.Name = "insertSubflowTSB";
      this.insertSubflowTSB.Size = new Size( 27, 22 );
      this.insertSubflowTSB.Text = "ISF";
      this.insertSubflowTSB.ToolTipText = "InsertSubflow";
      // 
      // UseCaseTool
      // 
      this.AutoScaleDimensions = new SizeF( 6F, 13F );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size( 792, 540 );
      this.Controls.Add( this.toolTLP );
      this.Controls.Add( this.commandsTS );
      this.Controls.Add( this.toolMS );
      this.MainMenuStrip = this.toolMS;
      this.Name = "UseCaseTool";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Use Case Tool";
      this.toolMS.ResumeLayout( false );
      this.toolMS.PerformLayout();
      this.commandsTS.ResumeLayout( false );
      this.commandsTS.PerformLayout();
      this.toolTLP.ResumeLayout( false );
      this.ResumeLayout( false );
      this.PerformLayout();
    }
  }
}
