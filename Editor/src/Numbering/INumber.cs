using System;

namespace Editor.Numbering
{
        /// <summary>
        /// Ordered number value with two string forms, Current and Longest; Increase and Decrease
        /// take a short step and return a bool.
        /// </summary>
        public interface INumber : IComparable<INumber>
        {
                #region Properties
                string Longest
                {
                        get;
                }

                string Current
                {
                        get;
                }
                #endregion

                #region Methods
                bool Decrease( short difference );
                bool Increase( short difference );
                #endregion
        }
}
