/*
 * Holds one clash as plain string fields for the two clashing elements, A and B, alongside the
 * shared position, state, floor and picture path; nothing here checks or converts a value.
 */
using System;
using System.Collections.Generic;

namespace Report
{
    /// <summary>
    /// One clash's row in the clash report.
    /// </summary>
    public class ClashResult
    {
        public string Position { get; set; }
        public string ElemA { get; set; }
        public string ElemB { get; set; }
        public string SolveState { get; set; }
        public string Remark { get; set; }
        public string Picture { get; set; }
        /// <summary>
        /// Heights stay as text, so a range such as 3.0~3.5 fits as it is.
        /// </summary>
        public string HeightA { get; set; }
        public string HeightB { get; set; }
        public string ZhuangyeA { get; set; }
        public string ZhuangyeB { get; set; }
        public string XiaoLeiA { get; set; }
        public string XiaoLeiB { get; set; }
        public string SysCodeA { get; set; }
        public string SysCodeB { get; set; }
        public string Floor { get; set; }
        public string ResultName { get; set; }
    }
}
