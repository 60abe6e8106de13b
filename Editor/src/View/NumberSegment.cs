using System.Drawing;

using Editor.Text;

namespace Editor.View
{
	/// <summary>
	/// Represents a text number in a row segment.
	/// </summary>
	public sealed class NumberSegment : ISegment
	{
		// fields:
		private string number;
		private int indent;
		private IStyle style;
		private IView view;
		private int width;

		// constructors:
		public NumberSegment(IView view, string number, IStyle style, int indent, int width)
		{
			this.number    = number;
			this.indent    = indent;
			this.style     = style;
			this.view      = view;
			this.width     = width;
		}

		// properties:
		public int EndIndex
		{
			get
			{
				//The number segment does not have an index representation.
				return -1;
			}
		}

		public int Length
		{
			get
			{
				return number.Length;
			}
		}

		public int Indent
		{
			get
			{
				return indent;
			}
		}

		public int StartIndex
		{
			get
			{
				//The number segment does not have an index representation.
				return -1;
			}
		}

		public IStyle Style
		{
			get
			{
				return style;
			}
		}

		public int Width
		{
			get
			{
				return width;
			}
		}

		// methods:		
		public void Draw(int offset, bool selected, int selectionAscent, int selectionDescent)
		{
			// The point is the top of the text, found by lifting the baseline by this style's
			// ascent.
			Point point = new Point(indent, offset - style.GetAscent(view));
			view.DrawString(number, style.Font, style.TextColor, style.BackColor, point);
		}
		
		public void Draw(int offset, int selectionStart, int selectionEnd, 
			int selectionAscent, int selectionDescent)
		{
			// Numbers are never drawn as selected, even when the selection spans them.
			Draw(offset, false, selectionAscent, selectionDescent);
		}

		public int GetSelectionIndex(int x)
		{
			//The number segment does not have an index representation.
			return -1;
		}

		public Size Measure(int index, int length)
		{
			if (length == 0)
				return Size.Empty;
			// A zero length returns an empty size without measuring.
			return view.MeasureString(number.Substring(index, length), style.Font);
		}
	}
}
