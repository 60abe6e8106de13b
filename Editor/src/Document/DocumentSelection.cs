/*
 * Holds an editor selection as start and end row/index positions, passes reads and writes through
 * to an SSelection, and raises ObjectChanged after each write. Between BeginChange and
 * EndChange(false) notifications are held back: ObjectChangedEvent only records the latest
 * arguments, and EndChange raises a single ObjectChanged if anything changed. The ends may be
 * reversed (end before start), so Contains, ContainsRow and GetOrdered work on ordered ends and
 * callers need not swap them. Fixed drawing colours, a dark blue fill and white text, are exposed
 * for the renderer.
 */
using System;
using System.Drawing;

namespace Editor.Document
{
    public sealed class DocumentSelection : ISelection, IChangeHandler
    {
        private Brush backColor;
        /// <summary>
        /// Arguments of the last change recorded while a change block is open; null means nothing
        /// changed, so EndChange raises no event.
        /// </summary>
        private EventArgs changeArgs;
        /// <summary>
        /// True between BeginChange and EndChange; while set, change events are deferred rather
        /// than raised.
        /// </summary>
        private bool objectChanging;
        private SSelection selection;
        private Color textColor;

        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;

        public Brush BackColor
        {
            get { return this.backColor; }
        }

        public bool Changing
        {
            get { return this.objectChanging; }
        }

        public int EndIndex
        {
            get { return this.selection.EndIndex; }
            set
            {
                this.selection.EndIndex = value;
                this.ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        public int EndRow
        {
            get { return this.selection.EndRow; }
            set
            {
                this.selection.EndRow = value;
                this.ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        public bool MultiIndex
        {
            get { return this.selection.MultiIndex; }
        }

        public bool MultiRow
        {
            get { return this.selection.MultiRow; }
        }

        /// <summary>
        /// Rows are compared first and indexes only within one row, e.g. start (2,5) end (2,1) is
        /// reversed, while start (1,9) end (3,0) is not.
        /// </summary>
        public bool Reversed
        {
            get
            {
                if (this.selection.StartRow == this.selection.EndRow)
                    return this.selection.StartIndex > this.selection.EndIndex;
                else
                    return this.selection.StartRow > this.selection.EndRow;
            }
        }

        public int StartIndex
        {
            get { return this.selection.StartIndex; }
            set
            {
                this.selection.StartIndex = value;
                this.ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        public int StartRow
        {
            get { return this.selection.StartRow; }
            set
            {
                this.selection.StartRow = value;
                this.ObjectChangedEvent(this, EventArgs.Empty);
            }
        }

        public Color TextColor
        {
            get { return this.textColor; }
        }

        public DocumentSelection()
        {
            this.backColor = Brushes.DarkBlue;
            this.changeArgs = null;
            this.objectChanging = false;
            this.selection = new SSelection(0, 0, 0, 0);
            this.textColor = Color.White;
        }

        /// <summary>
        /// changeArgs and objectChanging keep their field defaults, null and false, the same values
        /// the parameterless constructor sets.
        /// </summary>
        public DocumentSelection(int startRow, int startIndex, int endRow, int endIndex)
        {
            this.backColor = Brushes.DarkBlue;
            this.selection = new SSelection(startRow, startIndex, endRow, endIndex);
            this.textColor = Color.White;
        }

        /// <summary>
        /// Nested calls are ignored: only the first call raises ObjectChanging and clears the
        /// recorded arguments, so one EndChange closes the block however many times it was opened.
        /// </summary>
        public void BeginChange()
        {
            if (this.objectChanging == false)
            {
                this.objectChanging = true;
                this.changeArgs = null;

                if (this.ObjectChanging != null)
                    this.ObjectChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Sets all four ends at once and raises one change notification, whereas setting the four
        /// properties one by one raises four.
        /// </summary>
        public void Change(int startRow, int startIndex, int endRow, int endIndex)
        {
            this.selection.Change(startRow, startIndex, endRow, endIndex);
            this.ObjectChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Tests against the ordered ends, so a selection made backwards holds the same positions.
        /// Bounds are inclusive.
        /// </summary>
        public bool Contains(int row, int index)
        {
            // Index tests use the ordered ends. Example: selection (3,4)-(1,2) orders to
            // (1,2)-(3,4); row 1 index 2 is inside, row 3 index 5 is not, and any index on row 2
            // is inside.
            SSelection ordered = this.selection.GetOrdered();
            if (this.ContainsRow(row))
            {
                if (ordered.StartRow == ordered.EndRow)
                    return ordered.StartIndex <= index && index <= ordered.EndIndex;
                else if (row == ordered.StartRow)
                    return ordered.StartIndex <= index;
                else if (row == ordered.EndRow)
                    return ordered.EndIndex >= index;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The row range is inclusive at both ends, whichever end comes first.
        /// </summary>
        public bool ContainsRow(int row)
        {
            if (Math.Min(this.selection.StartRow, this.selection.EndRow) <= row && row <= Math.Max(this.selection.StartRow, this.selection.EndRow))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Acts only inside an open block; discardEvent true drops the deferred change, so
        /// listeners never hear of it.
        /// </summary>
        public void EndChange(bool discardEvent)
        {
            if (this.objectChanging == true)
            {
                this.objectChanging = false;
                if (discardEvent == false && changeArgs != null)
                    this.ObjectChangedEvent(this, changeArgs);
            }
        }

        /// <summary>
        /// Returns the ends as set, possibly reversed; GetOrdered returns them with start before
        /// end.
        /// </summary>
        public SSelection GetCurrent()
        {
            return this.selection;
        }

        public SSelection GetOrdered()
        {
            return this.selection.GetOrdered();
        }

        /// <summary>
        /// Empty when no handler is attached.
        /// </summary>
        public Delegate[] GetReferences()
        {
            return this.ObjectChanged == null ? new Delegate[0] : this.ObjectChanged.GetInvocationList();
        }

        /// <summary>
        /// Every setter goes through here, so inside a change block many edits collapse into one
        /// event at EndChange.
        /// </summary>
        private void ObjectChangedEvent(object sender, EventArgs eventArgs)
        {
            if (this.objectChanging == true)
            {
                this.changeArgs = eventArgs;
            }
            else
            {
                if (this.ObjectChanged != null)
                    this.ObjectChanged(sender, eventArgs);
            }
        }
    }
}
