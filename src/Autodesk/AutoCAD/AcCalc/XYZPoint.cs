/*
 * Defines the value types and event arguments that go with CalcResult: a mutable three-coordinate
 * point, a distance unit, a value that is either a vector or a real number, and arguments that
 * carry I/O text, a function name with its result, or a global variable change. The point and
 * value types compare their fields with ==, and their == and != operators forward to Equals.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.AcCalc {
  public struct XYZPoint {
    private double m_X;
    private double m_Y;
    private double m_Z;

    public XYZPoint(double X, double Y, double Z)
    {
      m_X = X;
      m_Y = Y;
      m_Z = Z;
    }

    public double X {
      set { m_X = value; }
      get { return m_X; }
    }

    public double Y {
      set { m_Y = value; }
      get { return m_Y; }
    }

    public double Z {
      set { m_Z = value; }
      get { return m_Z; }
    }

    public override bool Equals(object obj)
    {
      if (!(obj is XYZPoint))
        return false;

      XYZPoint other = (XYZPoint) obj;
      // Each coordinate is compared with ==. So a point with a NaN coordinate is unequal even to
      // itself, while 0.0 and -0.0 compare equal.
      return m_X == other.m_X && m_Y == other.m_Y && m_Z == other.m_Z;
    }

    public static bool operator !=(XYZPoint a, XYZPoint b)
    {
      return !a.Equals(b);
    }

    public static bool operator ==(XYZPoint a, XYZPoint b)
    {
      return a.Equals(b);
    }

    public override int GetHashCode()
    {
      // Hashed per coordinate, so 0.0 and -0.0, which Equals takes as equal, hash alike.
      return m_X.GetHashCode() ^ m_Y.GetHashCode() ^ m_Z.GetHashCode();
    }
  }

  public struct Unit {
    public double m_Distance;
    public AcCalCompoundUnit.DistanceBaseUnitType m_DistanceUnitType;

    /// <summary>
    /// Sets only the unit type, to the same enum value 1 that the constructor uses, and leaves the
    /// distance unchanged.
    /// </summary>
    internal void init()
    {
      m_DistanceUnitType = (AcCalCompoundUnit.DistanceBaseUnitType) 1;
    }

    public Unit()
    {
      m_Distance = 0;
      m_DistanceUnitType = (AcCalCompoundUnit.DistanceBaseUnitType) 1;
    }
  }

  public struct CalcValueType {
    private ValueTypeEnum m_Type;
    private XYZPoint m_V;
    private double m_R;
    /// <summary>
    /// A CalcValueType made with default or new CalcValueType() gets this field zeroed, not set by
    /// Unit's constructor. So DistanceUnitType reads as 0 unless the unit is set some other way.
    /// </summary>
    private Unit m_Unit;
    public ValueTypeEnum Type {
      get { return m_Type; } 
      set { m_Type = value; }
    }
    public XYZPoint V {
      get { return m_V; } 
      set { m_V = value; }
    }
    public double R {
      get { return m_R; } 
      set { m_R = value; }
    }
    public double DistanceUnit {
      get { return m_Unit.m_Distance; } 
      set { m_Unit.m_Distance = value; }
    }
    /// <summary>
    /// This is read-only here; of the unit fields, only DistanceUnit can be changed through this
    /// struct.
    /// </summary>
    public AcCalCompoundUnit.DistanceBaseUnitType DistanceUnitType {
      get { return m_Unit.m_DistanceUnitType; }
    }

    public override string ToString()
    {
      // Passing null makes String.Format use the current culture, so 1.5 may print as 1,5.
      return ToString(null);
    }

    public string ToString(IFormatProvider provider)
    {
      // A vector value prints its point: V = (1, 2, 3) gives "[1,2,3]". Every other Type prints R
      // alone and ignores V.
      if (m_Type == ValueTypeEnum.VectorType) {
        return String.Format(provider, "[{0},{1},{2}]", m_V.X, m_V.Y, m_V.Z);
      }
      else {
        return String.Format(provider, "{0}", m_R);
      }
    }

    public override bool Equals(object obj)
    {
      if (!(obj is CalcValueType))
        return false;

      CalcValueType other = (CalcValueType) obj;
      // The unit fields are not compared, so two values that differ only in their distance unit
      // are equal.
      return m_Type == other.m_Type && m_V.Equals(other.m_V) && m_R == other.m_R;
    }

    public static bool operator !=(CalcValueType a, CalcValueType b)
    {
      return !a.Equals(b);
    }

    public static bool operator ==(CalcValueType a, CalcValueType b)
    {
      return a.Equals(b);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }

  public class IOStringEventArgs : EventArgs
  {
    private String m_IOString;

    public IOStringEventArgs(String IOString)
    {
      m_IOString = IOString;
    }

    public String IOString
    {
      // The setter lets a handler replace the text that the args carry.
      set { m_IOString = value; }
      get { return m_IOString; }
    }
  }

  public class FuncPrologEpilogEventArgs : EventArgs
  {
    public String FuncName;
    public CalcResult Result;

    public FuncPrologEpilogEventArgs(String FuncName, CalcResult Result)
    {
      this.FuncName = FuncName;
      this.Result = Result;
    }
  }

  public class GlobalVariableEventArgs : EventArgs
  {
    public String VariableName;
    public CalcValueType VariableValue;
    public bool IsNewVariable;

    public GlobalVariableEventArgs(String VariableName, CalcValueType VariableValue, bool IsNewVariable)
    {
      this.VariableName = VariableName;
      this.VariableValue = VariableValue;
      this.IsNewVariable = IsNewVariable;
    }
  }
}
