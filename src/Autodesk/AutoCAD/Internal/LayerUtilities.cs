using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using System.Windows.Forms; // To use Control for check whether mouse hit or not
using System.Drawing;       // To use Rectangle
using AcMgdInternal;

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// This class exposes the static methods and properties that support
    /// Layers
    /// </summary>
    public sealed partial class LayerUtilities
    {
        /// <summary>
        /// Private constructor so that no instances of this class can be
        /// created.  ie, All members are static.
        /// </summary>
        private LayerUtilities() { }

        ///<summary>Convert LineWeight enum to value in pixels.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", MessageId="Autodesk.AutoCAD.Internal.LayerUtilities.LineWeightToPixel(Autodesk.AutoCAD.DatabaseServices.LineWeight)")]
        public static int LineWeightToPixel(LineWeight lineWeight)
        {
            // The native result is truncated to int.
            return (int)AcedLayerUtilities.acedConvertLWtoPixel(lineWeight);
        }

        ///<summary>Regens the specified layers</summary>
        public static void RegenLayers (ObjectId[] layers, int regenPending)
        {
            // The third argument, 1, is supplied for the caller by this overload.
            RegenLayers(layers, regenPending, 1);
        }

        /// <summary>
        /// Gets a value indicating whether a regen is pending
        /// </summary>
        public static int RegenPending
        {
            // An int is returned unchanged from the native call, not a bool, so callers must not
            // assume only 0 and 1 occur.
            get { return AcedLayerUtilities.acedRegenPending(); }
        }
        public static bool InvertLayerFilter
        {
            // U1 marshals the bool as a single byte, which matches the native one-byte bool. The
            // same applies to every U1 attribute in this file.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return AcedLayerUtilities.acedGetInvertLayerFilterFlag();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                AcedLayerUtilities.acedSetInvertLayerFilterFlag(value);
            }
        }

        public static bool ApplyLayerFilterToToolbar
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return AcedLayerUtilities.acedGetApplyFilterToToolbarFlag();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                AcedLayerUtilities.acedSetApplyFilterToToolbarFlag(value);
            }
        }

        public static bool UseCurrentLayerFilter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return AcedLayerUtilities.acedGetUseCurrentFilterFlag();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                AcedLayerUtilities.acedSetUseCurrentFilterFlag(value);
            }
        }

        /// <summary>
        /// Displays the Layer State Manager dialog.
        /// </summary>
        public static unsafe void ShowLayerStateManagerDialog()
        {
            AcedLayerUtilities.acedLayerStateManagerDialog(AcedLayerUtilities.adsw_acadMainWnd());
        }

       /// <summary>
        /// Displays the Layer State Save dialog.
        /// </summary>
        public unsafe static void ShowLayerStateSaveDialog()
        {
            AcedLayerUtilities.acedLayerStateSaveDialog(AcedLayerUtilities.adsw_acadMainWnd());
        }
        /**
         * The Layer table used for building the filter tree
         */
        public unsafe static void SetAllLayersUsed(LayerTable layerTable)
        {
            // UnmanagedObject is the native pointer behind the managed wrapper. The table must
            // still be open while the native call runs.
            IntPtr value = layerTable.UnmanagedObject; 
            // Interop.Check turns a failing native status into an exception. SetLayerUsed below
            // passes its status through without this check.
            Interop.Check(
                (int)AcedLayerUtilities.aclySetAllLayersUsed((AcDbLayerTable*)value.ToPointer()));
        }


        /**
         * The LayerTable record to mark as definitely used.
         */
        public unsafe static void SetLayerUsed(LayerTableRecord layerTableRecord)
        {
            IntPtr value = layerTableRecord.UnmanagedObject;
            AcedLayerUtilities.aclySetLayerUsed((AcDbLayerTableRecord*)value.ToPointer());
        }
        
        public unsafe static void FocusMainFrameIfPossible()
        {
            if (CanStealFocusFromForm())
            {
                // Message 7 is sent to the application's main window, and only when
                // CanStealFocusFromForm allows it; with no focused window, or with the mouse over
                // the focused form's client area, nothing is sent.
                AcedLayerUtilities.SendMessageW(AcedLayerUtilities.adsw_acadMainWnd(), 7u, 0ul, 0L);
            }
        }

        public static void SetNotDefaultCommand([MarshalAs(UnmanagedType.U1)]bool bNotDefaultCommand)
        {
            AcedLayerUtilities.acedSetNotDefaultCommand(bNotDefaultCommand);
        }

        public static bool IsMultiDocumentActivationEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (AcedLayerUtilities.IsMultiDocumentActivationEnabled() == 1); }
        }

        /// <summary>
        /// Walks up the parent chain from the focused window to the first Windows Forms Form. It
        /// returns true only when such a Form is found and the mouse is outside its client area. A
        /// native window with no managed Control, or a chain that reaches a top-level control that
        /// is not a Form, gives false, so focus stays where it is.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe static bool CanStealFocusFromForm()
        {
            HWND__* pFocusedWindow;
            pFocusedWindow = AcedLayerUtilities.GetFocus();
            if (pFocusedWindow == null)
            {
                return false;
            }

            Control control;
            IntPtr handle = new System.IntPtr(pFocusedWindow);

            if (handle != IntPtr.Zero)
            {
                do
                {
                    // FromChildHandle also matches child windows of a managed control, so focus
                    // inside a hosted native child still resolves to its managed owner.
                    control = Control.FromChildHandle(handle);
                    if (control == null)
                    {
                        return false;
                    }

                    if (control is Form)
                    {
                        Point mousePos = System.Windows.Forms.Control.MousePosition;
                        // The client rectangle is mapped to screen coordinates because
                        // MousePosition is in screen coordinates. For example, a form whose client
                        // area starts at screen (100, 50) and is 400 by 300 covers screen points
                        // from (100, 50) up to, but not including, (500, 350).
                        Rectangle formScreenBound = ((Form)control).RectangleToScreen(((Form)control).ClientRectangle);

                        // The caret is treated as belonging to the form while the pointer is over
                        // it; focus may be taken only when the pointer is elsewhere.
                        return !formScreenBound.Contains(mousePos); 
                    }

                    // A control with no managed parent ends the walk, and focus is not taken.
                    if (control.Parent == null) // Check the Window Top level
                    {
                        return false;
                    }

                    handle = control.Parent.Handle;
                } while (handle != IntPtr.Zero);

                return false;
        	}

        	return false;
        }
    }

    /// <summary>
    /// This class exposes Object Context related utility methods. 
    /// </summary>
    public class ObjectContexts
    {
        /// <summary>
        /// Create an instance of ObjectContexts.
        /// </summary>
		public ObjectContexts()
		{
		}

    }
}

