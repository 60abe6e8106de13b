/*
 * Holds the segments of one laid-out line and the largest ascent, descent and height among their
 * styles, which set the shared baseline and selection band for drawing. Add and Insert only raise
 * these maxima and Clear resets them. Replacing a segment with a differently styled one rescans
 * all segments, since the maxima may need to fall. Three Draw overloads choose, segment by
 * segment, between plain, fully selected and partly selected drawing.
 */
using System;
using System.Collections.Generic;

using Editor.Text;

namespace Editor.View
{
	/// <summary>
	/// Represents a line of segments within a logical row.
	/// </summary>
	public sealed class ViewLine : IViewLine
	{
		// fields:
		private int ascent;
		private int descent;
		private int height;
		private List<ISegment> segments;
		private IViewRow viewRow;

		// constructors:
		public ViewLine(IViewRow viewRow)
		{
			this.ascent   = 0;
			this.descent  = 0;
			this.height   = 0;
			this.segments = new List<ISegment>();
			this.viewRow  = viewRow;
		}

		// properties:
		public ISegment this[int index]
		{
			get { return segments[index]; }
			set
			{
				// Equal styles leave the metrics valid, so the rescan in Update is skipped.
				if (segments[index].Style.Equals(value.Style))
					segments[index] = value;
				else
				{
					segments[index] = value;
					Update();
				}
			}
		}
		
		public int Height
		{
			get
			{
				//If there are no segments in the line, then
				//return the height of the default style for the line
				if (height == 0)
					return viewRow.View.StyleTable[(short)EDefaultStyles.Normal].GetHeight(viewRow.View);
				return height;
			}
		}
		
		public int ItemCount
		{
			get { return segments.Count; }
		}

		public IViewRow ViewRow
		{
			get { return viewRow; }
		}
		
		// methods:
		public void Add(ISegment item)
		{
			segments.Add(item);
			ascent = Math.Max(ascent, item.Style.GetAscent(viewRow.View));
			descent = Math.Max(descent, item.Style.GetDescent(viewRow.View));
			height = Math.Max(height, item.Style.GetHeight(viewRow.View));
		}

		public void Clear()
		{
			segments.Clear();
			ascent = 0;
			descent = 0;
			height = 0;
		}

		public void Draw(int offset, bool selected)
		{
			// Segments draw at the baseline, offset plus the tallest ascent, so mixed font sizes
			// share one baseline.
			int coordinate = offset + ascent;
			
            for (int x = 0; x < segments.Count; x++)
                segments[x].Draw(coordinate, selected, ascent, descent);
		}

		public void Draw(int offset, int selectionStart)
		{
			int coordinate = offset + ascent;
			for (int x = 0; x < segments.Count; x++)
			{
				// Selection runs from selectionStart to the line's end: earlier segments draw
				// plain, the one holding selectionStart is selected from there to its EndIndex,
				// and later ones fully.
				if (segments[x].EndIndex < selectionStart)
					segments[x].Draw(coordinate, false, ascent, descent);
				else if (segments[x].StartIndex <= selectionStart)
					segments[x].Draw(coordinate, selectionStart, 
						segments[x].EndIndex, ascent, descent);
				else
					segments[x].Draw(coordinate, true, ascent, descent);
			}
		}

		public void Draw(int offset, int selectionStart, int selectionEnd)
		{
			int coordinate = offset + ascent;
			int start = 0, end = 0, x = 0;
			for (; x < segments.Count; x++)
			{
				// Each segment's range is clipped to the selection: for a segment 10 to 19 and a
				// selection 15 to 30, start 15 and end 19 give a partial draw, while a
				// NumberSegment, whose indexes are both -1, gets end -1 below any non-negative
				// start and draws plain.
				start = Math.Max(segments[x].StartIndex, selectionStart);
				end = Math.Min(segments[x].EndIndex, selectionEnd);
				
				if (start > end)
					segments[x].Draw(coordinate, false, ascent, descent);
				else
				{
					if (start == segments[x].StartIndex && end == segments[x].EndIndex)
						segments[x].Draw(coordinate, true, ascent, descent);
					else
						segments[x].Draw(coordinate, start, end, ascent, descent);
				}
			}
		}

		public void Insert(int index, ISegment item)
		{
			segments.Insert(index, item);			
			ascent = Math.Max(ascent, item.Style.GetAscent(viewRow.View));
			descent = Math.Max(descent, item.Style.GetDescent(viewRow.View));
			height = Math.Max(height, item.Style.GetHeight(viewRow.View));
		}
		
		// internals:
		private void Update()
		{
			ascent = 0;
			descent = 0;
			height = 0;
			for (int x = 0; x < segments.Count; x++)
			{
				ascent  = Math.Max(ascent, segments[x].Style.GetAscent(viewRow.View));
				descent = Math.Max(descent, segments[x].Style.GetDescent(viewRow.View));
				height  = Math.Max(height, segments[x].Style.GetHeight(viewRow.View));
			}
		}
	}
}
