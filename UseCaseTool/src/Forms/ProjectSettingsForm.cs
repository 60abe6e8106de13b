/*
 * Edits a UseCaseProject in place through a four-tab dialog: the project name and description,
 * twenty model flags, two lists of named entries (special steps and description items), and the
 * style table split into default and custom styles. The constructor stores the project, then fills
 * each tab from it. Most tabs write straight into the project as the user acts and set Saved to
 * false, while the name and description wait until the form closes. While the project already
 * holds items, the model flags and both lists are locked. Style buttons open an editor on click,
 * and custom style buttons can also be deleted with a right-click.
 */
namespace UseCaseTool.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using Editor;
    using Editor.Project;
    using Editor.Text;
    using global::UseCaseTool.Controls;

    /// <summary>
    /// Holds no copy or undo state: every change goes straight to the project, so closing the
    /// dialog cannot roll back edits made on the model, list or colour tabs.
    /// </summary>
    public class ProjectSettingsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabPage customColorsTP;
        private System.Windows.Forms.TabPage defaultColorsTP;
        /// <summary>
        /// Filled at runtime with one StyleButton per style index below DefaultStyles;
        /// customColorsFLP gets the indexes from DefaultStyles up to MaximumIndex.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel defaultColorsFLP;
        private System.Windows.Forms.TabPage modelConfigurationTP;
        private System.Windows.Forms.Button changeDescrItemBN;
        private System.Windows.Forms.Button changeStepBN;
        private System.Windows.Forms.Button removeDescrItemBN;
        private System.Windows.Forms.Button removeStepBN;
        private System.Windows.Forms.Button addDescrItemBN;
        private System.Windows.Forms.Button addStepBN;
        private System.Windows.Forms.TextBox descriptionItemTB;
        private System.Windows.Forms.TextBox specialStepTB;
        private System.Windows.Forms.Label descriptionItemsLA;
        private System.Windows.Forms.Label specialStepsLA;
        /// <summary>
        /// Bound to project.SpecialSteps, so each row is the SpecialStep object itself and a row's
        /// index is its index in the collection.
        /// </summary>
        private System.Windows.Forms.ListBox specialStepsLB;
        /// <summary>
        /// Each optionNCB stands for ModelProperties[N - 1], both when it is loaded and when it is
        /// written back; the declaration order here does not matter.
        /// </summary>
        private System.Windows.Forms.CheckBox option20CB;
        private System.Windows.Forms.CheckBox option1CB;
        private System.Windows.Forms.CheckBox option19CB;
        private System.Windows.Forms.CheckBox option2CB;
        private System.Windows.Forms.CheckBox option18CB;
        private System.Windows.Forms.CheckBox option3CB;
        private System.Windows.Forms.CheckBox option17CB;
        private System.Windows.Forms.CheckBox option4CB;
        private System.Windows.Forms.CheckBox option16CB;
        private System.Windows.Forms.CheckBox option5CB;
        private System.Windows.Forms.CheckBox option15CB;
        private System.Windows.Forms.CheckBox option6CB;
        private System.Windows.Forms.CheckBox option14CB;
        private System.Windows.Forms.CheckBox option7CB;
        private System.Windows.Forms.CheckBox option13CB;
        private System.Windows.Forms.CheckBox option8CB;
        private System.Windows.Forms.CheckBox option12CB;
        private System.Windows.Forms.CheckBox option9CB;
        private System.Windows.Forms.CheckBox option11CB;
        private System.Windows.Forms.CheckBox option10CB;
        /// <summary>
        /// Bound to project.DescriptionItems in the same way specialStepsLB is bound to
        /// SpecialSteps.
        /// </summary>
        private System.Windows.Forms.ListBox descriptionItemsLB;
        private System.Windows.Forms.TabControl settingsTC;
        private System.Windows.Forms.FlowLayoutPanel customColorsFLP;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button addColorBN;
        private System.Windows.Forms.TabPage generalTP;
        private System.Windows.Forms.TextBox projectDescriptionTB;
        private System.Windows.Forms.Label projectNameLA;
        private System.Windows.Forms.TextBox projectNameTB;
        private System.Windows.Forms.Label projectDescriptionLA;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once by the constructor and read by every handler, every initializer and OnClosing.
        /// </summary>
        private Editor.Project.UseCaseProject project;

        #region Designer routines

        /// <summary>
        /// Disposes components only on an explicit Dispose (disposing is true); the base call then
        /// releases the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, wires all event handlers and lays out the four tabs, with
        /// SuspendLayout and ResumeLayout batching the layout work. Both colour panels flow
        /// top-down and grow and shrink with their content, so the tab pages' AutoScroll adds a
        /// scroll bar once enough style buttons are stacked. Because the CheckedChanged handlers
        /// are attached here, they are already live when the constructor later sets the check
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.customColorsTP = new TabPage();
            this.addColorBN = new Button();
            this.customColorsFLP = new FlowLayoutPanel();
            this.defaultColorsTP = new TabPage();
            this.defaultColorsFLP = new FlowLayoutPanel();
            this.modelConfigurationTP = new TabPage();
            this.changeDescrItemBN = new Button();
            this.changeStepBN = new Button();
            this.removeDescrItemBN = new Button();
            this.removeStepBN = new Button();
            this.addDescrItemBN = new Button();
            this.addStepBN = new Button();
            this.descriptionItemTB = new TextBox();
            this.specialStepTB = new TextBox();
            this.descriptionItemsLA = new Label();
            this.specialStepsLA = new Label();
            this.specialStepsLB = new ListBox();
            this.option20CB = new CheckBox();
            this.option1CB = new CheckBox();
            this.option19CB = new CheckBox();
            this.option2CB = new CheckBox();
            this.option18CB = new CheckBox();
            this.option3CB = new CheckBox();
            this.option17CB = new CheckBox();
            this.option4CB = new CheckBox();
            this.option16CB = new CheckBox();
            this.option5CB = new CheckBox();
            this.option15CB = new CheckBox();
            this.option6CB = new CheckBox();
            this.option14CB = new CheckBox();
            this.option7CB = new CheckBox();
            this.option13CB = new CheckBox();
            this.option8CB = new CheckBox();
            this.option12CB = new CheckBox();
            this.option9CB = new CheckBox();
            this.option11CB = new CheckBox();
            this.option10CB = new CheckBox();
            this.descriptionItemsLB = new ListBox();
            this.settingsTC = new TabControl();
            this.button2 = new Button();
            this.button3 = new Button();
            this.generalTP = new TabPage();
            this.projectNameTB = new TextBox();
            this.projectNameLA = new Label();
            this.projectDescriptionTB = new TextBox();
            this.projectDescriptionLA = new Label();
            this.customColorsTP.SuspendLayout();
            this.defaultColorsTP.SuspendLayout();
            this.modelConfigurationTP.SuspendLayout();
            this.settingsTC.SuspendLayout();
            this.generalTP.SuspendLayout();
            this.SuspendLayout();
            //
            // customColorsTP
            //
            this.customColorsTP.AutoScroll = true;
            this.customColorsTP.BackColor = Color.Transparent;
            this.customColorsTP.Controls.Add(this.addColorBN);
            this.customColorsTP.Controls.Add(this.customColorsFLP);
            this.customColorsTP.Location = new Point(4, 22);
            this.customColorsTP.Name = "customColorsTP";
            this.customColorsTP.Size = new Size(526, 372);
            this.customColorsTP.TabIndex = 2;
            this.customColorsTP.Text = "Custom Colors";
            this.customColorsTP.UseVisualStyleBackColor = true;
            //
            // addColorBN
            //
            this.addColorBN.Location = new Point(226, 6);
            this.addColorBN.Name = "addColorBN";
            this.addColorBN.Size = new Size(75, 23);
            this.addColorBN.TabIndex = 1;
            this.addColorBN.Text = "Add Color";
            this.addColorBN.UseVisualStyleBackColor = true;
            this.addColorBN.Click += new EventHandler(this.addColorBN_Click);
            //
            // customColorsFLP
            //
            this.customColorsFLP.AutoSize = true;
            this.customColorsFLP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.customColorsFLP.FlowDirection = FlowDirection.TopDown;
            this.customColorsFLP.Location = new Point(6, 35);
            this.customColorsFLP.Name = "customColorsFLP";
            this.customColorsFLP.Padding = new Padding(104, 0, 0, 0);
            this.customColorsFLP.Size = new Size(104, 0);
            this.customColorsFLP.TabIndex = 0;
            //
            // defaultColorsTP
            //
            this.defaultColorsTP.AutoScroll = true;
            this.defaultColorsTP.BackColor = Color.Transparent;
            this.defaultColorsTP.Controls.Add(this.defaultColorsFLP);
            this.defaultColorsTP.Location = new Point(4, 22);
            this.defaultColorsTP.Name = "defaultColorsTP";
            this.defaultColorsTP.Padding = new Padding(3);
            this.defaultColorsTP.Size = new Size(526, 372);
            this.defaultColorsTP.TabIndex = 1;
            this.defaultColorsTP.Text = "Default Colors";
            this.defaultColorsTP.UseVisualStyleBackColor = true;
            //
            // defaultColorsFLP
            //
            this.defaultColorsFLP.AutoSize = true;
            this.defaultColorsFLP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.defaultColorsFLP.FlowDirection = FlowDirection.TopDown;
            this.defaultColorsFLP.Location = new Point(6, 6);
            this.defaultColorsFLP.Name = "defaultColorsFLP";
            this.defaultColorsFLP.Padding = new Padding(104, 0, 0, 0);
            this.defaultColorsFLP.Size = new Size(104, 0);
            this.defaultColorsFLP.TabIndex = 0;
            //
            // modelConfigurationTP
            //
            this.modelConfigurationTP.AutoScroll = true;
            this.modelConfigurationTP.AutoScrollMargin = new Size(0, 10);
            this.modelConfigurationTP.BackColor = Color.Transparent;
            this.modelConfigurationTP.Controls.Add(this.changeDescrItemBN);
            this.modelConfigurationTP.Controls.Add(this.changeStepBN);
            this.modelConfigurationTP.Controls.Add(this.removeDescrItemBN);
            this.modelConfigurationTP.Controls.Add(this.removeStepBN);
            this.modelConfigurationTP.Controls.Add(this.addDescrItemBN);
            this.modelConfigurationTP.Controls.Add(this.addStepBN);
            this.modelConfigurationTP.Controls.Add(this.descriptionItemTB);
            this.modelConfigurationTP.Controls.Add(this.specialStepTB);
            this.modelConfigurationTP.Controls.Add(this.descriptionItemsLA);
            this.modelConfigurationTP.Controls.Add(this.specialStepsLA);
            this.modelConfigurationTP.Controls.Add(this.specialStepsLB);
            this.modelConfigurationTP.Controls.Add(this.option20CB);
            this.modelConfigurationTP.Controls.Add(this.option1CB);
            this.modelConfigurationTP.Controls.Add(this.option19CB);
            this.modelConfigurationTP.Controls.Add(this.option2CB);
            this.modelConfigurationTP.Controls.Add(this.option18CB);
            this.modelConfigurationTP.Controls.Add(this.option3CB);
            this.modelConfigurationTP.Controls.Add(this.option17CB);
            this.modelConfigurationTP.Controls.Add(this.option4CB);
            this.modelConfigurationTP.Controls.Add(this.option16CB);
            this.modelConfigurationTP.Controls.Add(this.option5CB);
            this.modelConfigurationTP.Controls.Add(this.option15CB);
            this.modelConfigurationTP.Controls.Add(this.option6CB);
            this.modelConfigurationTP.Controls.Add(this.option14CB);
            this.modelConfigurationTP.Controls.Add(this.option7CB);
            this.modelConfigurationTP.Controls.Add(this.option13CB);
            this.modelConfigurationTP.Controls.Add(this.option8CB);
            this.modelConfigurationTP.Controls.Add(this.option12CB);
            this.modelConfigurationTP.Controls.Add(this.option9CB);
            this.modelConfigurationTP.Controls.Add(this.option11CB);
            this.modelConfigurationTP.Controls.Add(this.option10CB);
            this.modelConfigurationTP.Controls.Add(this.descriptionItemsLB);
            this.modelConfigurationTP.Location = new Point(4, 22);
            this.modelConfigurationTP.Name = "modelConfigurationTP";
            this.modelConfigurationTP.Padding = new Padding(3);
            this.modelConfigurationTP.Size = new Size(526, 372);
            this.modelConfigurationTP.TabIndex = 0;
            this.modelConfigurationTP.Text = "Model Configuration";
            this.modelConfigurationTP.UseVisualStyleBackColor = true;
            //
            // changeDescrItemBN
            //
            this.changeDescrItemBN.Location = new Point(443, 237);
            this.changeDescrItemBN.Name = "changeDescrItemBN";
            this.changeDescrItemBN.Size = new Size(27, 23);
            this.changeDescrItemBN.TabIndex = 72;
            this.changeDescrItemBN.Text = "=";
            this.changeDescrItemBN.UseVisualStyleBackColor = true;
            this.changeDescrItemBN.Click += new EventHandler(this.changeDescrItemBN_Click);
            //
            // changeStepBN
            //
            this.changeStepBN.Location = new Point(191, 237);
            this.changeStepBN.Name = "changeStepBN";
            this.changeStepBN.Size = new Size(27, 23);
            this.changeStepBN.TabIndex = 71;
            this.changeStepBN.Text = "=";
            this.changeStepBN.UseVisualStyleBackColor = true;
            this.changeStepBN.Click += new EventHandler(this.changeStepBN_Click);
            //
            // removeDescrItemBN
            //
            this.removeDescrItemBN.Location = new Point(476, 237);
            this.removeDescrItemBN.Name = "removeDescrItemBN";
            this.removeDescrItemBN.Size = new Size(27, 23);
            this.removeDescrItemBN.TabIndex = 70;
            this.removeDescrItemBN.Text = "-";
            this.removeDescrItemBN.UseVisualStyleBackColor = true;
            this.removeDescrItemBN.Click += new EventHandler(this.removeDescrItemBN_Click);
            //
            // removeStepBN
            //
            this.removeStepBN.Location = new Point(224, 237);
            this.removeStepBN.Name = "removeStepBN";
            this.removeStepBN.Size = new Size(27, 23);
            this.removeStepBN.TabIndex = 69;
            this.removeStepBN.Text = "-";
            this.removeStepBN.UseVisualStyleBackColor = true;
            this.removeStepBN.Click += new EventHandler(this.removeStepBN_Click);
            //
            // addDescrItemBN
            //
            this.addDescrItemBN.Location = new Point(410, 237);
            this.addDescrItemBN.Name = "addDescrItemBN";
            this.addDescrItemBN.Size = new Size(27, 23);
            this.addDescrItemBN.TabIndex = 68;
            this.addDescrItemBN.Text = "+";
            this.addDescrItemBN.UseVisualStyleBackColor = true;
            this.addDescrItemBN.Click += new EventHandler(this.addDescrItemBN_Click);
            //
            // addStepBN
            //
            this.addStepBN.Location = new Point(158, 237);
            this.addStepBN.Name = "addStepBN";
            this.addStepBN.Size = new Size(27, 23);
            this.addStepBN.TabIndex = 67;
            this.addStepBN.Text = "+";
            this.addStepBN.UseVisualStyleBackColor = true;
            this.addStepBN.Click += new EventHandler(this.addStepBN_Click);
            //
            // descriptionItemTB
            //
            this.descriptionItemTB.Location = new Point(258, 263);
            this.descriptionItemTB.Name = "descriptionItemTB";
            this.descriptionItemTB.Size = new Size(245, 20);
            this.descriptionItemTB.TabIndex = 66;
            //
            // specialStepTB
            //
            this.specialStepTB.Location = new Point(6, 263);
            this.specialStepTB.Name = "specialStepTB";
            this.specialStepTB.Size = new Size(245, 20);
            this.specialStepTB.TabIndex = 65;
            //
            // descriptionItemsLA
            //
            this.descriptionItemsLA.AutoSize = true;
            this.descriptionItemsLA.Location = new Point(255, 242);
            this.descriptionItemsLA.Name = "descriptionItemsLA";
            this.descriptionItemsLA.Size = new Size(88, 13);
            this.descriptionItemsLA.TabIndex = 64;
            this.descriptionItemsLA.Text = "Description Items";
            //
            // specialStepsLA
            //
            this.specialStepsLA.AutoSize = true;
            this.specialStepsLA.Location = new Point(3, 242);
            this.specialStepsLA.Name = "specialStepsLA";
            this.specialStepsLA.Size = new Size(72, 13);
            this.specialStepsLA.TabIndex = 63;
            this.specialStepsLA.Text = "Special Steps";
            //
            // specialStepsLB
            //
            this.specialStepsLB.FormattingEnabled = true;
            this.specialStepsLB.Location = new Point(6, 287);
            this.specialStepsLB.Name = "specialStepsLB";
            this.specialStepsLB.Size = new Size(245, 186);
            this.specialStepsLB.TabIndex = 41;
            this.specialStepsLB.SelectedIndexChanged += new EventHandler(this.specialStepsLB_SelectedIndexChanged);
            //
            // option20CB
            //
            this.option20CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option20CB.AutoSize = true;
            this.option20CB.Location = new Point(257, 212);
            this.option20CB.Name = "option20CB";
            this.option20CB.Size = new Size(155, 17);
            this.option20CB.TabIndex = 61;
            this.option20CB.Text = "Inclusion of a Specific Flow";
            this.option20CB.UseVisualStyleBackColor = true;
            this.option20CB.CheckedChanged += new EventHandler(this.option20CB_CheckedChanged);
            //
            // option1CB
            //
            this.option1CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option1CB.AutoSize = true;
            this.option1CB.Location = new Point(6, 6);
            this.option1CB.Name = "option1CB";
            this.option1CB.Size = new Size(161, 17);
            this.option1CB.TabIndex = 42;
            this.option1CB.Text = "Single-Step Extension Points";
            this.option1CB.UseVisualStyleBackColor = true;
            this.option1CB.CheckedChanged += new EventHandler(this.option1CB_CheckedChanged);
            //
            // option19CB
            //
            this.option19CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option19CB.AutoSize = true;
            this.option19CB.Location = new Point(257, 189);
            this.option19CB.Name = "option19CB";
            this.option19CB.Size = new Size(143, 17);
            this.option19CB.TabIndex = 60;
            this.option19CB.Text = "Inclusion Flow Constraint";
            this.option19CB.UseVisualStyleBackColor = true;
            this.option19CB.CheckedChanged += new EventHandler(this.option19CB_CheckedChanged);
            //
            // option2CB
            //
            this.option2CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option2CB.AutoSize = true;
            this.option2CB.Location = new Point(6, 29);
            this.option2CB.Name = "option2CB";
            this.option2CB.Size = new Size(139, 17);
            this.option2CB.TabIndex = 43;
            this.option2CB.Text = "Range Extension Points";
            this.option2CB.UseVisualStyleBackColor = true;
            this.option2CB.CheckedChanged += new EventHandler(this.option2CB_CheckedChanged);
            //
            // option18CB
            //
            this.option18CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option18CB.AutoSize = true;
            this.option18CB.Location = new Point(257, 166);
            this.option18CB.Name = "option18CB";
            this.option18CB.Size = new Size(68, 17);
            this.option18CB.TabIndex = 59;
            this.option18CB.Text = "Inclusion";
            this.option18CB.UseVisualStyleBackColor = true;
            this.option18CB.CheckedChanged += new EventHandler(this.option18CB_CheckedChanged);
            //
            // option3CB
            //
            this.option3CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option3CB.AutoSize = true;
            this.option3CB.Location = new Point(6, 52);
            this.option3CB.Name = "option3CB";
            this.option3CB.Size = new Size(127, 17);
            this.option3CB.TabIndex = 44;
            this.option3CB.Text = "Mandatory Main Flow";
            this.option3CB.UseVisualStyleBackColor = true;
            this.option3CB.CheckedChanged += new EventHandler(this.option3CB_CheckedChanged);
            //
            // option17CB
            //
            this.option17CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option17CB.AutoSize = true;
            this.option17CB.Location = new Point(257, 143);
            this.option17CB.Name = "option17CB";
            this.option17CB.Size = new Size(176, 17);
            this.option17CB.TabIndex = 58;
            this.option17CB.Text = "Extension Flow Execution Order";
            this.option17CB.UseVisualStyleBackColor = true;
            this.option17CB.CheckedChanged += new EventHandler(this.option17CB_CheckedChanged);
            //
            // option4CB
            //
            this.option4CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option4CB.AutoSize = true;
            this.option4CB.Location = new Point(6, 75);
            this.option4CB.Name = "option4CB";
            this.option4CB.Size = new Size(118, 17);
            this.option4CB.TabIndex = 45;
            this.option4CB.Text = "Multiple Main Flows";
            this.option4CB.UseVisualStyleBackColor = true;
            this.option4CB.CheckedChanged += new EventHandler(this.option4CB_CheckedChanged);
            //
            // option16CB
            //
            this.option16CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option16CB.AutoSize = true;
            this.option16CB.Location = new Point(257, 120);
            this.option16CB.Name = "option16CB";
            this.option16CB.Size = new Size(147, 17);
            this.option16CB.TabIndex = 57;
            this.option16CB.Text = "Extension Flow Constraint";
            this.option16CB.UseVisualStyleBackColor = true;
            this.option16CB.CheckedChanged += new EventHandler(this.option16CB_CheckedChanged);
            //
            // option5CB
            //
            this.option5CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option5CB.AutoSize = true;
            this.option5CB.Location = new Point(6, 97);
            this.option5CB.Name = "option5CB";
            this.option5CB.Size = new Size(69, 17);
            this.option5CB.TabIndex = 46;
            this.option5CB.Text = "Subflows";
            this.option5CB.UseVisualStyleBackColor = true;
            this.option5CB.CheckedChanged += new EventHandler(this.option5CB_CheckedChanged);
            //
            // option15CB
            //
            this.option15CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option15CB.AutoSize = true;
            this.option15CB.Location = new Point(257, 97);
            this.option15CB.Name = "option15CB";
            this.option15CB.Size = new Size(161, 17);
            this.option15CB.TabIndex = 56;
            this.option15CB.Text = "Extension by a Specific Flow";
            this.option15CB.UseVisualStyleBackColor = true;
            this.option15CB.CheckedChanged += new EventHandler(this.option15CB_CheckedChanged);
            //
            // option6CB
            //
            this.option6CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option6CB.AutoSize = true;
            this.option6CB.Location = new Point(6, 120);
            this.option6CB.Name = "option6CB";
            this.option6CB.Size = new Size(136, 17);
            this.option6CB.TabIndex = 47;
            this.option6CB.Text = "Subflows in Main Flows";
            this.option6CB.UseVisualStyleBackColor = true;
            this.option6CB.CheckedChanged += new EventHandler(this.option6CB_CheckedChanged);
            //
            // option14CB
            //
            this.option14CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option14CB.AutoSize = true;
            this.option14CB.Location = new Point(257, 75);
            this.option14CB.Name = "option14CB";
            this.option14CB.Size = new Size(235, 17);
            this.option14CB.TabIndex = 55;
            this.option14CB.Text = "Multiple Extension Locations in an Extension";
            this.option14CB.UseVisualStyleBackColor = true;
            this.option14CB.CheckedChanged += new EventHandler(this.option14CB_CheckedChanged);
            //
            // option7CB
            //
            this.option7CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option7CB.AutoSize = true;
            this.option7CB.Location = new Point(6, 143);
            this.option7CB.Name = "option7CB";
            this.option7CB.Size = new Size(163, 17);
            this.option7CB.TabIndex = 48;
            this.option7CB.Text = "Subflows in Alternative Flows";
            this.option7CB.UseVisualStyleBackColor = true;
            this.option7CB.CheckedChanged += new EventHandler(this.option7CB_CheckedChanged);
            //
            // option13CB
            //
            this.option13CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option13CB.AutoSize = true;
            this.option13CB.Location = new Point(257, 52);
            this.option13CB.Name = "option13CB";
            this.option13CB.Size = new Size(72, 17);
            this.option13CB.TabIndex = 54;
            this.option13CB.Text = "Extension";
            this.option13CB.UseVisualStyleBackColor = true;
            this.option13CB.CheckedChanged += new EventHandler(this.option13CB_CheckedChanged);
            //
            // option8CB
            //
            this.option8CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option8CB.AutoSize = true;
            this.option8CB.Location = new Point(6, 166);
            this.option8CB.Name = "option8CB";
            this.option8CB.Size = new Size(126, 17);
            this.option8CB.TabIndex = 49;
            this.option8CB.Text = "Subflows in Subflows";
            this.option8CB.UseVisualStyleBackColor = true;
            this.option8CB.CheckedChanged += new EventHandler(this.option8CB_CheckedChanged);
            //
            // option12CB
            //
            this.option12CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option12CB.AutoSize = true;
            this.option12CB.Location = new Point(257, 29);
            this.option12CB.Name = "option12CB";
            this.option12CB.Size = new Size(200, 17);
            this.option12CB.TabIndex = 53;
            this.option12CB.Text = "Alternative Flows in Alternative Flows";
            this.option12CB.UseVisualStyleBackColor = true;
            this.option12CB.CheckedChanged += new EventHandler(this.option12CB_CheckedChanged);
            //
            // option9CB
            //
            this.option9CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option9CB.AutoSize = true;
            this.option9CB.Location = new Point(6, 189);
            this.option9CB.Name = "option9CB";
            this.option9CB.Size = new Size(106, 17);
            this.option9CB.TabIndex = 50;
            this.option9CB.Text = "Alternative Flows";
            this.option9CB.UseVisualStyleBackColor = true;
            this.option9CB.CheckedChanged += new EventHandler(this.option9CB_CheckedChanged);
            //
            // option11CB
            //
            this.option11CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option11CB.AutoSize = true;
            this.option11CB.Location = new Point(257, 7);
            this.option11CB.Name = "option11CB";
            this.option11CB.Size = new Size(163, 17);
            this.option11CB.TabIndex = 52;
            this.option11CB.Text = "Alternative Flows in Subflows";
            this.option11CB.UseVisualStyleBackColor = true;
            this.option11CB.CheckedChanged += new EventHandler(this.option11CB_CheckedChanged);
            //
            // option10CB
            //
            this.option10CB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.option10CB.AutoSize = true;
            this.option10CB.Location = new Point(6, 212);
            this.option10CB.Name = "option10CB";
            this.option10CB.Size = new Size(173, 17);
            this.option10CB.TabIndex = 51;
            this.option10CB.Text = "Alternative Flows in Main Flows";
            this.option10CB.UseVisualStyleBackColor = true;
            this.option10CB.CheckedChanged += new EventHandler(this.option10CB_CheckedChanged);
            //
            // descriptionItemsLB
            //
            this.descriptionItemsLB.FormattingEnabled = true;
            this.descriptionItemsLB.Location = new Point(258, 287);
            this.descriptionItemsLB.Name = "descriptionItemsLB";
            this.descriptionItemsLB.Size = new Size(245, 186);
            this.descriptionItemsLB.TabIndex = 62;
            this.descriptionItemsLB.SelectedIndexChanged += new EventHandler(this.descriptionItemsLB_SelectedIndexChanged);
            //
            // settingsTC
            //
            this.settingsTC.Controls.Add(this.generalTP);
            this.settingsTC.Controls.Add(this.modelConfigurationTP);
            this.settingsTC.Controls.Add(this.defaultColorsTP);
            this.settingsTC.Controls.Add(this.customColorsTP);
            this.settingsTC.Dock = DockStyle.Fill;
            this.settingsTC.Location = new Point(0, 0);
            this.settingsTC.Name = "settingsTC";
            this.settingsTC.SelectedIndex = 0;
            this.settingsTC.Size = new Size(534, 398);
            this.settingsTC.TabIndex = 0;
            //
            // button2
            //
            this.button2.Location = new Point(3, 3);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "button1";
            this.button2.UseVisualStyleBackColor = true;
            //
            // button3
            //
            this.button3.Location = new Point(3, 3);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 0;
            this.button3.Text = "button1";
            this.button3.UseVisualStyleBackColor = true;
            //
            // generalTP
            //
            this.generalTP.Controls.Add(this.projectDescriptionLA);
            this.generalTP.Controls.Add(this.projectDescriptionTB);
            this.generalTP.Controls.Add(this.projectNameLA);
            this.generalTP.Controls.Add(this.projectNameTB);
            this.generalTP.Location = new Point(4, 22);
            this.generalTP.Name = "generalTP";
            this.generalTP.Padding = new Padding(3);
            this.generalTP.Size = new Size(526, 372);
            this.generalTP.TabIndex = 3;
            this.generalTP.Text = "General";
            this.generalTP.UseVisualStyleBackColor = true;
            //
            // projectNameTB
            //
            this.projectNameTB.Location = new Point(83, 6);
            this.projectNameTB.Name = "projectNameTB";
            this.projectNameTB.Size = new Size(437, 20);
            this.projectNameTB.TabIndex = 0;
            //
            // projectNameLA
            //
            this.projectNameLA.AutoSize = true;
            this.projectNameLA.Location = new Point(6, 9);
            this.projectNameLA.Name = "projectNameLA";
            this.projectNameLA.Size = new Size(71, 13);
            this.projectNameLA.TabIndex = 1;
            this.projectNameLA.Text = "Project Name";
            //
            // projectDescriptionTB
            //
            this.projectDescriptionTB.Location = new Point(6, 58);
            this.projectDescriptionTB.Multiline = true;
            this.projectDescriptionTB.Name = "projectDescriptionTB";
            this.projectDescriptionTB.Size = new Size(514, 306);
            this.projectDescriptionTB.TabIndex = 2;
            //
            // projectDescriptionLA
            //
            this.projectDescriptionLA.AutoSize = true;
            this.projectDescriptionLA.Location = new Point(6, 42);
            this.projectDescriptionLA.Name = "projectDescriptionLA";
            this.projectDescriptionLA.Size = new Size(96, 13);
            this.projectDescriptionLA.TabIndex = 3;
            this.projectDescriptionLA.Text = "Project Description";
            //
            // ProjectSettingsForm
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(534, 398);
            this.Controls.Add(this.settingsTC);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectSettingsForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Project Settings";
            this.customColorsTP.ResumeLayout(false);
            this.customColorsTP.PerformLayout();
            this.defaultColorsTP.ResumeLayout(false);
            this.defaultColorsTP.PerformLayout();
            this.modelConfigurationTP.ResumeLayout(false);
            this.modelConfigurationTP.PerformLayout();
            this.settingsTC.ResumeLayout(false);
            this.generalTP.ResumeLayout(false);
            this.generalTP.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor leaves project null. Every handler and OnClosing dereferences project,
        /// so this form is usable only for design-time display.
        /// </summary>
        public ProjectSettingsForm()
		{
			InitializeComponent();
            project = null;
		}

        /// <summary>
        /// The project must not be null, because the initializers read it straight away. The order
        /// matters: the configuration has to be loaded before the colour tabs are built.
        /// </summary>
        public ProjectSettingsForm(UseCaseProject project)
        {
            // Has to run first: it creates every field that the lines below write to and wires the
            // handlers they trigger.
            InitializeComponent();
            // Stored before the initializers run, because each of them reads this.project.
            this.project = project;

            // General
            projectNameTB.Text = project.ItemName;
            // These boxes are read back only in OnClosing, so typing in them does not change the
            // project until the form closes.
            projectDescriptionTB.Text = project.Description;

            InitializeConfiguration();
            // Builds the default tab's buttons first, then the custom tab's, each from its own
            // index range of the style table.
            InitializeDefaultColors();
            InitializeCustomColors();
        }

        #endregion

        #region Event routines

        /// <summary>
        /// Commits the General tab on every close, whatever the dialog result. A blank or
        /// whitespace-only name keeps the old name, but the description is always overwritten, so
        /// an empty box clears it. A changed name or description marks the project unsaved.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Both sides are trimmed before the comparison. For example, "  Demo  " becomes
            // "Demo"; if ItemName is already "Demo", nothing changes and Saved keeps its value. A
            // box holding only spaces trims to an empty string and fails the first test.
            if (projectNameTB.Text.Trim() != string.Empty && projectNameTB.Text.Trim() != project.ItemName)
            {
                project.ItemName = projectNameTB.Text.Trim();
                project.Saved = false;
            }
            // Only the trimmed text is compared, so adding or removing spaces around the box text
            // counts as a change only when the stored description itself carries different
            // surrounding whitespace.
            if (projectDescriptionTB.Text.Trim() != project.Description)
            {
                project.Description = projectDescriptionTB.Text.Trim();
                project.Saved = false;
            }
            // Runs after the commit, so a Closing handler that cancels the close still sees the
            // updated name and description.
            base.OnClosing (e);
        }

        /// <summary>
        /// There is no duplicate check, so adding the same name twice adds two separate SpecialStep
        /// entries.
        /// </summary>
        private void addStepBN_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only input is ignored, and the name is trimmed before it is stored.
            if (specialStepTB.Text.Trim() == string.Empty) return;
            // The list box updates only if the SpecialSteps collection raises list-change
            // notifications.
            project.SpecialSteps.Add(new SpecialStep(specialStepTB.Text.Trim()));
            // Clearing the box after adding lets the next name be typed straight away, without
            // first deleting the old text.
            specialStepTB.Text = string.Empty;
            project.Saved = false;
        }

        /// <summary>
        /// Renames the selected step using the text box, which specialStepsLB_SelectedIndexChanged
        /// fills when a row is picked.
        /// </summary>
        private void changeStepBN_Click(object sender, System.EventArgs e)
        {
            if (specialStepTB.Text.Trim() == string.Empty) return;
            // A rename needs both a non-blank name and a selected row. The text box is cleared
            // only after a successful rename.
            if (specialStepsLB.SelectedIndex < 0) return;

            // SelectedItem is the bound SpecialStep object, so the rename below changes the
            // project's own entry.
            SpecialStep step = (SpecialStep)specialStepsLB.SelectedItem;
            if (step != null)
            {
                // The name changes on the bound object in place. The list box may keep showing the
                // old text until its binding refreshes.
                step.Name = specialStepTB.Text.Trim();
                specialStepTB.Text = string.Empty;
                project.Saved = false;
            }
        }

        /// <summary>
        /// Deletes the selected step at once, with no confirmation prompt and no check for whether
        /// anything refers to it.
        /// </summary>
        private void removeStepBN_Click(object sender, System.EventArgs e)
        {
            if (specialStepsLB.SelectedIndex < 0) return;
            // The list box index is used directly as the collection index, which is valid only
            // while the box is bound to this same collection in the same order.
            project.SpecialSteps.RemoveAt(specialStepsLB.SelectedIndex);
            project.Saved = false;
        }

        /// <summary>
        /// Loads the selected name into the text box so it can be edited with the change button.
        /// </summary>
        private void specialStepsLB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when the list is empty or nothing is selected, and then the text
            // box keeps its contents.
            if (specialStepsLB.SelectedIndex < 0) return;

            SpecialStep step = (SpecialStep) specialStepsLB.SelectedItem;
            // Picking a row overwrites whatever was typed in the box, so a half-typed new name is
            // lost when the user clicks a row.
            if (step != null) specialStepTB.Text = step.Name;
        }

        /// <summary>
        /// Uses the same trimming and blank check as addStepBN_Click, and also allows duplicate
        /// names.
        /// </summary>
        private void addDescrItemBN_Click(object sender, System.EventArgs e)
        {
            if (descriptionItemTB.Text.Trim() == string.Empty) return;
            // Same rules as special steps: trimmed and non-blank.
            project.DescriptionItems.Add(new DescriptionItem(descriptionItemTB.Text.Trim()));
            descriptionItemTB.Text = string.Empty;
            project.Saved = false;
        }

        /// <summary>
        /// Works like changeStepBN_Click: a non-blank name and a selected row are both needed, and
        /// the box is cleared only after the rename.
        /// </summary>
        private void changeDescrItemBN_Click(object sender, System.EventArgs e)
        {
            if (descriptionItemTB.Text.Trim() == string.Empty) return;
            if (descriptionItemsLB.SelectedIndex < 0) return;

            DescriptionItem item = (DescriptionItem) descriptionItemsLB.SelectedItem;
            if (item != null)
            {
                item.Name = descriptionItemTB.Text.Trim();
                descriptionItemTB.Text = string.Empty;
                project.Saved = false;
            }
        }
  
        /// <summary>
        /// Deletes the selected description item straight away, with no confirmation prompt.
        /// </summary>
        private void removeDescrItemBN_Click(object sender, System.EventArgs e)
        {
            if (descriptionItemsLB.SelectedIndex < 0) return;
            // The index maps directly to DescriptionItems through the data binding.
            project.DescriptionItems.RemoveAt(descriptionItemsLB.SelectedIndex);
            project.Saved = false;
        }

        /// <summary>
        /// Loads the selected description item's name into the text box for editing.
        /// </summary>
        private void descriptionItemsLB_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Guards against the -1 index that an empty or unselected list reports.
            if (descriptionItemsLB.SelectedIndex < 0) return;

            DescriptionItem item = (DescriptionItem) descriptionItemsLB.SelectedItem;
            if (item != null) descriptionItemTB.Text = item.Name;
        }

        /// <summary>
        /// Fills the first free slot from DefaultStyles up to MaximumIndex inclusive, so indexes
        /// freed by a deletion are reused before higher ones. If every slot is taken the loop ends
        /// without adding anything and the click is silently ignored.
        /// </summary>
        private void addColorBN_Click(object sender, System.EventArgs e)
        {
            // The first DefaultStyles indexes belong to the default styles, so custom styles start
            // right after them.
            for (short styleIndex = project.StyleTable.DefaultStyles; styleIndex <= project.StyleTable.MaximumIndex; styleIndex++)
            {
                // Example: with DefaultStyles 4 and indexes 4 and 6 in use, the first click
                // creates style 5 and the next click creates style 7.
                if (!project.StyleTable.Contains(styleIndex))
                {
                    // Create a new style
                    Style style = new Style();

                    // Create a new Style button loaded with the new element
                    StyleButton button = new StyleButton(style, styleIndex);
                    // Set up exactly like the buttons in InitializeCustomColors, so new and loaded
                    // custom buttons look and behave the same; a change here should be made there
                    // too.
                    button.FlatStyle = FlatStyle.Flat;
                    button.Size = new Size(300, 30);
                    button.Click += new EventHandler(button_Click);
                    button.MouseDown += new MouseEventHandler(button_MouseDown);
                    // The button is placed at the end of the panel, so a reused low index can show
                    // up below higher ones until the form is opened again.
                    customColorsFLP.Controls.Add(button);

                    // Add the new element to the table
                    project.StyleTable.Add(styleIndex, style);
                    // Adding a style marks the project unsaved, like the step and item list
                    // edits.
                    project.Saved = false;

                    // Stop after one style so each click adds exactly one entry.
                    break;
                }
            }
        }

        /// <summary>
        /// Each option handler writes one flag and marks the project unsaved. The handlers also
        /// fire while InitializeConfiguration fills the boxes.
        /// </summary>
        private void option1CB_CheckedChanged(object sender, System.EventArgs e)
        {
            // The flag index is the box number minus one; the handler runs on every check state
            // change, including the ones made while the form loads.
            project.ModelProperties[0] = option1CB.Checked;
            project.Saved = false;
        }

        private void option2CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[1] = option2CB.Checked;
            project.Saved = false;
        }

        private void option3CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[2] = option3CB.Checked;
            project.Saved = false;
        }

        private void option4CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[3] = option4CB.Checked;
            project.Saved = false;
        }

        private void option5CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[4] = option5CB.Checked;
            project.Saved = false;
        }

        private void option6CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[5] = option6CB.Checked;
            project.Saved = false;
        }

        private void option7CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[6] = option7CB.Checked;
            project.Saved = false;
        }

        private void option8CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[7] = option8CB.Checked;
            project.Saved = false;
        }

        private void option9CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[8] = option9CB.Checked;
            project.Saved = false;
        }

        private void option10CB_CheckedChanged(object sender, System.EventArgs e)
        {
            // option10CB writes index 9; the boxes are numbered from 1 and the flags from 0.
            project.ModelProperties[9] = option10CB.Checked;
            project.Saved = false;
        }

        private void option11CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[10] = option11CB.Checked;
            project.Saved = false;
        }

        private void option12CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[11] = option12CB.Checked;
            project.Saved = false;
        }

        private void option13CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[12] = option13CB.Checked;
            project.Saved = false;
        }

        private void option14CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[13] = option14CB.Checked;
            project.Saved = false;
        }

        private void option15CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[14] = option15CB.Checked;
            project.Saved = false;
        }

        private void option16CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[15] = option16CB.Checked;
            project.Saved = false;
        }

        private void option17CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[16] = option17CB.Checked;
            project.Saved = false;
        }

        private void option18CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[17] = option18CB.Checked;
            project.Saved = false;
        }

        private void option19CB_CheckedChanged(object sender, System.EventArgs e)
        {
            project.ModelProperties[18] = option19CB.Checked;
            project.Saved = false;
        }

        private void option20CB_CheckedChanged(object sender, System.EventArgs e)
        {
            // option20CB writes index 19, the highest flag this form touches, so ModelProperties
            // must hold at least twenty entries.
            project.ModelProperties[19] = option20CB.Checked;
            project.Saved = false;
        }

        #endregion

        #region Initialization routines

        /// <summary>
        /// Copies the twenty model flags into the check boxes. ModelProperties index n-1 maps to
        /// optionnCB, the same mapping the CheckedChanged handlers use. Checking a box here also
        /// raises CheckedChanged, which writes the same value back and sets Saved to false, so
        /// the project's Saved is put back afterwards.
        /// </summary>
        private void InitializeConfiguration()
        {
            // Snapshot taken before any box is set, because each assignment below can run a
            // handler that sets Saved to false.
            bool saved = project.Saved;
            // ModelProperties
            option1CB.Checked = project.ModelProperties[0];
            option2CB.Checked = project.ModelProperties[1];
            option3CB.Checked = project.ModelProperties[2];
            option4CB.Checked = project.ModelProperties[3];
            option5CB.Checked = project.ModelProperties[4];
            option6CB.Checked = project.ModelProperties[5];
            option7CB.Checked = project.ModelProperties[6];
            option8CB.Checked = project.ModelProperties[7];
            option9CB.Checked = project.ModelProperties[8];
            option10CB.Checked = project.ModelProperties[9];
            option11CB.Checked = project.ModelProperties[10];
            option12CB.Checked = project.ModelProperties[11];
            option13CB.Checked = project.ModelProperties[12];
            option14CB.Checked = project.ModelProperties[13];
            option15CB.Checked = project.ModelProperties[14];
            option16CB.Checked = project.ModelProperties[15];
            option17CB.Checked = project.ModelProperties[16];
            option18CB.Checked = project.ModelProperties[17];
            option19CB.Checked = project.ModelProperties[18];
            option20CB.Checked = project.ModelProperties[19];
            // Has to come after all twenty assignments; moving it earlier would leave the project
            // marked unsaved just from opening the dialog.
            project.Saved = saved;

            //
            // If there are some items in the model disable the changes
            //
            if (project.ItemCount > 0)
            {
                // This lock is decided once, when the form is built. The text boxes are made
                // read-only rather than disabled, and the list boxes stay enabled, so rows can
                // still be browsed and their names still appear in the boxes.
                option1CB.Enabled = false;
                option2CB.Enabled = false;
                option3CB.Enabled = false;
                option4CB.Enabled = false;
                option5CB.Enabled = false;
                option6CB.Enabled = false;
                option7CB.Enabled = false;
                option8CB.Enabled = false;
                option9CB.Enabled = false;
                option10CB.Enabled = false;
                option11CB.Enabled = false;
                option12CB.Enabled = false;
                option13CB.Enabled = false;
                option14CB.Enabled = false;
                option15CB.Enabled = false;
                option16CB.Enabled = false;
                option17CB.Enabled = false;
                option18CB.Enabled = false;
                option19CB.Enabled = false;
                option20CB.Enabled = false;
                addDescrItemBN.Enabled = false;
                addStepBN.Enabled = false;
                changeDescrItemBN.Enabled = false;
                changeStepBN.Enabled = false;
                removeDescrItemBN.Enabled = false;
                removeStepBN.Enabled = false;
                specialStepTB.ReadOnly = true;
                descriptionItemTB.ReadOnly = true;
            }

            // SpecialSteps
            descriptionItemsLB.DataSource = project.DescriptionItems;
            // Bound after the lock is applied. The change and remove handlers depend on this
            // binding, because they treat each row as the bound entry object and its index as the
            // collection index.
            specialStepsLB.DataSource = project.SpecialSteps;
        }

        /// <summary>
        /// Creates a button for each custom style that exists in the table. Indexes with no style
        /// are skipped, so the panel order follows the index order and not the order in which
        /// styles were added.
        /// </summary>
        private void InitializeCustomColors()
        {
            //
            // Create and load the button styles to apply
            //
            for (short styleIndex = project.StyleTable.DefaultStyles; styleIndex <= project.StyleTable.MaximumIndex; styleIndex++)
            {
                // Example: with DefaultStyles 4 and styles at 4, 5 and 7, three buttons are built
                // for indexes 4, 5 and 7, and index 6 is skipped.
                if (project.StyleTable.Contains(styleIndex))
                {
                    // Create the Style button
                    StyleButton button = new StyleButton(project.StyleTable[styleIndex], styleIndex);
                    // Button setup matches addColorBN_Click, so both paths give the same size,
                    // look and handlers.
                    button.FlatStyle = FlatStyle.Flat;
                    button.Size = new Size(300, 30);
                    button.Click += new EventHandler (button_Click);
                    button.MouseDown += new MouseEventHandler(button_MouseDown);
                    customColorsFLP.Controls.Add(button);
                }
            }
        }

        /// <summary>
        /// Every index below DefaultStyles is read without a Contains check, which assumes the
        /// table always holds all default styles. These buttons get no MouseDown handler, so
        /// default styles can be edited but not deleted.
        /// </summary>
        private void InitializeDefaultColors()
        {
            //
            // Create and load the button styles to apply
            //
            for (short styleIndex = 0; styleIndex < project.StyleTable.DefaultStyles; styleIndex++)
            {
                // Create the Style button
                StyleButton button = new StyleButton(project.StyleTable[styleIndex], styleIndex);
                // Same flat style and 300 by 30 size as the custom buttons, so both colour tabs
                // look alike.
                button.FlatStyle = FlatStyle.Flat;
                button.Size = new Size(300, 30);
                button.Click += new EventHandler(button_Click);
                defaultColorsFLP.Controls.Add(button);
            }
        }
  
        /// <summary>
        /// Opens the style editor for the clicked button and, only on OK, refreshes the button's
        /// look and marks the project unsaved; Cancel leaves the project flag untouched.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // Only StyleButtons created in this form are wired to this handler, so the cast finds
            // a StyleButton here.
            StyleButton button = sender as StyleButton;

            // Open the dialog form to edit the style
            DialogResult result;
            // The using block disposes the editor as soon as ShowDialog returns, because a form
            // shown modally is only hidden when it closes, not disposed.
            using (StylesEditorForm stylesEditor = new StylesEditorForm(button.Style))
                result = stylesEditor.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Redraws the button from its style so the new colours show without rebuilding the
                // panel.
                button.UpdateStyle();
                project.Saved = false;
            }
        }

        /// <summary>
        /// Right-click deletes a custom style after a Yes/No prompt. Only custom style buttons get
        /// this handler, so default styles can never be deleted here.
        /// </summary>
        private void button_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right-button presses go on; a left click is handled by button_Click instead.
            if (e.Button != MouseButtons.Right) return;

            StyleButton button = sender as StyleButton;
            // Answering No leaves both the table and the panel as they were.
            DialogResult result =   MessageBox.Show("Delete style?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // The style is removed from the table by the button's own index, not by its position
            // in the panel, so gaps left by earlier deletions do not shift other styles.
            if (result == DialogResult.Yes)
            {
                // remove from the table
                project.StyleTable.Remove(button.Index);
                // remove from the control
                customColorsFLP.Controls.Remove(button);
                // The freed index becomes free again, and the next addColorBN_Click reuses it if
                // it is the lowest free slot.
                project.Saved = false;
            }
        }
        #endregion

	}
}
