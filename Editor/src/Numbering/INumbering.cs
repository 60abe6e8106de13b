using System;

namespace Editor.Numbering
{
        /// <summary>
        /// Numbering scheme with a settable label and a read-only level that can be cloned,
        /// compared and watched for changes. Besides stepping its value by a short amount, it can
        /// move up or down a level, return the next or previous numbering as an INumbering, copy
        /// another numbering at a given level, and reset.
        /// </summary>
        public interface INumbering
                : ICloneable<INumbering>, IComparable<INumbering>, IChangeHandler
        {
                #region Properties
                string Label
                {
                        get;
                        set;
                }

                int Level
                {
                        get;
                }

                string LongestNumber
                {
                        get;
                }
                #endregion

                #region Methods
                void Copy( INumbering other, int level );
                bool Decrease( short difference );
                bool DecreaseLevel();
                bool Increase( short difference );
                bool IncreaseLevel();
                INumbering NextNumber();
                INumbering PreviousNumber();
                void Reset();
                #endregion
        }
}
