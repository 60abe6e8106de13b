using System;
using System.Collections.Generic;

using Editor.Commands;
using Editor.Document.UseCase;
using Editor.Project;

namespace Editor.Document
{
    /// <summary>
    /// The document of a use case: a tree of template rows under its sections, listed in pre-order
    /// as the document's rows. Commands, undo and redo go through a CommandManager.
    /// </summary>
    public sealed class UseCaseDocument : IDocument, ICommandManager, IChangeHandler
    {
        private EventArgs changeArgs;
        private CommandManager commandManager;
        private UseCaseModel model;
        private string name;
        private bool objectChanging;
        private RowCollection rows;
        private List<TemplateRow> sections;
        private DocumentSelection selection;

        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;
        public event EventHandler RowAdded;
        public event EventHandler RowChanged;
        public event EventHandler RowRemoved;

        public IDocumentRow this[int index]
        {
            get { return this.rows[index]; }
        }

        public bool Changing
        {
            get { return this.objectChanging; }
        }

        public IUndoableCommand LastCommand
        {
            get { return this.commandManager.LastCommand; }
        }

        public UseCaseModel Model
        {
            get { return this.model; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public UseCaseProject Project
        {
            get { return this.model.ParentItem as UseCaseProject; }
        }

        public IUndoableCommand RedoCommand
        {
            get { return this.commandManager.RedoCommand; }
        }

        public int RowCount
        {
            get { return this.rows.ItemCount; }
        }

        public ISelection Selection
        {
            get { return this.selection; }
        }

        public IUndoableCommand UndoCommand
        {
            get { return this.commandManager.UndoCommand; }
        }

        /// <summary>
        /// Builds the sections of a new use case: Actors with its Actors row, one Attribute section
        /// with an empty Paragraph for each description item of the project, then Main Flow,
        /// Alternative Flows and Subflows.
        /// </summary>
        public UseCaseDocument(string name, UseCaseModel model)
        {
            this.commandManager = new CommandManager();
            this.model = model;
            this.name = name;
            this.rows = new RowCollection();
            this.sections = new List<TemplateRow>();
            this.selection = new DocumentSelection();

            this.rows.RowAdded += new EventHandler(OnCollectionRowAdded);
            this.rows.RowChanged += new EventHandler(OnCollectionRowChanged);
            this.rows.RowRemoved += new EventHandler(OnCollectionRowRemoved);
            this.rows.ObjectChanged += new EventHandler(OnCollectionChanged);

            AddSection("Actors", ESectionType.Actors).Add(new Actors());
            if (this.Project != null)
            {
                foreach (DescriptionItem item in this.Project.DescriptionItems)
                    AddSection(item.Name, ESectionType.Attribute).Add(new Paragraph());
            }
            AddSection("Main Flow", ESectionType.MainFlow);
            AddSection("Alternative Flows", ESectionType.AlternativeFlow);
            AddSection("Subflows", ESectionType.SubFlow);
            RecacheRows();
        }

        public void BeginChange()
        {
            if (!this.objectChanging)
            {
                this.objectChanging = true;
                this.changeArgs = null;

                if (this.ObjectChanging != null)
                    this.ObjectChanging(this, EventArgs.Empty);
            }
        }

        public void EndChange(bool discardEvent)
        {
            if (this.objectChanging)
            {
                this.objectChanging = false;

                if (!discardEvent && this.changeArgs != null)
                    ObjectChangedEvent(this, this.changeArgs);
            }
        }

        public bool ExecuteCommand(ICommand command)
        {
            return this.commandManager.ExecuteCommand(command);
        }

        /// <summary>
        /// Returns the row index of the first section of that type, or -1 if there is none.
        /// </summary>
        public int FindSection(ESectionType sectionType)
        {
            for (int i = 0; i < this.rows.ItemCount; i++)
            {
                DocumentSection section = this.rows[i] as DocumentSection;
                if (section != null && section.Type == sectionType)
                    return i;
            }
            return -1;
        }

        public Delegate[] GetReferences()
        {
            return this.ObjectChanged.GetInvocationList();
        }

        public int IndexOf(IDocumentRow row)
        {
            return this.rows.IndexOf(row);
        }

        /// <summary>
        /// Brings the flat row list up to date with the row tree: rows that left the tree are taken
        /// out and new rows are put in at their pre-order place, one at a time, so every listener
        /// sees each added row before the list changes again.
        /// </summary>
        public void RecacheRows()
        {
            List<TemplateRow> treeRows = new List<TemplateRow>();
            foreach (TemplateRow section in this.sections)
                treeRows.AddRange(section);

            for (int i = this.rows.ItemCount - 1; i >= 0; i--)
            {
                TemplateRow row = this.rows[i] as TemplateRow;
                if (!treeRows.Contains(row))
                {
                    row.RowAdded -= new EventHandler(OnTreeRowAdded);
                    row.RowRemoved -= new EventHandler(OnTreeRowRemoved);
                    this.rows.RemoveAt(i);
                }
            }

            for (int i = 0; i < treeRows.Count; i++)
            {
                if (i < this.rows.ItemCount && ReferenceEquals(this.rows[i], treeRows[i]))
                    continue;
                treeRows[i].RowAdded += new EventHandler(OnTreeRowAdded);
                treeRows[i].RowRemoved += new EventHandler(OnTreeRowRemoved);
                this.rows.Insert(i, treeRows[i]);
            }
        }

        public void Redo()
        {
            this.commandManager.Redo();
        }

        public void Undo()
        {
            this.commandManager.Undo();
        }

        private TemplateRow AddSection(string name, ESectionType sectionType)
        {
            DocumentSection section = new DocumentSection(name, sectionType);
            section.Document = this;
            this.sections.Add(section);
            return section;
        }

        private void ObjectChangedEvent(object sender, EventArgs eventArgs)
        {
            if (this.objectChanging)
                this.changeArgs = eventArgs;
            else if (this.ObjectChanged != null)
                this.ObjectChanged(sender, eventArgs);
        }

        private void OnCollectionChanged(object sender, EventArgs eventArgs)
        {
            ObjectChangedEvent(sender, eventArgs);
        }

        private void OnCollectionRowAdded(object sender, EventArgs eventArgs)
        {
            if (this.RowAdded != null)
                this.RowAdded(sender, eventArgs);
        }

        private void OnCollectionRowChanged(object sender, EventArgs eventArgs)
        {
            if (this.RowChanged != null)
                this.RowChanged(sender, eventArgs);
        }

        private void OnCollectionRowRemoved(object sender, EventArgs eventArgs)
        {
            if (this.RowRemoved != null)
                this.RowRemoved(sender, eventArgs);
        }

        private void OnTreeRowAdded(object sender, EventArgs eventArgs)
        {
            RecacheRows();
        }

        private void OnTreeRowRemoved(object sender, EventArgs eventArgs)
        {
            RecacheRows();
        }
    }
}
