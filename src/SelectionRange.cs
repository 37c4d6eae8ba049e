/*
 * Marks a span of the command line by start index and character count. CRender highlights it when
 * Length is nonzero.
 */
using System;
using System.Runtime.CompilerServices;

namespace xrServerManager
{
    public struct SelectionRange
    {
        public Int32 StartIndex;
        public Int32 Length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectionRange(Int32 startIndex, Int32 length)
        {
            StartIndex = startIndex;
            Length = length;
        }
    }
}
