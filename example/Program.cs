using System;
using Report;

// Does the calling program's part: reads the argument string from standard input and prints
// what ReportData made of it. Usage: dotnet run --project example -- MODE < FILE
// MODE is the style number for ResolveResults (3 gives the per-floor sheets) or "clash".
string input = Console.In.ReadToEnd();
if (input.EndsWith("\n"))
{
    input = input.Substring(0, input.Length - (input.EndsWith("\r\n") ? 2 : 1));
}
ReportData data = ReportData.Instance;
if (args[0] == "clash")
{
    data.AnalyseClashArgs(input);
}
else
{
    data.ResolveResults(input, int.Parse(args[0]));
}
Console.WriteLine("Project: " + data.ProjectName);
Console.WriteLine("Export: " + data.ExportFilePath);
if (args[0] == "clash")
{
    foreach (ClashResult c in data.ClashData)
    {
        Console.WriteLine(string.Join(" | ", c.Position, c.ElemA, c.ElemB, c.SolveState, c.Remark, c.Picture,
            c.HeightA, c.HeightB, c.ZhuangyeA, c.ZhuangyeB, c.XiaoLeiA, c.XiaoLeiB, c.SysCodeA, c.SysCodeB,
            c.Floor, c.ResultName));
    }
}
else if (args[0] == "3")
{
    foreach (SheetThreeData sheet in data.listSheetResults)
    {
        Console.WriteLine("Sheet " + sheet.sFloorItem + " (" + sheet.sProjectName + ")");
        foreach (CResult r in sheet.Results)
        {
            Console.Write(r.Column2);
        }
    }
}
else
{
    foreach (CResult r in data.listHoleResults)
    {
        Console.WriteLine(r.Column1);
        Console.Write(r.Column2);
        Console.WriteLine(r.Column3);
    }
}
