using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.Collections;

namespace Editor.Document {
    /// <summary>Represents a collection of DocumentRows.</summary>
    public sealed class RowCollection : ISimpleList<IDocumentRow>, IChangeHandler {
        #region Fields
        /// <summary>Holds the arguments of the last event raised by the container.</summary>
        private EventArgs changeArgs;

        /// <summary>True if the object is currently changing, false otherwise.</summary>
        private bool objectChanging;

        /// <summary>A gap buffer that holds the IDocumentRows.</summary>
        private Editor.Collections.GapBuffer<IDocumentRow> rowBuffer;
        #endregion // Fields

        #region Constructors
        /// <summary>Intializes a new instance of the RowCollection class.</summary>
        public RowCollection() {
            this.changeArgs = null;
            this.objectChanging = false;
            this.rowBuffer      = new Editor.Collections.GapBuffer<IDocumentRow>();
        }
        #endregion // Constructors

        #region Properties
        /// <summary>Gets the object's changing state.</summary>
        /// <value>Gets if the object is changing.</value>
        public bool Changing {
            get { return this.objectChanging; }
        }

        /// <summary>Gets the IDocumentRow at the index.</summary>
        /// <param name="index">The index of the row to get.</param>
        /// <value>The index of the row to get.</value>
        public IDocumentRow this[int index] {
            get { return rowBuffer[index]; }
        }

        /// <summary>Gets the number of rows.</summary>
        /// <value>Gets the number of rows. Should be 0 or more.</value>
        public int ItemCount {
            get { return this.rowBuffer.Length; }
        }
        #endregion // Properties

        #region Methods
        /// <summary>Adds a row to the container.</summary>
        /// <param name="item">The row that will be added to the container.</param>
        public void Add(IDocumentRow item) {
            // Add is Insert at the end: the row is hooked and the added event raised.
            Insert(rowBuffer.Length, item);
        }

