/*
 * Holds one report row's hole data as settable strings and builds three column texts from it: a
 * file URI for the picture, a multi-line labelled description of the hole, and a fixed reply
 * heading.
 */
using System;
using System.Collections.Generic;

namespace Report
{
    public class CResult
    {
        public string sBaseItem { get; set; }
        public string sBaseNumber { get; set; }
        public string sSubNumber { get; set; }
        public string sHoleMold { get; set; }
        public string sHoleSize { get; set; }
        public string sHoleHeight { get; set; }
        public string sAxisPostion { get; set; }
        public string sCompName { get; set; }
        public string sProcType { get; set; }
        public string sRemark { get; set; }
        public string sFloorItem { get; set; }        
        public string sReportName { get; set; }
        public string sPicture { get; set; }
        public string Column1
        {
            get
            {
                return "file://" + sPicture;
            }
        }
        public string Column2
        {
            get
            {
                string sConten = string.Empty;
                sConten = sConten + "洞口类型：" + sHoleMold + "\r\n";
                sConten = sConten + "洞口尺寸：" + sHoleSize;
                // A size of "-" ends the line with no height; otherwise the height follows in
                // parentheses, with "mm" unless it is "-", e.g. size "200x300", height "1200"
                // gives "200x300（1200mm）".
                sConten += sHoleSize != "-" ? sHoleHeight != "-" ? "（" + sHoleHeight + "mm）\r\n" : "（" + sHoleHeight + "）\r\n" : "\r\n";
                sConten = sConten + "轴网：" + sAxisPostion + "\r\n";
                // Keeps only the text before the first "洞口数："; if that marker is absent, IndexOf
                // returns -1 and Remove throws ArgumentOutOfRangeException.
                sConten = sConten + "主构件："+ sBaseItem.Remove(sBaseItem.IndexOf("洞口数：")) + "\r\n";
                sConten = sConten + "次构件：" + sCompName + "\r\n";
                sConten = sConten + "类型：" + sProcType + "\r\n";
                sConten = sConten + "备注：" + sRemark + "\r\n";                            
                return sConten;                
            }
        }
        public string Column3
        {
            get
            {                
                return "设计院回复意见：";
            }
        }
    }
}
