namespace Autodesk.AutoCAD.Internal
{
    public partial class SetReadOnlySysvar
    {
        /// <summary>
        /// Writes the read-only LAYERMANAGERSTATE variable through the host.
        /// </summary>
        private static void LayerManagerSetState(short state)
        {
            Module1.acedSetReadOnlySysvar("LAYERMANAGERSTATE", state);
        }
    }
}
