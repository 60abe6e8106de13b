/*
 * Tree view whose image list holds three project icons, keyed as model, use case and actor images
 * at indexes 0 to 2 and loaded from resources; Dispose releases the components container that owns
 * the list.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Editor
{
    public sealed class ProjectTreeView : TreeView
    {
        private System.Windows.Forms.ImageList projectIL;
        private System.ComponentModel.IContainer components;

        public ProjectTreeView()
        {
            this.InitializeComponent();
            this.ImageList = this.projectIL;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTreeView));
            this.projectIL = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // projectIL
            // 
            this.projectIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("projectIL.ImageStream")));
            this.projectIL.TransparentColor = System.Drawing.Color.Transparent;
            this.projectIL.Images.SetKeyName(0, "model_project.png");
            this.projectIL.Images.SetKeyName(1, "usecase_project.png");
            this.projectIL.Images.SetKeyName(2, "actor_project.png");
            // 
            // ProjectTreeView
            // 
            this.LineColor = System.Drawing.Color.Black;
            this.ResumeLayout(false);

        }
    }
}
