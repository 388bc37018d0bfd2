/*
 * Gives StageProfile items a named collection type that adds nothing to List's behavior.
 */
using System.Collections.Generic;

namespace StageTool
{
    public class StageProfileList : List<StageProfile>
    {

        public StageProfileList()
        {
        }

    } // class-end

}
