using System;

namespace Editor.Collections
{
    // Provides a resizable buffer that has a gap in it.
    public class GapBuffer<T>
    {
        /// <summary>
        /// Stored items plus gap fill the array; logical Length is buffer.Length minus gapLength.
        /// </summary>
        protected T[] buffer;                 // Buffer field is resized as necessary by internal algorithm.
        protected int gapBeginOffset;           // Offset of where the insertion gap begins.
        protected int gapEndOffset;             // Offset of where the insertion ends.
        protected int gapLength;                // Current actual length of gap.
        protected int minGapLength;             // Minimum required length of gap.
        protected int maxGapLength;             // Maximum required length of gap.
        private T[] singleItem;                 // Array field for inserting only one T.

        // Property Length Read-Only.
        // Gets Length of allocated part of the field.
        public int Length
        {
            get { return buffer.Length - gapLength; }
        }

        // Default indexer Read-Write.
        // Gets or sets the value at the specified virtual index (index without gap at end).
        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= this.Length)
                    throw new ArgumentOutOfRangeException("index");
                // Logical indexes at or after the gap start skip over the gap, e.g. gap at 2 with
                // length 8 maps index 2 to slot 10.
                return (index < gapBeginOffset) ? buffer[index] : buffer[index + gapLength];
            }
            set
            {
                if (index < 0 || index >= this.Length)
                    throw new ArgumentOutOfRangeException("index");
                if (index < gapBeginOffset)
                    buffer[index] = value;
                else
                    buffer[index + gapLength] = value;
            }
        }

        // Constructors.

        /// <summary>
        /// Creates a new empty GapBuffer with default parameters.
        /// </summary>
        public GapBuffer()
        {
            this.singleItem = new T[1];
            this.minGapLength = 8;
            this.maxGapLength = 16;
            this.SetBuffer(new T[0]);
        }

        /// <summary>
        /// Creates GapBuffer from an existing T[] array.
        /// </summary>
        /// <param name="array">Array of T's to be copied into field.</param>
        public GapBuffer(T[] array)
        {
            this.singleItem = new T[1];
            this.minGapLength = 8;
            this.maxGapLength = 16;
            this.SetBuffer(array);
        }

        public GapBuffer(T[] array, int minGapLength)
        {
            this.singleItem = new T[1];
            this.minGapLength = minGapLength;
            // Gap grows to at most twice the minimum before the buffer is compacted.
            this.maxGapLength = minGapLength * 2;
            this.SetBuffer(array);
        }

        /// <summary>
        /// Copies a range of T's from a specified begin index and copy length, and returns T[]. 
        /// </summary>
        /// <param name="index">Index to copy from.</param>
        /// <param name="length">Length to copy.</param>
        public T[] GetRange(int index, int length)
        {
            T[] newArray;
            if (index < 0 || index > this.Length)
                throw new ArgumentOutOfRangeException("index");
            if (index < 0 || index + length > this.Length)
                throw new ArgumentOutOfRangeException("length");

            int endOffset = index + length;

            // Range ends before the gap, so it is one contiguous block on the left.
            if (endOffset < gapBeginOffset)		// Copy from the left side of gap, not spanning gap.
            {
                newArray = new T[length];
                Array.Copy(this.buffer, index, newArray, 0, length);
                return newArray;
            }

            // Range starts after the gap, so the physical offset is shifted by gapLength.
            if (index > gapBeginOffset)			// Copy from the right side of gap, not spanning gap.
            {
                newArray = new T[length];
                Array.Copy(this.buffer, index + gapLength, newArray, 0, length);
                return newArray;
            }

            else								// Copy spanning the gap.
            {
                // Size equals length; the part before the gap is copied, then the rest from
                // gapEndOffset.
                newArray = new T[(gapBeginOffset - index) + (endOffset - gapBeginOffset)];
                Array.Copy(this.buffer, index, newArray, 0, gapBeginOffset - index);
                Array.Copy(this.buffer, gapEndOffset, newArray, (gapBeginOffset - index), endOffset - gapBeginOffset);
                return newArray;
            }
        }

        public void Insert(int index, T item)
        {
            // Reuses one shared array; the buffer copies from it, so items are not aliased, but
            // concurrent Inserts would collide.
            this.singleItem[0] = item;
            this.Replace(index, 0, this.singleItem);
        }

        public void Insert(int index, T[] items)
        {
            this.Replace(index, 0, items);
        }

        /// <summary>
        /// Removes a range of T's from the specified index and length.
        /// </summary>
        public void Remove(int index, int length)
        {
            this.Replace(index, length, new T[0]);
        }

        /// <summary>
        /// Core edit: insert, remove and replace all go through here. A null items array counts as
        /// empty.
        /// </summary>
        public void Replace(int index, int length, T[] items)
        {
            if (items == null)
                items = new T[0];

            if (index < 0 || index > Length)
                throw new ArgumentOutOfRangeException("index");
            if (length < 0 || index + length > Length)
                throw new ArgumentOutOfRangeException("length");

            // Moves the gap to index and ensures it can take the net growth; removal passes a
            // negative need, which never forces a resize.
            this.PlaceGap(index, items.Length - length);
            // Widening the gap end swallows the removed items, e.g. length 3 drops three items
            // after index.
            gapEndOffset += length;

            Array.Copy(items, 0, buffer, gapBeginOffset, items.Length);
            this.gapBeginOffset += items.Length;
            this.gapLength = gapEndOffset - gapBeginOffset;

            // Shrinks an oversized gap, e.g. after a large removal, back to minGapLength at the
            // insertion point.
            if (this.gapLength > this.maxGapLength)
                MakeNewBuffer(gapBeginOffset, minGapLength);
        }

        /// <summary>
        /// Sets the contents of the buffer to the specified T[] array.
        /// Resets the gap to its default size.
        /// </summary>
        public void SetBuffer(T[] array)
        {
            if (array == null)
                this.buffer = new T[0];
            else
            {
                this.buffer = new T[array.Length];
                Array.Copy(array, this.buffer, array.Length);
            }

            // Array is copied exactly, so the gap starts empty and the first insert reallocates.
            this.gapLength = this.gapEndOffset = this.gapBeginOffset = 0;
        }

        /// <summary>
        /// Shifts the gap to the new desired location at newGapOffset and resizes the gap if
        /// necessary to meet the minimum required gap length (minRequiredGapLength).
        /// </summary>
        private void PlaceGap(int newGapOffset, int minRequiredGapLength)
        {
            if (gapLength < minRequiredGapLength)
            {
                this.MakeNewBuffer(newGapOffset, minRequiredGapLength);
            }
            else
            {
                // Moving left shifts items from before the gap to its right end, one at a time,
                // keeping the gap length.
                while (newGapOffset < this.gapBeginOffset)
                {
                    this.buffer[--gapEndOffset] = buffer[--gapBeginOffset];
                }

                // Moving right pulls items from after the gap to its left end.
                while (newGapOffset > gapBeginOffset)
                {
                    this.buffer[gapBeginOffset++] = buffer[gapEndOffset++];
                }
            }
        }

        /// <summary>
        /// Creates new buffer, sets the size of the gap to newGapLength, and moves
        /// the gap to the new index newGapOffset.
        /// </summary>
        private void MakeNewBuffer(int newGapOffset, int newGapLength)
        {
            // Never allocates a gap smaller than the minimum, even when less is asked.
            if (newGapLength < this.minGapLength)
                newGapLength = this.minGapLength;

            T[] newArray = new T[this.Length + newGapLength];

            // New gap lies left of the old one: copy the prefix, the items between new and old gap
            // start, then the tail after the old gap.
            if (newGapOffset < gapBeginOffset)
            {
                Array.Copy(buffer, 0, newArray, 0, newGapOffset);
                Array.Copy(buffer, newGapOffset, newArray, newGapOffset + newGapLength, gapBeginOffset - newGapOffset);
                Array.Copy(buffer, gapEndOffset, newArray, newArray.Length - (buffer.Length - gapEndOffset), buffer.Length - gapEndOffset);
            }
            else
            {
                Array.Copy(buffer, 0, newArray, 0, gapBeginOffset);
                Array.Copy(buffer, gapEndOffset, newArray, gapBeginOffset, newGapOffset - gapBeginOffset);

                // ll counts items after the new gap; they are taken from the end of the old
                // buffer.
                int ll = newArray.Length - (newGapOffset + newGapLength);
                Array.Copy(buffer, buffer.Length - ll, newArray, newGapOffset + newGapLength, ll);
            }

            gapBeginOffset = newGapOffset;
            gapEndOffset = newGapOffset + newGapLength;
            this.gapLength = newGapLength;
            this.buffer = newArray;
        }
    }
}
