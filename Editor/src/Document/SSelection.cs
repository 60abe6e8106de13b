namespace Editor.Document
{
    /// <summary>
    /// Selection ends as row and index pairs; the start may lie after the end.
    /// </summary>
    public struct SSelection
    {
        private int startRow;
        private int startIndex;
        private int endRow;
        private int endIndex;

        public int StartRow
        {
            get { return this.startRow; }
            set { this.startRow = value; }
        }

        public int StartIndex
        {
            get { return this.startIndex; }
            set { this.startIndex = value; }
        }

        public int EndRow
        {
            get { return this.endRow; }
            set { this.endRow = value; }
        }

        public int EndIndex
        {
            get { return this.endIndex; }
            set { this.endIndex = value; }
        }

        /// <summary>
        /// True when the ends stand at different indexes, so characters are selected.
        /// </summary>
        public bool MultiIndex
        {
            get { return this.startIndex != this.endIndex; }
        }

        public bool MultiRow
        {
            get { return this.startRow != this.endRow; }
        }

        public SSelection(int startRow, int startIndex, int endRow, int endIndex)
        {
            this.startRow = startRow;
            this.startIndex = startIndex;
            this.endRow = endRow;
            this.endIndex = endIndex;
        }

        public void Change(int startRow, int startIndex, int endRow, int endIndex)
        {
            this.startRow = startRow;
            this.startIndex = startIndex;
            this.endRow = endRow;
            this.endIndex = endIndex;
        }

        /// <summary>
        /// Returns the same ends with the start before the end, by row and then by index.
        /// </summary>
        public SSelection GetOrdered()
        {
            if (this.startRow > this.endRow || (this.startRow == this.endRow && this.startIndex > this.endIndex))
                return new SSelection(this.endRow, this.endIndex, this.startRow, this.startIndex);
            return this;
        }
    }
}
