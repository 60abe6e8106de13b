using System;

namespace Editor.Numbering
{
        /// <summary>
        /// Implemented by objects that carry a numbering. It exposes the current and longest number
        /// strings, the INumbering itself, a short style code, and flags for equal number indent
        /// and level changes, plus an event for numbering changes.
        /// </summary>
        public interface INumbered
        {
                #region Properties
                string CurrentNumber
                {
                        get;
                }

                bool EqualNumberIndent
                {
                        get;
                }

                bool LevelChanging
                {
                        get;
                }

                string LongestNumber
                {
                        get;
                }

                INumbering Numbering
                {
                        get;
                }

                short NumberingStyle
                {
                        get;
                }
                #endregion

                #region Events
                event EventHandler NumberingChanged;
                #endregion
        }
}