namespace Autodesk.AutoCAD.PropertyInspector
{
    /// <summary>
    /// This class is wrapper class for OPM 
    /// CCollectableObject class.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("CCollectableObject")]
    public partial class CollectableObject : Autodesk.AutoCAD.Runtime.DisposableWrapper
    {
        internal unsafe CCollectableObject* GetImpObj()
        {
            IntPtr value = base.UnmanagedObject;
            return (CCollectableObject*)(value.ToPointer());
        }
        /// <summary>
        /// When autoDelete is true, the wrapper owns the native object and deletes it when
        /// disposed. When it is false, the native side keeps ownership.
        /// </summary>
        internal CollectableObject(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) :
            base(unmanagedPointer, autoDelete)
        {

        }
    }

    /// <summary>
    /// This class is wrapper class for OPM 
    /// CCollectableCategory.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("CCategoryCollectable")]
    public class CategoryCollectable : CollectableObject
    {

        internal unsafe CCategoryCollectable* GetImpObj()
        {
            IntPtr value = base.UnmanagedObject;
            return (CCategoryCollectable*)(value.ToPointer());
        }

        internal CategoryCollectable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) :
            base(unmanagedPointer, autoDelete)
        {

        }

      	/// <summary>
      	/// The property is write-only here. The value is pushed straight into the native category
      	/// and nothing is cached on the managed side.
      	/// </summary>
      	public override unsafe int Weight 
      	{
        	set
        	{
        		AcPropertyInspectorManaged.CCategoryCollectable_put_Weight(GetImpObj(), value);
        	}        
    	}

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsCollapsed()
        {
            // Any nonzero native result means collapsed.
            return (AcPropertyInspectorManaged.CCategoryCollectable_IsCollapsed(GetImpObj()) == 0 ? false : true);
        }

        public unsafe int ToggleState()
        {
            return AcPropertyInspectorManaged.CCategoryCollectable_ToggleState(GetImpObj());
        }
        	/// <summary>
        /// To remove all of the collectable properties that have been assigned 
        /// to this category.  This method only releases the property vectors and does 
        /// delete the dynamic controls.
        /// </summary>
        /// <param name="deleteProperty">
        ///  Deletes up the property(if the value is true) added to this category.
        /// </param>
    	public unsafe void RemoveDynamicCollectables([MarshalAs(UnmanagedType.U1)] bool deleteProperty)
    	{
        	AcPropertyInspectorManaged.CCategoryCollectable_RemoveDynamicCollectables(GetImpObj(), deleteProperty);
    	}
    	/// <summary>
    	/// This overload keeps the properties (deleteProperty is false) and only releases the
    	/// vectors.
    	/// </summary>
    	public unsafe void RemoveDynamicCollectables()
    	{
        	AcPropertyInspectorManaged.CCategoryCollectable_RemoveDynamicCollectables(GetImpObj(), false);
    	}

    	/// <summary>
    	/// To synchronize the values of the category object with another category 
    	/// object.
    	/// </summary>
    	/// <param name="category">
    	/// The category (source) whose properties are to be updated.
    	/// </param>
    	/// <param name="inequalityFlags">
    	/// Specifies the fields that should not be copied. This is useful in cases where this functionality
    	/// is to be extended, or if property and/or category information is same and only some aspect
    	/// is to be copied (for example, if the caption is the same, and only the value is to be synchronized).
    	/// </param>
    	/// <param name="literalUnion">
    	/// Adds any new properties to the current property vector if it exists.
    	/// </param>
    	/// <returns>
    	/// No value is returned
    	/// </returns>
    	public unsafe void Sync(CategoryCollectable category, uint inequalityFlags, [MarshalAs(UnmanagedType.U1)] bool literalUnion)
    	{
        	// The source category must not be null, because GetImpObj is called on it directly.
        	AcPropertyInspectorManaged.CCategoryCollectable_Sync(GetImpObj(), category.GetImpObj(), inequalityFlags, literalUnion);
    	}

    	/// <summary>
    	/// To synchronize the values of the category object with another category 
    	/// object.  This method will not copy all the fields from the source property.
    	/// </summary>
    	/// <param name="category">
    	/// The category (source) whose properties are to be updated.
    	/// </param>
    	/// <param name="inequalityFlags">
    	/// Specifies the fields that should not be copied. This is useful in cases where this functionality
    	/// is to be extended, or if property and/or category information is same and only some aspect
    	/// is to be copied (for example, if the caption is the same, and only the value is to be synchronized).
    	/// </param>
    	public unsafe void Sync(CategoryCollectable category, uint inequalityFlags)
    	{
        	AcPropertyInspectorManaged.CCategoryCollectable_Sync(GetImpObj(), category.GetImpObj(), inequalityFlags, false);
    	}

