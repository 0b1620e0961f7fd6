using System;
using WebReportCppSharp;

// Usage: dotnet run --project example -- REQUEST USER_ID REQUEST_TYPE
Console.WriteLine(new WebReports().WebReports_GenericHandler(args[0], int.Parse(args[1]), int.Parse(args[2])));
