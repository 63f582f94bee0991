/*
 * Managed delegate, hidden from COM, matching TrigSeqStateChanged's parameters.
 */
using System.Runtime.InteropServices;

namespace AlleTec;

[ComVisible(false)]
public delegate void IAlleTecAnalyzerEvents_TrigSeqStateChangedEventHandler([In] int portHandle, [In][MarshalAs(UnmanagedType.BStr)] string state);