    	/// <summary>
    	/// To synchronize the values of the category object with another category 
    	/// object.  This method will copy all the fields from the source property.
    	/// </summary>
    	/// <param name="category">
    	/// The category (source) whose properties are to be updated.
    	/// </param>
    	public unsafe void Sync(CategoryCollectable category)
    	{
        	// Zero inequality flags means no field is excluded, so everything is copied.
        	AcPropertyInspectorManaged.CCategoryCollectable_Sync(GetImpObj(), category.GetImpObj(), 0u, false);
    	}
    }

    /// <summary>
    /// This class is wrapper class for OPM 
    /// CPropertyCollectable.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("CPropertyCollectable")]
    public class PropertyCollectable : CollectableObject
    {
        internal unsafe CPropertyCollectable* GetImpObj()
        {
            IntPtr value = base.UnmanagedObject;
            return (CPropertyCollectable*)(value.ToPointer());
        }
        internal PropertyCollectable(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) :
            base(unmanagedPointer, autoDelete)
        {

        }

    	/// <summary>
    	/// To synchronize the values of the property object with another property
    	/// object.
    	/// </summary>
    	/// <param name="propertyCollectable">
    	/// The property (source) whose properties are to be updated.
    	/// </param>
    	/// <param name="inequalityFlags">
    	/// Specifies the fields that should not be copied. This is useful in cases where this functionality
    	/// is to be extended, or if property and/or category information is same and only some aspect
    	/// is to be copied (for example, if the caption is the same, and only the value is to be synchronized).
    	/// </param>
    	public unsafe void Sync(PropertyCollectable propertyCollectable, uint inequalityFlags)
    	{
        	AcPropertyInspectorManaged.CPropertyCollectable_Sync(GetImpObj(), propertyCollectable.GetImpObj(), inequalityFlags);
    	}

    	/// <summary>
    	/// To synchronize the values of the property object with another property
    	/// object.  This method will copy all the fields from the source property.
    	/// </summary>
    	/// <param name="propertyCollectable">
    	/// The property (source) whose properties are to be updated.
    	/// </param>
    	public unsafe void Sync(PropertyCollectable propertyCollectable)
    	{
        	// Zero inequality flags copies every field from the source property.
        	AcPropertyInspectorManaged.CPropertyCollectable_Sync(GetImpObj(), propertyCollectable.GetImpObj(), 0u);
    	}

        /// <summary>
        /// The lower-case name differs from CategoryCollectable.Weight, so this property is a
        /// separate member and does not override that one.
        /// </summary>
        public virtual unsafe int weight
        {
            set
            {
                AcPropertyInspectorManaged.CPropertyCollectable_put_Weight(GetImpObj(), value);
            }
        }
    }

    /// <summary>
    /// This class is wrapper class for OPM
    /// CCollectionVector class.
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("CCollectionVector")]
    public class CollectionVector : Autodesk.AutoCAD.Runtime.DisposableWrapper
    {
        internal unsafe CCollectionVector* GetImpObj()
        {
            IntPtr value = base.UnmanagedObject;
            return (CCollectionVector*)(value.ToPointer());
        }
        internal CollectionVector(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool autoDelete) :
            base(unmanagedPointer, autoDelete)
        {

        }

    	/// <summary>
    	/// To get total count of the elements in a collection
    	/// </summary>
    	/// <returns name="">
    	/// Total elements
    	/// </returns>
    	public unsafe int Count()
    	{
        	return AcPropertyInspectorManaged.CCollectionVector_Count(GetImpObj());
    	}

	    /// <summary>
    	/// To add CCollectionVector to this vector aggregates
    	/// </summary>
    	/// <param name="vector">
    	/// Vector to add to this.
    	/// </param>
    	/// <returns name="">
    	/// </returns>
    	public unsafe void Add(CollectionVector vector)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_Add(GetImpObj(), vector.GetImpObj());
    	}

    	public unsafe void Add(CollectableObject value)
    	{
        	// The GetImpObj on CollectableObject is resolved statically. It always yields the base
        	// native pointer, whatever subclass is passed in.
        	AcPropertyInspectorManaged.CCollectionVector_Add(GetImpObj(), value.GetImpObj());
    	}

    	/// <summary>
    	/// Gets the collectable at a specific position
    	/// </summary>
    	/// <param name="index">
    	/// Index in the vector from which to select the collectable.
    	/// </param>
    	/// <returns name="">
    	/// Collectable at the position
    	/// </returns>
    	public unsafe CollectableObject Item(int index)
    	{
        	// Each call wraps the native item in a new managed wrapper, and the result comes from
        	// WrapCollectableObject. Index bounds are not checked on the managed side.
        	return AcPropertyInspectorManaged.WrapCollectableObject(AcPropertyInspectorManaged.CCollectionVector_Item(GetImpObj(), index));
    	}

    	/// <summary>
    	/// To removes a collectable at a specific position
    	/// </summary>
    	/// <param name="index">
    	/// Index in the vector of the collectable to remove.
    	/// </param>
    	/// <returns name="">
    	/// Collectable at the position that has been removed.
    	/// </returns>
    	public unsafe void RemoveAt(int index)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_RemoveAt(GetImpObj(), index);
    	}

    	/// <summary>
    	/// To remove the dynamically created properties from the
    	/// collection.  A dynamically created property is one that has
    	/// been added to OPM through the OPM API.
    	/// </summary>
    	public unsafe void RemoveDynamicCollectables()
    	{
        	AcPropertyInspectorManaged.CCollectionVector_RemoveDynamicCollectables(GetImpObj());
    	}

    	/// <summary>
    	/// To sets a collectable at the specified position
    	/// </summary>
    	/// <param name="index">
    	/// Index to set the collectable
    	/// </param>
    	/// <param name="value">
    	/// Collectable to be set
    	/// </param>
    	public unsafe void SetAt(int index, CollectableObject value)
    	{
        	// Index and value go to native code unchecked, so the value must not be null.
        	AcPropertyInspectorManaged.CCollectionVector_SetAt(GetImpObj(), index, value.GetImpObj());
    	}

    	/// <summary>
    	/// To insert a collectable at a position
    	/// </summary>
    	/// <param name="index">
    	/// Index to set the collectable
    	/// </param>
    	/// <param name="value">
    	/// Collectable to be set
    	/// </param>
    	public unsafe void InsertAt(int index, CollectableObject value)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_InsertAt(GetImpObj(), index, value.GetImpObj());
    	}

    	/// <summary>
    	/// To sorts the collectables in the vector in ascending order
    	/// </summary>
    	/// <param name="begin">
    	/// Index at which the search begins
    	/// </param>
    	/// <param name="finish">
    	/// Index at which the search ends
    	/// </param>
    	public unsafe void Sort(int begin, int finish)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_Sort(GetImpObj(), begin, finish);
    	}

    	/// <summary>
    	/// To sorts the collectables based on the weights
    	/// </summary>
    	/// <param name="begin">
    	/// Index at which the search begins
    	/// </param>
    	/// <param name="finish">
    	/// Index at which the search ends
    	/// </param>
    	public unsafe void SortVectorByWeights(int begin, int finish)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_SortVectorByWeights(GetImpObj(), begin, finish);
    	}

    	/// <summary>
    	/// Housekeeping method to be used before destroying 
    	/// this collection.
    	/// </summary>
    	/// <param name="zeroBased">
    	/// True is indice should be zero based, safe to ignore.
    	/// </param>
    	public unsafe void Cleanup([MarshalAs(UnmanagedType.U1)] bool zeroBased)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_Cleanup(GetImpObj(), zeroBased);
    	}
    	/// <summary>
    	/// The parameterless overloads here and below pass false for zeroBased.
    	/// </summary>
    	public unsafe void Cleanup()
    	{
        	AcPropertyInspectorManaged.CCollectionVector_Cleanup(GetImpObj(), false);
    	}

    	/// <summary>
    	/// Desructor calls to delete all the memory from the heap
    	/// </summary>
    	public unsafe void RemoveAll()
    	{
        	AcPropertyInspectorManaged.CCollectionVector_RemoveAll(GetImpObj());
    	}

    	/// <summary>
    	/// Releases the resources used by the CCollectionVector object. It goes through
    	/// the collection of collectables, deletes the controls, and releases
    	/// the resources used
    	/// </summary>
    	/// <param name="zeroBased">
    	///True is indice should be zero based, safe to ignore.
    	/// </param>
    	public unsafe void DestroyControls([MarshalAs(UnmanagedType.U1)] bool zeroBased)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_DestroyControls(GetImpObj(), zeroBased);
    	}
    	public unsafe void DestroyControls()
    	{
        	AcPropertyInspectorManaged.CCollectionVector_DestroyControls(GetImpObj(), false);
    	}

    	/// <summary>
    	///	Internal method to create a tree structure from a flat array.  This method will iterate over
    	///	the CCollectionVector, serching for properties that are CPropertyCollectables, and that the DM_CATEGORY
    	///	field of the will not be -1. If the inspection passes, then the property will be added to the
    	///	CCategoryCollectable in the DM_CATEGORY.
    	///
    	///	After successful completion of this method, the structure will be:
    	///
    	///	CategoryA
    	///		PropertyA
    	///		PropertyB
    	///	CategoryB
    	///		PropertyC
    	///		PropertyD
    	///	etc.
    	///
    	///	This method is called when loading information from a standard collection, and therefore should
    	///	normally not be called by applications.
    	///
    	/// </summary>
    	/// <param name="zeroBased">
    	///True is indice should be zero based, safe to ignore.
    	/// </param>
    	public unsafe void NestCategories([MarshalAs(UnmanagedType.U1)] bool zeroBased)
    	{
        	AcPropertyInspectorManaged.CCollectionVector_NestCategories(GetImpObj(), zeroBased);
    	}
    	public unsafe void NestCategories()
    	{
        	AcPropertyInspectorManaged.CCollectionVector_NestCategories(GetImpObj(), false);
    	}
    }

    /// <summary>
    /// This class is wrapper class for OPM 
    /// OPMProperties class.
    /// </summary>
    /// 
    public sealed class ObjectPropertyManagerProperties
    {
        /// <summary>
        /// Private constructor so that no instances of this class can be
        /// created.  ie, All members are static.
        /// </summary>
        private ObjectPropertyManagerProperties()
        {
        }

    }

    /// <summary>
    /// This class is wrapper class for OPM 
    /// OPMPropertyCollectableUtility class.
    /// </summary>
    public sealed class ObjectPropertyManagerPropertyUtility
    {
        /// <summary>
        /// Private constructor so that no instances of this class can be
        /// created.  ie, All members are static.
        /// </summary>
        private ObjectPropertyManagerPropertyUtility()
        {
        }

        /// <summary>
        /// To get the IUnknown pointer from the specified entity
        /// </summary>
        /// <param name="objId">
        /// Entity Id to open for accessing IUnknown
        /// </param>
        /// <returns name="">
        /// CPropertyCollectable pointer.
        /// </returns>
        /// <remarks>
        /// The calling code has to release this pointer using Marshal.Release
        /// </remarks>
        /// 
        public static IntPtr GetIUnknownFromObjectId(ObjectId objId)
        {
            // The object is opened read-only only long enough to get its COM object. The finally
            // block closes it on every path, including when GetIUnknownForObject throws.
            DBObject dbObj = null;
            try
            {
                dbObj = objId.Open(OpenMode.ForRead);
                if (dbObj == null)
                    return System.IntPtr.Zero;

                // GetIUnknownForObject adds a reference, so the caller owns one reference and must
                // release it.
                return System.Runtime.InteropServices.Marshal.GetIUnknownForObject(dbObj.AcadObject);
            }
            finally
            {
                if (dbObj != null)
                    dbObj.Close();
            }
        }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Displays a view of AutoCAD model space.
    /// </summary>
    public sealed class PreviewControl : ControlWrapper
    {
        /// <summary>
        /// Inside the host the native preview is created with the control.
        /// </summary>
        public unsafe PreviewControl()
        {
            if (this.InAcad == true)
                this.m_pCtrl = (CWnd*)Module1.NewNativeControl<CPreviewStatic>();
        }

        /// <summary>
        /// Add an entity to preview view.
        /// </summary>
        public unsafe void ShowEntity(double fieldWidth, double fieldHeight, Entity entity, [MarshalAs(UnmanagedType.U1)] bool added)
        {
            // Outside the host application there is no native control, and every call becomes a
            // no-op.
            if (this.InAcad == true)
            {
                IntPtr value = entity.UnmanagedObject;
                AcadPreviewStaticManaged.CPreviewStatic_ShowEntity(GetImpObj(), fieldWidth, fieldHeight, (AcDbEntity*)value.ToPointer(), added);
            }
        }

        /// <summary>
        /// Add an entity to preview view.
        /// </summary>
        public void ShowEntity(double fieldWidth, double fieldHeight, Entity entity)
        {
            // The InAcad check is repeated in the overload being called, so this one is redundant
            // but harmless.
            if (this.InAcad == true)
                ShowEntity(fieldWidth, fieldHeight, entity, false);
        }
        /// <summary>
        /// Initialize the view control.
        /// </summary>
        public unsafe void Init()
        {
            if (this.InAcad == true)
            {
                AcadPreviewStaticManaged.CPreviewStatic_Init(GetImpObj(), false);
            }
        }

        /// <summary>
        /// Erase the preview.
        /// </summary>
        public unsafe void ErasePreview()
        {
            if (this.InAcad == true)
            {
                AcadPreviewStaticManaged.CPreviewStatic_ErasePreview(GetImpObj());
            }
        }

        /// <summary>
        /// Creat the model.
        /// </summary>
        /// <returns></returns>
        public unsafe ErrorStatus CreateModel()
        {
            // Without the host, the method reports NotApplicable rather than calling into native
            // code with a null pointer.
            if (this.InAcad != true)
            {
                return ErrorStatus.NotApplicable;
            }
            else
            {
                return (ErrorStatus)AcadPreviewStaticManaged.CPreviewStatic_CreateModel(GetImpObj());
            }
        }

        /// <summary>
        /// Refresh the display.
        /// </summary>
        /// <returns></returns>
        public unsafe ErrorStatus RefreshPreview()
        {
            if (this.InAcad != true)
            {
                return ErrorStatus.NotApplicable;
            }
            else
            {
                return (ErrorStatus)AcadPreviewStaticManaged.CPreviewStatic_RefreshPreview(GetImpObj());
            }
        }

        /// <summary>
        /// Clearing the control.
        /// </summary>
        public unsafe void ClearAll()
        {
            if (this.InAcad == true)
            {
                AcadPreviewStaticManaged.CPreviewStatic_ClearAll(GetImpObj());
            }
        }

        /// <summary>
        /// Get CAcadPreviewStatic unmanaged Impliment object.
        /// </summary>
        /// <returns></returns>
        protected unsafe CPreviewStatic* GetImpObj()
        {
            // This returns null outside the host. Callers guard with InAcad before using the
            // pointer.
            if (this.InAcad == false)
            {
                return null;
            }
            return ((CPreviewStatic*)(this.m_pCtrl));
        }

        /// <summary>
        /// Basic painting method.
        /// </summary>
        protected sealed override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Create black brush.

            System.Drawing.Brush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            try
            {
                e.Graphics.FillRectangle(blackBrush, 0, 0, this.Width, this.Height);
            }
            finally
            {
                // Dispose of the brush.

                if (blackBrush != null)
                    blackBrush.Dispose();
            }
        }
    }


    /// <summary>
    /// Displays a view of AcDbTableStyle  preview.
    /// </summary>
    public sealed class TableStylePreview : ControlWrapper
    {
        /// <summary>
        /// Inside the host the native table style preview is created with the control.
        /// </summary>
        public unsafe TableStylePreview()
        {
            if (this.InAcad == true)
                this.m_pCtrl = (CWnd*)Module1.NewNativeControl<CAcTableStylePreview>();
        }

        /// <summary>
        /// Set the number of rows in the preview.
        /// </summary>
        public unsafe int NumRows
        {
            set
            {
                if (this.InAcad == true)
                {
                    AcadTableStylePreviewManaged.CAcTableStylePreview_set_NumRows(GetImpObj(), value);
                }
            }
        }

        /// <summary>
        /// Set the number of columns in the view.
        /// </summary>
        public unsafe int NumColumns
        {
            set
            {
                if (this.InAcad == true)
                {
                    AcadTableStylePreviewManaged.CAcTableStylePreview_set_NumColumns(GetImpObj(), value);
                }
            }
        }

        /// <summary>
        /// Set the database to be used to create the preview.
        /// </summary>
        public unsafe Database Database
        {
            set
            {
                if (this.InAcad == true)
                {
                    // A null Database throws here, before the native setter is reached.
                    IntPtr pDatabase = value.UnmanagedObject;
                    AcadTableStylePreviewManaged.CAcTableStylePreview_set_Database(GetImpObj(), (AcDbDatabase*)pDatabase.ToPointer());
                }
            }

            get
            {
                if (this.InAcad == false)
                {
                    return null;
                }
                else
                {
                    IntPtr returnValue = new System.IntPtr(AcadTableStylePreviewManaged.CAcTableStylePreview_get_Database(GetImpObj()));
                    // The wrapper is created with autoDelete false, so the preview keeps ownership
                    // and disposing the returned Database does not delete it.
                    return (Database)Autodesk.AutoCAD.Runtime.DisposableWrapper.Create(typeof(Database), returnValue, false);
                }
            }
        }

        /// <summary>
        /// Return the preview object.
        /// </summary>
        public unsafe Table Table
        {
            get
            {
                if (this.InAcad == false)
                {
                    return null;
                }
                else
                {
                    IntPtr returnValue = new System.IntPtr(AcadTableStylePreviewManaged.CAcTableStylePreview_get_Table(GetImpObj()));
                    // The Table is not owned by the caller, since autoDelete is false; it stays
                    // valid only as long as the preview.
                    return (Table)Autodesk.AutoCAD.Runtime.DisposableWrapper.Create(typeof(Table), returnValue, false);
                }
            }
        }

        /// <summary>
        /// Enable the preview.
        /// </summary>
        /// <param name="bEnable">
        /// </param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool EnablePreview([MarshalAs(UnmanagedType.U1)] bool bEnable)
        {
            if (this.InAcad == false)
            {
                return false;
            }

            // The bool is converted to 1 or 0 for the native int argument.
            return (AcadTableStylePreviewManaged.CAcTableStylePreview_EnablePreview(GetImpObj(), (bEnable) ? 1 : 0) != 0);
        }

        /// <summary>
        /// Get CAcTableStylePrevew unmanaged Impliment object.
        /// </summary>
        /// <returns></returns>
        protected unsafe CAcTableStylePreview* GetImpObj()
        {
            if (this.InAcad == false)
            {
                return null;
            }
            return ((CAcTableStylePreview*)(this.m_pCtrl));
        }

        /// <summary>
        /// Basic painting method.
        /// </summary>
        protected sealed override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Create black brush.

            System.Drawing.Brush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            try
            {
                e.Graphics.FillRectangle(blackBrush, 0, 0, this.Width, this.Height);
            }
            finally
            {
                // Dispose of the brush.

                if (blackBrush != null)
                    blackBrush.Dispose();
            }
        }
    }
}

