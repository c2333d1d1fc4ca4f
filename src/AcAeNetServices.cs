/*
 * Holds one process-wide InvokeLookupDialog callback in a static field; setting it replaces the
 * old one, and reading it returns null until something has been set.
 */
using AcMgdInternal;

public class AcAeNetServices
{
  private static InvokeLookupDialog mpInvokeLookupDialogProc = null;

  public static void SetInvokeLookupDialogProc(InvokeLookupDialog pProc) => AcAeNetServices.mpInvokeLookupDialogProc = pProc;

  public static InvokeLookupDialog GetInvokeLookupDialogProc() => AcAeNetServices.mpInvokeLookupDialogProc;
}
