/*
 * Managed delegate, hidden from COM, with the parameters of StatusChanged.
 */
using System.Runtime.InteropServices;

namespace AlleTec;

[ComVisible(false)]
public delegate void IAlleTecAnalyzerEvents_StatusChangedEventHandler([In] int portHandle, [In] EPCIEAnalyzerStatus prop, [In] int value);
