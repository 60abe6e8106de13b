/*
 * Section kinds passed to FindSection; their byte values run from 0 to 4 in declaration order.
 */
using System;

namespace Editor.Document.UseCase
{
        public enum ESectionType : byte
        {
                Actors,
                AlternativeFlow,
                Attribute,
                MainFlow,
                SubFlow
        }
}
