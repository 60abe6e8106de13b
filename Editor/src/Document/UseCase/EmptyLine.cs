using Editor.Document.UseCase;

namespace Editor.Document.UseCase {
    /// <summary>Represents an empty line.</summary>
    public sealed class EmptyLine : TemplateRow {
        /// <summary>Specifies if the row is editable.</summary>
        /// <value>True if the row is editable, false otherwise.</value>
        public override bool Editable {
            // Text commands check Editable and leave this row unchanged.
            get { return false; }
        }

        /// <summary>Specifies if the row is formattable.</summary>
        /// <value>True if the row is formattable, false otherwise.</value>
        public override bool Formattable {
            get { return false; }
        }

        /// <summary>Specifies if the row's level is changing.</summary>
        /// <value>True if the row's level is changing, false otherwise.</value>
        public bool LevelChanging {
            get { return false; }
        }

        /// <summary>Specifies if the row is removable.</summary>
        /// <value>True if the row is removable, false otherwise.</value>
        public override bool Removable {
            get { return false; }
        }

        /// <summary>Initializes the EmptyLine instance.</summary>
        public EmptyLine() {}

        /// <summary>Creates a new row associated with the row that the newline key
        /// was pressed on.</summary>
        /// <returns>A new row associated with the row that the newline key was
        /// pressed on, or null if the control does not support newlines.</returns>
        public override TemplateRow CreateNewRow() {
            // Pressing newline on an empty line adds no row.
            return null;
        }
    }
}
