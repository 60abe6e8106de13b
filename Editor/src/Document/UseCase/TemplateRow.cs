/*
 * Keeps a tree of template rows, each with its own text, indents and ordered children held in a
 * gap buffer, and reports changes through events. Inserting or removing children first collects
 * every row of the affected subtrees in pre-order, then updates the buffer and raises RowAdded or
 * RowRemoved once per collected row. Except in Clear, it then renumbers the numbered children from
 * the changed position on. Text and indent changes raise their own event and then ObjectChanged,
 * which BeginChange and EndChange hold back and merge into one. The owning document must be set
 * before children are inserted or removed, since each of these reads its Changing flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Editor.Document.UseCase
{
    /// <summary>
    /// Enumerating a row yields the row itself and then all its descendants, while the indexer,
    /// ItemCount and IndexOf see only direct children.
    /// </summary>
    public abstract class TemplateRow : IDocumentRow, Editor.Collections.ISimpleList<Editor.Document.UseCase.TemplateRow>, IEnumerable<TemplateRow>
    {
        #region fields

        protected UseCaseDocument document;
        protected int leftIndent;
        protected int rightIndent;
        protected Editor.Text.IText text;

        private Editor.Collections.GapBuffer<Editor.Document.UseCase.TemplateRow> children;
        /// <summary>
        /// Holds the last arguments passed to ObjectChangedEvent while a change is open. Null means
        /// nothing changed since BeginChange, and EndChange then raises nothing.
        /// </summary>
        private EventArgs changeArgs;
        /// <summary>
        /// This is a flag, not a count: nested BeginChange calls do nothing, and the first
        /// EndChange closes the change.
        /// </summary>
        private Boolean objectChanging;
        private TemplateRow parent;

        #endregion
        #region events

        public event EventHandler IndentChanged;
        public event EventHandler ObjectChanging;
        public event EventHandler ObjectChanged;
        public event EventHandler RowAdded;
        public event EventHandler RowRemoved;
        public event EventHandler TextChanged;

        #endregion

        public TemplateRow()
        {
            changeArgs = null;
            children = new Editor.Collections.GapBuffer<Editor.Document.UseCase.TemplateRow>();
            document = null;
            leftIndent = 0;
            objectChanging = false;
            parent = null;
            rightIndent = 0;
            text = new Editor.Text.GlyphText();
            text.ObjectChanged += new EventHandler(OnTextChanged);
        }

        /// <summary>
        /// Only records the parent. The row is not added to that parent's children, and it gets no
        /// document until it is inserted through Insert or InsertRange.
        /// </summary>
        public TemplateRow(TemplateRow parent)
        {
            changeArgs = null;
            children = new Editor.Collections.GapBuffer<Editor.Document.UseCase.TemplateRow>();
            document = null;
            leftIndent = 0;
            objectChanging = false;
            this.parent = parent;
            rightIndent = 0;
            text = new Editor.Text.GlyphText();
            text.ObjectChanged += new EventHandler(OnTextChanged);
        }

        #region properties

        public abstract bool Editable { get; }
        public abstract bool Formattable { get; }
        public abstract bool Removable { get; }

        public TemplateRow this[int index]
        {
            get { return children[index]; }
            set { children[index] = value; }
        }

        public bool Changing
        {
            get { return objectChanging; }
        }

        public IDocument Document
        {
            get { return document; }
            // A document that is not a UseCaseDocument is stored as null.
            internal set { document = value as UseCaseDocument; }
        }

        public int ItemCount
        {
            get { return children.Length; }
        }

        public int LeftIndent
        {
            get { return leftIndent; }
            set
            {
                // Assigning the same value raises nothing. A real change raises IndentChanged and
                // then ObjectChanged, and ObjectChanged is held back while a change is open.
                if (leftIndent != value)
                {
                    leftIndent = value;
                    IndentChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        public TemplateRow Parent
        {
            get { return parent; }
            internal set { parent = value; }
        }

        public int RightIndent
        {
            get { return rightIndent; }
            set
            {
                if (rightIndent != value)
                {
                    rightIndent = value;
                    IndentChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The handler is moved to the new text, and TextChanged and ObjectChanged are raised once,
        /// as for an edit of the text. ObjectChanged is held back if a change is open.
        /// </summary>
        public Editor.Text.IText Text
        {
            get { return text; }
            set
            {
                // A new delegate to the same method on the same row compares equal, so this
                // removes the handler added earlier and the old text no longer reports to this
                // row.
                text.ObjectChanged -= new EventHandler(OnTextChanged);
                text = value;
                text.ObjectChanged += new EventHandler(OnTextChanged);
                OnTextChanged(text, EventArgs.Empty);
            }
        }
        #endregion
        #region methods

        public abstract TemplateRow CreateNewRow();

        public void Add(TemplateRow item)
        {
            Insert(children.Length, item);
        }

        public void BeginChange()
        {
            // ObjectChanging is raised only when a change opens. changeArgs is cleared so that
            // only changes made after this call count.
            if (objectChanging == false)
            {
                objectChanging = true;
                changeArgs = null;
                if (ObjectChanging != null)
                    ObjectChanging(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            // Rows are gathered before the buffer is emptied, since GetSubRows reads them by
            // index. Unlike the other removals, Clear does not renumber.
            Queue<TemplateRow> removeRows = GetSubRows(0, children.Length);
            children.SetBuffer(new TemplateRow[0]);
            // When the document reports an open change, the events are raised between the
            // document's own BeginChange and EndChange(false); otherwise they are raised directly.
            // The insert and remove methods below follow the same split.
            if (this.document.Changing == false)
            {
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
            }
            else
            {
                this.document.BeginChange();
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
                this.document.EndChange(false);
            }
        }

        public void EndChange(Boolean discardEvent)
        {
            if (objectChanging == true)
            {
                objectChanging = false;
                // Several ObjectChanged calls during the change, such as a text edit and then an
                // indent change, give one event. It carries the arguments of the last call and
                // this row as sender.
                if (discardEvent == false && changeArgs != null)
                    ObjectChangedEvent(this, changeArgs);
            }
        }

        public Delegate[] GetReferences()
        {
            // Returns the current subscribers of ObjectChanged, or an empty array when there are
            // none.
            return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
        }

        public IEnumerator<TemplateRow> GetEnumerator()
        {
            // The order is pre-order: for a row with children A and B, where A has a child C, the
            // order is this, A, C, B.
            yield return this;
            for (int i = 0; i < children.Length; i++)
            {
                foreach (TemplateRow yRow in children[i])
                    yield return yRow;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(TemplateRow item)
        {
            for (int i = 0; i < children.Length; i++)
            {
                // Matches by reference, so an equal but different row is not found. Returns the
                // first match or -1.
                if (object.ReferenceEquals(children[i], item))
                    return i;
            }
            return -1;
        }

        public int IndexOf(TemplateRow item, int startIndex)
        {
            for (Int32 i = startIndex; i < children.Length; i++)
            {
                if (object.ReferenceEquals(children[i], item))
                    return i;
            }
            return -1;
        }

        public void Insert(int index, TemplateRow item)
        {
            // The row is placed in the buffer and parented before its subtree is collected, so
            // GetSubRows(index, 1) sees exactly the new row and its descendants.
            children.Insert(index, item);
            item.Parent = this;
            Queue<TemplateRow> newRows = GetSubRows(index, 1);
            if (this.document.Changing == false)
            {
                while (newRows.Count > 0)
                {
                    TemplateRow row = newRows.Dequeue();
                    // Every row in the inserted subtree, including grandchildren, gets this
                    // document; only the inserted row gets this row as its Parent.
                    row.Document = document;
                    RowAddedEvent(row, EventArgs.Empty);
                }
                // Renumbering starts at the inserted position, so earlier rows keep their numbers.
                UpdateNumbering(index);
            }
            else
            {
                this.document.BeginChange();
                while (newRows.Count > 0)
                {
                    TemplateRow row = newRows.Dequeue();
                    row.Document = document;
                    RowAddedEvent(row, EventArgs.Empty);
                }
                UpdateNumbering(index);
                this.document.EndChange(false);
            }
        }

        public void InsertRange(int index, TemplateRow[] items)
        {
            // Items go in as one block at index, so GetSubRows covers positions index to index +
            // items.Length - 1.
            this.children.Insert(index, items);
            foreach (TemplateRow item in items)
                item.Parent = this;
            Queue<TemplateRow> newRows = GetSubRows(index, items.Length);
            if (this.document.Changing == false)
            {
                while (newRows.Count > 0)
                {
                    TemplateRow row = newRows.Dequeue();
                    row.Document = document;
                    RowAddedEvent(row, EventArgs.Empty);
                }
                UpdateNumbering(index);
            }
            else
            {
                this.document.BeginChange();
                while (newRows.Count > 0)
                {
                    TemplateRow row = newRows.Dequeue();
                    row.Document = document;
                    RowAddedEvent(row, EventArgs.Empty);
                }
                UpdateNumbering(index);
                this.document.EndChange(false);
            }
        }

        public bool Remove()
        {
            // Needs a parent. Returns false if the parent no longer holds this row by reference.
            return parent.Remove(this);
        }

        public bool Remove(TemplateRow item)
        {
            int index = IndexOf(item);
            if (index == -1)
                return false;
            else
            {
                RemoveAt(index);
                return true;
            }
        }

        public void RemoveAt(int index)
        {
            // The subtree is collected before the buffer removal, because afterwards index points
            // at the next row.
            Queue<TemplateRow> removeRows = GetSubRows(index, 1);
            this.children.Remove(index, 1);
            if (this.document.Changing == false)
            {
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
                // Renumbers from the row that moved into the freed slot. When the last child was
                // removed, the loop in UpdateNumbering does nothing.
                UpdateNumbering(index);
            }
            else
            {
                this.document.BeginChange();
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
                UpdateNumbering(index);
                this.document.EndChange(false);
            }
        }

        public void RemoveRange(int index, int length)
        {
            // Covers children index to index + length - 1. A length of 0 collects and removes
            // nothing but still renumbers from index.
            Queue<TemplateRow> removeRows = GetSubRows(index, length);
            this.children.Remove(index, length);
            if (this.document.Changing == false)
            {
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
                UpdateNumbering(index);
            }
            else
            {
                this.document.BeginChange();
                while (removeRows.Count > 0)
                    RowRemovedEvent(removeRows.Dequeue(), EventArgs.Empty);
                UpdateNumbering(index);
                this.document.EndChange(false);
            }
        }

        protected void ObjectChangedEvent(object sender, EventArgs eventArgs)
        {
            // While a change is open, only the latest arguments are kept and nothing is raised.
            // EndChange later raises them with this row as sender instead of the original sender.
            if (this.objectChanging == true)
                this.changeArgs = eventArgs;
            else
                if (this.ObjectChanged != null)
                this.ObjectChanged(sender, eventArgs);
        }

        private void IndentChangedEvent(object sender, EventArgs eventArgs)
        {
            if (this.IndentChanged != null)
                this.IndentChanged(sender, eventArgs);
            ObjectChangedEvent(sender, eventArgs);
        }

        private Queue<TemplateRow> GetSubRows(int index, int length)
        {
            Queue<TemplateRow> subRows = new Queue<TemplateRow>();
            // Each child's own enumerator adds the child and then its descendants, so the queue
            // holds whole subtrees in pre-order, one after another.
            for (int i = index; i < index + length; i++)
            {
                foreach (TemplateRow xRow in this.children[i])
                    subRows.Enqueue(xRow);
            }
            return subRows;
        }

        private void OnTextChanged(Object sender, EventArgs eventArgs)
        {
            // Raised with the text as sender, before ObjectChanged.
            if (this.TextChanged != null)
                this.TextChanged(sender, eventArgs);
            ObjectChangedEvent(sender, eventArgs);
        }

        private void RowAddedEvent(object sender, EventArgs eventArgs)
        {
            if (this.RowAdded != null)
                this.RowAdded(sender, eventArgs);
        }

        private void RowRemovedEvent(object sender, EventArgs eventArgs)
        {
            if (this.RowRemoved != null)
                this.RowRemoved(sender, eventArgs);
        }

        /// <summary>
        /// Walks the children from index to the end and stops at the first child that is not
        /// INumbered, so rows after that child keep their numbers.
        /// </summary>
        private void UpdateNumbering(Int32 index)
        {
            Editor.Numbering.INumbered prevRow = null;
            Editor.Numbering.INumbered currRow = null;

            // The predecessor is the child just before index. If it is not INumbered, prevRow
            // stays null and the first walked row is reset.
            if (index > 0)
                prevRow = this.children[index - 1] as Editor.Numbering.INumbered;

            for (Int32 i = index; i < this.children.Length; i++)
            {
                currRow = this.children[i] as Editor.Numbering.INumbered;
                if (currRow == null)
                    return;

                // With no numbered predecessor, the row's numbering restarts. Otherwise it takes a
                // copy of the predecessor's numbering at the row's own level, and Increase(1)
                // moves it one step on, so each row follows the one before it.
                if (prevRow == null)
                    currRow.Numbering.Reset();
                else
                {
                    currRow.Numbering.Copy(prevRow.Numbering, currRow.Numbering.Level);
                    currRow.Numbering.Increase(1);
                }

                prevRow = currRow;
                currRow = null;
            }
        }
        #endregion
    }
}