public class AcPublishServices
{
    /// <summary>
    /// This function is to define what function is used to invoke Publish
    /// Bock Template Dialog
    /// </summary>
    /// <param name="pProc">
    /// the address of the function
    /// </param>
    public static void SetInvokePublishBlockTemplateDialogProc(InvokePublishBlockTemplateDialog pProc)
    {
        // This is stored in a single static slot, so a later call replaces the earlier procedure.
        // Null clears it.
        mpInvokePublishBlockTemplateDialogProc = pProc;
    }

    /// <summary>
    /// This function is to read what function is used to invoke Publish
    /// Bock Template Dialog
    /// </summary>
    /// <returns>
    /// the address of the function
    /// </returns>
    public static InvokePublishBlockTemplateDialog GetInvokePublishBlockTemplateDialogProc()
    {
        return mpInvokePublishBlockTemplateDialogProc ;
    }

    static InvokePublishBlockTemplateDialog mpInvokePublishBlockTemplateDialogProc = null;
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Displays a view of AuQuickStartLink.
    /// </summary>
    public class QuickStartLink : ControlWrapper
    {
        /// <summary>
        /// Inside the host the native quick start link is created with the control.
        /// </summary>
        public unsafe QuickStartLink()
        {
            if (this.InAcad == true)
                this.m_pCtrl = (CWnd*)Module1.NewNativeControl<CAdUiQuickStartLink>();
        }

