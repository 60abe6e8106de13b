/*
 * Windows Forms control that paints a UseCaseView and turns typed keys into document commands.
 * Painting clears the control, sizes the scroll area from the view plus its margins, shifts
 * drawing by the scroll position, and draws the view and then the caret. Typing hides the caret
 * and runs a remove or insert command through the document's ExecuteCommand. It then either asks
 * the view to place the caret again or shows the caret as before. Any ObjectChanged event from the
 * view invalidates the control so the next paint reflects it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Editor.Commands.Document.Text;
using Editor.Document;
using Editor.View;
using Editor.Document.UseCase;

namespace Editor
{
        public class UseCaseEditor : System.Windows.Forms.UserControl
        {
                /// <summary>
                /// View that does layout and drawing; the parameterless constructor leaves it unset
                /// until View is assigned.
                /// </summary>
                private Editor.View.UseCaseView view;

                public Editor.View.UseCaseView View
                {
                        get
                        {
                                return this.view;
                        }
                        set
                        {
                                // Unhooks the old view first so it no longer triggers repaints of
                                // this control.
                                if ( this.view != null )
                                        this.view.ObjectChanged -= new EventHandler( OnViewChanged );
                                this.view = value;
                                this.view.ObjectChanged += new EventHandler( OnViewChanged );
                        }
                }

                private System.ComponentModel.IContainer components = null;

                public UseCaseEditor()
                {
                        // Double buffering with all painting done in WM_PAINT avoids flicker, and
                        // ResizeRedraw repaints on every resize.
                        this.SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
                        this.SetStyle( ControlStyles.ResizeRedraw, true );
                        this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
                        this.SetStyle( ControlStyles.UserPaint, true );
                        this.SetStyle( ControlStyles.CacheText, true );

                        this.AutoScroll = true;

                        InitializeComponent();

                        this.BackColor = SystemColors.Window;
                }

                /// <summary>
                /// Builds and prepares its own view over the document before the designer setup,
                /// and hooks ObjectChanged directly instead of through the View setter. Unlike the
                /// parameterless constructor, it sets the older DoubleBuffer style and does not set
                /// CacheText.
                /// </summary>
                public UseCaseEditor( UseCaseDocument document )
                {
                        this.SetStyle( ControlStyles.DoubleBuffer, true );
                        this.SetStyle( ControlStyles.ResizeRedraw, true );
                        this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
                        this.SetStyle( ControlStyles.UserPaint, true );

                        this.AutoScroll = true;

                        view = new Editor.View.UseCaseView( this, document );
                        view.Prepare();

                        InitializeComponent();

                        this.BackColor = SystemColors.Window;

                        view.ObjectChanged += new EventHandler( OnViewChanged );
                }

                protected override void OnKeyPress( KeyPressEventArgs e )
                {
                        base.OnKeyPress( e );

                        // Control characters other than backspace are ignored; everything else is
                        // typed as a character.
                        if ( Char.IsControl( e.KeyChar ) )
                        {
                                if ( e.KeyChar == '\b' )
                                        this.OnBackSpace();
                        }
                        else
                                this.OnCharacter( e.KeyChar );
                }

                protected override void OnPaint( PaintEventArgs e )
                {
                        base.OnPaint (e);

                        Graphics graphics = e.Graphics;
                        PaintArguments arguments = new PaintArguments( graphics );

                        graphics.Clear( this.BackColor );

                        // Scroll area is the view size plus a margin on each side: a 600 by 400
                        // view with margins of 10 needs 620 by 420.
                        this.AutoScrollMinSize = new Size( this.view.Size.Width + 2 * this.view.Margins, this.view.Size.Height + 2 * this.view.Margins );
                        // AutoScrollPosition is zero or negative, so translating by it moves the
                        // drawing up and left as the user scrolls.
                        graphics.TranslateTransform( this.AutoScrollPosition.X, this.AutoScrollPosition.Y );

                        this.view.Draw( arguments );
                        // The caret is drawn after the view so it sits on top of the text.
                        this.view.Caret.Draw( arguments );
                }

                private void OnBackSpace()
                {
                        bool result;

                        // Edits across several rows are not handled; the key is dropped without
                        // touching the caret.
                        if ( this.view.Document.Selection.MultiRow )
                                return;

                        result = false;
                        this.view.Caret.Hide();

                        // A selection covering several positions is removed as a whole; otherwise
                        // RemoveChar removes one character.
                        if ( this.view.Document.Selection.MultiIndex )
                                result = this.view.Document.ExecuteCommand( new Commands.Document.Text.RemoveText( this.view.Document ) );
                        else
                                result = this.view.Document.ExecuteCommand( new Commands.Document.Text.RemoveChar( this.view.Document ) );

                        // On success the caret is placed anew with Int32.MaxValue as the y
                        // argument; on failure the hidden caret is simply shown again.
                        if ( result )
                                this.view.PlaceCaret( Int32.MaxValue );
                        else
                                this.view.Caret.Show();
                }

                private void OnCharacter( char character )
                {
                        bool result;

                        if ( this.view.Document.Selection.MultiRow )
                                return;

                        result = false;
                        this.view.Caret.Hide();

                        // With a range selected, the typed character replaces it; otherwise it is
                        // inserted at the caret.
                        if ( this.view.Document.Selection.MultiIndex )
                                result = this.view.Document.ExecuteCommand( new StringReplaceText( this.view.Document, character.ToString() ) );
                        else
                                result = this.view.Document.ExecuteCommand( new InsertChar( this.view.Document, character ) );

                        if ( result )
                                this.view.PlaceCaret( Int32.MaxValue );
                        else
                                this.view.Caret.Show();
                }

                private void OnViewChanged( object sender, EventArgs eventArgs )
                {
                        this.Invalidate();
                }

                protected override void Dispose( bool disposing )
                {
                        if( disposing && (components != null) )
                        {
                                components.Dispose();
                        }
                        base.Dispose( disposing );
                }

                #region Component Designer generated code
                /// <summary> 
                /// Required method for Designer support - do not modify 
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        this.components = new System.ComponentModel.Container();
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                }
                #endregion
        }
}
