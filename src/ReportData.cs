/*
 * Holds one shared copy of parsed report data: hole results, per-floor sign-off sheets and clash
 * results, plus the export path and project name. ResolveResults and AnalyseClashArgs each clear
 * their own list and refill it from one string, where records are split by a marker and fields by
 * tabs, and the final segment carries project-level values. Callers parse first and then read the
 * getters, which hand out the live lists themselves. Both parse methods overwrite projectName and
 * exportFilePath, so the most recent call decides those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Report
{
    /// <summary>
    /// 报告生成工具数据类
    /// </summary>
    public class ReportData
    {
        /// <summary>
        /// Created lazily by Instance under _syncLock and kept for the life of the process.
        /// </summary>
        private static ReportData instance = null;
        private static readonly object _syncLock = new object();
        /// <summary>
        /// 单例
        /// </summary>
        public static ReportData Instance
        {
            get
            {
                // The first check skips the lock once the instance exists, so later reads cost no
                // locking.
                if (instance == null)
                {
                    lock (_syncLock)
                    {
                        // Checked again inside the lock because another thread may have created
                        // the instance while this one waited.
                        if (instance == null)
                        {
                            instance = new ReportData();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        private string projectName;
        public string ProjectName { get { return projectName;} }

        private string exportFilePath;
        public string ExportFilePath { get { return exportFilePath;} }
        /// <summary>
        /// 碰撞结果
        /// </summary>
        private List<ClashResult> clashData;
        /// <summary>
        /// Returns the same list that AnalyseClashArgs clears and refills, so a reference kept by a
        /// caller changes on the next parse.
        /// </summary>
        public List<ClashResult> ClashData
        {
            get
            {
                return clashData;
            }
        }
        /// <summary>
        /// 洞口报告
        /// </summary>
        private List<CResult> HoleResults;
        public List<CResult> listHoleResults {
            get {
                return HoleResults;
            }
        }
        /// <summary>
        /// 完成后生成签认表
        /// </summary>
        private List<SheetThreeData> listSheetDatas;
        public List<SheetThreeData> listSheetResults {
            get
            {
                return listSheetDatas;
            }
        }

        /// <summary>
        /// 解析传入参数
        /// spliter=##
        /// [0]-[n-2] 洞口相关属性
        /// [n-1] 导出路径、工程名称、截图目录
        /// </summary>
        /// <param name="args"></param>
        public void ResolveResults(string args, int nStyle)
        {
            // Style 3 groups records into sheets by floor; every other value fills the flat hole
            // list.
            if (nStyle != 3)
            {
                HoleResults.Clear();
                // RemoveEmptyEntries drops empty segments such as one after a trailing "##"; if
                // nothing remains, ss is empty and reading its last element throws.
                string[] ss = args.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                string data = ss[ss.Length - 1];//读取最后一段数据
                string[] projectData = data.Split(new char[] { '\t' });//末端为工程数据 导出路径、工程名称、截图目录
                // Field order here is path, name, picture prefix; AnalyseClashArgs reads name
                // before path.
                exportFilePath = projectData[0];
                projectName = projectData[1];
                string picturePrefix = projectData[2];
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    // None keeps empty fields so column positions stay fixed; each record needs at
                    // least 13 fields or indexing throws.
                    string[] datas = ss[i].Split(new char[] { '\t' }, StringSplitOptions.None);
                    CResult result = new CResult();
                    result.sBaseItem = datas[0];
                    result.sBaseNumber = datas[1];
                    result.sSubNumber = datas[2];
                    result.sHoleMold = datas[3];
                    result.sHoleSize = datas[4];
                    result.sHoleHeight = datas[5];
                    result.sAxisPostion = datas[6];//洞口中心轴线后台数据需要处理
                    result.sCompName = datas[7];
                    result.sProcType = datas[8];
                    result.sRemark = datas[9];
                    result.sFloorItem = datas[10];
                    result.sReportName = datas[11];
                    // No separator is added, so prefix "C:\pics\" and id "H01" give
                    // "C:\pics\H01.png".
                    result.sPicture = picturePrefix + datas[12] + ".png";
                    HoleResults.Add(result);
                }
            }
            else
            {
                listSheetDatas.Clear();
                string[] ss = args.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                string data = ss[ss.Length - 1];//最后一段为路径、工程名称等信息
                string[] projectData = data.Split(new char[] { '\t' });
                exportFilePath = projectData[0];
                projectName = projectData[1];
                string picturePrefix = projectData[2];
                // Starting at null makes the first record always open a new sheet, since Split
                // never yields null fields.
                string tmpFloor = null;
                for (int i = 0; i < ss.Length - 1; i++)
                {
                    SheetThreeData threeData = new SheetThreeData();
                    string[] datas = ss[i].Split(new char[] { '\t' }, StringSplitOptions.None);
                    // Only consecutive records share a sheet: floors A, A, B, A produce three
                    // sheets holding 2, 1 and 1 results.
                    if (tmpFloor != datas[10])
                    {
                        tmpFloor = datas[10];
                        threeData.sFloorItem = tmpFloor;
                        threeData.sProjectName = projectName;
                        listSheetDatas.Add(threeData);
                    }

                    CResult result = new CResult();
                    result.sBaseItem = datas[0];
                    result.sBaseNumber = datas[1];
                    result.sSubNumber = datas[2];
                    result.sHoleMold = datas[3];
                    result.sHoleSize = datas[4];
                    result.sHoleHeight = datas[5];
                    result.sAxisPostion = datas[6];//洞口中心轴线后台数据需要处理
                    result.sCompName = datas[7];
                    result.sProcType = datas[8];
                    result.sRemark = datas[9];
                    result.sFloorItem = datas[10];
                    // Unlike the hole list, the report name comes from the project name, not from
                    // field 11.
                    result.sReportName = projectName;
                    result.sPicture = picturePrefix + datas[12] + ".png";
                    // The record goes to the newest sheet; the list is never empty here because
                    // the first iteration always adds one.
                    listSheetDatas[listSheetDatas.Count - 1].Results.Add(result);
                }
            }
        }
        /// <summary>
        /// 解析碰撞结果参数
        /// </summary>
        /// <param name="args"></param>
        public void AnalyseClashArgs(string args)
        {
            clashData.Clear();
            // Records are separated by "#NewLine#" and empty segments are dropped, the same way
            // ResolveResults treats "##".
            string[] ss = args.Split(new string[] { "#NewLine#" }, StringSplitOptions.RemoveEmptyEntries);
            string data = ss[ss.Length - 1];//读取最后一段数据
            string[] projectData = data.Split(new char[] { '\t' });//末端为工程数据 工程名称、导出路径、截图目录
            projectName = projectData[0];
            exportFilePath = projectData[1];
            string picturePrefix = projectData[2];
            for (int i = 0; i < ss.Length - 1; i++)
            {
                // Each clash record needs at least 16 tab-separated fields.
                string[] datas = ss[i].Split(new char[] { '\t' }, StringSplitOptions.None);
                ClashResult result = new ClashResult();
                result.Position = datas[0];
                result.ElemA = datas[1];
                result.ElemB = datas[2];
                result.SolveState = datas[3];
                result.Remark = datas[4];    
                result.Picture = picturePrefix + datas[5] + ".png";
                // A height range gets an "H=" prefix: "3.0~3.5" becomes "H=3.0~3.5", while "3.0"
                // stays as it is.
                result.HeightA = datas[6].Contains("~") ? "H="+datas[6]: datas[6];
                result.HeightB = datas[7].Contains("~") ? "H=" + datas[7]: datas[7];
                result.ZhuangyeA = datas[8];
                result.ZhuangyeB = datas[9];
                result.XiaoLeiA = datas[10];
                result.XiaoLeiB = datas[11];
                result.SysCodeA = datas[12];
                result.SysCodeB = datas[13];
                result.Floor = datas[14];
                result.ResultName = datas[15];
                clashData.Add(result);
            }
        }
        /// <summary>
        /// Without an access modifier the constructor is private, so only Instance can create the
        /// object; the three lists are created once here and reused by every parse.
        /// </summary>
        ReportData()
        {
            clashData = new List<ClashResult>();
            HoleResults = new List<CResult>();
            listSheetDatas = new List<SheetThreeData>();
        }
    }
}
