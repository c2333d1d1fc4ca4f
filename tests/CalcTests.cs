/*
 * Tests the calculator wrappers against the Host class, which sets engine variables, creates
 * native contexts and results, and raises the callbacks that the managed wrappers pass on to their
 * delegates. Each test starts the host in its constructor. It wraps native pointers through Wrap
 * and then reads the results back through the wrappers or through Host accessors. The engine and
 * its global-variable bag are fetched again and again through CalcEngine.GetEngine() and share one
 * enumeration cursor. For that reason the tests look for their own variable names and never count
 * the whole collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.AcCalc;
using Autodesk.AutoCAD.Runtime;
using StandIn;
using Xunit;

namespace AcMgdInternal.Tests
{
    public class CalcTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test method, so this starts the host before each
        /// test.
        /// </summary>
        public CalcTests()
        {
            Host.Start();
        }

        /// <summary>
        /// The false flag leaves the native context with the host instead of the wrapper.
        /// </summary>
        private static CalcContext Wrap(IntPtr context)
            => (CalcContext)DisposableWrapper.Create(typeof(CalcContext), context, false);

        /// <summary>
        /// foreach does not rewind the bag. It resumes from the engine's single cursor, so callers
        /// Reset first, and the cursor stays at the end when this returns.
        /// </summary>
        private static List<string> Names(CalcGlobalVariableBag bag)
        {
            List<string> names = new List<string>();
            foreach (GlobalVariable variable in bag)
                names.Add(variable.Name);
            return names;
        }

        [Fact]
        public void HostCalculatorTalksToTheEngineThroughTheBridge()
        {
            List<GlobalVariableEventArgs> changes = new List<GlobalVariableEventArgs>();
            // The event is a delegate property set with =, so this replaces any earlier handler
            // instead of adding one.
            CalcEngine.GetEngine().GlobalVariableServices.GlobalVariableModifiedEvent = e => changes.Add(e);
            CalcGlobalVariableBag bag = CalcEngine.GetEngine().GlobalVariableCollection;
            // Setting one name twice raises two events. Only the first is flagged as a new
            // variable, and the second carries the real value 3.5 in R.
            Host.SetCalcVariable("bridgeWidth", 2);
            Host.SetCalcVariable("bridgeWidth", 3.5);
            Assert.Equal(new[] { "bridgeWidth", "bridgeWidth" }, changes.ConvertAll(e => e.VariableName));
            Assert.Equal(new[] { true, false }, changes.ConvertAll(e => e.IsNewVariable));
            Assert.Equal(3.5, changes[1].VariableValue.R);
            // Reset is required because the shared cursor may already be at the end from an
            // earlier enumeration.
            bag.Reset();
            Assert.Contains("bridgeWidth", Names(bag));

            // The argument is the native angle-unit value that the context starts with, as the
            // angle-unit test shows.
            IntPtr native = Host.NewCalcContext(3);
            CalcContext context = Wrap(native);
            List<string> seen = new List<string>();
            context.HostServices.WriteStringEvent = e => seen.Add("write " + e.IOString);
            // The prolog reads ResultString ("25.4"), while the epilog reads DWGResultString (1")
            // of the same result.
            context.HostServices.FuncPrologEvent = e => seen.Add("prolog " + e.FuncName + " " + e.Result.ResultString);
            context.HostServices.FuncEpilogEvent = e => seen.Add("epilog " + e.FuncName + " " + e.Result.DWGResultString);
            IntPtr result = Host.NewCalcResult(25.4, "25.4", "1\"");
            Host.CalcWriteString(native, "hello");
            Host.RunInteractiveFunction(native, "pick", result);
            // ShowCalculator calls this creator with its status, current text and applyable flag,
            // and returns the pointer of the CalcResult it gets back. QuickCalcState is 1 while
            // the creator runs and 0 once ShowCalculator returns.
            CalcDialogCreator.SetCreatorFunc((status, current, applyable) =>
            {
                seen.Add(status + " " + current + " " + applyable + " " + Host.QuickCalcState);
                return (CalcResult)DisposableWrapper.Create(typeof(CalcResult), result, false);
            });
            Assert.Equal(result, Host.ShowCalculator(native, "Ready", "12", true));
            Assert.Equal(new[] { "write hello", "prolog pick 25.4", "epilog pick 1\"", "Ready 12 True 1" }, seen);
            Assert.Equal(0, Host.QuickCalcState);
        }

        [Fact]
        public void AngleUnitsMapByNameWithNoneForAnyOtherNativeValue()
        {
            // A native value of 2 reads as Grad, Surveyor writes 4, None writes -1, and an
            // unmapped native 9 reads back as None.
            CalcContext context = Wrap(Host.NewCalcContext(2));
            Assert.Equal(AngleUnitsEnum.Grad, context.AngleUnits);
            context.AngleUnits = AngleUnitsEnum.Surveyor;
            Assert.Equal(4, Host.CalcContextAngleUnits(context.UnmanagedObject));
            context.AngleUnits = AngleUnitsEnum.None;
            Assert.Equal(-1, Host.CalcContextAngleUnits(context.UnmanagedObject));
            Assert.Equal(AngleUnitsEnum.None, Wrap(Host.NewCalcContext(9)).AngleUnits);
        }

        [Fact]
        public void EngineHasOneVariableCursorThatOnlyResetRewinds()
        {
            Host.SetCalcVariable("cursorA", 1);
            Host.SetCalcVariable("cursorB", 2);
            CalcGlobalVariableBag bag = CalcEngine.GetEngine().GlobalVariableCollection;
            // The two variables set one after the other appear once each and next to each other in
            // the enumeration.
            bag.Reset();
            List<string> names = Names(bag);
            Assert.Single(names.FindAll(name => name == "cursorA"));
            Assert.Equal(names.IndexOf("cursorA") + 1, names.IndexOf("cursorB"));
            // A freshly fetched bag shares the cursor that Names left at the end, so MoveNext
            // fails until Reset rewinds it.
            bag = CalcEngine.GetEngine().GlobalVariableCollection;
            Assert.False(bag.MoveNext());
            bag.Reset();
            Assert.True(bag.MoveNext());
            Assert.Equal(names[0], ((GlobalVariable)bag.Current).Name);
        }

        [Fact]
        public void ValuesCompareTypeVectorAndRealAndPrintPointsBracketed()
        {
            // A vector value prints its point in brackets, and a real value prints R.
            CalcValueType point = new CalcValueType { Type = ValueTypeEnum.VectorType, V = new XYZPoint(1, 2.5, 0), R = 7 };
            Assert.Equal("[1,2.5,0]", point.ToString(CultureInfo.InvariantCulture));
            CalcValueType real = point;
            real.Type = ValueTypeEnum.RealType;
            Assert.Equal("7", real.ToString(CultureInfo.InvariantCulture));
            // point and real differ only in Type, and that alone makes them unequal.
            Assert.True(point != real);

            CalcValueType otherUnit = point;
            otherUnit.DistanceUnit = 12;
            // DistanceUnit is not part of equality, so changing it to 12 leaves the values equal.
            Assert.True(point == otherUnit);
            CalcValueType otherPoint = real;
            otherPoint.V = new XYZPoint(1, 2.5, -1);
            // Both values are of real type, yet differing only in V still makes them unequal, so V
            // is compared whatever the Type is.
            Assert.True(real != otherPoint);
            // Point components compare with IEEE rules: 0 equals -0.0, and a point holding NaN
            // does not equal itself.
            Assert.True(new XYZPoint(0, 0, 0) == new XYZPoint(-0.0, 0, 0));
            XYZPoint nan = new XYZPoint(double.NaN, 0, 0);
            Assert.False(nan.Equals(nan));
        }
    }
}
