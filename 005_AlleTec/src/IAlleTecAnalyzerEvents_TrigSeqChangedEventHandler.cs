/*
 * Managed delegate, hidden from COM, with the parameters of TrigSeqChanged.
 */
using System.Runtime.InteropServices;

namespace AlleTec;

[ComVisible(false)]
public delegate void IAlleTecAnalyzerEvents_TrigSeqChangedEventHandler([In] int portHandle, [In][MarshalAs(UnmanagedType.BStr)] string value);
