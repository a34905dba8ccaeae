using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace Sylenix.Dental {
	/// <summary>
	/// Interface for the calculation of one or more variants.
	/// </summary>
	public sealed partial class CalculationMerger : Utils.WrappedUnmanaged
	{
		unsafe CalculationMergerObserver* mpObserver;

		MergerStatusChangedHandler mpMergerStatusChanged;
		MessageOutputHandler mpMessageOutput;
		ProgressOutputHandler mpProgressOutput;
		QuestionOutputHandler mpQuestionOutput;

		/// <summary>
		/// Nothing to release here on explicit disposal; base.Dispose(true) in Dispose does the
		/// unmanaged cleanup.
		/// </summary>
		private void OnDispose() {
		}

		private void OnFinalize() {
		}

		// Stops all running calculation.
		public unsafe void SuspendCalculations() {
			// Each control call reads the merger pointer once and does nothing when it is null, so
			// these calls are no-ops on a merger without an unmanaged instance.
			fmdental.calculationMerger* merg = calculationMerger();
			if (merg != null)
				global::Module1.akfa(merg);
		}

		// Continues calculations, which were suspended by suspendCalculations.
		public unsafe void ResumeCalculations() {
			fmdental.calculationMerger* merg = calculationMerger();
			if (merg != null)
				global::Module1.akfb(merg);
		}

		// Tries to stop all running stopable calculations, option is ignored if merger is NOT running.
		public unsafe void TryStopCalculations() {
			fmdental.calculationMerger* merg = calculationMerger();
			if (merg != null)
				global::Module1.akfc(merg);
		}

		// Cancels all running calculations. Needs less time for stop as stopCalculations, but
		// time for some computations is lost.
		public unsafe void CancelCalculations() {
			fmdental.calculationMerger* merg = calculationMerger();
			if (merg != null)
				global::Module1.akfd(merg);
		}

		/// <summary>
		/// Reports CalculationSuccess.None when there is no unmanaged merger instead of calling
		/// into native code with a null pointer.
		/// </summary>
		public unsafe CalculationSuccess Success {
			get {
				if (calculationMerger() != null)
					return (CalculationSuccess)global::Module1.akfe(calculationMerger());
				else
					return CalculationSuccess.None;
			}
		}

		/// <summary>
		/// The native observer is created lazily by the first subscription to any of the four
		/// events, and shared by all of them.
		/// </summary>
		public event MergerStatusChangedHandler MergerStatusChanged {
			add {
				unsafe {
					// Setup must run before the handler is stored, so that no native notification
					// can arrive without an observer to forward it.
					if (mpObserver == null)
						setupObserver();
					mpMergerStatusChanged += value;
				}
			}
			remove {
				unsafe {
					// After the last handler of this event is removed, checkObserverRequired
					// decides whether the shared observer can go; the other three events may still
					// need it.
					mpMergerStatusChanged -= value;
					if (mpMergerStatusChanged == null)
						checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_MergerStatusChanged(object pSender, MergerStatus cs) {
			if (mpMergerStatusChanged != null)
				mpMergerStatusChanged(pSender, cs);
		}

		public event MessageOutputHandler MessageOutput {
			add {
				unsafe {
					if (mpObserver == null)
						setupObserver();
					mpMessageOutput += value;
				}
			}
			remove {
				unsafe {
					mpMessageOutput -= value;
					if (mpMessageOutput == null)
						checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_MessageOutput(object pSender, string message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious) {
			if (mpMessageOutput != null)
				mpMessageOutput(pSender, message, overwrite, serious);
		}

		public event ProgressOutputHandler ProgressOutput {
			add {
				unsafe {
					if (mpObserver == null)
						setupObserver();
					mpProgressOutput += value;
				}
			}
			remove {
				unsafe {
					mpProgressOutput -= value;
					if (mpProgressOutput == null)
						checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_ProgressOutput(object pSender, int nth, int nall) {
			if (mpProgressOutput != null)
				mpProgressOutput(pSender, nth, nall);
		}

		public event QuestionOutputHandler QuestionOutput {
			add {
				unsafe {
					if (mpObserver == null)
						setupObserver();
					mpQuestionOutput += value;
				}
			}
			remove {
				unsafe {
					mpQuestionOutput -= value;
					if (mpQuestionOutput == null)
						checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public Answer raise_QuestionOutput(object pSender, string message, Buttons buttons) {
			if (mpQuestionOutput != null)
				return mpQuestionOutput(pSender, message, buttons);
			else
				return Answer.Unknown;
		}


		#region IDisposable Members
		/// <summary>
		/// Both branches call base.Dispose in a finally block, so the base cleanup runs even when
		/// the local hook throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// disposing is true for an explicit Dispose and false when called from the finalizer;
			// only the first may touch other managed objects.
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					OnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
		#endregion


	}

	/// <summary>
	/// Provides mapping from category numbers to category types.
	/// </summary>
	public sealed partial class CategoryMapping : Properties, IComparable
	{
		/// <summary>
		/// Upper bound for category numbers, shared by all mappings; it is a mutable static field.
		/// </summary>
		public static int MaxNumber = 1000000;

		/// <summary>
		/// User defined flag.
		/// </summary>
		/// <value>True if this mapping is user defined, false if standard.</value>
		public unsafe bool IsUserdefined {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.akfr(categoryMapping()); }
		}

		/// <summary>
		/// Category number.
		/// </summary>
		public unsafe int Number {
			get { return global::Module1.akfu(categoryMapping()); }
			set { global::Module1.akfv(categoryMapping(), value); }
		}

		/// <summary>
		/// Category type.
		/// </summary>
		public unsafe CategoryMappingType Type {
			// The cast assumes CategoryMappingType and the native enumeration share their numeric
			// values.
			get { return (CategoryMappingType)global::Module1.akfw(categoryMapping()); }
			set { global::Module1.akfx(categoryMapping(), (fmdental.categoryMappingType.eCategoryMappingType)value); }
		}

		/// <summary>
		/// Sorts by Name. Any object that is not a CategoryMapping, including null, compares as
		/// less than this one.
		/// </summary>
		public int CompareTo(Object obj) {
			CategoryMapping oc = obj as CategoryMapping;
			if (oc == null)
				return -1;

			return string.Compare(this.Name, oc.Name);
		}
	}

	public sealed partial class CategoryMappingSet : IDisposable
	{
		unsafe fmdental.categoryMappingSet* mpInstance;

		/// <summary>
		/// Only clears the pointer; no native release call is made here.
		/// </summary>
		private unsafe void ReleaseInstance() {
			if (mpInstance != null)
				mpInstance = null;
		}

		/// <summary>
		/// Looks for a free number of the given type, beginning at startingFrom.
		/// </summary>
		public unsafe int GetNextFreeNumber(CategoryMappingType mappingType, int startingFrom) { return global::Module1.akfp(mpInstance, (fmdental.categoryMappingType.eCategoryMappingType)mappingType, startingFrom); }

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasMapping(CategoryMappingType mappingType) { return global::Module1.akfq(mpInstance, (fmdental.categoryMappingType.eCategoryMappingType)mappingType); }

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				if (mpInstance != null)
					mpInstance = null;
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			// SuppressFinalize after explicit disposal, as the standard dispose pattern requires.
			GC.SuppressFinalize(this);
		}
	}

	public sealed partial class UserPartType : Properties, IDeleteable, IPartType
	{
		System.Drawing.Bitmap mUserIcon;
		bool mUserIconLoaded;

		/// <summary>
		/// Reads the field once into a local, disposes the bitmap and clears the field, so a second
		/// call finds null and does nothing.
		/// </summary>
		private void ReleaseUserIcon() {
			System.Drawing.Bitmap icon = mUserIcon;
			if (icon != null) {
				icon.Dispose();
				mUserIcon = null;
			}
		}

		// Needed to show a part in a control.
		public override sealed string ToString() {
			return this.DisplayString;
		}

		/// <summary>
		/// Returns the displayable type string.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string LocalizedName {
			// A null or empty LocalName gives an empty string before any splitting is done.
			get {
				if (string.IsNullOrEmpty(this.LocalName))
					return string.Empty;

                // LocalName holds up to three parts separated by '|'. "A|B|C" gives group A,
                // delimiter B and displayable C. "A|B" gives group A and delimiter B. A single "A"
                // becomes the delimiter, with an empty group.
                string[] typeNames = LocalName.Split('|');
                string typeGroupDelimiter = (typeNames != null && typeNames.Length > 0
                    ? (typeNames.Length > 1 ? typeNames[1] : typeNames[0])
                    : string.Empty);
                string typeGroup = ((typeNames != null && typeNames.Length > 0 ? (typeNames.Length > 1 ? typeNames[0] : string.Empty) : string.Empty));
                // Any parts after the third are ignored.
                string displayableType = (typeNames != null && typeNames.Length > 2 ? typeNames[2] : string.Empty);

                return new Utils.LocString(typeGroup, typeGroupDelimiter, displayableType).GetString();
			}
		}

		/// <summary>
		/// Always returns null as written.
		/// </summary>
		public static UserPartType FromUserPartTypeValue(int val) {
			UserPartType toRet = null;

			return toRet;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override sealed bool Equals(object pOther) {
			UserPartType other = pOther as UserPartType;
			if (other == null)
				return false;

			return this.InternName == other.InternName;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(UserPartType pt1, UserPartType pt2) {
			if (object.ReferenceEquals(pt1, pt2))
			{
				return true;
			}

			if (object.ReferenceEquals(pt1, null))
			{
				return false;
			}

			if (object.ReferenceEquals(pt2, null))
			{
				return false;
			}

			return pt1.Equals(pt2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(UserPartType pt1, UserPartType pt2) {
			if (object.ReferenceEquals(pt1, pt2))
			{
				return false;
			}

			if (object.ReferenceEquals(pt1, null))
			{
				return true;
			}

			if (object.ReferenceEquals(pt2, null))
			{
				return true;
			}

			return !pt1.Equals(pt2);
		}

		public string IdentifierString { get { return this.InternName; } }
		public string DisplayString { get { return this.LocalizedName; } }
		/// <summary>
		/// Hides the base Icon and returns UserIcon, whose bitmap is disposed when this type is
		/// disposed.
		/// </summary>
		public new Bitmap Icon { get { return this.UserIcon; } }

		[return: MarshalAs(UnmanagedType.U1)]
		public bool EqualsPartType(object pOther) { return Equals(pOther); }
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFromBaseType(object pOther)
		{
			if (pOther == null)
				return false;

			PartType baseType = BaseType;
			PartType otherType = pOther as PartType;

			if (baseType != null && otherType != null)
				return baseType.TypeValue == otherType.TypeValue;
			else
				return false;
		}

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The user icon bitmap is released only on explicit disposal; the finalizer path
			// leaves managed objects alone.
			if (disposing)
			{
				try
				{
					ReleaseUserIcon();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		#endregion
	}

	public sealed partial class UserPartTypeSet : IDisposable
	{
		unsafe fmdental.userPartTypeSet* mpInstance;
		
		/// <summary>
		/// The pointer is cleared before the native release call, so a repeated call skips the
		/// release.
		/// </summary>
		private unsafe void ReleaseInstance() {
			if (mpInstance != null) {
				mpInstance = null;
				global::Module1.amds();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				ReleaseInstance();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public sealed partial class ConnectorMoveControl : IDisposable
	{
		unsafe fmdental.connectorMoveControl* mpControl;

		/// <summary>
		/// Default size of the connector
		/// </summary>
		/// <returns>Returns the value of connector size</returns>
		public unsafe double Size { 
			get { return global::Module1.akhc(mpControl); }
			set { global::Module1.akhd(mpControl, value); }
		}


		private void OnDispose() {}

		/// <summary>
		/// Gives other wrappers in this assembly the raw native control; ownership stays with this
		/// object.
		/// </summary>
		internal unsafe fmdental.connectorMoveControl* @unmanaged() { return mpControl; }

		/// <summary>
		/// Applies hover effect of the connectors that are in the given selection range from the position <paramref name="x"/>,<paramref name="y"/>.
		/// </summary>
		/// <param name="x">The X-position.</param>
		/// <param name="y">The Y-position.</param>
        public unsafe void Hover(uint x, uint y, uint selSize) { 
            global::Module1.akhe(mpControl, x, y, selSize); 
        }

		/// <summary>
		/// Starts the interactive modification of connectors that are selected from the position (<paramref name="x"/>,<paramref name="y"/>).
		/// </summary>
		/// <param name="x">The x position.</param>
		/// <param name="y">The Y position.</param>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool StartModify(uint x, uint y, uint selSize) { 
            // Returns whether a modification actually started; Modify and EndModify continue the
            // operation begun here.
            return global::Module1.akhf(mpControl, x, y, selSize); 
        }

		/// <summary>
		/// Modifies the current selected connectors by the parallel motion path deriving from the start point, that is the position given by <see cref="StartModify(uint, uint, uint)"/> and the end point (<paramref name="x"/>,<paramref name="y"/>).
		/// </summary>
		/// <param name="x">The x position</param>
		/// <param name="y">The y position.</param>
        public unsafe void Modify(uint x, uint y) { 
            global::Module1.akhg(mpControl, x, y); 
        }

		/// <summary>
		/// Ends the interactive modification of connectors that are previously selected and modified during the two steps <see cref="StartModify(uint, uint, uint)"/> and <see cref="Modify(uint, uint)"/>. As end-position the position(<paramref name="x"/>,<paramref name="y"/>) is used.
		/// </summary>
		/// <param name="x">THe x position.</param>
		/// <param name="y">The y position.</param>
        public unsafe void EndModify(uint x, uint y) { 
            global::Module1.akhh(mpControl, x, y); 
        }

		/// <summary>
        /// Attaches all corresponding connectors to the current scene.
		/// </summary>
		public unsafe void AttachToScene() {
			// The three native attach calls run in this order. DetachFromScene undoes them in
			// reverse, so keep the two sequences mirrored.
			global::Module1.akgz(mpControl);
            global::Module1.akhj(mpControl);
            global::Module1.akhm(mpControl);
		}

        /// <summary>
        /// Detaches all corresponding connectors from the current scene.
        /// </summary>
        public unsafe void DetachFromScene() {
            global::Module1.akhn(mpControl);
            global::Module1.akhk(mpControl);
            global::Module1.akha(mpControl); 
        }

        /// <summary>
        /// Passed through as a one-byte boolean.
        /// </summary>
        public unsafe void EnableExtrusionMovement([MarshalAs(UnmanagedType.U1)] bool extrusionMovement) {
            global::Module1.akhi(mpControl, extrusionMovement); 
        }

        /// <summary>
        /// Switches the connector set to the next surface.
        /// </summary>
        public unsafe void SwitchSurface() {
            global::Module1.akhl(mpControl); 
        }

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Explicit disposal releases the native control.
			if (disposing)
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Extended version of manual connector control.
	/// </summary>
	public sealed partial class ConnectorSetControl : IDisposable
	{
		unsafe fmdental.connectorSetControl* mpControl;

		/// <summary>
		/// Gets or sets the current shape type.
		/// </summary>
		/// <value>The current shape type.</value>
		public unsafe int ShapeType { 
			get { return global::Module1.akjq(mpControl); }
			set { global::Module1.akjp(mpControl, value); }
		}

        public unsafe double Width { 
            get { return global::Module1.akjo(mpControl); } 
            set { global::Module1.akjn(mpControl, value); } 
        }

		/// <summary>
		/// Gets or sets the defined diameter.
		/// </summary>
		/// <value>THe defined diameter.</value>
		public unsafe double Diameter { 
			get { return global::Module1.akjl(mpControl); }
			set { global::Module1.akjm(mpControl, value); }
		}

		/// <summary>
		/// Gets or sets the milling-cut percentage which is relative to the diameter.
		/// </summary>
		/// <value>THe current milling-cut percentage.</value>
        public unsafe double MillingCutPercentage { 
            get { return global::Module1.akjt(mpControl); } 
            set { global::Module1.akju(mpControl, value); } 
        }

		/// <summary>
		/// Gets or sets the dist of milling-cut to the object.
		/// </summary>
		/// <value>The dist.</value>
		public unsafe double MillingCutObjectDist { 
			get { return global::Module1.akjv(mpControl); }
			set { global::Module1.akjw(mpControl, value); }
		}

		public unsafe double DistToPrep {
			get { return global::Module1.akjx(mpControl); }
            set { global::Module1.akjy(mpControl, value); }
		}


		private void OnDispose() {}

		internal unsafe fmdental.connectorSetControl* @unmanaged() { return mpControl; }

		/// <summary>
		/// Determines whether this control belongs to the object the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>
		/// <c>true</c> if [is control] [the specified object]; otherwise, <c>false</c>.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool BelongsToControl(Utils.WrappedUnmanaged obj) {
            // A null object can never belong to this control, so the native call is skipped.
            if (obj == null)
                return false;

			// Compares the object's native reference object with those owned by this control.
			return global::Module1.akkc(mpControl, (SylenixInterop.iRefObj*)obj.Unmanaged());
		}

		/// <summary>
		/// Applies hover effect of the connectors that are in the given selection range from the position <paramref name="x"/>,<paramref name="y"/>.
		/// </summary>
		/// <param name="x">The X-position.</param>
		/// <param name="y">The Y-position.</param>
        public unsafe void Hover(uint x, uint y, uint selSize) { 
            global::Module1.akka(mpControl, x, y, selSize); 
        }

		/// <summary>
		/// Attaches all corresponding connectors to the current scene.
		/// </summary>
		public unsafe void AttachToScene() {
            global::Module1.akjj(mpControl); 
        }

		/// <summary>
		/// Detaches all corresponding connectors from the current scene.
		/// </summary>
        public unsafe void DetachFromScene() { 
            global::Module1.akjk(mpControl); 
        }

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnFinalize();
			}

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Extended version of manual connector control.
	/// </summary>
	public sealed partial class TraverseSetControl : IDisposable
	{
		unsafe fmdental.traverseSetControl* mpControl;

		/// <summary>
		/// Gets or sets the current shape type.
		/// </summary>
		/// <value>The current shape type.</value>
		public unsafe int ShapeType {
			get { return global::Module1.akir(mpControl); }
			set { global::Module1.akiq(mpControl, value); }
		}

		public unsafe double Width {
			get { return global::Module1.akip(mpControl); }
			set { global::Module1.akio(mpControl, value); }
		}

		/// <summary>
		/// Gets or sets the defined diameter.
		/// </summary>
		/// <value>THe defined diameter.</value>
		public unsafe double Diameter {
			get { return global::Module1.akis(mpControl); }
			set { global::Module1.akit(mpControl, value); }
		}

		/// <summary>
		/// Gets or sets the milling-cut percentage which is relative to the diameter.
		/// </summary>
		/// <value>THe current milling-cut percentage.</value>
		public unsafe double MillingCutPercentage {
			get { return global::Module1.akiw(mpControl); }
			set { global::Module1.akix(mpControl, value); }
		}

		/// <summary>
		/// Gets or sets the dist of milling-cut to the object.
		/// </summary>
		/// <value>The dist.</value>
		public unsafe double MillingCutObjectDist {
			get { return global::Module1.akiy(mpControl); }
			set { global::Module1.akiz(mpControl, value); }
		}

		public unsafe double DistToPrep {
			get { return global::Module1.akja(mpControl); }
			set { global::Module1.akjb(mpControl, value); }
		}


		private void OnDispose() { }

		internal unsafe fmdental.traverseSetControl* @unmanaged() { return mpControl; }

		/// <summary>
		/// Determines whether this control belongs to the object the specified object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>
		/// <c>true</c> if [is control] [the specified object]; otherwise, <c>false</c>.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool BelongsToControl(Utils.WrappedUnmanaged obj) {
			if (obj == null)
				return false;

			return global::Module1.akji(mpControl, (SylenixInterop.iRefObj*)obj.Unmanaged());
		}


		/// <summary>
		/// Unlike the connector controls, this Hover reports a result from the native call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Hover(uint x, uint y, uint selSize)
		{
			return global::Module1.akjd(mpControl, x, y, selSize);
		}

		/// <summary>
		/// Creates a traverse at the position <paramref name="x"/>,<paramref name="y"/> within the given selection range.
		/// </summary>
		/// <param name="x">The X-position.</param>
		/// <param name="y">The Y-position.</param>
		public unsafe void CreateTraverse(uint x, uint y, uint selSize) {
			global::Module1.akjh(mpControl, x, y, selSize);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartSet() {
			// Reads the pointer once; with no native control, StartSet returns false and Reset
			// does nothing.
			fmdental.traverseSetControl* con = mpControl;
			if (con != null)
				return global::Module1.akjf(con);

			return false;
		}

		public unsafe void Reset() {
			fmdental.traverseSetControl* con = mpControl;
			if (con != null)
				global::Module1.akjg(con);
		}

		/// <summary>
		/// Unlike StartSet and Reset, this passes the pointer on without a null check.
		/// </summary>
		public unsafe void SetStart(uint x, uint y, uint selSize)
		{
			global::Module1.akje(mpControl, x, y, selSize);
		}


		/// <summary>
		/// Attaches all corresponding connectors to the current scene.
		/// </summary>
		public unsafe void AttachToScene() {
			global::Module1.akim(mpControl);
		}

		/// <summary>
		/// Detaches all corresponding connectors from the current scene.
		/// </summary>
		public unsafe void DetachFromScene() {
			global::Module1.akin(mpControl);
		}

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				OnFinalize();
			}

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Extended interactive manual connector control
	/// </summary>
	public sealed partial class ConnectorSetManualControl : IDisposable
	{
        unsafe fmdental.connectorSetManualControl* mpControl;

        /// <summary>
        /// Gets or sets the current support type.
        /// </summary>
        /// <value>The support type.</value>
        public unsafe int ShapeType {
            get { return global::Module1.akkk(mpControl); }
            set { global::Module1.akkj(mpControl, value); }
        }

        /// <summary>
        /// Gets or sets the support width.
        /// </summary>
        /// <value>The start width.</value>
        public unsafe double Width {
            get { return global::Module1.akki(mpControl); }
            set { global::Module1.akkh(mpControl, value); }
        }

        /// <summary>
        /// Gets or sets the support diameter.
        /// </summary>
        /// <value>The start diameter.</value>
        public unsafe double Diameter {
            get { return global::Module1.akkf(mpControl); }
            set { global::Module1.akkg(mpControl, value); }
        }

		/// <summary>
		/// Gets or sets the milling-cut percentage which is relative to the diameter.
		/// </summary>
		/// <value>THe current milling-cut percentage.</value>
		public unsafe double MillingCutPercentage {
			get { return global::Module1.akkn(mpControl); }
			set { global::Module1.akko(mpControl, value); }
		}

		/// <summary>
		/// Gets or sets the dist of milling-cut to the object.
		/// </summary>
		/// <value>The dist.</value>
		public unsafe double MillingCutObjectDist {
			get { return global::Module1.akkp(mpControl); }
			set { global::Module1.akkq(mpControl, value); }
		}

        /// <summary>
        /// Gets or sets the distance to preparation.
        /// </summary>
        /// <value>The distance.</value>
        public unsafe double DistToPrep {
            get { return global::Module1.akkr(mpControl); }
            set { global::Module1.akks(mpControl, value); }
        }

		/// <summary>
		/// Both accessors marshal the flag as a one-byte boolean.
		/// </summary>
		public unsafe bool IgnoreEquator {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.akkt(mpControl); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { global::Module1.akku(mpControl, value); }
		}

		private void OnDispose() {}

        internal unsafe fmdental.connectorSetManualControl* @unmanaged() { return mpControl; }

        /// <summary>
        /// Determines whether this control belongs to the object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// <c>true</c> if this control belongs is owner of given object; otherwise, <c>false</c>.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool BelongsToControl(Utils.WrappedUnmanaged obj) {
            if (obj == null)
                return false;

            return global::Module1.akky(mpControl, (SylenixInterop.iRefObj*)obj.Unmanaged()); 
        }

        /// <summary>
        /// Hover effect if supports are in the given selection range.
        /// </summary>
        /// <param name="x">X position.</param>
        /// <param name="y">Y position.</param>
        public unsafe void Hover(uint x, uint y, uint selSize) { 
            global::Module1.akkw(mpControl, x, y, selSize); 
        }

        /// <summary>
        /// Attaches all corresponding supports to current scene.
        /// </summary>
        public unsafe void AttachToScene() { 
            global::Module1.akkd(mpControl); 
        }

		/// <summary>
		/// Detaches all corresponding supports to current scene
		/// </summary>
        public unsafe void DetachFromScene() {
			global::Module1.akke(mpControl); 
		}

		#region IDisposable Members

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			OnFinalize();

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	public sealed partial class ObjectInfo : IDisposable
	{
		unsafe SylenixInterop.objectInfo* mpInstance;

		/// <summary>
		/// Returns the native pointer without transferring ownership.
		/// </summary>
		public unsafe SylenixInterop.objectInfo* objectInfo() { return mpInstance; }

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				OnDispose();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public sealed partial class DatabaseComponentContentRef
	{
		unsafe fmdental.dbcompContentRef* mpRef;

		/// <summary>
		/// Stores the pointer as given; this wrapper does not release it.
		/// </summary>
		public unsafe DatabaseComponentContentRef(fmdental.dbcompContentRef* pRef)  {
			this.mpRef = pRef;
		}

		public unsafe fmdental.dbcompContentRef* dbcompContentRef() { return mpRef; }

		[return: MarshalAs(UnmanagedType.U1)]
		public override sealed unsafe bool Equals(object obj)
		{
			// Two references are equal only when they wrap the same native pointer.
			if (obj == null) return false;

			DatabaseComponentContentRef that = obj as DatabaseComponentContentRef;

			if (that == null) return false;

			return (that.mpRef == this.mpRef);
		}

		public override sealed int GetHashCode()
		{
			return ObjID.GetHashCode();
		}
	}

	public sealed partial class DatabaseComponent : Properties
	{
		/// <summary>
		/// Creates a unique shortcut if it is not unique or does not exist at the moment.
		/// </summary>
		public unsafe void EnsureShortcutValid() { global::Module1.aklh(databaseComponent()); }

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RemoveContent(DatabaseComponentContentRef content) {
			// A reference with no native pointer cannot be removed, so false is returned without
			// calling into native code.
			fmdental.dbcompContentRef* cRef = content.dbcompContentRef();
			if(cRef == null)
				return false;
			return global::Module1.akmb(databaseComponent(), cRef);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool HasContent() {
			// Any content count above zero means the component has content.
			return global::Module1.akmc(databaseComponent()) > 0;
		}

		public override sealed string ToString() {
			// Prefers the display name and falls back to Name when it is null or empty.
			if (!string.IsNullOrEmpty(this.ObjectDisplayName))
				return this.ObjectDisplayName;

			return Name;
		}

		/// <summary>
		/// Orders by ID. Null, non-components and components where either ID is null all give -1,
		/// so such objects never compare as equal.
		/// </summary>
		public int CompareTo(object obj) {
			if (obj == null)
				return -1;

			DatabaseComponent oc = obj as DatabaseComponent;
			if (oc != null && ID != null && oc.ID != null)
				return ID.CompareTo(oc.ID);

			return -1;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public override sealed bool Equals(object obj)
		{
			// Equality is defined as an ID comparison of zero, so it follows CompareTo exactly.
			return this.CompareTo(obj) == 0;
		}

		public override sealed int GetHashCode()
		{
			return ID.GetHashCode();
		}
	}

	/// <summary>
	/// Simple Enumeration interface without setting current filter.
	/// </summary>
	public sealed class DatabaseComponentSet
	{
		public DatabaseComponentSet() {
		}
	}

	public sealed class ToolHolder : Properties, IComparable
	{
		/// <summary>
		/// Sorts by Name; anything that is not a ToolHolder compares as less.
		/// </summary>
		public int CompareTo(Object obj) {
			ToolHolder oc = obj as ToolHolder;
			if (oc == null)
				return -1;

			return string.Compare(this.Name, oc.Name);
		}
	}

	public sealed class ToolHolderSet : IDisposable
	{
		unsafe fmdental.toolHolderSet* mpInstance;

		/// <summary>
		/// The pointer is cleared before the native release, so a second Dispose does not release
		/// twice.
		/// </summary>
		private unsafe void ReleaseInstance() {
			if (mpInstance != null) {
				mpInstance = null;
				global::Module1.amdd();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				ReleaseInstance();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Provides interface to access tool information.
	/// </summary>
	public sealed partial class Tool : Properties, IComparable
	{
		private void OnDispose() {
		}

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			// Explicit disposal runs the local hook first; base.Dispose(true) still runs if it
			// throws.
			if (disposing) {
				try {
					OnDispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}
		#endregion

		/// <summary>
		/// Flag whether this tool is available only locally or distributed to all other instances using this database.
		/// </summary>
		public unsafe bool IsLocalOnly { 
			// True when the tool is available only locally and not distributed to other instances
			// using the database.
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.aawc(tool()); }
		}

		public int CompareTo(Object obj) {
			Tool oc = obj as Tool;
			if (oc == null)
				return -1;

			return string.Compare(this.Name, oc.Name);
		}
	}

	public sealed partial class ToolSet : IDisposable
	{
		unsafe fmdental.toolSet* mpInstance;

		/// <summary>
		/// The pointer is cleared before the native release, so the release runs at most once per
		/// instance.
		/// </summary>
		private unsafe void ReleaseInstance() {
			if (mpInstance != null) {
				mpInstance = null;

				global::Module1.amci();
			}
		}

		public Tool[] GetAll(DomainModel model) {
			// The overload without a filter passes -10 to the two-argument GetAll.
			return GetAll(model, -10);
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				ReleaseInstance();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Provides interface to access part specific information.
	/// </summary>
	public sealed partial class PartInformation : Properties, IComparable
	{
		/// <summary>
		/// Flag whether this part is hidden or not.
		/// </summary>
		/// <value>The hidden flag.</value>
		public unsafe bool Hidden {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.aknc(partInformation()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { global::Module1.aknd(partInformation(), value); }
		}

		public unsafe bool Mandatory {
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.akne(partInformation()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { global::Module1.aknf(partInformation(), value); }
		}

		/// <summary>
		/// Sorts by Name; anything that is not a PartInformation compares as less.
		/// </summary>
		public int CompareTo(Object obj) {
			PartInformation oc = obj as PartInformation;
			if (oc == null)
				return -1;

			return string.Compare(this.Name, oc.Name);
		}
	}

	public sealed partial class PartInformationSet : IDisposable
	{
		unsafe fmdental.partInformationSet* mpInstance;

		/// <summary>
		/// The pointer is cleared before the native release, so repeated disposal skips it.
		/// </summary>
		private unsafe void ReleaseInstance() {
			if (mpInstance != null) {
				mpInstance = null;

				global::Module1.alku();
			}
		}

		/// <summary>
		/// No body here; calling this or RemoveObserverParts currently has no effect.
		/// </summary>
		public void AddObserverParts(DomainModel model) {
		}

		public void RemoveObserverParts(DomainModel model) {
		}


		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				ReleaseInstance();
			}
		}

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Export database components to a stream.
	/// </summary>
	public sealed class DBStreamExport : Utils.WrappedUnmanaged
	{
		private void OnDispose() {
		}

		private void OnFinalize() {
		}

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			// Both branches call base.Dispose in a finally block, so the base cleanup runs even if
			// a hook throws.
			if (disposing) {
				try {
					OnDispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				try {
					OnFinalize();
				}
				finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Import database components from a stream.
	/// </summary>
	public sealed class DBStreamImport : Utils.WrappedUnmanaged
	{
		/// <summary>
		/// Native importer pointer; nothing in this file releases it.
		/// </summary>
		unsafe fmdental.dbStreamImporter* mpImporter;

		private void OnDispose() {
		}

		private void OnFinalize() {
		}

		#region IDisposable Members
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					OnDispose();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				try {
					OnFinalize();
				}
				finally {
					base.Dispose(false);
				}
			}
		}
		#endregion
	}


}
