/*
 * Edits an IStyle. The constructor lists installed font families, copies the style's name, flags,
 * size and colours into the controls and selects its font. Confirm validates the input and only
 * then writes every field back to the same style object, which Style returns. Cancel closes
 * without touching the style.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Editor.Text;

namespace UseCaseTool.Forms
{
    public partial class StylesEditorForm : Form
    {
        public IStyle Style { get { return style; } }
        private IStyle style;

        public StylesEditorForm(IStyle style)
        {
            InitializeComponent();
            this.style = style;

            // Get Installed Fonts and add them to the list box
            InstalledFontCollection fontCollection = new InstalledFontCollection();
            FontFamily[] installedFonts = fontCollection.Families;
            for (int n = 0; n < installedFonts.Length; n++)
                installedFontsLB.Items.Add(installedFonts[n].Name);
            // Only the family names are kept, so the collection can be released here.
            fontCollection.Dispose();

            nameTB.Text = style.Name;
            boldCHB.Checked = style.Bold;
            italicCHB.Checked = style.Italic;
            strikeoutCHB.Checked = style.Strikeout;
            underlineCHB.Checked = style.Underline;
            fontSizeTB.Text = style.Size.ToString();
            backColorBN.BackColor = style.BackColor;
            textColorBN.BackColor = style.TextColor;

            // Selects the first entry whose name equals the style's family name exactly. If none
            // does, nothing is selected, and confirm refuses until a font is picked.
            for (int n = 0; n < installedFontsLB.Items.Count; n++)
            {
                String font = installedFontsLB.Items[n].ToString();
                if (string.Equals(font, style.FontFamily.Name))
                {
                    installedFontsLB.SelectedIndex = n;
                    return;
                }
            }
        }

        /// <summary>
        /// The button's back colour holds the chosen colour until confirm copies it to the style;
        /// a cancelled colour dialog leaves it as it was.
        /// </summary>
        private void textColorBN_Click(object sender, EventArgs e)
        {
            if (textCD.ShowDialog() == DialogResult.OK)
                textColorBN.BackColor = textCD.Color;
        }

        private void backColorBN_Click(object sender, EventArgs e)
        {
            if (backgroundCD.ShowDialog() == DialogResult.OK)
                backColorBN.BackColor = backgroundCD.Color;
        }

        /// <summary>
        /// Each check returns before any assignment, so a rejected confirm leaves the style
        /// unchanged and the dialog open.
        /// </summary>
        private void confirmBN_Click(object sender, EventArgs e)
        {
            if (nameTB.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Style name cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (installedFontsLB.SelectedIndex < 0)
            {
                MessageBox.Show("No font selected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (fontSizeTB.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Font size cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            float size = 0;
            // TryParse uses the current culture, so whether "12.5" or "12,5" parses depends on the
            // system settings.
            if (!float.TryParse(fontSizeTB.Text.Trim(), out size))
            {
                MessageBox.Show("Invalid font size", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            style.Name = nameTB.Text.Trim();
            style.FontFamily = new FontFamily(installedFontsLB.Items[installedFontsLB.SelectedIndex].ToString());
            style.Bold = boldCHB.Checked;
            style.Italic = italicCHB.Checked;
            style.Strikeout = strikeoutCHB.Checked;
            style.Underline = underlineCHB.Checked;
            style.Size = size;
            // The colours come from the buttons' back colours, which hold either the style's
            // starting colours or the last colour picked.
            style.BackColor = backColorBN.BackColor;
            style.TextColor = textColorBN.BackColor;

            DialogResult = DialogResult.OK;
        }

        private void fontSizesLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fontSizesLB.SelectedIndex < 0)
                return;
            // Picking a preset size only fills the text box, which stays editable, and confirm
            // parses whatever text it then holds.
            fontSizeTB.Text = fontSizesLB.SelectedItem.ToString();
        }
    }
}
