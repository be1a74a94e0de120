/*
 * Implements pointer-based helpers that work like C++ standard containers: a 28-byte string type,
 * int and byte vectors, and their iterators. It also holds path-name scanning, bit-flag setters,
 * ATL string helpers and destroy-then-maybe-free routines for several manager types. Iterators are
 * filled in place by Init* helpers that pair a raw element pointer with its owning container, and
 * Begin/End/Increment/Dereference all pass through those. Vector growth runs IntVectorPushBack,
 * then ReserveIntVector, then IntVectorGrowTo, then ReallocateIntVector, and the vectors'
 * m_Myfirst/m_Mylast/m_Myend fields are the only state these helpers share. The IoComm* and most
 * DriverManager* port methods return 0 without reading their arguments.
 */
using System;

internal partial class Module1{
/// <summary>
/// Returns true for any pair of pointers, so every two instances compare equal.
/// </summary>
internal unsafe static bool CharAllocatorsEqual(std.CharAllocator* c, std.CharAllocator* k) {
var p=true;return p;}
/// <summary>
/// The returned default tag carries no data; callers pass it only to pick the non-scalar overload
/// of the range helpers.
/// </summary>
internal unsafe static std._Nonscalar_ptr_iterator_tag GetStringPtrCategory(std.StdString* c, std.StdString* k) {
std._Nonscalar_ptr_iterator_tag p,s=default(std._Nonscalar_ptr_iterator_tag);p=s;return p;}
/// <summary>
/// Move-assigns each string in [_First, _Last) onto _Dest in order and returns _Dest past the last
/// one written; for three strings that is 84 bytes past the start. An empty range returns _Dest
/// unchanged.
/// </summary>
internal unsafe static std.StdString* MoveStrings(std.StdString* _First, std.StdString* _Last, std.StdString* _Dest, std._Nonscalar_ptr_iterator_tag __unnamed003) {
while(_First!=_Last){MoveAssignString(_Dest,MoveStringRef(_First));
// Both cursors advance by 28 bytes, the element size this code assumes for StdString, so that
// layout must not change.
_Dest=(std.StdString*)((nint)_Dest+28);_First=(std.StdString*)((nint)_First+28);}
std.StdString* c=_Dest;return c;}
/// <summary>
/// Builds the pointer-category tag and the value-type tag, then hands both to the core routine that
/// does the move.
/// </summary>
internal unsafe static std.StdString* UninitializedMoveStrings(std.StdString* _First, std.StdString* _Last, std.StdString* _Dest, std.StringAllocator* _Al) {
std.StdString* c;std._Nonscalar_ptr_iterator_tag k=GetStringPtrCategory(_First,_Dest);
c=UninitializedMoveStringsCore(_First,_Last,_Dest,_Al,GetStringValueTypeTag(_First),k);return c;}
/// <summary>
/// Destroys each element through the allocator, stepping 28 bytes at a time. An empty range does
/// nothing.
/// </summary>
internal unsafe static void DestroyStringRange(std.StdString* _First, std.StdString* _Last, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag __unnamed003) {
while(_First!=_Last){DestroyStringAt(_Al,_First);_First=(std.StdString*)((nint)_First+28);}}
/// <summary>
/// Releases whatever interface the smart pointer held, then writes the raw pointer into its first
/// field. Nothing is called on pInterface, so the caller's reference becomes the one held here.
/// </summary>
internal unsafe static void AttachKtM9460(KtM9460Ptr* c, IKtM9460* pInterface) {
ReleaseKtM9460(c);*(IKtM9460**)c=pInterface;}
internal unsafe static int QueryKtM9460Interface(KtM9460Ptr* c, _GUID* iid, void** p) {
int k=QueryKtM9460InterfaceCore(c,iid,p);return k;}
/// <summary>
/// Returns its argument unchanged; it only marks the value as movable at the call site.
/// </summary>
internal unsafe static std.StdString* MoveStringRef(std.StdString* _Arg) {std.StdString* c=_Arg;return c;}
/// <summary>
/// Returns null, which serves only as a type tag for overload selection.
/// </summary>
internal unsafe static std.StdString* GetStringValueTypeTag(std.StdString* c) {std.StdString* k=null;return k;}
/// <summary>
/// Destruction goes DestroyStringAt, then AllocatorDestroyString, then DestroyString, then
/// DeleteString with flag 0, so the string is destroyed in place and its memory is not freed.
/// </summary>
internal unsafe static void DestroyStringAt(std.StringAllocator* _Alval, std.StdString* _Pdest) {
AllocatorDestroyString(_Alval,_Pdest);}
internal unsafe static void AllocatorDestroyString(std.StringAllocator* c, std.StdString* _Ptr) {
DestroyString(_Ptr);}
internal unsafe static void ConstructStringAt(std.StringAllocator* _Alval, std.StdString* _Pdest, std.StdString* _Src) {
ConstructStringWithAllocator(_Alval,_Pdest,ForwardString(_Src));}
internal unsafe static void DestroyString(std.StdString* _Ptr) {
DeleteString(_Ptr,0u);}
/// <summary>
/// Runs the destructor, then frees the object only if bit 0 of k is set, so k=0 destroys in place
/// and k=1 also deletes. The same address is returned even after a free, so it must not be used
/// when bit 0 was set.
/// </summary>
internal unsafe static void* DeleteString(std.StdString* c, uint k) {
DestroyStringCore(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
/// <summary>
/// Passing -1 as the length makes the conversion treat lp as null-terminated.
/// </summary>
internal unsafe static char* A2BSTR(sbyte* lp) {
var c=A2WBSTR(lp,-1);
return c;}
/// <summary>
/// Walks the wide string with CharNextW and remembers the position just after the last '\\', '/' or
/// ':'. The result is that position's character offset, 0 for null or for a path with no separator.
/// Example: "C:\\dir\\a.txt" gives 7, the index of 'a'.
/// </summary>
internal unsafe static uint GetFileNameOffset(char* lpszPathName) {
uint s;
if(lpszPathName==null){s=0u;}else{var p=lpszPathName;var c=lpszPathName;
while(*(ushort*)(c)!=0){char* k=CharNextW(c);if(*(ushort*)(c)==92|| *(ushort*)(c)==47|| *(ushort*)(c)==58){p=k;}c=k;}
s=(uint)(p-lpszPathName);}
return s;}
/// <summary>
/// Each Delete* below follows the DeleteString pattern: run the type's destructor, free the memory
/// only when bit 0 of k is set, and return the same address either way.
/// </summary>
internal unsafe static void* DeleteGeneralSettingsManager(GeneralSettingsManager* c, uint k) {DestroyGeneralSettingsManager(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteI2CCommManager(I2CCommManager* c, uint k) {DestroyI2CCommManager(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteModuleInitializationManager(ModuleInitializationManager* c, uint k) {DestroyModuleInitializationManager(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteSelfTestManager(SelfTestManager* c, uint k) {DestroySelfTestManager(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeletePhoenixIOCommunication(PhoenixIOCommunication* c, uint k) {DestroyPhoenixIOCommunication(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteGPIOCommunication(GPIOCommunication* c, uint k) {DestroyGPIOCommunication(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteStatisticalCounterStatus(StatisticalCounterStatus* c, uint k) {DestroyStatisticalCounterStatus(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteFrameConfiguration(FrameConfiguration* c, uint k) {DestroyFrameConfiguration(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteLicenseManager(LicenseManager* c, uint k) {DestroyLicenseManager(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
internal unsafe static void* DeleteTriggerMechanismHandler(TriggerMechanismHandler* c, uint k) {DestroyTriggerMechanismHandler(c);if(((uint)k&1)!=0){delete(c);}
var p=c;return p;}
/// <summary>
/// Returns 0 whatever the port handle is; DriverManagerResetPort below does the same.
/// </summary>
internal unsafe static int DriverManagerClosePort(PhoenixDriverManager* c, int portHandle) {
int p=default(int);var k=p;return k;}
internal unsafe static int DriverManagerResetPort(PhoenixDriverManager* c, int portHandle) {
int p=default(int);var k=p;return k;}
/// <summary>
/// s is fixed at 1, so the branch that stores the error code is not taken and the method returns 0.
/// </summary>
internal unsafe static int DriverManagerCheckPort(PhoenixDriverManager* c, int portHandle) {
int p;
int k=default(int);int s=1;
if(s==0){k=-2147192418;}
p=k;return p;}
/// <summary>
/// Clears the flag's bit, then ORs in the new value, so repeated calls overwrite rather than
/// accumulate. Example: flag 3 set true ORs in 8. The enum value must be below 32 for the shift to
/// hit a real bit.
/// </summary>
internal unsafe static void SetSoftwareCodeFlag(PhoenixDriverManager* c, EDIGRFSWCodeFlags eSWCodeFlag, bool bFlagValue) {
c->m_dwSoftwareFlag=(uint)(c->m_dwSoftwareFlag& ~(1 << (int)eSWCodeFlag));
c->m_dwSoftwareFlag=(uint)(c->m_dwSoftwareFlag| (bFlagValue?1:0)<<(int)eSWCodeFlag);}
internal unsafe static bool GetSoftwareCodeFlag(PhoenixDriverManager* c, EDIGRFSWCodeFlags eSWCodeFlag) {
// p is zero here, so the first branch's test fails and the answer comes from bit eSWCodeFlag of
// m_dwSoftwareFlag.
bool k;uint p=default(uint);
if((p&0xaa000000)!=0){if((p&1<<(int)eSWCodeFlag)!=0){k=true;}else{k=false;}}
else {
if((c->m_dwSoftwareFlag&1<<(int)eSWCodeFlag)!=0){k=true;}else{k=false;}}
return k;}
/// <summary>
/// Fills the caller's iterator k at the first character and returns k. WStringEnd does the same at
/// the data pointer plus m_mysize characters, one past the last.
/// </summary>
internal unsafe static std.WStringIterator* WStringBegin(std.StdWString* c, std.WStringIterator* k) {
InitWStringIterator(k,WStringData(c),(std._Container_base0*)c);
var p=k;return p;}
internal unsafe static std.WStringIterator* WStringEnd(std.StdWString* c, std.WStringIterator* k) {
InitWStringIterator(k,WStringData(c)+c->m_mysize,(std._Container_base0*)c);
var p=k;return p;}
/// <summary>
/// Begin uses m_Myfirst and End uses m_Mylast; both write into the caller-supplied iterator
/// storage.
/// </summary>
internal unsafe static std.IntVectorIterator* IntVectorBegin(std.IntVector* c, std.IntVectorIterator* k) {
InitIntVectorIterator(k,c->m_Myfirst,(std._Container_base0*)c);
var p=k;return p;}
internal unsafe static std.IntVectorIterator* IntVectorEnd(std.IntVector* c, std.IntVectorIterator* k) {
InitIntVectorIterator(k,c->m_Mylast,(std._Container_base0*)c);
var p=k;return p;}
/// <summary>
/// Pointer subtraction on int* already divides by 4, so this is the element count, not the byte
/// count.
/// </summary>
internal unsafe static uint IntVectorSize(std.IntVector* c) {
var k=(uint)(c->m_Mylast-c->m_Myfirst);return k;}
/// <summary>
/// A value that lives inside this vector is recorded as an index before any reserve, because
/// reallocation frees the old block and would leave _Val dangling. Example: pushing element 2 of a
/// full vector re-reads it from the new m_Myfirst+2.
/// </summary>
internal unsafe static void IntVectorPushBack(std.IntVector* c, int* _Val) {
if(IsInsideIntVector(c,AddressOfInt(_Val))){var k=(uint)(AddressOfInt(_Val)-c->m_Myfirst);
// Storage grows only when m_Mylast has reached m_Myend.
if(c->m_Mylast==c->m_Myend){ReserveIntVector(c,1);}
OrphanIntRange(c,c->m_Mylast,c->m_Mylast);ConstructIntElement(&c->m_Alval,c->m_Mylast,c->m_Myfirst+k);c->m_Mylast=c->m_Mylast+1;}
else {if(c->m_Mylast==c->m_Myend){ReserveIntVector(c,1);}
OrphanIntRange(c,c->m_Mylast,c->m_Mylast);ConstructIntValue(&c->m_Alval,c->m_Mylast,_Val);c->m_Mylast=c->m_Mylast+1;}}
internal unsafe static std.IntVectorIterator* InitIntVectorIterator(std.IntVectorIterator* c) {
InitIntVectorConstIterator((std.IntVectorConstIterator*)c);return c;}
internal unsafe static int* DereferenceIntVectorIterator(std.IntVectorIterator* c) {
var k=DereferenceIntVectorConstIterator((std.IntVectorConstIterator*)c);return k;}
/// <summary>
/// Compares addresses as 32-bit unsigned values.
/// </summary>
internal unsafe static bool IntVectorConstIteratorLess(std.IntVectorConstIterator* c, std.IntVectorConstIterator* _Right) {
CheckIntIteratorCompat(c,_Right);
int p;if((uint)(c->m_Ptr)<(uint)(_Right->m_Ptr)){p=1;}else{p=0;}var k=p!=0;return k;}
/// <summary>
/// True only for a pointer in the half-open range [m_Myfirst, m_Mylast); a pointer into spare
/// capacity counts as outside.
/// </summary>
internal unsafe static bool IsInsideIntVector(std.IntVector* c, int* _Ptr) {
int k;if(!((uint)_Ptr>=(uint)(c->m_Mylast)|| (uint)(c->m_Myfirst)>(uint)_Ptr)){k=1;}else{k=0;}var p=k!=0;return p;}
/// <summary>
/// Makes room for _Count more elements beyond the current size. The test subtracts before adding,
/// so size + _Count is never computed when it would pass the maximum, and that case throws instead.
/// </summary>
internal unsafe static void ReserveIntVector(std.IntVector* c, uint _Count) {
var k=IntVectorSize(c);
if(IntVectorMaxSize(c)-_Count<k){ThrowIntVectorTooLong(c);}
else {k=k+_Count;if(k>IntVectorCapacity(c)){
ReallocateIntVector(c,IntVectorGrowTo(c,k));}}}
/// <summary>
/// Orphans iterators, destroys the elements and frees the block, then nulls all three pointers. A
/// second call finds m_Myfirst null and only re-nulls them.
/// </summary>
internal unsafe static void TidyIntVector(std.IntVector* c) {
if(c->m_Myfirst!=null){OrphanAllIterators((std._Container_base0*)c);DestroyIntVectorRange(c,c->m_Myfirst,c->m_Mylast);
DeallocateInts(&c->m_Alval,c->m_Myfirst,(uint)(c->m_Myend-c->m_Myfirst));}
c->m_Myfirst=null;c->m_Mylast=null;c->m_Myend=null;}
/// <summary>
/// Iterator orphaning does nothing in this build, so push_back's call here has no effect.
/// </summary>
internal unsafe static void OrphanIntRange(std.IntVector* c, int* k, int* p) {
return ;}
/// <summary>
/// Copies the allocator and starts empty, with all three pointers null, so size and capacity are
/// both 0.
/// </summary>
internal unsafe static std.IntVectorVal* ConstructIntVectorVal(std.IntVectorVal* c, std.IntAllocator* _Al) {
ConstructIntAllocator(&c->m_Alval,_Al);
c->m_Myfirst=null;c->m_Mylast=null;c->m_Myend=null;return c;}
internal unsafe static void DestroyIntVectorVal(std.IntVectorVal* c) {
return ;}
internal unsafe static std.IntAllocator* ConstructIntAllocator(std.IntAllocator* c) {return c;}
[System.Runtime.CompilerServices.SpecialName]
internal unsafe static std.IntAllocator* ConstructIntAllocator(std.IntAllocator* c, std.IntAllocator* k) {return c;}
internal unsafe static std.IntVectorIterator* InitIntVectorIterator(std.IntVectorIterator* c, int* _Parg, std._Container_base0* _Pvector) {
InitIntVectorConstIterator((std.IntVectorConstIterator*)c,_Parg,_Pvector);return c;}
internal unsafe static std.IntVectorIterator* IncrementIntVectorIterator(std.IntVectorIterator* c) {
IncrementIntVectorConstIterator((std.IntVectorConstIterator*)c);
var k=c;return k;}
internal unsafe static std.IntVectorConstIterator* InitIntVectorConstIterator(std.IntVectorConstIterator* c) {
c->m_Ptr=null;
return c;}
internal unsafe static int* DereferenceIntVectorConstIterator(std.IntVectorConstIterator* c) {
var k=c->m_Ptr;return k;}
internal unsafe static void CheckIntIteratorCompat(std.IntVectorConstIterator* c, std.IntVectorConstIterator* k) {
return ;}
internal unsafe static std.WStringIterator* InitWStringIterator(std.WStringIterator* c, char* _Parg, std._Container_base0* _Pstring) {
InitWStringConstIterator((std.WStringConstIterator*)c,_Parg,_Pstring);
return c;}
internal unsafe static uint IntVectorCapacity(std.IntVector* c) {
var k=(uint)(c->m_Myend-c->m_Myfirst);return k;}
internal unsafe static uint IntVectorMaxSize(std.IntVector* c) {
var k=IntAllocatorMaxSize(&c->m_Alval);return k;}
internal unsafe static void DestroyIntVectorRange(std.IntVector* c, int* _First, int* _Last) {
DestroyIntRange(_First,_Last,&c->m_Alval);}
/// <summary>
/// Proposes 1.5 times the current capacity, or 0 if that would pass the maximum, then raises the
/// result to at least _Count. Example: capacity 4 gives 6; a request for 7 gives 7; capacity 0
/// gives _Count.
/// </summary>
internal unsafe static uint IntVectorGrowTo(std.IntVector* c, uint _Count) {
var k=IntVectorCapacity(c);int s;
if(IntVectorMaxSize(c)-(k/2)<k){s=0;}
else {s=(int)(k+(k/2));}k=(uint)s;if(k<_Count){k=_Count;}
var p=k;return p;}
/// <summary>
/// The element count is ignored; the block is released with delete.
/// </summary>
internal unsafe static void DeallocateInts(std.IntAllocator* c, int* _Ptr, uint unnamed001) {
delete(_Ptr);}
/// <summary>
/// Sets the element pointer first, then links the iterator to its container.
/// </summary>
internal unsafe static std.IntVectorConstIterator* InitIntVectorConstIterator(std.IntVectorConstIterator* c, int* _Parg, std._Container_base0* _Pvector) {
c->m_Ptr=_Parg;AdoptContainer((std._Iterator_base0*)c,_Pvector);return c;}
internal unsafe static std.IntVectorConstIterator* IncrementIntVectorConstIterator(std.IntVectorConstIterator* c) {
c->m_Ptr=c->m_Ptr+1;
var k=c;return k;}
/// <summary>
/// Defined as the negation of the equality test, so both stay consistent.
/// </summary>
internal unsafe static bool IntVectorConstIteratorsDiffer(std.IntVectorConstIterator* c, std.IntVectorConstIterator* _Right) {
int p;if(!IntVectorConstIteratorsEqual(c,_Right)){p=1;}else{p=0;}var k=p!=0;return k;}
internal unsafe static std.WStringConstIterator* InitWStringConstIterator(std.WStringConstIterator* c, char* _Parg, std._Container_base0* _Pstring) {
AdoptContainer((std._Iterator_base0*)c,_Pstring);
c->m_Ptr=_Parg;return c;}
internal unsafe static char* DereferenceWStringConstIterator(std.WStringConstIterator* c) {
var k=c->m_Ptr;return k;}
internal unsafe static std.WStringConstIterator* IncrementWStringConstIterator(std.WStringConstIterator* c) {
c->m_Ptr=c->m_Ptr+1;
var k=c;return k;}
internal unsafe static bool WStringConstIteratorsDiffer(std.WStringConstIterator* c, std.WStringConstIterator* _Right) {
int p;if(!WStringConstIteratorsEqual(c,_Right)){p=1;}else{p=0;}var k=p!=0;return k;}
/// <summary>
/// Passes a null hint; the count is in elements.
/// </summary>
internal unsafe static int* AllocateInts(std.IntAllocator* c, uint _Count) {
var k=AllocateIntStorage(_Count,null);return k;}
/// <summary>
/// uint.MaxValue / 4 is 1073741823, so the fallback to 1 is never reached.
/// </summary>
internal unsafe static uint IntAllocatorMaxSize(std.IntAllocator* c) {
var k=(uint)(uint.MaxValue/0x4u);uint s;
if(0u<k){s=k;}else{s=1;}var p=s;return p;}
internal unsafe static bool IntVectorConstIteratorsEqual(std.IntVectorConstIterator* c, std.IntVectorConstIterator* _Right) {
CheckIntIteratorCompat(c,_Right);int p;if(c->m_Ptr==_Right->m_Ptr){p=1;}else{p=0;}var k=p!=0;return k;}
internal unsafe static bool WStringConstIteratorsEqual(std.WStringConstIterator* c, std.WStringConstIterator* _Right) {
CheckWStringIteratorCompat(c,_Right);int p;if(c->m_Ptr==_Right->m_Ptr){p=1;}else{p=0;}var k=p!=0;return k;}
internal unsafe static void CheckWStringIteratorCompat(std.WStringConstIterator* c, std.WStringConstIterator* k) {
return ;}
internal unsafe static int* AddressOfInt(int* _Val) {
var c=_Val;
return c;}
internal unsafe static void ConstructIntElement(std.IntAllocator* _Alval, int* _Pdest, int* _Src) {
AllocatorConstructIntElement(_Alval,_Pdest,IntElementRef(_Src));}
internal unsafe static void ConstructIntValue(std.IntAllocator* _Alval, int* _Pdest, int* _Src) {
AllocatorConstructIntValue(_Alval,_Pdest,IntValueRef(_Src));}
/// <summary>
/// Picks the scalar overload through the tag, which copies with memmove.
/// </summary>
internal unsafe static int* CopyInts(int* _First, int* _Last, int* _Dest) {
int* c;std._Scalar_ptr_iterator_tag k=GetIntPtrCategory(_First,_Dest);
c=CopyInts(_First,_Last,_Dest,k);return c;}
internal unsafe static int* IntVectorUninitializedMove(std.IntVector* c, int* _First, int* _Last, int* _Ptr) {
var k=UninitializedMoveInts(_First,_Last,_Ptr,&c->m_Alval);return k;}
internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.IntAllocator* _Al) {
std._Scalar_ptr_iterator_tag c=GetIntPtrCategory(_First,_Last);
DestroyIntRange(_First,_Last,_Al,c);}
internal unsafe static void AllocatorConstructIntValue(std.IntAllocator* c, int* _Ptr, int* _Val) {
ConstructInt(_Ptr,_Val);}
internal unsafe static int* IntElementRef(int* _Arg) {var c=_Arg;return c;}
internal unsafe static int* IntValueRef(int* _Arg) {var c=_Arg;return c;}
internal unsafe static std._Scalar_ptr_iterator_tag GetIntPtrCategory(int* c, int* k) {
std._Scalar_ptr_iterator_tag p,s=default(std._Scalar_ptr_iterator_tag);p=s;return p;}
/// <summary>
/// Copies count*4 bytes with memmove, so overlapping ranges are allowed, and returns _Dest plus
/// count elements. Example: 5 ints move 20 bytes and the result is _Dest+5.
/// </summary>
internal unsafe static int* CopyInts(int* _First, int* _Last, int* _Dest, std._Scalar_ptr_iterator_tag __unnamed003) {
var c=(int)(_Last-_First);
memmove(_Dest,_First,(uint)(c*4));
var k=_Dest+c;return k;}
internal unsafe static int* UninitializedMoveInts(int* _First, int* _Last, int* _Dest, std.IntAllocator* _Al) {
int* c;std._Scalar_ptr_iterator_tag k=GetIntPtrCategory(_First,_Dest);
c=UninitializedMoveIntsCore(_First,_Last,_Dest,_Al,GetIntValueTypeTag(_First),k);return c;}
/// <summary>
/// Ints need no destructor, so the scalar range destroy does nothing.
/// </summary>
internal unsafe static void DestroyIntRange(int* _First, int* _Last, std.IntAllocator* _Al, std._Scalar_ptr_iterator_tag __unnamed003) {
return ;}
internal unsafe static char* DereferenceWStringIterator(std.WStringIterator* c) {
var k=DereferenceWStringConstIterator((std.WStringConstIterator*)c);return k;}
internal unsafe static std.WStringIterator* IncrementWStringIterator(std.WStringIterator* c) {
IncrementWStringConstIterator((std.WStringConstIterator*)c);
var k=c;return k;}
internal unsafe static int* GetIntValueTypeTag(int* c) {
var k=default(int*);return k;}
internal unsafe static int* UninitializedMoveIntsCore(int* _First, int* _Last, int* _Dest, std.IntAllocator* unnamed003, int* unnamed004, std._Scalar_ptr_iterator_tag unnamed005) {
var c=(uint)(_Last-_First);
// memmove returns _Dest, and adding the byte count gives the end of the copied range. Example: 3
// ints add 12 bytes.
var k=(int*)((nint)memmove((void*)(_Dest),(void*)(_First),c*0x4u)+ (int)(c*0x4u));
return k;}
/// <summary>
/// Gives this iterator minus _Right in characters, negative when this one comes first.
/// </summary>
internal unsafe static int WStringConstIteratorDistance(std.WStringConstIterator* c, std.WStringConstIterator* _Right) {
CheckWStringIteratorCompat(c,_Right);var k=(int)(c->m_Ptr-_Right->m_Ptr);return k;}
/// <summary>
/// Same separator scan and result as GetFileNameOffset.
/// </summary>
internal unsafe static uint GetFileNameOffsetForIO(char* lpszPathName) {
uint s;
if(lpszPathName==null){s=0u;}else{var p=lpszPathName;var c=lpszPathName;
while(*(ushort*)(c)!=0){char* k=CharNextW(c);if(*(ushort*)(c)==92|| *(ushort*)(c)==47|| *(ushort*)(c)==58){p=k;}c=k;}
s=(uint)(p-lpszPathName);}
return s;}
/// <summary>
/// Returns 0 and leaves every out-parameter untouched, as all the IoComm* methods in this file do.
/// </summary>
internal unsafe static int IoCommCloseInstrument(PhoenixIOCommunication* c, int portHandle) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommFindInstruments(PhoenixIOCommunication* c, byte* optionsString, int* nbrInstruments) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommInitializeInstrument(PhoenixIOCommunication* c, int deviceNo, int IDQuery, int resetDevice, EDIGRFInitOptions optionsString, int* instrumentID) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommGetInstrumentInfo(PhoenixIOCommunication* c, int portHandle, char** name, char** serialNbr, int* busNbrP, int* slotNbrP) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommReadRegister(PhoenixIOCommunication* c, int portHandle, uint boardId, uint bar, uint address, uint flags, uint* valueP, ushort* isLockedP) {
var k=default(int);return k;}
internal unsafe static int IoCommWriteRegister(PhoenixIOCommunication* c, int portHandle, uint boardId, uint bar, uint address, uint flags, uint value, ushort isLocked) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommRunMemoryTest(PhoenixIOCommunication* c, int porthandle, sbyte* macNbr, int testType, int x, int y, int flags, int* nbrErrorsAP, int* nbrErrorsBP) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommResetInstrument(PhoenixIOCommunication* c, int portHandle) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommStartIQExtraction(PhoenixIOCommunication* c, int portHandle, int numSamples) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommGetIQExtractionStatus(PhoenixIOCommunication* c, int portHandle, EDIGRFV4IQExtractionStatus* eIQExtractionStatus) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommFetchIQData(PhoenixIOCommunication* c, int portHandle, int* numSamples, tagSAFEARRAY** psaIQBuf, EDIGRFV4IQExtractionStatus* eIQExtractionStatus) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommSetDriverState(PhoenixIOCommunication* c, int state, int flags) {
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommSetModuleType(PhoenixIOCommunication* c, int portHandle, EDIGRFModuleType eModuleType){
int p=default(int);var k=p;return k;}
internal unsafe static int IoCommShutdown(PhoenixIOCommunication* c) {
int p=default(int);var k=p;return k;}
internal unsafe static ATL.CComBSTR* ConstructCComBSTR(ATL.CComBSTR* c, sbyte* pSrc) {
// A null source leaves m_str null without throwing. A non-null source whose conversion yields null
// throws through AtlThrowHResult.
if(pSrc!=null){c->m_str=A2WBSTR(pSrc,-1);
if(IsCComBSTRNull(c)){AtlThrowHResult(-2147024882);}}
else {c->m_str=null;}var k=c;return k;}
/// <summary>
/// Same separator scan and result as GetFileNameOffset.
/// </summary>
internal unsafe static uint GetFileNameOffsetForTime(char* lpszPathName) {
uint s;
if(lpszPathName==null){s=0u;}else{var p=lpszPathName;var c=lpszPathName;
while(*(ushort*)(c)!=0){char* k=CharNextW(c);if(*(ushort*)(c)==92|| *(ushort*)(c)==47|| *(ushort*)(c)==58){p=k;}c=k;}
s=(uint)(p-lpszPathName);}
return s;}
/// <summary>
/// Forwards to the CRT _localtime64 and _time64 functions with the caller's pointer unchanged.
/// </summary>
internal unsafe static tm* LocalTime64(long* _Time) {
var c=_localtime64(_Time);
return c;}
internal unsafe static long Time64(long* _Time) {
var c=_time64(_Time);
return c;}
/// <summary>
/// Reverses byte order. Example: 0x11223344 becomes 0x44332211.
/// </summary>
internal unsafe static uint SwapBytes(uint x) {
var c=(((x)&0x000000ff)<<24)| (((x)&0x0000ff00)<<8)| (((x)&0x00ff0000)>>8)| (((x)&0xff000000)>>24);
return c;}
internal unsafe static int IoDriverClosePort(PhoenixIODriverCommunication* c, int portHandle) {
int p=default(int);var k=p;return k;}
/// <summary>
/// A recorded trigger source from the latest capture takes priority: if it is nonzero and differs,
/// it overwrites *portHandle. Example: stored 5 with 2 passed sets *portHandle to 5 and returns
/// true.
/// </summary>
internal unsafe static bool ResolveTriggerSourcePort(PhoenixIODriverCommunication* c, int* portHandle) {
if(c->m_nTriggerSourceForLatestCapture!=0&& (c->m_nTriggerSourceForLatestCapture)!=(int)*portHandle){*portHandle=c->m_nTriggerSourceForLatestCapture;}
// The result reports only whether the final handle is nonzero.
bool k;if((uint)*portHandle!=0){k=true;}else{k=false;}
return k;}
/// <summary>
/// portHandle is not read, so the flag lands in one field shared by all ports, using the same
/// clear-then-set steps as SetSoftwareCodeFlag.
/// </summary>
internal unsafe static void SetInstrumentSoftwareCodeFlag(PhoenixIODriverCommunication* c, int portHandle, EDIGRFSWCodeFlags eSWCodeFlag, bool bFlagValue) {
c->m_dwInstSWCodeFlag=(uint)(c->m_dwInstSWCodeFlag& ~(1 << (int)eSWCodeFlag));
c->m_dwInstSWCodeFlag=(uint)(c->m_dwInstSWCodeFlag| (bFlagValue?1:0)<<(int)eSWCodeFlag);}
/// <summary>
/// Same single-field clear-then-set update, applied to license option bits.
/// </summary>
internal unsafe static void SetInstrumentLicenseOption(PhoenixIODriverCommunication* c, int portHandle, EDIGRFSWLicenseOptions eLicenseOptions, bool bLicenseValue) {
c->m_dwInstSWLicenseOptions=(uint)(c->m_dwInstSWLicenseOptions& ~(1 << (int)eLicenseOptions));
c->m_dwInstSWLicenseOptions=(uint)(c->m_dwInstSWLicenseOptions| (bLicenseValue?1:0)<<(int)eLicenseOptions);}
/// <summary>
/// Measures pszSrc first, then appends that many characters.
/// </summary>
internal unsafe static void AppendToCString(ATL.CStringT* c, char* pszSrc) {
AppendToCString(c,pszSrc,GetStringLength(pszSrc));}
internal unsafe static void AppendToCString(ATL.CStringT* c, char* pszSrc, int nLength) {
uint k;char* p;int s;
// The source's offset from the current buffer is taken before PrepareCStringWrite, which may move
// the buffer. Because the offset is unsigned, a source before the buffer wraps to a large value
// and counts as outside.
uint t=(uint)(pszSrc-GetCStringData(c));
k=(uint)GetCStringLength(c);
// A negative stored length is treated as 0.
if((int)k<0){k=0u;}
int y;if(nLength>=0){y=1;}else{y=0;}
int v;int x=y;
if(x==0){AtlThrowHResult(-2147024809);}
// Caps the length at the first terminator within nLength characters; a null source gives 0.
nLength=SafeStringLength(pszSrc,(uint)nLength);
int @as;
// Guards the sum against int overflow. Example: current length 10 and nLength of int.MaxValue-5
// throws.
if((int.MaxValue-nLength)>=(int)k){@as=1;}else{@as=0;}
v=@as;
if(v==0){AtlThrowHResult(-2147024809);}
s=(int)k+nLength;
p=PrepareCStringWrite(c,s);
// The source lay inside the old text, so it is re-pointed into the buffer returned by
// PrepareCStringWrite.
if(t<=k){pszSrc=p+(int)t;}
// The copy allows overlap, which matters when appending part of the string to itself.
CopyCharsOverlapped(p+(int)k,(uint)nLength,pszSrc,nLength);
// Commits the new length only after the characters are written.
ReleaseCStringBufferSetLength(c,s);}
internal unsafe static int SafeStringLength(char* psz, uint sizeInXChar) {
int c;
if(psz==null){c=0;}else {c=(int)wcsnlen(psz,sizeInXChar);}
return c;}
/// <summary>
/// Same separator scan and result as GetFileNameOffset.
/// </summary>
internal unsafe static uint GetFileNameOffsetForParser(char* lpszPathName) {
uint s;
if(lpszPathName==null){s=0u;}else{var p=lpszPathName;var c=lpszPathName;
while(*(ushort*)(c)!=0){char* k=CharNextW(c);if(*(ushort*)(c)==92|| *(ushort*)(c)==47|| *(ushort*)(c)==58){p=k;}c=k;}
s=(uint)(p-lpszPathName);}
return s;}
/// <summary>
/// Construction and destruction here do nothing and return or leave the object as given.
/// </summary>
internal unsafe static PhoenixSIAsciiFileParser* ConstructAsciiFileParser(PhoenixSIAsciiFileParser* c) {
return c;}
internal unsafe static void DestroyAsciiFileParser(PhoenixSIAsciiFileParser* c) {
return ;}
/// <summary>
/// Resizing without a fill character pads with zero bytes.
/// </summary>
internal unsafe static void ResizeString(std.StdString* c, uint _Newsize) {
ResizeString(c,_Newsize,(sbyte)0);}
internal unsafe static bool IsStringEmpty(std.StdString* c) {
int p;if(c->m_mysize==0){p=1;}else{p=0;}var k=p!=0;return k;}
/// <summary>
/// Adds _Pos to m_Myfirst directly, so callers must keep _Pos below IntVectorSize.
/// </summary>
internal unsafe static int* IntVectorAt(std.IntVector* c, uint _Pos) {
var k=c->m_Myfirst+(int)_Pos;return k;}
/// <summary>
/// Shrinking erases from _Newsize to the end; growing appends the difference. Example: size 5 and
/// _Newsize 8 append three _Ch bytes.
/// </summary>
internal unsafe static void ResizeString(std.StdString* c, uint _Newsize, sbyte _Ch) {
if(_Newsize<=(uint)(c->m_mysize)){EraseString(c,_Newsize,StringNpos);}
else {AppendChars(c,_Newsize-(uint)(c->m_mysize),_Ch);}}
/// <summary>
/// Returns the byte offset of the first match of _Count bytes at or after _Off, or StringNpos if
/// none is found. An empty pattern matches at _Off when _Off is within the size.
/// </summary>
internal unsafe static uint FindInString(std.StdString* c, sbyte* _Ptr, uint _Off, uint _Count) {
uint k;sbyte* p,s;uint t;
if(_Count==0&& _Off<=(uint)(c->m_mysize)){t=_Off;}
else {if(_Off<(uint)(c->m_mysize)){k=(uint)(c->m_mysize)-_Off;
// Only starts that leave room for the whole pattern are searched. Example: size 6, _Off 0, _Count
// 3 gives 4 candidate starts.
if(_Count<=k){k=k-(_Count-1);s=(StringData(c)+(int)_Off);
while((p=FindByte(s,k,_Ptr))!=null){
if(CompareBytes(p,_Ptr,_Count)==0){t=(uint)(p-StringData(c));return t;}
// After a false candidate the scan resumes one past it. Example: "abd" in "abcabd" first fails at
// 0, then matches at 3.
k=(uint)(k-(int)(p-s+1));s=p+1;}}}
t=StringNpos;}
return t;}
/// <summary>
/// Same teardown as TidyIntVector, for bytes, leaving all three pointers null.
/// </summary>
internal unsafe static void TidyByteVector(std.ByteVector* c) {
if(c->m_Myfirst!=null){OrphanAllIterators((std._Container_base0*)c);DestroyByteVectorRange(c,c->m_Myfirst,c->m_Mylast);
DeallocateBytes(&c->m_Alval,c->m_Myfirst,(uint)((c->m_Myend-c->m_Myfirst)));}
c->m_Myfirst=null;c->m_Mylast=null;c->m_Myend=null;}
/// <summary>
/// Copies the allocator and starts with an empty, unallocated vector.
/// </summary>
internal unsafe static std.ByteVectorVal* ConstructByteVectorVal(std.ByteVectorVal* c, std.ByteAllocator* _Al) {
ConstructByteAllocator(&c->m_Alval,_Al);
c->m_Myfirst=null;c->m_Mylast=null;c->m_Myend=null;return c;}
internal unsafe static void DestroyByteVectorVal(std.ByteVectorVal* c) {
return ;}
internal unsafe static std.ByteAllocator* ConstructByteAllocator(std.ByteAllocator* c) {return c;}
[System.Runtime.CompilerServices.SpecialName]
internal unsafe static std.ByteAllocator* ConstructByteAllocator(std.ByteAllocator* c, std.ByteAllocator* k) {return c;}
/// <summary>
/// Routes through the allocator overload, which picks the scalar tag.
/// </summary>
internal unsafe static void DestroyByteVectorRange(std.ByteVector* c, byte* _First, byte* _Last) {
DestroyByteRange(_First,_Last,&c->m_Alval);}
/// <summary>
/// Like DeallocateInts, the count is ignored and the block is released with delete.
/// </summary>
internal unsafe static void DeallocateBytes(std.ByteAllocator* c, byte* _Ptr, uint unnamed001) {
delete(_Ptr);}
/// <summary>
/// Builds the scalar tag and forwards to the tagged overload for byte ranges.
/// </summary>
internal unsafe static void DestroyByteRange(byte* _First, byte* _Last, std.ByteAllocator* _Al) {
std._Scalar_ptr_iterator_tag c=GetBytePtrCategory(_First,_Last);
DestroyByteRange(_First,_Last,_Al,c);}
}