        /// <summary>
        /// Get unmanaged Impliment object.
        /// </summary>
        /// <returns></returns>
        protected unsafe CAdUiQuickStartLink* GetImpObj()
        {
            if (this.InAcad == false)
            {
                return null;
            }
            return ((CAdUiQuickStartLink*)(this.m_pCtrl));
        }

        /// <summary>
        /// Get the control creation parameters.  Set the style
        /// </summary>
        /// <returns></returns>
        protected override unsafe System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;

                // The native class and styles are applied only when a native control exists;
                // otherwise the default Windows Forms parameters are used unchanged.
                if (this.m_pCtrl != null)
                {
                    cp.ClassName = "STATIC";
                    // This is a window-style bit mask passed as-is to the native window.
                    cp.Style = 0x50020100;
                    cp.ExStyle = 0x00000000;
                }

                return cp;
            }
        }

        /// <summary>
        /// Override WndProc 
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref System.Windows.Forms.Message msg)
        {
            // 0x14 is WM_ERASEBKGND, where WParam carries the device context to paint with.
            if (msg.Msg == 0x14)
            {
                IntPtr dc = msg.WParam;
                // Both the Graphics and the brush are released once the background is painted.
                System.Drawing.Graphics graphicsObject = Graphics.FromHdc(dc);
                
                // Setup the brush used to paint background
                System.Drawing.Brush backgroundBrush = new System.Drawing.SolidBrush(BackColor);
                try
                {
                    graphicsObject.FillRectangle(backgroundBrush, ClientRectangle);
                }
                finally
                {
                    if (backgroundBrush != null)
                        backgroundBrush.Dispose();
                    graphicsObject.Dispose();
                }
                // Indicates we processed the WM_ERASEBKGND and so the
                // control should not paint any background
                msg.Result = new System.IntPtr(0x0001);
            }
            else
            {
                base.WndProc(ref msg);
            }
        }

    }
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// A collection of Utility methods exported as a class to provide 
    /// Rendering Specific functionality
    /// </summary>
    public sealed class RenderUtil
    {
        public RenderUtil ()
        {
        }
    }
}
namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// This class is a wrapper that mimics parsing 
    /// the ToolTipData tag values in Menu files
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("")]
    public class CommandToolTipData
    {
        private bool mbEnableHelp;
        private string msCLICommand;
        private string msMacro;
        private string msCommandName;
        private string msHelpSource;
        private string msHelpTopic;
        private string msBasicContent;
        private string msExtendedContentSource;
        private string msExtendedContentKey;
    
        public CommandToolTipData()
        {
        }

        public bool EnableHelp
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mbEnableHelp;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mbEnableHelp = value;
            }
        }
        
        public string CLICommand
        {
            get
            {
                return this.msCLICommand;
            }
            set
            {
                this.msCLICommand = value;
            }
        }
    
        public string Macro
        {
            get
            {
                return this.msMacro;
            }
            set
            {
                this.msMacro = value;
            }
        }        

        public string CommandName
        {
            get
            {
                return this.msCommandName;
            }
            set
            {
                this.msCommandName = value;
            }
        }
    
        public string HelpSource
        {
            get
            {
                return this.msHelpSource;
            }
            set
            {
                this.msHelpSource = value;
            }
        }
    
    
        public string HelpTopic
        {
            get
            {
                return this.msHelpTopic;
            }
            set
            {
                this.msHelpTopic = value;
            }
        }
    
        public string BasicContent
        {
            get
            {
                return this.msBasicContent;
            }
            set
            {
                this.msBasicContent = value;
            }
        }
    
        public string ExtendedContentSource
        {
            get
            {
                return this.msExtendedContentSource;
            }
            set
            {
                this.msExtendedContentSource = value;
            }
        }
    
        public string ExtendedContentKey
        {
            get
            {
                return this.msExtendedContentKey;
            }
            set
            {
                this.msExtendedContentKey = value;
            }
        }
    }
}
namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// This class is a wrapper that mimics parsing 
    /// the item tag values in Menu files
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("")]
    public class MenuMacro
    {
        private string msId;
        private string msTitle;
        private string msMacro;
        private string msShortcut;
        private string msImage;
        private string msLargeImage;
        private string msUserTag;
        private CommandToolTipData mTooltipData;

        public MenuMacro()
        {
            mTooltipData = null;
        }

        public string Id
        {
            get
            {
                return this.msId;
            }
            set
            {
                this.msId = value;
            }
        }

        public string Title
        {
            get
            {
                return this.msTitle;
            }
            set
            {
                this.msTitle = value;
            }
        }

        public string Macro
        {
            get
            {
                return this.msMacro;
            }
            set
            {
                this.msMacro = value;
            }
        }

        public string Shortcut
        {
            get
            {
                return this.msShortcut;
            }
            set
            {
                this.msShortcut = value;
            }
        }

        public string ImageSource
        {
            get
            {
                return this.msImage;
            }
            set
            {
                this.msImage = value;
            }
        }

        public string ImageLargeSource
        {
            get
            {
                return this.msLargeImage;
            }
            set
            {
                this.msLargeImage = value;
            }
        }

        public CommandToolTipData ToolTipData
        {
            get
            {
                return this.mTooltipData;
            }
            set
            {
                this.mTooltipData = value;
            }
        }

        public string UserTag
        {
            get
            {
                return this.msUserTag;
            }
            set
            {
                this.msUserTag = value;
            }
        }
    }

    public enum MenuGroupTypeEnum
    {
        Main,
        Partial
    }

    [Autodesk.AutoCAD.Runtime.WrapperAttribute("")]
    public class MenuGroupData
    {
        private MenuGroupTypeEnum mnMenuGroupType;
        private string msName;
        private string msFileName;
        private System.Collections.Generic.Dictionary<string, MenuMacro> mMenuMacros;
        private System.Collections.Generic.List<MenuGroupData> mPartialMenus;
        
        /// <summary>
        /// The dictionary is stored by reference, not copied, so later changes made by the caller
        /// show through MenuMacros.
        /// </summary>
        public MenuGroupData(MenuGroupTypeEnum nMenuGroupType, string sName, string sFileName, System.Collections.Generic.Dictionary<string, MenuMacro> menuMacros)
        {
            mnMenuGroupType = nMenuGroupType;
            msName = sName;
            msFileName = sFileName;
            mMenuMacros = menuMacros;
            // PartialMenus always starts empty and non-null.
            mPartialMenus = new System.Collections.Generic.List<MenuGroupData>();
        }

        public string Name
        {
            get
            {
                return msName;
            }
        }

        public string FileName
        {
            get
            {
                return msFileName;
            }
        }

        public System.Collections.Generic.Dictionary<string, MenuMacro> MenuMacros
        {
            get
            {
                return this.mMenuMacros;
            }
        }

        public MenuGroupTypeEnum MenuGroupType
        {
            get
            {
                return this.mnMenuGroupType;
            }
        }

        public System.Collections.Generic.List<MenuGroupData> PartialMenus
        {
            get
            {
                return this.mPartialMenus;
            }
        }
    }
    /// <summary>
    /// A collection of Utility methods exported as a class to provide Ribbon Specific functionality
    /// </summary>
    [Autodesk.AutoCAD.Runtime.WrapperAttribute("")]
    public class RibbonData
    {
        private static bool mbLoaded = false;
        private static Autodesk.Windows.RibbonPanelSourceCollection mPanels;

        public RibbonData()
        {
        }
    }

    [Autodesk.AutoCAD.Runtime.WrapperAttribute("")]
    public class ProfileManager
    {
        public ProfileManager()
        { 
        }
    }
}
namespace Autodesk.AutoCAD.Internal 
{
    /// <summary>
    /// This class exposes the static methods needed to access 
    /// SheetManeger data in a managed way.
    /// </summary>
    public sealed class SmManagerUtilities 
    { 
        private SmManagerUtilities ( )
        {
        }
    }
}
/**
 * This file defines the object that is returned from the TableSubSelectFilter
 * Event
 */

