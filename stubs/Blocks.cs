// Stand-in for the host's dynamic-block objects: the native lookup actions, lookup column
// descriptors, pointer arrays and parameter property records that the host hands to the library,
// and the host's request for the lookup table dialog of a lookup action (Module1.InvokeLookupDialog).
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace StandIn
{
    public static unsafe partial class Host
    {
        /// <summary>A native lookup action with an empty table.</summary>
        public static IntPtr NewLookupAction() => new IntPtr(NewObject<AcDbBlockLookupAction>("AcDbBlockLookupAction"));

        /// <summary>Gives the action's lookup table a new size, as the block editor does.</summary>
        public static void SetLookupTable(IntPtr action, int inputColumns, int outputColumns, int rows)
        {
            AcDbBlockLookupAction* a = (AcDbBlockLookupAction*)action;
            a->inputColumns = inputColumns;
            a->outputColumns = outputColumns;
            a->rows = rows;
        }

        public static IntPtr NewLookupColumnDesc() => new IntPtr(NewObject<AcDbLookupColumnDesc>("AcDbLookupColumnDesc"));

        /// <summary>A native pointer array (AcDbVoidPtrArray) of length empty slots.</summary>
        public static IntPtr NewPointerArray(int length)
        {
            AcArray* array = NewObject<AcArray>("AcDbVoidPtrArray");
            array->items = Alloc((ulong)(length * sizeof(void*))).ToPointer();
            array->physicalLength = array->logicalLength = length;
            return new IntPtr(array);
        }

        /// <summary>
        /// A native array of block-parameter property records: name, connection, description and
        /// the value set (doubles, ints, shorts, strings, double[3] points, null).
        /// </summary>
        public static IntPtr NewPropertyDescriptors(params (string Name, string Connection, string Description, object[] Values)[] records)
        {
            AcDbBlkParamPropDescArray* array = NewObject<AcDbBlkParamPropDescArray>("AcDbBlkParamPropDescArray");
            AcDbBlkParamPropertyDescriptor* items = (AcDbBlkParamPropertyDescriptor*)Alloc((ulong)(records.Length * sizeof(AcDbBlkParamPropertyDescriptor)));
            for (int i = 0; i < records.Length; i++)
            {
                items[i].propertyName = NewString(records[i].Name);
                items[i].connectionName = NewString(records[i].Connection);
                items[i].description = NewString(records[i].Description);
                AcDbEvalVariant* values = (AcDbEvalVariant*)Alloc((ulong)(records[i].Values.Length * sizeof(AcDbEvalVariant)));
                for (int j = 0; j < records[i].Values.Length; j++)
                    SetEvalVariant(values + j, records[i].Values[j]);
                items[i].valueSet.items = values;
                items[i].valueSet.physicalLength = items[i].valueSet.logicalLength = records[i].Values.Length;
            }
            array->records.items = items;
            array->records.physicalLength = array->records.logicalLength = records.Length;
            return new IntPtr(array);
        }

        private static void SetEvalVariant(AcDbEvalVariant* v, object value)
        {
            switch (value)
            {
                case double d: v->type = AcDbEvalVariant.Type.Double; v->doubleValue = d; break;
                case int n: v->type = AcDbEvalVariant.Type.Int; v->intValue = n; break;
                case short s: v->type = AcDbEvalVariant.Type.Short; v->shortValue = s; break;
                case string text: v->type = AcDbEvalVariant.Type.String; v->stringValue = NewString(text); break;
                case double[] p: v->type = AcDbEvalVariant.Type.Point; v->x = p[0]; v->y = p[1]; v->z = p[2]; break;
            }
        }

        /// <summary>
        /// The block editor asks for the lookup table dialog of the lookup action with this id;
        /// returns the library's answer.
        /// </summary>
        public static bool RaiseInvokeLookupDialog(ObjectId lookupActionId)
        {
            AcDbObjectId id = new AcDbObjectId { stub = lookupActionId.OldIdPtr.ToInt64() };
            return Module1.InvokeLookupDialog(&id);
        }
    }
}
