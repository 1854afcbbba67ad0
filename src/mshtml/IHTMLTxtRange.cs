#pragma warning disable 109

#region Using Directives

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

namespace mshtml
{
 #region Attributes and classes
 
 #region IHTMLTxtRange interface

 /// <summary>
 /// The Guid must match the native interface id, and TypeIdentifier lets this declaration be
 /// treated as equivalent to other declarations with the same Guid.
 /// </summary>
 [Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, TypeIdentifier]
 public interface IHTMLTxtRange
 {
  [DispId(1003)]
  string htmlText
  {
   [MethodImpl(MethodImplOptions.InternalCall), DispId(1003)]
   [return: MarshalAs(UnmanagedType.BStr)]
   get;
  }

  [DispId(1004)]
  string text
  {
   [MethodImpl(MethodImplOptions.InternalCall), DispId(1004)]
   [return: MarshalAs(UnmanagedType.BStr)]
   get;

   [MethodImpl(MethodImplOptions.InternalCall), DispId(1004)]
   [param: In, MarshalAs(UnmanagedType.BStr)]
   set;
  }

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1006)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IHTMLElement parentElement();

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1008)]
  [return: MarshalAs(UnmanagedType.Interface)]
  IHTMLTxtRange duplicate();

  /// <summary>
  /// This placeholder keeps later members at their native vtable positions; removing or reordering
  /// it would shift every following member onto the wrong native method.
  /// </summary>
  [SpecialName]
  void ReservedSlot13();

  /// <summary>
  /// Omitting Start passes true.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1013)]
  void collapse([In, Optional, DefaultParameterValue(true)] bool Start);

  [SpecialName]
  void ReservedSlot21();

  /// <summary>
  /// move, moveStart and moveEnd share the same Unit and Count pair, with Count defaulting to 1
  /// when omitted, and each returns the int reported by the native call.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1015)]
  int move([In, MarshalAs(UnmanagedType.BStr)] string Unit, [In, Optional, DefaultParameterValue(1)] int Count);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1016)]
  int moveStart([In, MarshalAs(UnmanagedType.BStr)] string Unit, [In, Optional, DefaultParameterValue(1)] int Count);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1017)]
  int moveEnd([In, MarshalAs(UnmanagedType.BStr)] string Unit, [In, Optional, DefaultParameterValue(1)] int Count);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1024)]
  void select();

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1026)]
  void pasteHTML([In, MarshalAs(UnmanagedType.BStr)] string html);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1001)]
  void moveToElementText([In, MarshalAs(UnmanagedType.Interface)] IHTMLElement element);

  [SpecialName]
  void ReservedSlot32();

  /// <summary>
  /// Count and Flags are optional, defaulting to 1073741823 and 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1019)]
  bool findText([In, MarshalAs(UnmanagedType.BStr)] string String, [In, Optional, DefaultParameterValue(1073741823)] int Count, [In, Optional, DefaultParameterValue(0)] int Flags);

  [SpecialName]
  void ReservedSlot43();

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1027)]
  bool queryCommandSupported([In, MarshalAs(UnmanagedType.BStr)] string cmdID);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1028)]
  bool queryCommandEnabled([In, MarshalAs(UnmanagedType.BStr)] string cmdID);

  [MethodImpl(MethodImplOptions.InternalCall), DispId(1029)]
  bool queryCommandState([In, MarshalAs(UnmanagedType.BStr)] string cmdID);

  [SpecialName]
  void ReservedSlot52();

  /// <summary>
  /// UnmanagedType.Struct on an object marshals it as a VARIANT, so the managed type of the result
  /// depends on what the native side stores in it.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1032)]
  [return: MarshalAs(UnmanagedType.Struct)]
  object queryCommandValue([In, MarshalAs(UnmanagedType.BStr)] string cmdID);

  /// <summary>
  /// showUI defaults to false; value crosses as a VARIANT and may be omitted.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall), DispId(1033)]
  bool execCommand([In, MarshalAs(UnmanagedType.BStr)] string cmdID, [In, Optional, DefaultParameterValue(false)] bool showUI, [In, Optional, MarshalAs(UnmanagedType.Struct)] object value);
 }
#endregion

 #endregion

 #region Nested Types

 #region IMarkupContainer2 interface
 /// <summary>
 /// InterfaceIsIUnknown means calls go straight through the vtable with no IDispatch, so
 /// declaration order here must match the native layout exactly.
 /// </summary>
 [Guid("3050F648-98B5-11CF-BB82-00AA00BDCE0B"), ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
 public interface IMarkupContainer2 : IContainerBase
 {
  [SpecialName]
  void ReservedSlot12();

  /// <summary>
  /// The native side writes pdwCookie; the caller must keep it, because UnRegisterForDirtyRange
  /// needs the same value to end the registration.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void RegisterForDirtyRange([In, MarshalAs(UnmanagedType.Interface)] IChangeSink pChangeSink, [Out] out uint pdwCookie);

  /// <summary>
  /// dwCookie must be a value previously returned by RegisterForDirtyRange.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  void UnRegisterForDirtyRange([In] uint dwCookie);
 }
 #endregion

 #endregion
}