namespace Autodesk.AutoCAD.Internal.Reactors
{
    /// <summary>
    /// A class that defines the data associated with the TableSubSelectFilter
    /// CellSelected event.
    /// </summary>
    public sealed class TableSubSelectFilterEventArgs : System.EventArgs
    {
        ObjectId mTableId;
        bool mSelected;
        bool mReposition;

        /// <summary>
        /// This is a required constructor for events.  This constructor is used
        /// from within AutoCAD to create an event arg objectl to be sent to a
        /// handler.  It may also be used by developers to create an event arg 
        /// object to be sent to a handler if the developer needs to send two
        /// different types of event arg objects to the same handler.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", MessageId="Autodesk.AutoCAD.Internal.Reactors.TableSubSelectFilterEventArgs.#ctor(Autodesk.AutoCAD.DatabaseServices.ObjectId,System.Boolean,System.Boolean)")]
        internal TableSubSelectFilterEventArgs(ObjectId tableId, [MarshalAs(UnmanagedType.U1)] bool selected, [MarshalAs(UnmanagedType.U1)] bool reposition)
        {
            mTableId = tableId;
            mSelected = selected;
            mReposition = reposition;
        }

        /// <summary>
        /// This constructor allows the developer to create an object of this 
        /// type to be sent as msgs to a handler registered for this type of
        /// system event arg.
        /// </summary>
        public TableSubSelectFilterEventArgs () { }

