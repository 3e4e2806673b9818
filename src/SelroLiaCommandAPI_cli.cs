/*
 * Supports a module that mixes native and managed code: it counts loads, runs exit work on unload,
 * keeps exit lists and a lock object, stores GCHandles in native memory, and wraps native pointers
 * with casts or forwarding calls. LoadModuleOrFail raises moduleLoadCount and keeps a stage
 * message in a GCHandle-held string. On failure, HandleUnloadFailure undoes the count and that
 * message becomes the ModuleLoadException text. OnDomainUnload and OnProcessExit handle shutdown,
 * and unloadHandled lets the domain path act once until reset. The atexit init methods allocate
 * exit lists under a depth counter that creates the lock object on first use.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first OnDomainUnload that acts, so later calls skip; ResetExitFlag sets it
	/// back to 0. FixedAddressValueType keeps this static, like the others here, at one address, so
	/// native code can hold a pointer to it.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int unloadHandled;

	/// <summary>
	/// Each of the four b.Progress fields is set to 0 by its own Reset method below.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static b.Progress secondaryProgress;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static b.Progress quaternaryProgress;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0; ResetExitCounter puts it back to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int exitCounter;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool ownershipTaken;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static b.Progress primaryProgress;

	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static b.Progress tertiaryProgress;

	/// <summary>
	/// End of the app-domain exit list; _initatexit_app_domain sets it equal to the begin pointer,
	/// meaning the list starts empty.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value read by GetLockHandle; null means there is no handle, and SetLockObject
	/// clears it.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Nesting count kept by IncrementAtexitDepth and DecrementAtexitDepth; a decrement that
	/// reaches 0 calls dxs().
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int atexitDepth;

	/// <summary>
	/// Capacity of the app-domain exit list in entries, 32 after initialization.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list, stored in the encoded form that EncodePointer returns.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// The value returned is an encoded form that must be decoded before it can be used as an
	/// address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.ti* NativeConstructInPlace(std.ti* p0, std.in_place_t p1, int* p2);

	/// <summary>
	/// Maps a message name to an id; the same name gives the same id to every caller in the
	/// session, and 0 means failure.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RegisterWindowMessageW", ExactSpelling = false, SetLastError = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint RegisterWindowMessageW(char* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.tr* NativeSwapContainerLinks(boost.container.tr* p0, boost.container.tr* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.ub* NativeInitInsertData(boost.container.ub* p0, boost.container.ub* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.ub* NativeInitInsertData(boost.container.ub* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.uc* NativeInitAdaptiveInsertData(boost.container.uc* p0, boost.container.uc* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.uc* NativeInitAdaptiveInsertData(boost.container.uc* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void NativeReleaseContainerData(boost.container.um* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void NativeReleaseTreeNode(boost.container.dtl.ue* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.container.ts* NativeAssignGeomClasses(boost.container.ts* p0, boost.container.ts* p1);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void NativeReleaseContainerNode(boost.container.un* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void NativeReleaseSetNode(boost.container.dtl.uh* p0);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void NativeReleaseOrderedNode(boost.container.uo* p0);

	/// <summary>
	/// Runs the C runtime's exit processing without ending the process; OnProcessExit calls it.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	/// <summary>
	/// Forwards with self reinterpreted as the native type and returns self, so the caller gets the
	/// constructed object back.
	/// </summary>
	internal unsafe static std.tc* ConstructInPlace(std.tc* self, std.in_place_t tag, int* value)
	{
		NativeConstructInPlace((std.ti*)self, tag, value);
		return self;
	}

	/// <summary>
	/// Returns the pointer it is given unchanged; no value is read or copied.
	/// </summary>
	internal unsafe static ToleranceValue* ToleranceIdentity(ToleranceValue* _Val)
	{
		return _Val;
	}

	internal unsafe static ToleranceValue.Linear* LinearToleranceIdentity(ToleranceValue.Linear* _Val)
	{
		return _Val;
	}

	internal unsafe static void delete(void* pointer, void* place, l.__clr_placement_new_t tag)
	{
	}

	internal unsafe static void InitWindowMessage()
	{
		// A failed registration gives 0, which is stored as is.
		windowMessageId = RegisterWindowMessageW(windowMessageName);
	}

	internal unsafe static void ResetBxValue()
	{
		bxa = bxp;
	}

	/// <summary>
	/// Reads the first 8 bytes at self as an address; self must point at storage holding a pointer,
	/// and a stored 0 comes back as null.
	/// </summary>
	internal unsafe static TGeomClasses* ReadGeomClassesPointer(std.to* self)
	{
		return (TGeomClasses*)(*(long*)self);
	}

	/// <summary>
	/// These converters are reinterpret casts only: the same address comes back typed as an enum,
	/// so writes through it change the original storage.
	/// </summary>
	internal unsafe static EGeometricType* AsGeometricTypePointer(std.tu* _Pr)
	{
		return (EGeometricType*)_Pr;
	}

	internal unsafe static EGeometricType* AsGeometricTypeRef(std.tu* _Pr)
	{
		return (EGeometricType*)_Pr;
	}

	internal unsafe static EGeometricMethod* AsGeometricMethodPointer(std.tw* _Pr)
	{
		return (EGeometricMethod*)_Pr;
	}

	internal unsafe static TGeomClasses* DereferenceGeomPointer(std.to* self)
	{
		return (TGeomClasses*)(*(long*)self);
	}

	internal unsafe static GRTypes* AsGrTypePointer(std.tx* _Pr)
	{
		return (GRTypes*)_Pr;
	}

	internal unsafe static GRTypes* AsGrTypeRef(std.tx* _Pr)
	{
		return (GRTypes*)_Pr;
	}

	/// <summary>
	/// The 8-byte slot at self holds a GCHandle value. Its target is cast to the form type, which
	/// throws InvalidCastException if the target is of another type. The form stays reachable while
	/// that handle stays allocated.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static SelroLia.Command.FragmentPropertiesWindowForm GetFragmentPropertiesForm(tn* self)
	{
		IntPtr pointer = new IntPtr(*(long*)self);
		GCHandle handle = GCHandle.FromIntPtr(pointer);
		return (SelroLia.Command.FragmentPropertiesWindowForm)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGcHandle(tn* self)
	{
		IntPtr pointer = new IntPtr(*(long*)self);
		GCHandle handle = GCHandle.FromIntPtr(pointer);
		handle.Free();
		*(long*)self = 0L;
	}

	[SpecialName]
	internal unsafe static tn* CloneGcHandle(tn* self, tn* source)
	{
		IntPtr pointer = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)pointer;
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(handle.Target));
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	internal unsafe static TGeomClasses* ReadGeomClassesHandle(std.tz* self)
	{
		return (TGeomClasses*)(*(long*)self);
	}

	internal unsafe static void ReleaseContainerData(boost.container.dtl.ua.Data* self)
	{
		NativeReleaseContainerData((boost.container.um*)self);
	}

	internal unsafe static boost.container.dtl.ue.insert_commit_data* CommitInsertData(boost.container.dtl.ue.insert_commit_data* self)
	{
		NativeInitInsertData((boost.container.ub*)self);
		return self;
	}

	internal unsafe static boost.container.dtl.ua.insert_commit_data* CommitAdaptiveInsertData(boost.container.dtl.ua.insert_commit_data* self)
	{
		NativeInitAdaptiveInsertData((boost.container.uc*)self);
		return self;
	}

	/// <summary>
	/// Forwards to AssignGeomClasses and drops the pointer it returns.
	/// </summary>
	internal unsafe static void AssignGeomValue(TGeomClasses* _Obj, TGeomClasses* source)
	{
		AssignGeomClasses(_Obj, source);
	}

	internal unsafe static void ReleaseTreeNode(boost.container.ts* self)
	{
		NativeReleaseTreeNode((boost.container.dtl.ue*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanGrTypes(std.ur* comparer, GRTypes* _Left, GRTypes* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	[SpecialName]
	internal unsafe static TGeomClasses* AssignGeomClasses(TGeomClasses* self, TGeomClasses* other)
	{
		NativeAssignGeomClasses((boost.container.ts*)self, (boost.container.ts*)other);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanGeometricType(std.us* comparer, EGeometricType* _Left, EGeometricType* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	internal unsafe static void ReleaseContainerNode(boost.container.dtl.ue.Data* self)
	{
		NativeReleaseContainerNode((boost.container.un*)self);
	}

	internal unsafe static void ReleaseSetNode(boost.container.tv* self)
	{
		NativeReleaseSetNode((boost.container.dtl.uh*)self);
	}

	[SpecialName]
	internal unsafe static boost.container.dtl.uu* SwapContainerNodes(boost.container.dtl.uu* self, boost.container.dtl.uu* other)
	{
		NativeSwapContainerLinks((boost.container.tr*)self, (boost.container.tr*)other);
		return self;
	}

	internal unsafe static void ReleaseOrderedNode(boost.container.dtl.uh.Data* self)
	{
		NativeReleaseOrderedNode((boost.container.uo*)self);
	}

	internal unsafe static boost.container.dtl.uu* SwapContainerLinks(boost.container.dtl.uu* self, boost.container.dtl.uu* other)
	{
		NativeSwapContainerLinks((boost.container.tr*)self, (boost.container.tr*)other);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanGeometricMethod(std.uv* comparer, EGeometricMethod* _Left, EGeometricMethod* _Right)
	{
		return *(int*)_Left < *(int*)_Right;
	}

	internal unsafe static void SwapGeometricMethod(EGeometricMethod* _Left, EGeometricMethod* _Right)
	{
		EGeometricMethod left = (EGeometricMethod)(*(int*)_Left);
		*(int*)_Left = *(int*)_Right;
		*(int*)_Right = (int)left;
	}

	internal unsafe static void* GetNullRefCount(std._Ref_count_base* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void SwapUlongValues(ulong* _Left, ulong* _Right)
	{
		ulong left = (ulong)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)left;
	}

	internal unsafe static void ReleaseRefCountBase(std._Ref_count_base* self)
	{
	}

	internal unsafe static void delete(void* pointer, void* place, c.__clr_placement_new_t tag)
	{
	}

	internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
	{
		throw new b.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new b.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
	{
		throw new b.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		b.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		switch (__scrt_native_dllmain_reason)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepCookieAlive(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeShutdown()
	{
		bool result;
		if (!(dwj() && !cck) && (!dwk() || ccq || __scrt_current_native_startup_state != __scrt_native_startup_state.__scrt_uninitialized))
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitializedFlag()
	{
		return cci;
	}

	internal static void ResetExitCounter()
	{
		exitCounter = 0;
	}

	internal static void ResetExitFlag()
	{
		unloadHandled = 0;
	}

	internal static void ClearOwnershipFlag()
	{
		ownershipTaken = false;
	}

	internal static void ResetPrimaryProgress()
	{
		primaryProgress = (b.Progress)0;
	}

	internal static void ResetSecondaryProgress()
	{
		secondaryProgress = (b.Progress)0;
	}

	internal static void ResetTertiaryProgress()
	{
		tertiaryProgress = (b.Progress)0;
	}

	internal static void ResetQuaternaryProgress()
	{
		quaternaryProgress = (b.Progress)0;
	}

	[SecuritySafeCritical]
	internal unsafe static void OnDefaultAppDomainLoadFailed(b.LanguageSupport* self)
	{
		// The stage message is stored before dwn() runs, so a failure reported from this handle
		// names this stage.
		SetNativeErrorMessage((va*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		dwn();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(b.LanguageSupport* self)
	{
		// Stores the stage message, then registers OnDomainUnload through RegisterUnloadHandler.
		SetNativeErrorMessage((va*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(OnDomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int OnProcessExit(void* cookie)
	{
		_exit_callback();
		cck = false;
		if (ccn)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_uninitialized;
			ccn = false;
		}
		ccq = false;
		return 0;
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object sender, EventArgs args)
	{
		// Interlocked.Exchange lets one caller through even when unload events run concurrently;
		// later calls see unloadHandled already at 1 and skip.
		if (exitCounter != 0 && Interlocked.Exchange(ref unloadHandled, 1) == 0)
		{
			// moduleLoadCount counts loads, and only the call that drops it to zero runs dxe().
			bool lastReference = Interlocked.Decrement(ref moduleLoadCount) == 0;
			// The exit callback runs on every call that acts, and it runs before dxe() on the last
			// reference.
			RunAppExitCallback();
			if (lastReference)
			{
				dxe();
			}
		}
	}

	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void HandleUnloadFailure(b.LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref moduleLoadCount) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				dxe();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static b.LanguageSupport* CreateNativeHandle(b.LanguageSupport* self)
	{
		AllocateErrorHandle((va*)self);
		return self;
	}

	[SecurityCritical]
	internal unsafe static void FreeNativeHandle(b.LanguageSupport* self)
	{
		FreeErrorHandle((va*)self);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LoadModuleOrFail(b.LanguageSupport* self)
	{
		// counted records whether moduleLoadCount was raised, so the rollback only undoes an increment that
		// happened.
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The generic message is set first, so a failure in dxb(self) is reported with it
			// unless the handle was given another message in between.
			SetNativeErrorMessage((va*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The empty try with the increment in its finally keeps an asynchronous abort from
			// landing between the increment and setting counted; PrepareConstrainedRegions
			// prepares that finally ahead of time.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleLoadCount);
				counted = true;
			}
			dxb(self);
		}
		catch (Exception ex)
		{
			// The rollback runs before the throw; if HandleUnloadFailure throws, its nested
			// exception escapes instead of the ModuleLoadException below.
			if (counted)
			{
				HandleUnloadFailure(self, ex);
			}
			// The exception text is whatever message the handle holds when the failure happens.
			ThrowModuleLoadExceptionWithInner(GetNativeErrorMessage((va*)self), ex);
		}
		catch
		{
			if (counted)
			{
				HandleUnloadFailure(self, null);
			}
			ThrowModuleLoadExceptionWithInner(GetNativeErrorMessage((va*)self), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetNativeErrorMessage(va* self)
	{
		// The first 8 bytes at self hold the handle from AllocateErrorHandle; its target is null
		// until SetNativeErrorMessage runs, and after that it is the last message set.
		IntPtr pointer = new IntPtr(*(long*)self);
		GCHandle handle = GCHandle.FromIntPtr(pointer);
		return (string)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static va* SetNativeErrorMessage(va* self, string message)
	{
		IntPtr pointer = new IntPtr(*(long*)self);
		GCHandle handle = GCHandle.FromIntPtr(pointer);
		// Replaces the handle's target in place, so the handle value stored at self does not
		// change.
		handle.Target = message;
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeErrorHandle(va* self)
	{
		IntPtr pointer = new IntPtr(*(long*)self);
		GCHandle handle = GCHandle.FromIntPtr(pointer);
		// After Free the slot is zeroed, so reading or setting a message needs a new
		// AllocateErrorHandle first.
		handle.Free();
		*(long*)self = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static va* AllocateErrorHandle(va* self)
	{
		// Creates a normal handle with a null target and stores its value at self, so the other
		// methods can find it from the native pointer.
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)self = (long)intPtr.ToPointer();
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		// Rebuilds the GCHandle from lockHandle and returns it boxed; gives null when lockHandle
		// is unset.
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = null;
		dxq(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLockObject()
	{
		int result;
		if (dxr() != null)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void IncrementAtexitDepth()
	{
		// The first call, finding no lock object, creates one and restarts the depth at 0, so the
		// depth is 1 after it; each later call adds 1.
		if (!HasLockObject())
		{
			SetLockObject(new object());
			atexitDepth = 0;
		}
		atexitDepth++;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DecrementAtexitDepth()
	{
		// The decrement comes before the test: from depth 1 the call reaches 0 and runs dxs(),
		// while from 0 it drops to -1 and dxs() is not run.
		if (--atexitDepth == 0)
		{
			dxs();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Monitor.Enter throws ArgumentNullException when dxr() returns null, which is why
		// TryEnterLock checks HasLockObject first.
		Monitor.Enter(dxr());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		// The calling thread must hold the monitor, or Monitor.Exit throws
		// SynchronizationLockException.
		Monitor.Exit(dxr());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		// Only locks when the lock object exists, and the result tells the caller whether
		// ExitLock must follow.
		bool result = false;
		if (HasLockObject())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (HasLockObject())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IncrementAndCheckLock()
	{
		IncrementAtexitDepth();
		return HasLockObject();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseAtexitDepth()
	{
		DecrementAtexitDepth();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		// Returns 1 only when the lock object exists after raising the depth; otherwise it returns
		// 0 and allocates nothing, though the depth has still been raised.
		if (IncrementAndCheckLock())
		{
			// On a 64-bit process, 256 bytes hold 32 eight-byte pointer slots, matching the size
			// of 32. Begin equals end, so the list starts empty, and only the encoded begin
			// pointer is stored.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			onExitListBegin = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			onExitListEnd = onExitListBegin;
			onExitListSize = 32uL;
			result = 1;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Sets up the app-domain list the same way as _initatexit_m, but returns 1 even when
		// nothing was allocated.
		if (IncrementAndCheckLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// The function-pointer value is read as a metadata token: it is narrowed to int, resolved
		// to a method in the module that declares b.ThisModule, and that method's native entry
		// address is returned.
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
	}
}

namespace vc.cppcli.modopts
{
	internal class ThisPointer
	{
	}
}

namespace SelroLia.ControlService
{
	/// <summary>
	/// Sealed with only a private constructor, so no code outside the class can create an instance
	/// or derive from it.
	/// </summary>
	public sealed class DOCsHelper
	{
		private DOCsHelper()
		{
		}
	}
}