        /// <summary>Passes the object into a changing state.</summary>
        public void BeginChange() {
            if (!this.objectChanging) {
                this.objectChanging = true;
                this.changeArgs = null;

                if (this.ObjectChanging != null) this.ObjectChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>Removes all of the document rows in the collection.</summary>
        public void Clear() {
            // Get a copy of the rows.
            Queue<IDocumentRow> rows = new Queue<IDocumentRow>();
            // The rows are copied first so the buffer can be emptied before the removal events
            // run.
            for (int i = 0; i < rowBuffer.Length; ++i) rows.Enqueue(rowBuffer[i]);

            // Remove all of the rows.
            this.rowBuffer.SetBuffer(new IDocumentRow[0]);

            // Pass the object into a pending state, unless the caller already did.
            bool changing = this.objectChanging;
            this.BeginChange();

            // Pass the ObjectChanged events and unhook the DocumentRows.
            while (rows.Count > 0) {
                IDocumentRow row = rows.Dequeue();
                row.ObjectChanged -= new EventHandler(OnRowChanged);
                this.RowRemovedEvent(row, EventArgs.Empty);
            }

            // Passes the object to a non-pending state, leaving a caller's change open.
            if (!changing) this.EndChange(false);
        }

        /// <summary>Passes the object into a non-changing state.</summary>
        /// <param name="discardEvent">Determines if the collected event should not be raised.</param>
        public void EndChange(bool discardEvent) {
            if (this.objectChanging) {
                this.objectChanging = false;

                // The pending arguments are raised with this collection as the sender, not the
                // last row.
                if (!discardEvent && changeArgs != null) this.ObjectChangedEvent(this, changeArgs);
            }
        }

        /// <summary>Gets the references of the methods that will be called when the
        /// item changes.</summary>
        /// <value>The references of the methods that will be called when the item changes.</value>
        public System.Delegate[] GetReferences() {
            return this.ObjectChanged == null ? new System.Delegate[0] : this.ObjectChanged.GetInvocationList();
        }

        /// <summary>Gets the index of an item.</summary>
        /// <param name="item">The item to look for its index.</param>
        /// <returns>The index of the item, or -1 if the item can't be found.</returns>
        public int IndexOf(IDocumentRow item) {
            for (int i = 0; i < rowBuffer.Length; ++i) {
                if (Object.ReferenceEquals(rowBuffer[i], item)) return i;
            }

            return -1;
        }

        /// <summary>Gets the index of an item, starting the search at a specific item.</summary>
        /// <param name="item">The item to look for its index.</param>
        /// <param name="startIndex">The index of the item to start the search at.</param>
        /// <returns>The index of the item, or -1 of the item can't be found.</returns>
        public int IndexOf(IDocumentRow item, int startIndex) {
            for (int i = startIndex; i < rowBuffer.Length; ++i) {
                if (Object.ReferenceEquals(rowBuffer[i], item)) return i;
            }

            return -1;
        }

        /// <summary>Inserts a row into the container at a specific index.</summary>
        /// <param name="index">The index the row will be inserted at.</param>
        /// <param name="item">The row that will be inserted into the container.</param>
        public void Insert(int index, IDocumentRow item) {
            rowBuffer.Insert(index, item);
            // The row is hooked after it is placed, so handlers see it already in the buffer.
            item.ObjectChanged += new EventHandler(OnRowChanged);

            this.RowAddedEvent(item, EventArgs.Empty);
        }

        /// <summary>Inserts rows into the container at a specific index.</summary>
        /// <param name="index">The index the rows will be inserted at.</param>
        /// <param name="items">The rows that will be inserted into the container.</param>
        public void InsertRange(int index, IDocumentRow[] items) {
            rowBuffer.Insert(index, items);

            for (int i = 0; i < items.Length; ++i) {
                items[i].ObjectChanged += new EventHandler(OnRowChanged);
                this.RowAddedEvent(items[i], EventArgs.Empty);
            }

            // Each RowAddedEvent already raised ObjectChanged, so this raises it one more time
            // with the collection as the sender.
            this.ObjectChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>Removes a row from the container, if it can be found.</summary>
        /// <param name="item">The item to be removed from the IList.</param>
        /// <returns>True if the item was removed, false if the item can't be found.</returns>
        public bool Remove(IDocumentRow item) {
            int i = IndexOf(item);
            if (i == -1) return false;

            IDocumentRow row = rowBuffer[i];
            // The row is unhooked before the RowRemoved event, so changes made to it by handlers
            // are not forwarded.
            row.ObjectChanged -= new EventHandler(OnRowChanged);
            rowBuffer.Remove(i, 1);

            this.RowRemovedEvent(row, EventArgs.Empty);

            return true;
        }

        /// <summary>Removes a row from the container at a specific index.</summary>
        /// <param name="index">The index of the row to be removed.</param>
        public void RemoveAt(int index) {
            IDocumentRow row = rowBuffer[index];
            row.ObjectChanged -= new EventHandler(OnRowChanged);
            rowBuffer.Remove(index, 1);

            this.RowRemovedEvent(row, EventArgs.Empty);
        }

        /// <summary>Removes a range of rows from the container at a specific index.</summary>
        /// <param name="index">The index to begin the removal of the rows.</param>
        /// <param name="length">The number of rows to be removed.</param>
        public void RemoveRange(int index, int length) {
            // Get a copy of the rows.
            Queue<IDocumentRow> rows = new Queue<IDocumentRow>();
            // Throws when index plus length runs past the end, before anything has been removed.
            for (int i = index; i < (index + length); ++i) rows.Enqueue(rowBuffer[i]);

            // Remove all of the rows.
            rowBuffer.Remove(index, length);

            // Pass the ObjectChanged events and unhook the DocumentRows.
            while (rows.Count > 0) {
                IDocumentRow row = rows.Dequeue();
                row.ObjectChanged -= new EventHandler(OnRowChanged);
                this.RowRemovedEvent(row, EventArgs.Empty);
            }
        }
        #endregion // Methods

        #region Events
        /// <summary>Event that's supposed to fire when the object has changed.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler ObjectChanged;

        /// <summary>Event that's supposed to fire when the state of the object is changing.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler ObjectChanging;

        /// <summary>Event that's supposed to fire when a new row has been added to the container.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler RowAdded;

        /// <summary>Event that's supposed to fire when a row in the container has changed.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler RowChanged;

        /// <summary>Event that's supposed to fire when a row has been removed from the container.</summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler RowRemoved;
        #endregion // Events

        #region Event Handlers
        /// <summary>Raises the ObjectChanged event of the container.</summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="eventArgs">The arguments with the event.</param>
        private void ObjectChangedEvent(object sender, EventArgs eventArgs){
            // If the object is currently changing, put the events into a pending state.
            if (this.objectChanging) {
                // Only the latest arguments are kept; earlier pending ones are overwritten.
                this.changeArgs = eventArgs;

                return;
            }

            if (this.ObjectChanged != null) this.ObjectChanged(sender, eventArgs);
        }

        /// <summary>Notifies that a row changed in the container.</summary>
        /// <param name="sender">The row that changed in the container.</param>
        /// <param name="eventArgs">The arguments associated with the when the row changed.</param>
        private void OnRowChanged(object sender, EventArgs eventArgs) {
            // Raises the RowChanged event, then the ObjectChanged event.
            if (this.RowChanged != null) this.RowChanged(sender, eventArgs);

            // RowChanged always fires immediately, even while changing; only ObjectChanged is held
            // back.
            this.ObjectChangedEvent(sender, eventArgs);
        }

        /// <summary>Raises the RowAdded Event.</summary>
        /// <param name="sender">The event caller that raised the RowAdded event.</param>
        /// <param name="eventArgs">The events associated with the RowAdded event.</param>
        /// <remarks>In addition to raising the RowAdded event, this method also raises
        /// the ObjectChanged event.</remarks>
        private void RowAddedEvent(object sender, System.EventArgs eventArgs) {
            if (this.RowAdded != null) this.RowAdded(sender, eventArgs);

            this.ObjectChangedEvent(sender, eventArgs);
        }

        /// <summary>Raises the RowRemoved Event.</summary>
        /// <param name="sender">The event caller that raised the RowRemoved event.</param>
        /// <param name="eventArgs">The events associated with the RowRemoved event.</param>
        /// <remarks>In addition to raising the RowRemoved event, this method also raises
        /// the ObjectChanged event.</remarks>
        private void RowRemovedEvent(object sender, System.EventArgs eventArgs) {
            if (this.RowRemoved != null) this.RowRemoved(sender, eventArgs);

            this.ObjectChangedEvent(sender, eventArgs);
        }
        #endregion // Event Handlers
    }
}