        /// <summary>
        /// returns the tableId
        /// </summary>
        public ObjectId TableId
        {
            get { return mTableId; }
        }

        /// <summary>
        /// returns whether the cell was selected or the entire table
        /// </summary>
        public bool Selected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mSelected; } 
        }

        public bool Reposition
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mReposition; } 
        }
        
    }
}
/**
 * This file defines the class that creates the TableSubSelectFilter Reactor.
 * This reactor generates an event every time a selection is made in a table.
 **/

namespace Autodesk.AutoCAD.Internal.Reactors
{
    /// <summary>
    /// The TableSubSelectFilter observes selections of cells and fires an event
    /// </summary>
    public class TableSubSelectFilter
    {
        /// <summary>
        /// The instance of the only object of this type.  This object is
        /// used to register the events.
        /// </summary>
        static TableSubSelectFilter m_this;

        /// <summary>
        /// Set up all the events in this calss as null.
        /// </summary>
        TableSubSelectFilterEventHandler m_CellSelectedEvent = null;

        /// <summary>
        /// Private constructor so only one instance of this class is created.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", MessageId="Autodesk.AutoCAD.Internal.Reactors.TableSubSelectFilter.#ctor()")]
        private TableSubSelectFilter ()
        {
        }

        /// <summary>
        /// Fire an event.  This method is used by the native class to generate
        /// the event to all registered handlers.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", MessageId="Autodesk.AutoCAD.Internal.Reactors.TableSubSelectFilterEventArgs.#ctor(Autodesk.AutoCAD.DatabaseServices.ObjectId,System.Boolean,System.Boolean)")]
        internal void FireCellSelected (ObjectId tableId, [MarshalAs(UnmanagedType.U1)] bool selected, [MarshalAs(UnmanagedType.U1)] bool reposition)
        {
            // With no subscribers, no event-args object is allocated.
            if (m_CellSelectedEvent != null)
            {
                TableSubSelectFilterEventArgs  msgs  = new TableSubSelectFilterEventArgs(tableId,selected,reposition);
                m_CellSelectedEvent(this, msgs);
            }
        }

