/*
 * Drives the shared ReportData instance through its two parsers and checks what it stores.
 * ResolveResults takes tab-separated hole records joined by ##, ending with a trailer of export
 * path, project name and picture folder. AnalyseClashArgs takes tab-separated clash records joined
 * by #NewLine#, ending with a trailer of project name, export path and folder. Each test builds
 * the string, calls a parser and reads the instance's lists and properties, and repeated calls
 * show that each parse replaces the earlier results.
 */
using System.Linq;
using Report;
using Xunit;

// ReportData is one shared instance, so no two tests may use it at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Report.Tests
{
    public class ReportDataTests
    {
        /// <summary>
        /// Thirteen fields: base item, then size fifth, height sixth, floor eleventh, report name
        /// twelfth and picture name last.
        /// </summary>
        private static string Hole(string baseItem, string size, string height, string floor, string picture)
        {
            return string.Join("\t", baseItem, "B1", "S1", "矩形", size, height, "1-A", "管道", "预留", "无", floor, "报告", picture);
        }

        private static readonly string HoleTrailer = string.Join("\t", "out.docx", "工程", @"shots\");

        [Fact]
        public void OpeningsReportMakesOneRowPerRecord()
        {
            string args = Hole("梁KL1洞口数：2", "300x200", "2800", "F1", "A1") + "##" + Hole("墙Q2洞口数：1", "100", "3000", "F2", "A2") + "##" + HoleTrailer;

            ReportData.Instance.ResolveResults(args, 1);

            Assert.Equal("out.docx", ReportData.Instance.ExportFilePath);
            Assert.Equal("工程", ReportData.Instance.ProjectName);
            Assert.Equal(2, ReportData.Instance.listHoleResults.Count);
            CResult first = ReportData.Instance.listHoleResults[0];
            Assert.Equal("报告", first.sReportName);
            Assert.Equal(@"file://shots\A1.png", first.Column1);
            // The text before 洞口数 becomes the 主构件 line, and the height follows the size in
            // full-width brackets with mm.
            Assert.Equal("洞口类型：矩形\r\n洞口尺寸：300x200（2800mm）\r\n轴网：1-A\r\n主构件：梁KL1\r\n次构件：管道\r\n类型：预留\r\n备注：无\r\n", first.Column2);
            Assert.Equal("设计院回复意见：", first.Column3);
            Assert.Equal(@"file://shots\A2.png", ReportData.Instance.listHoleResults[1].Column1);
        }

        /// <summary>
        /// A dash size drops the height altogether, but a dash height is still bracketed, without
        /// mm.
        /// </summary>
        [Theory]
        [InlineData("-", "2800", "洞口尺寸：-\r\n")]
        [InlineData("300x200", "-", "洞口尺寸：300x200（-）\r\n")]
        public void SizeLineFollowsSizeAndHeightDashes(string size, string height, string line)
        {
            CResult result = new CResult { sBaseItem = "梁洞口数：1", sHoleSize = size, sHoleHeight = height };

            Assert.Contains("\r\n" + line + "轴网：", result.Column2);
        }

        [Fact]
        public void BlankSegmentsFromRepeatedOrTrailingSeparatorsAreDropped()
        {
            // Four # leave an empty segment between records and the closing ## leaves one after
            // the trailer; both are skipped, so the trailer is still read.
            string args = Hole("梁洞口数：1", "1", "1", "F1", "A1") + "####" + Hole("梁洞口数：1", "1", "1", "F1", "A2") + "##" + HoleTrailer + "##";

            ReportData.Instance.ResolveResults(args, 1);

            Assert.Equal(new[] { @"shots\A1.png", @"shots\A2.png" }, ReportData.Instance.listHoleResults.Select(r => r.sPicture));
            Assert.Equal("工程", ReportData.Instance.ProjectName);
        }

        [Fact]
        public void SheetsOpenOnePerFloorRunAndReplaceEarlierSheets()
        {
            // This call leaves an F9 sheet that the next call must discard.
            ReportData.Instance.ResolveResults(Hole("梁洞口数：1", "1", "1", "F9", "X") + "##" + HoleTrailer, 3);
            string args = Hole("梁洞口数：1", "1", "1", "F1", "A1") + "##" + Hole("梁洞口数：1", "1", "1", "F1", "A2") + "##"
                + Hole("梁洞口数：1", "1", "1", "F2", "A3") + "##" + HoleTrailer;

            // With 3, consecutive records on one floor share a sheet, so A1 and A2 form F1 and A3
            // opens F2.
            ReportData.Instance.ResolveResults(args, 3);

            var sheets = ReportData.Instance.listSheetResults;
            Assert.Equal(new[] { "F1", "F2" }, sheets.Select(s => s.sFloorItem));
            Assert.Equal(new[] { 2, 1 }, sheets.Select(s => s.Results.Count));
            Assert.All(sheets, s => Assert.Equal("工程", s.sProjectName));
            // Here each result's sReportName is the project name, not the record's 报告 field.
            Assert.All(sheets.SelectMany(s => s.Results), r => Assert.Equal("工程", r.sReportName));
            Assert.Equal(@"shots\A3.png", sheets[1].Results[0].sPicture);

            // An empty floor still opens its own sheet, named with the empty string.
            ReportData.Instance.ResolveResults(Hole("梁洞口数：1", "1", "1", "", "A1") + "##" + Hole("梁洞口数：1", "1", "1", "F2", "A2") + "##" + HoleTrailer, 3);

            Assert.Equal(new[] { "", "F2" }, ReportData.Instance.listSheetResults.Select(s => s.sFloorItem));
        }

        [Fact]
        public void ClashReportReadsRecordsAndReplacesEarlierResults()
        {
            // Sixteen fields in the order of ClashResult's properties.
            string[] a = { "1-A", "梁", "管", "未解决", "无", "P1", "3.0~3.5", "2.8", "结构", "给排水", "梁", "管", "S1", "S2", "F1", "碰撞1" };
            string[] b = { "2-B", "墙", "风管", "已解决", "改", "P2", "3.1", "2.9~3.0", "建筑", "暖通", "墙", "风管", "S3", "S4", "F2", "碰撞2" };
            string trailer = string.Join("\t", "工程", "out.docx", @"shots\");
            // The next call must replace this single clash, giving two results rather than three.
            ReportData.Instance.AnalyseClashArgs(string.Join("\t", a) + "#NewLine#" + trailer);

            ReportData.Instance.AnalyseClashArgs(string.Join("\t", a) + "#NewLine#" + string.Join("\t", b) + "#NewLine#" + trailer);

            Assert.Equal("工程", ReportData.Instance.ProjectName);
            Assert.Equal("out.docx", ReportData.Instance.ExportFilePath);
            var clashes = ReportData.Instance.ClashData;
            Assert.Equal(2, clashes.Count);
            Assert.Equal(@"shots\P1.png", clashes[0].Picture);
            // A height holding ~ gains an H= prefix, so 3.0~3.5 becomes H=3.0~3.5, while 2.8 stays
            // as it is.
            Assert.Equal(("H=3.0~3.5", "2.8"), (clashes[0].HeightA, clashes[0].HeightB));
            Assert.Equal(("3.1", "H=2.9~3.0"), (clashes[1].HeightA, clashes[1].HeightB));
            Assert.Equal(("2-B", "碰撞2"), (clashes[1].Position, clashes[1].ResultName));
        }
    }
}
