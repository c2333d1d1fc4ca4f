// Stand-in for the host's calculator engine (AcCalEvaluator and its exports): the engine, its
// global variables, contexts and results live in the host's heap. The engine calls back through
// the services that the library handed to it and to its contexts.
using System;
using Autodesk.AutoCAD.AcCalc;

namespace StandIn
{
    public static unsafe partial class Host
    {
        private static AcCalEvaluator* calcEngine;

        internal static AcCalEvaluator* CalcEngine
        {
            get
            {
                if (calcEngine == null)
                {
                    calcEngine = (AcCalEvaluator*)NewObject("AcCalEvaluator", sizeof(AcCalEvaluator));
                    calcEngine->variables = (AcCalGlobalVarCollection*)NewObject("AcCalGlobalVarCollection", sizeof(AcCalGlobalVarCollection));
                    calcEngine->variables->cursor = -1;
                }
                return calcEngine;
            }
        }

        /// <summary>
        /// Defines the engine's global variable name, or changes its value, and tells the engine's
        /// global variable services.
        /// </summary>
        public static void SetCalcVariable(string name, double value)
        {
            AcCalGlobalVarCollection* variables = CalcEngine->variables;
            for (int i = 0; i < variables->count; i++)
            {
                if (new string(variables->items[i]->name.buffer) == name)
                {
                    variables->items[i]->value = value;
                    CalcVariableModified(variables->items[i], false);
                    return;
                }
            }
            AcCalGlobalVar** items = (AcCalGlobalVar**)Alloc((ulong)((variables->count + 1) * sizeof(void*)));
            for (int i = 0; i < variables->count; i++)
                items[i] = variables->items[i];
            if (variables->items != null)
                Free(new IntPtr(variables->items));
            AcCalGlobalVar* variable = (AcCalGlobalVar*)NewObject("AcCalGlobalVar", sizeof(AcCalGlobalVar));
            variable->name.buffer = NewString(name);
            variable->value = value;
            items[variables->count] = variable;
            variables->items = items;
            variables->count++;
            CalcVariableModified(variable, true);
        }

        private static void CalcVariableModified(AcCalGlobalVar* variable, bool isNew)
        {
            CAcCalcGlobalVarServicesForManaged* services = CalcExport.__extInvokeGetGlobalVarServices(CalcEngine);
            if (services != null)
                services->globalVariableModified(variable->name.buffer, variable->value, isNew);
        }

        /// <summary>The engine writes text to the host of a context.</summary>
        public static void CalcWriteString(IntPtr context, string text)
        {
            fixed (char* chars = text)
                CalcExport.__extInvokeGetHostServices((AcCalcContext*)context)->writeString(chars);
        }

        /// <summary>The engine runs the interactive function name in a context, giving result.</summary>
        public static void RunInteractiveFunction(IntPtr context, string name, IntPtr result)
        {
            CAcCalcHostServicesForManaged* services = CalcExport.__extInvokeGetHostServices((AcCalcContext*)context);
            fixed (char* chars = name)
            {
                services->funcProlog(chars, (AcCalResult*)result);
                services->funcEpilog(chars, (AcCalResult*)result);
            }
        }

        /// <summary>
        /// The host shows the calculator through the registered creator function while the
        /// context's host is in the calculator state, and takes the native result it returns.
        /// </summary>
        public static IntPtr ShowCalculator(IntPtr context, string statusRegion, string currentValue, bool applyable)
        {
            CAcCalcHostServicesForManaged* services = CalcExport.__extInvokeGetHostServices((AcCalcContext*)context);
            services->setHostState(true);
            CalcResult result = CalcDialogCreator.GetCreatorFunc()?.Invoke(statusRegion, currentValue, applyable);
            services->setHostState(false);
            return result == null ? IntPtr.Zero : result.UnmanagedObject;
        }

        /// <summary>A calculator context with the given angle units (a native angle_units value).</summary>
        public static IntPtr NewCalcContext(int angleUnits)
        {
            AcCalcContext* context = (AcCalcContext*)NewObject("AcCalcContext", sizeof(AcCalcContext));
            context->angleUnits = (angle_units)angleUnits;
            return new IntPtr(context);
        }

        public static int CalcContextAngleUnits(IntPtr context) => (int)((AcCalcContext*)context)->angleUnits;

        /// <summary>A result of the engine: its value, shown as text and as drawing-unit text.</summary>
        public static IntPtr NewCalcResult(double value, string text, string dwgText)
        {
            AcCalResult* result = (AcCalResult*)NewObject("AcCalResult", sizeof(AcCalResult));
            result->value = value;
            result->text = NewString(text);
            result->dwgText = NewString(dwgText);
            return new IntPtr(result);
        }
    }
}

internal static unsafe class AcCalCalcEngineWrapper
{
	internal static AcCalEvaluator* __managedGetEngine() => StandIn.Host.CalcEngine;
}

internal static unsafe class AcCalGlobalVarUsingManaged
{
	internal static char* __extInvokeGetName(AdString* name) => name->buffer;
}

internal static unsafe class CalcExport
{
	internal static AcCalGlobalVarCollection* __extInvokeGetGlobalVarCollection(AcCalEvaluator* engine) => engine->variables;

	internal static angle_units __extInvokeGetAngleUnits(AcCalcContext* context) => context->angleUnits;

	internal static void __extInvokeSetAngleUnits(AcCalcContext* context, angle_units units) => context->angleUnits = units;

	internal static CAcCalcHostServicesForManaged* __extInvokeGetHostServices(AcCalcContext* context) => (CAcCalcHostServicesForManaged*)context->hostServices;

	internal static void __extInvokeSetHostServices(AcCalcContext* context, CAcCalcHostServicesForManaged* services) => context->hostServices = (long)services;

	internal static CAcCalcGlobalVarServicesForManaged* __extInvokeGetGlobalVarServices(AcCalEvaluator* engine) => (CAcCalcGlobalVarServicesForManaged*)engine->globalVariableServices;

	internal static void __extInvokeSetGlobalVarServices(AcCalEvaluator* engine, CAcCalcGlobalVarServicesForManaged* services) => engine->globalVariableServices = (long)services;

	/// <summary>The variable under the cursor; null before the first MoveNext and past the end.</summary>
	internal static AcCalGlobalVar* __extInvokeGetCurrentVar(AcCalGlobalVarCollection* variables)
		=> variables->cursor >= 0 && variables->cursor < variables->count ? variables->items[variables->cursor] : null;

	internal static bool __extInvokeMoveNext(AcCalGlobalVarCollection* variables)
	{
		if (variables->cursor < variables->count)
			variables->cursor++;
		return variables->cursor < variables->count;
	}

	internal static void __extInvokeReset(AcCalGlobalVarCollection* variables) => variables->cursor = -1;

	internal static void delete(AcCalcContext* context) => Module1.delete(context);
}

internal static unsafe partial class NativeMethods
{
	/// <summary>A heap copy of the result's text, in drawing units unless dwgUnits is false.</summary>
	internal static char* GetResultString(AcCalResult* result, bool dwgUnits = true)
	{
		char* text = dwgUnits ? result->dwgText : result->text;
		return text == null ? null : StandIn.Host.NewString(new string(text));
	}
}
