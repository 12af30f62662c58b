using System;
using System.Collections.Generic;

namespace Report
{
    /// <summary>
    /// One floor's sign-off sheet, holding the rows of the openings on that floor.
    /// </summary>
    public class SheetThreeData
    {
        public string sFloorItem { get; set; }
        public string sProjectName { get; set; }
        public List<CResult> Results { get; } = new List<CResult>();
    }
}
