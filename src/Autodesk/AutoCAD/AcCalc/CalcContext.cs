/*
 * Wraps a native calculator context so managed code can read and set its angle units and reach its
 * host services. The constructor resolves the host-services wrapper once from the native pointer.
 * Every later call goes through GetImpObj, which reinterprets the wrapper's stored pointer as the
 * native context type. Angle units are translated case by case between the managed AngleUnitsEnum
 * and the native angle_units enum, in both directions.
 */
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc
{
  [Wrapper("AcCalcContext")]
  public class CalcContext : DisposableWrapper
  {
    internal unsafe AcCalcContext* GetImpObj
    (
      /* Signature can not be changed */
    )
    {
      unsafe
      {
        unsafe
        {
          return (AcCalcContext*)(this.UnmanagedObject.ToPointer());
        }
      }
    }
    /// <summary>
    /// Runs after the base constructor has stored the pointer that GetImpObj reads, so HostServices
    /// is fixed for the object's lifetime.
    /// </summary>
    internal unsafe CalcContext(System.IntPtr unmanagedPointer, bool autoDelete) : base(unmanagedPointer, autoDelete)
    {
      m_HostServices = CAcCalcHostServicesForManaged.Of(GetImpObj());
    }
    private CalcHostServices m_HostServices;
    private angle_units m_AngleUnits;
    public CalcHostServices HostServices
    {
      get
      {
        return this.m_HostServices;
      }
    }

    public unsafe AngleUnitsEnum
    AngleUnits
    {

      get
      {
        unsafe
        {
          // Any native value outside the five listed units falls through to default and is
          // reported as None.
          AngleUnitsEnum angUnits = AngleUnitsEnum.None;
          switch (CalcExport.__extInvokeGetAngleUnits(GetImpObj()))
          {
            case angle_units.Degree:
              angUnits = AngleUnitsEnum.Degree;
              break;
            case angle_units.DegreeMinSec:
              angUnits = AngleUnitsEnum.DegreeMinSec;
              break;
            case angle_units.Grad:
              angUnits = AngleUnitsEnum.Grad;
              break;
            case angle_units.Radian:
              angUnits = AngleUnitsEnum.Radian;
              break;
            case angle_units.Surveyor:
              angUnits = AngleUnitsEnum.Surveyor;
              break;
            default:
              break;
          }
          return angUnits;
        }
      }
      set
      {
        // Starts as -1 cast to angle_units, and None or any unlisted managed value leaves it
        // there, so that value is passed to native code unchanged.
        angle_units unit = (angle_units)(-1);

        switch (value)
        {
          case AngleUnitsEnum.Degree:
            unit = angle_units.Degree;
            break;
          case AngleUnitsEnum.DegreeMinSec:
            unit = angle_units.DegreeMinSec;
            break;
          case AngleUnitsEnum.Grad:
            unit = angle_units.Grad;
            break;
          case AngleUnitsEnum.Radian:
            unit = angle_units.Radian;
            break;
          case AngleUnitsEnum.Surveyor:
            unit = angle_units.Surveyor;
            break;
        }

        CalcExport.__extInvokeSetAngleUnits(GetImpObj(), unit);
      }
    }

    protected override unsafe void DeleteUnmanagedObject
(
  /* Signature can not be changed */
)
    {
      unsafe
      {
        unsafe
        {
          // Frees the native context through the export table; whether this runs depends on the
          // autoDelete flag given to the base constructor.
          CalcExport.delete(GetImpObj());
        }
      }
    }

  }
}
