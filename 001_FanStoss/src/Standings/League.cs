/*
 * Declares a standings class whose only state is a private list of ClassTableLine entries.
 */
using System.Collections.Generic;

namespace FanStoss.Standings
{
    class League
    {
        private List<ClassTableLine> ClassTable;
    }
}
