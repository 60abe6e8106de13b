/*
 * Lays out and paints a use case document in a scrolling WinForms control. It keeps one view row
 * per document row, stacks their heights into vertical offsets and turns mouse input into
 * selection changes on the document. The row map is built at construction and kept in step by the
 * RowAdded and RowRemoved handlers. Prepare assigns offsets and PrepareAll re-lays each row;
 * document and style table changes trigger them before being forwarded as this view's
 * ObjectChanged, under the same BeginChange/EndChange holding scheme as the style table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Editor.Document;
using Editor.Text;

namespace Editor.View
{
	/// <summary>
	/// Provides a view of a use case document.
	/// </summary>
	public sealed class UseCaseView : IView, IChangeHandler
	{
		// fields:
		private const TextFormatFlags textFormatFlags = 
			TextFormatFlags.NoPrefix | TextFormatFlags.PreserveGraphicsClipping |
			TextFormatFlags.PreserveGraphicsTranslateTransform | TextFormatFlags.NoPadding;
		private Caret caret;
		private EventArgs changeArgs;
		/// <summary>
		/// Used for measuring text at any time; drawGraphics is set only while Draw runs.
		/// </summary>
		private Graphics controlGraphics;
		private IDocument document;
		private UseCaseEditor editor;
		private Graphics drawGraphics;
		private int rowLevelIndent;
		private int margins;
		private Size maximumSize;
		private bool mouseDown;
		private bool objectChanging;
		private Size size;
		private IStyleTable styleTable;
		private Dictionary<IDocumentRow, IViewRow> viewRowTable;

		// constructors:
		public UseCaseView(UseCaseEditor editor, UseCaseDocument document)
		{
			this.caret             = new Caret(this, 500, Color.Black);
			this.changeArgs        = null;
			this.controlGraphics   = editor.CreateGraphics();
			this.document          = document;
			this.drawGraphics      = null;
			this.editor            = editor;
			this.rowLevelIndent    = 20;
			this.margins           = 5;
			// An unbounded size is passed to MeasureText so measurements are not limited by a
			// width.
			this.maximumSize       = new Size(int.MaxValue, int.MaxValue);
			this.mouseDown         = false;
			this.objectChanging    = false;
			this.styleTable        = document.Project.StyleTable;
			this.size.Height       = 0;
			this.size.Width        = 450;
			this.viewRowTable      = new Dictionary<IDocumentRow, IViewRow>();
			
			// InitializeRows needs document already assigned; no offsets are assigned here, and
			// Prepare first runs on a document change or a Document assignment.
			InitializeRows();					
			
			editor.MouseDown += new MouseEventHandler(OnMouseDown);
			editor.MouseUp   += new MouseEventHandler(OnMouseUp);
			editor.MouseMove += new MouseEventHandler(OnMouseMove);
								
			document.RowAdded += new EventHandler(OnRowAdded);
			document.RowRemoved += new EventHandler(OnRowRemoved);
			document.ObjectChanged += new EventHandler(OnDocumentChanged);
			document.ObjectChanging += new EventHandler(OnDocumentChanging);

			styleTable.ObjectChanged += new EventHandler(OnStyleTableChanged);
		}

		// properties:
		public IViewRow this[int index]
		{
			// Goes through the document row at index, so the map must hold every current document
			// row or the lookup throws KeyNotFoundException.
			get { return viewRowTable[document[index]]; }
		}

		public Caret Caret
		{
			get { return caret; }
		}

		public bool Changing
		{
			get { return objectChanging; }
		}

		public IDocument Document
		{
			get { return document; }
			set
			{
				// The caret is hidden and the old document's handlers removed before the swap, so
				// events from it no longer reach this view.
				caret.Hide();
				document.RowAdded -= new EventHandler(OnRowAdded);
				document.RowRemoved -= new EventHandler(OnRowRemoved);
				document.ObjectChanged -= new EventHandler(OnDocumentChanged);
				document.ObjectChanging -= new EventHandler(OnDocumentChanging);
				document = value;
				// The rows of the new document replace those of the old one before it is followed.
				viewRowTable.Clear();
				InitializeRows();
				Prepare();
				document.RowAdded += new EventHandler(OnRowAdded);
				document.RowRemoved += new EventHandler(OnRowRemoved);
				document.ObjectChanged += new EventHandler(OnDocumentChanged);
				document.ObjectChanging += new EventHandler(OnDocumentChanging);
				// int.MaxValue is passed on as y to the row's PlaceCaret, the same value used
				// after document changes; only mouse release passes a real position.
				PlaceCaret(int.MaxValue);
			}
		}

		public Graphics Graphics
		{
			get
			{
				if (drawGraphics == null) return controlGraphics;
				return drawGraphics;
			}
		}

		public int RowLevelIndent
		{
			get { return rowLevelIndent; }
			set
			{
				rowLevelIndent = value;
				
				// Recalculate the offsets for all rows.
				PrepareAll();
				
				ObjectChangedEvent(this, EventArgs.Empty);
			}
		}

		public int Margins
		{
			get { return margins; }
			set
			{
				margins = value;
				
				// Recalculate the offsets for all rows.
				PrepareAll();

				ObjectChangedEvent(this, EventArgs.Empty);
			}
		}

		public int RowCount
		{
			get { return document.RowCount; }
		}

		public Size Size
		{
			get { return size; }
			set
			{
				size = value;

				// Recalculate the offsets for all rows.
				PrepareAll();

				ObjectChangedEvent(this, EventArgs.Empty);
			}
		}

		public IStyleTable StyleTable
		{
			get { return styleTable; }
		}

		// events:
        public event EventHandler ObjectChanged;
        public event EventHandler ObjectChanging;
		
		// methods:
		public void BeginChange()
		{
			if (!objectChanging)
			{
				objectChanging = true;
				changeArgs = null;
                if (ObjectChanging != null)
                    ObjectChanging(this, EventArgs.Empty);
			}
		}

		public void Draw(Arguments arguments)
		{
			PaintArguments paintArgs = arguments as PaintArguments;
			// arguments must be a PaintArguments, otherwise paintArgs is null and reading Graphics
			// throws; DrawString uses drawGraphics, which holds these paint graphics only until
			// the loop ends.
			drawGraphics = paintArgs.Graphics;

			for (int x = 0; x < document.RowCount; x++)
			    viewRowTable[document[x]].Draw();
            
			drawGraphics = null;
		}
		
		public void DrawString(string text, Font font, Color textColor, Point point)
		{
            TextRenderer.DrawText(drawGraphics, text, font, point, textColor, textFormatFlags);
		}
		
		public void DrawString(string text, Font font, Color textColor, Color backColor, Point point)
		{
            TextRenderer.DrawText(drawGraphics, text, font, point, textColor, backColor, textFormatFlags);
		}

		public void EndChange(bool discardEvent)
		{
			if (objectChanging)
			{
				objectChanging = false;

				if (!discardEvent && changeArgs != null)
					ObjectChangedEvent(this, changeArgs);
			}
		}

		public Delegate[] GetReferences()
		{
			return ObjectChanged == null ? new Delegate[0] : ObjectChanged.GetInvocationList();
		}

		public int GetSelectionRow(int y)
		{
			// An empty document yields -1, which the mouse handlers turn into a selection at 0,0.
			if (document.RowCount == 0)
				return -1;

			// Any y above the top margin selects the first row.
			if (y < margins)
				return 0;
			else
			{
				IViewRow viewRow = null;

				// Example: margins 5 and row heights 20 and 30 give offsets 5 and 25; y = 30 fails
				// row 0, since 5 + 20 is not above 30, and returns row 1 at 25 + 30 = 55, while y
				// = 100 passes every row and falls through to the last row.
				for (int x = 0; x < document.RowCount; x++)
				{
					viewRow = viewRowTable[document[x]];
					if (viewRow.Offset + viewRow.Height > y)
						return x;
				}
				return (document.RowCount - 1);
			}
		}

		public Size MeasureString(string text, Font font)
		{
            // Uses the control's graphics, so it works outside a paint, and the same flags as
            // DrawString.
            return TextRenderer.MeasureText(controlGraphics, text, font, maximumSize, textFormatFlags);
		}

		public void PlaceCaret(int y)
		{
			if (document.RowCount == 0)
				return;

			// The caret follows the end of the current selection, the point moved by dragging; the
			// third argument is -1 for a reversed selection and 0 otherwise.
			SSelection selection = document.Selection.GetCurrent();
			IViewRow currentRow = viewRowTable[document[selection.EndRow]];
		
			currentRow.PlaceCaret(selection.EndIndex, y,
				document.Selection.Reversed ? -1 : 0);
		}

		public void Prepare()
		{
			// Offsets accumulate from the top margin, so with margins 5 and heights 20 and 30 the
			// rows sit at 5 and 25, and Height becomes 55 - 5 = 50.
			int offsetTotal = margins;
			IViewRow viewRow = null;
			
			for (int x = 0; x < document.RowCount; x++)
			{
				viewRow = viewRowTable[document[x]];
				viewRow.Offset = offsetTotal;
				offsetTotal += viewRow.Height;
			}
			size.Height = offsetTotal - margins;
		}

		public void Redraw()
		{
			editor.Invalidate();
		}
		
		// internals:
		private void InitializeRows()
		{
			IViewRow resultRow = null;

			for (int x = 0; x < document.RowCount; x++)
			{
				resultRow = CreateRow(document[x]);
				viewRowTable.Add(resultRow.DocumentRow, resultRow);
			}
		}

		private void ObjectChangedEvent(object sender, EventArgs eventArgs)
		{
			// While a change is open only the latest arguments are kept, and EndChange raises them
			// once with this view as sender.
			if (objectChanging)
				changeArgs = eventArgs;
			else
			{
                if (ObjectChanged != null)
				    ObjectChanged(sender, eventArgs);
			}
		}
		
		//-----
		//NOTE: Since these methods are handlers for the subscribed events of the document,
		//      'object' cannot be checked.
		//-----
		private void OnDocumentChanged(object sender, EventArgs eventArgs)
		{
			// Prepare runs before PlaceCaret and the forwarded event, so both happen after offsets
			// and Size.Height reflect the changed document.
			Prepare();
			PlaceCaret(int.MaxValue);
			ObjectChangedEvent(sender, eventArgs);
		}

		private void CorrectSelection()
		{
			//Make sure that if there are any rows, that the seletion
			//indexes are within range.  If not, then set it to the 
			//end of the last row.
			if (document.RowCount > 0)
			{	
				bool selectionFlag = document.Selection.StartRow >= document.RowCount ||
				                        document.Selection.EndRow >= document.RowCount;
				if (selectionFlag)
				{
					IDocumentRow lastRow = document[document.RowCount - 1];
					document.Selection.Change(document.RowCount - 1, lastRow.Text.CharacterLength, 
						document.RowCount - 1, lastRow.Text.CharacterLength);
				}
			}
		}

		//-----
		//NOTE: Since these methods are handlers for the subscribed events of the document,
		//      'object' cannot be checked.
		//-----
		private void OnDocumentChanging(object sender, EventArgs eventArgs)
		{
			// The caret is hidden when the document starts changing; OnDocumentChanged places it
			// again afterwards.
			caret.Hide();
		}
		
		private void OnMouseDown(object sender, MouseEventArgs mouseEventArgs)
		{
			mouseDown = true;

			// WinForms reports AutoScrollPosition as negative offsets, so subtracting it turns
			// control coordinates into document coordinates: scrolled down 100 pixels, a click at
			// y = 10 maps to y = 110.
			Point point = mouseEventArgs.Location;
			
			//Account for the scrolling effect.
			point.X = point.X - editor.AutoScrollPosition.X;
			point.Y = point.Y - editor.AutoScrollPosition.Y;	

			caret.Hide();
			
			int row = GetSelectionRow(point.Y);
			if (row == -1)
				document.Selection.Change(0, 0, 0, 0);
			else
			{
				int selectionIndex = this[row].GetSelectionIndex(point.X, point.Y);
				// A press collapses the selection to the clicked point, which becomes the anchor
				// that moving and releasing extend from.
				document.Selection.Change(row, selectionIndex, row, selectionIndex);
			}

			Redraw();
		}

		private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
		{
			// Only while the button is held does the selection grow, keeping its start and moving
			// its end to the pointer.
			if (mouseDown)
			{
				Point point = mouseEventArgs.Location;
			
				//Account for the scrolling effect.
				point.X = point.X - editor.AutoScrollPosition.X;
				point.Y = point.Y - editor.AutoScrollPosition.Y;	

				int row = GetSelectionRow(point.Y);
				if (row == -1)
					document.Selection.Change(0, 0, 0, 0);
				else
				{
					int selectionIndex = this[row].GetSelectionIndex(point.X, point.Y);
					document.Selection.Change(document.Selection.StartRow,
						document.Selection.StartIndex, row, selectionIndex);
				}
			}
			Redraw();
		}

		private void OnMouseUp(object sender, MouseEventArgs mouseEventArgs)
		{
			mouseDown = false;

			Point point = mouseEventArgs.Location;
			
			//Account for the scrolling effect.
			point.X = point.X - editor.AutoScrollPosition.X;
			point.Y = point.Y - editor.AutoScrollPosition.Y;	

			int row = GetSelectionRow(point.Y);
			if (row == -1)
				document.Selection.Change(0, 0, 0, 0);
			else
			{
				int selectionIndex = this[row].GetSelectionIndex(point.X, point.Y);
				document.Selection.Change(document.Selection.StartRow,
					document.Selection.StartIndex, row, selectionIndex);
			}

			// Release is the only caller that passes the real pointer y to PlaceCaret.
			PlaceCaret(point.Y);
			Redraw();
		}
		
		private void OnRowAdded(object sender, EventArgs eventArgs)
		{
			// The document raises RowAdded with the new row as sender; mapping a row twice throws
			// from the dictionary, and neither row handler recomputes offsets.
			IViewRow resultRow = CreateRow(sender as IDocumentRow);
			viewRowTable.Add(resultRow.DocumentRow, resultRow);
		}
		
		private void OnRowRemoved(object sender, EventArgs eventArgs)
		{
			// Removing a row that is not mapped is ignored by Dictionary.Remove.
			viewRowTable.Remove(sender as IDocumentRow);
		}
		
		private void OnStyleTableChanged(object sender, EventArgs eventArgs)
		{
			// Style changes alter row measurements, so every row is re-laid before listeners hear
			// of the change.
			PrepareAll();
			ObjectChangedEvent(sender, eventArgs);
		}
		
		private void PrepareAll()
		{
			IViewRow viewRow = null;

			for (int x = 0; x < document.RowCount; x++)
			{
				viewRow = viewRowTable[document[x]];
				viewRow.Prepare();
			}
		}

		private IViewRow CreateRow(IDocumentRow documentRow)
		{
			return new ViewRow(this, documentRow);
		}
	}
}
