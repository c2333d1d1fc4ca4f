// Plays the host application's part: starts the stand-in host, then uses three of the library's
// jobs as a module inside the host would, and prints what it got.
using System;
using Autodesk.AutoCAD.AcCalc;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Internal.Reactors;
using StandIn;

internal static class Program
{
    private static void Main()
    {
        Host.Start();

        // A host flag set and read back through Utils.
        Utils.SetHideWarningDialogs(4u, true);
        Console.WriteLine("warning dialog 4 hidden: " + Utils.GetHideWarningDialogs(4u));

        // A workspace restore seen through CuiEventManager.
        CuiEventManager.Instance().WorkspaceRestore += (sender, e) => Console.WriteLine("workspace restored: " + e.Name + " (" + e.Id + ")");
        Host.RaiseWorkspaceRestore("Drafting", "WS_1");

        // The calculator engine's global variables.
        Host.SetCalcVariable("width", 12.5);
        Host.SetCalcVariable("height", 4.0);
        CalcGlobalVariableBag variables = CalcEngine.GetEngine().GlobalVariableCollection;
        variables.Reset();
        foreach (GlobalVariable variable in variables)
            Console.WriteLine("calculator variable: " + variable.Name);
    }
}
