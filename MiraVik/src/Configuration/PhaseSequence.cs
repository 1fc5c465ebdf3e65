/*
 * Cycles endlessly through a list of phase names, returning one per call and wrapping to the start
 * after the last; NextInt maps A, B and C to 0, 1 and 2. Pos is the shared cursor, and Reset sets
 * it back to the start.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiraVik.Configuration
{
    public class PhaseSequence
    {
        protected int Pos;

        public PhaseSequence( string seq )
        {
            // Each character becomes its own entry, so "ABC" yields A, B and C.
            SequenceSource = seq.ToCharArray().Select( c => c.ToString() ).ToList();
            Pos = 0;
        }

        public PhaseSequence( IEnumerable<string> seq )
        {
            SequenceSource = seq.ToList();
            Pos = 0;
        }

        public List<string> SequenceSource { get; protected set; }

        public void Reset()
        {
            Pos = 0;
        }

        private int PhaseStringToNum( string phase )
        {
            if( phase == "A" )
                return 0;
            if( phase == "B" )
                return 1;
            if( phase == "C" )
                return 2;

            throw new ArgumentException( "Invalid phase string could not be converted to an integer." );
        }

        public int NextInt()
        {
            // Next advances Pos before the mapping, so an unknown or lowercase name still uses up
            // its position before throwing.
            return PhaseStringToNum( Next() );
        }

        public string Next()
        {
            if( !SequenceSource.Any() )
                throw new InvalidOperationException( "The sequence source was not initialized properly." );

            // Wrapping happens before the read, so "ABC" gives A, B, C, A.
            if( SequenceSource.Count <= Pos )
                Pos = 0;

            return SequenceSource[Pos++];
        }
    }
}
