/*
 * Built-in style indexes as short values 0 to 9, the same key type that IStyleTable and
 * IText.ChangeStyle use.
 */
namespace Editor.Text
{
        public enum EDefaultStyles : short
        {
                Normal = 0,
                Definition,
                Actor,
                Url,
                Section,
                FlowName,
                FlowNumbering,
                FlowLink,
                StepNumbering,
                StepLink,
        }
}
