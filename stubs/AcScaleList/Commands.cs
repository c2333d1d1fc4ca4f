// Stand-in for the host's scale list module: the two commands that the library invokes by
// reflection, each showing its dialog on the stand-in host.
namespace Autodesk.AutoCAD.ScaleList
{
    public static class Commands
    {
        /// <summary>Shows the dialog that edits the drawing's scale list.</summary>
        public static void ScaleListEditCmd() => StandIn.Host.Dialogs.Add("ScaleListEdit");

        /// <summary>Shows the dialog that edits the annotation scales of the selected objects.</summary>
        public static void ObjectScaleCmd() => StandIn.Host.Dialogs.Add("ObjectScale");
    }
}