        /// <summary>
        /// Only a single instance of this object should ever exist.  This
        /// method returns the only instance.
        /// </summary>
        public static TableSubSelectFilter Instance ()
        {
            // The lazy creation has no lock, so two threads calling this first at the same moment
            // can each create an instance.
            if (m_this == null)
                m_this = new TableSubSelectFilter();
            return m_this;
        }

        /// <summary>
        /// CellSelected event.
        /// Fires when when a cell is selected.
        /// </summary>
        public event TableSubSelectFilterEventHandler CellSelected
        {
            add
            {
                // Delegate.Combine and Delegate.Remove build new delegates, so a handler list
                // captured earlier is not changed by later add or remove calls.
                m_CellSelectedEvent = (TableSubSelectFilterEventHandler)System.Delegate.Combine(m_CellSelectedEvent, value);        }
            remove
            {
                m_CellSelectedEvent = (TableSubSelectFilterEventHandler)System.Delegate.Remove(m_CellSelectedEvent, value);
            }
        }
    }
}
namespace Autodesk.AutoCAD.Internal 
{
    /// <summary>
    /// This class exposes the static methods and properties that support Table operations.
    /// </summary>
    public sealed partial class TableUtilities
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsFieldCommandAllowed()
        {
            return AcedTableUtilities.IsFieldCommandAllowed();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsDataLinkCommandAllowed()
        {
            return AcedTableUtilities.IsDataLinkCommandAllowed();
        }

        /// <summary>
        /// Returns the shared text styles.
        /// </summary>
        /// <param name="tableStyle">
        /// A table style.
        /// </param>
        /// <param name="count">
        /// Output parameter to get the number of cell styles.
        /// </param>
        /// <returns>
        /// Returns all the Cell Styles shared with the given Table Style.
        /// </returns>
        public static string[] GetCellStyles(TableStyle tableStyle, out int count)
        {
            // Both trailing flags are passed as true on behalf of the caller.
            return GetCellStyles(tableStyle, out count, true, true);
        }

    }

    public partial class SearchBox : TextBox
    {

        private protected unsafe CAdUiSearchBox* m_pCtrl;

        private void Uninitialize ( )
        {
            UnregisterControl();
        }

        /// <summary>
        /// Check If the SearchBox field is empty or not
        /// </summary>
        public unsafe bool IsEditEmpty
        { 
            [return: MarshalAs(UnmanagedType.U1)]
            get 
            {
               // Outside the host there is no native edit box, and the box reports empty.
               if (this.InAcad == false)
               {
                    return true;
               }
                
                return AcadSearchBoxManaged.CAdUiSearchBox_IsEditEmpty(m_pCtrl);
            }
        }
 
        /// <summary>
        /// Clears the search box text editor
        /// </summary>
        public unsafe void ClearEditor ( )
        {
             if (this.InAcad)
             {
                AcadSearchBoxManaged.CAdUiSearchBox_ClearEditor(m_pCtrl);
             }
        }

        /// <summary>
        /// Both branches unregister first and then dispose the base class. The finally blocks make
        /// base disposal run even if unregistering throws, and the disposing flag is passed through
        /// unchanged.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)                  
        {
            if ( disposing )
            {
                try
                {
                    Uninitialize ( );
                }
                finally
                {
                    base.Dispose ( true );
                }
            }
            else
            {
                try
                {
                    Uninitialize ( );
                }
                finally
                {
                    base.Dispose ( false );
                }
            }
        }
    }
}

namespace Autodesk.AutoCAD.Internal
{
    /// <summary>
    /// Constants and static members for use in the OSB's TableStyle wrapper.
    /// </summary>
    public class IPEConstants
    {
        /// <summary>
        /// Every value set in this class is a public static array, so any caller can change the
        /// shared elements.
        /// </summary>
        public static int [] IPEColumnCounts = {2, 3, 4, 5, 6};
        //Attachment Combo:- 
        //1st Row: MTL, MT, MTR
        //2nd Row: ML, MM, MR
        //3rd Row: MBL, MB, MBR
        public static int [] IPEAcctachmentInfo  = {5882, 5883, 5884, 5885, 5886, 5887, 5888, 5889, 5890};
        /// <summary>
        /// The order of entries follows the trailing comment, so an index into this array selects
        /// that meaning.
        /// </summary>
        public static int [] IPEParaAlignmentInfo = {2581, 2582, 2583, 2584, 2585}; // Left, Right, Center, Decimal, OHAlign
        public static int [] IPEColumnTypeInfo = {2523, 2524, 2525};           // manual, Autoheight, AutoWidth
        public static int [] IPEColumnAutoHeightInfo = {2527, 2528};            // Min, FixedHeight
        /// <summary>
        /// These are line-spacing multipliers, for example 1.5 gives one and a half times the
        /// single spacing.
        /// </summary>
        public static double [] IPELineSpacingMultiples = {1, 1.5, 2, 2.5};
        public static int [] IPECharsetInfo  = {5912, 5913, 5914, 5915, 5916, 5917, 5918, 5919, 5920, 5921, 5922, 5923, 5924, 5926};
        /// <summary>
        /// Entries are grouped by the inline comments. Elsewhere in this array, -1 marks the end of
        /// the list and 0 appears where an entry has no value.
        /// </summary>
        public static int [] IPESymbolInfo  = {5891, 5892, 5893, 0, /* Degree, +tol, Dia */
						                        5894, 5895, 5896, 5897, 5898, 5899, /* Plusminus, centerline, subscript, boundary, phase line, approx */
						                        5900, 5901, 5911, 5902, 5903, 5904, /* Superscript, not equal, diameter, ohm, omega, pegcap */
						                        5905, 5906, 5907, 5908, 5793, -1, /* differntial, per, per thousand, per millian, squared, end of list */
						                        0, 5909, 0, 5910 /* angle or dia, git, line spacing, hole dia */
						                        };
    }
}
